/*
 * Builds a modal message form in code on each Show call, sized to the wrapped text, with one or
 * two buttons. Show creates the language texts first, because InitializeComponent reads them
 * through SetupLanguage while building the buttons. The form lives until the next Show or Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DrabeZo
{
    /// <summary>
    /// 消息框按钮类别
    /// </summary>
    public enum ButtonType
    {
        OK,
        OKCancel
    }

    /// <summary>
    /// 消息框: a small modal form built in code, with its button texts in the given language.
    /// Show returns DialogResult.OK or DialogResult.Cancel; closing the box any other way counts
    /// as Cancel.
    /// </summary>
    public class MyMessageBox : IDisposable
    {
        private System.Windows.Forms.Form MsgForm;
        private System.Windows.Forms.Label label_Text;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private SystemLanguage m_SystemLanguage;

        // Layout constants, in pixels.
        private const int MarginSize = 12;
        private const int TextMaxWidth = 420;
        private const int TextMinWidth = 180;
        private const int ButtonWidth = 75;
        private const int ButtonHeight = 23;
        private const int ButtonSpace = 6;

        #region constructor
        public MyMessageBox()
        {
        }
        #endregion

        #region destructor
        public void Dispose()
        {
            // MsgForm is set to null after disposal, so later calls do nothing more.
            if (MsgForm != null)
            {
                MsgForm.Dispose();
                MsgForm = null;
            }
        }
        #endregion

        #region Show
        /// <summary>
        /// Shows the box modally and returns DialogResult.OK or DialogResult.Cancel.
        /// </summary>
        public DialogResult Show(string text, string caption, ButtonType buttonType, LanguageType languageType)
        {
            // A second call on the same object gets a fresh form.
            Dispose();
            m_SystemLanguage = new SystemLanguage(languageType);
            InitializeComponent(text ?? "", caption ?? "", buttonType);

            DialogResult Res;
            // The active form becomes the owner only when it is on this thread and visible.
            // Otherwise the box has no owner and is centered on the screen.
            Form OwnerForm = Form.ActiveForm;
            if (OwnerForm != null && !OwnerForm.InvokeRequired && OwnerForm.Visible)
            {
                MsgForm.StartPosition = FormStartPosition.CenterParent;
                Res = MsgForm.ShowDialog(OwnerForm);
            }
            else
            {
                MsgForm.StartPosition = FormStartPosition.CenterScreen;
                Res = MsgForm.ShowDialog();
            }
            return Res == DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
        }
        #endregion

        #region SetupLanguage
        void SetupLanguage()
        {
            // The settings dialog's OK/Cancel texts are the plain "确定"/"取消" and "OK"/"Cancel".
            string OKText = m_SystemLanguage.m_AdvSettingDlgLanguage.m_BtnOKText;
            string CancelText = m_SystemLanguage.m_AdvSettingDlgLanguage.m_BtnCancelText;
            this.btnOK.Text = OKText ?? "OK";
            this.btnCancel.Text = CancelText ?? "Cancel";
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Example: text measuring 100 by 13 with OKCancel gives a 180 by 23 label, raised to the
        /// minimum width and to the button height. The button row is 156 wide and the client size
        /// is 204 by 82. OK sits at x 36 and Cancel at x 117, both at y 47. With OK only, Esc also
        /// presses OK, since CancelButton is then btnOK.
        /// </summary>
        private void InitializeComponent(string text, string caption, ButtonType buttonType)
        {
            this.MsgForm = new System.Windows.Forms.Form();
            this.label_Text = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.MsgForm.SuspendLayout();

            SetupLanguage();

            // The text wraps within TextMaxWidth; the label gets the measured size.
            Size TextSize = TextRenderer.MeasureText(text, this.MsgForm.Font, new Size(TextMaxWidth, 0),
                TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
            int TextWidth = Math.Max(Math.Min(TextSize.Width + 4, TextMaxWidth), TextMinWidth);
            int TextHeight = Math.Max(TextSize.Height + 4, ButtonHeight);

            bool HasCancel = (buttonType == ButtonType.OKCancel);
            int ButtonsWidth = HasCancel ? (ButtonWidth * 2 + ButtonSpace) : ButtonWidth;
            int ClientWidth = Math.Max(TextWidth, ButtonsWidth) + MarginSize * 2;
            int ButtonTop = MarginSize + TextHeight + MarginSize;
            // 
            // label_Text
            // 
            this.label_Text.AutoSize = false;
            this.label_Text.Location = new System.Drawing.Point(MarginSize, MarginSize);
            this.label_Text.Name = "label_Text";
            this.label_Text.Size = new System.Drawing.Size(TextWidth, TextHeight);
            this.label_Text.TabIndex = 2;
            this.label_Text.Text = text;
            this.label_Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(ClientWidth - MarginSize - ButtonWidth, ButtonTop);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = HasCancel;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(ClientWidth - MarginSize - ButtonsWidth, ButtonTop);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);
            this.btnOK.TabIndex = 0;
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // MsgForm
            // 
            this.MsgForm.AcceptButton = this.btnOK;
            this.MsgForm.CancelButton = HasCancel ? this.btnCancel : this.btnOK;
            this.MsgForm.ClientSize = new System.Drawing.Size(ClientWidth, ButtonTop + ButtonHeight + MarginSize);
            this.MsgForm.Controls.Add(this.label_Text);
            this.MsgForm.Controls.Add(this.btnOK);
            if (HasCancel)
            {
                this.MsgForm.Controls.Add(this.btnCancel);
            }
            else
            {
                // Not added to the form, so it is disposed here.
                this.btnCancel.Dispose();
            }
            this.MsgForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MsgForm.MaximizeBox = false;
            this.MsgForm.MinimizeBox = false;
            this.MsgForm.Name = "MyMessageBox";
            this.MsgForm.ShowIcon = false;
            this.MsgForm.ShowInTaskbar = false;
            this.MsgForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.MsgForm.Text = caption;
            this.MsgForm.ResumeLayout(false);
        }
        #endregion
    }
}
