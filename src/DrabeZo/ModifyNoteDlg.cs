/*
 * Dialog for replacing one remark with another. The caller constructs it and calls SetSetting to
 * swap the designer's Chinese texts for those of the chosen language. It then calls SetOldNote,
 * shows the dialog modally and, when the result is OK, reads GetInputNote. Both text boxes start
 * from the same old remark, so only edits in the lower box reach the caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace DrabeZo
{
    /// <summary>
    /// 修改备注对话框: shows the old remark read-only and takes the new one. OK gives
    /// DialogResult.OK, Cancel gives DialogResult.Cancel.
    /// </summary>
    public partial class ModifyNoteDlg:Form
    {
        private System.Windows.Forms.Label label_OldRemarks;
        private System.Windows.Forms.TextBox txtOldRemarks;
        private System.Windows.Forms.Label label_NewRemarks;
        private System.Windows.Forms.TextBox txtNewRemarks;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private Form m_Owner;
        private Setting m_setting;
        private LanguageType m_LanguageType;
        private SystemLanguage m_SystemLanguage;

        private System.ComponentModel.Container components = null;

        #region constructor
        public ModifyNoteDlg()
        {
            try
            {
                //
                // Required for Win Form Designer support
                //
                InitializeComponent();
            }
            catch
            {
                // If InitializeComponent throws, the controls made so far are released before the
                // exception goes on to the caller.
                Dispose();
                throw;
            }
        }
        #endregion

        #region destructor
        protected override void Dispose(bool disposing)
        {
            try
            {
                if(disposing)
                    if(components!=null)
                        components.Dispose();
            }
            finally
            {
                // Runs even if disposing components throws, so the form's own handle and child
                // controls are still released.
                base.Dispose(disposing);
            }
        }
        #endregion

        #region SetSetting
        /// <summary>
        /// Call after construction and before the form is shown; it loads the texts in the given
        /// language.
        /// </summary>
        public void SetSetting(Form Owner, Setting defsetting, LanguageType LanguageTypeParam)
        {
            m_Owner=Owner;
            m_setting=defsetting;
            m_LanguageType=LanguageTypeParam;
            m_SystemLanguage=new SystemLanguage(LanguageTypeParam);

            // InitializeComponent has already run in the constructor, so the controls exist. Until
            // SetSetting is called, the dialog shows the Chinese designer texts.
            SetupLanguage();
        }
        #endregion

        #region Note
        /// <summary>
        /// Shows the remark being replaced. The new-remark box starts with the same text, so OK
        /// without editing returns the old remark unchanged.
        /// </summary>
        public void SetOldNote(string OldNote)
        {
            this.txtOldRemarks.Text = OldNote ?? "";
            this.txtNewRemarks.Text = OldNote ?? "";
        }

        /// <summary>
        /// The text in the new-remark box.
        /// </summary>
        public string GetInputNote()
        {
            // The text is returned whichever button closed the dialog. A cleared box gives an
            // empty string.
            return this.txtNewRemarks.Text;
        }
        #endregion

        #region Language
        void SetupLanguage()
        {
            // m_SystemLanguage is created only in SetSetting, so calling this before SetSetting
            // throws NullReferenceException.
            ModifyNoteDlgLanguage ModifyNoteDlgLanguageTemp=m_SystemLanguage.m_ModifyNoteDlgLanguage;
            this.Text = ModifyNoteDlgLanguageTemp.m_Title;
            this.label_OldRemarks.Text = ModifyNoteDlgLanguageTemp.m_label_OldRemarks;
            this.label_NewRemarks.Text = ModifyNoteDlgLanguageTemp.m_label_NewRemarks;
            this.btnOK.Text = ModifyNoteDlgLanguageTemp.m_BtnOKText;
            this.btnCancel.Text = ModifyNoteDlgLanguageTemp.m_BtnCancelText;
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The new-remark box has TabIndex 0, so it gets focus first, and the read-only old box is
        /// left out of the Tab order. Through AcceptButton and CancelButton, Enter acts as OK and
        /// Esc as Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_OldRemarks = new System.Windows.Forms.Label();
            this.txtOldRemarks = new System.Windows.Forms.TextBox();
            this.label_NewRemarks = new System.Windows.Forms.Label();
            this.txtNewRemarks = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_OldRemarks
            // 
            this.label_OldRemarks.Location = new System.Drawing.Point(12, 12);
            this.label_OldRemarks.Name = "label_OldRemarks";
            this.label_OldRemarks.Size = new System.Drawing.Size(376, 18);
            this.label_OldRemarks.TabIndex = 4;
            this.label_OldRemarks.Text = "原备注：";
            this.label_OldRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOldRemarks
            // 
            this.txtOldRemarks.Location = new System.Drawing.Point(12, 32);
            this.txtOldRemarks.Name = "txtOldRemarks";
            this.txtOldRemarks.ReadOnly = true;
            this.txtOldRemarks.Size = new System.Drawing.Size(376, 21);
            this.txtOldRemarks.TabIndex = 5;
            this.txtOldRemarks.TabStop = false;
            // 
            // label_NewRemarks
            // 
            this.label_NewRemarks.Location = new System.Drawing.Point(12, 62);
            this.label_NewRemarks.Name = "label_NewRemarks";
            this.label_NewRemarks.Size = new System.Drawing.Size(376, 18);
            this.label_NewRemarks.TabIndex = 3;
            this.label_NewRemarks.Text = "修改备注：";
            this.label_NewRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNewRemarks
            // 
            this.txtNewRemarks.Location = new System.Drawing.Point(12, 82);
            this.txtNewRemarks.Name = "txtNewRemarks";
            this.txtNewRemarks.Size = new System.Drawing.Size(376, 21);
            this.txtNewRemarks.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(232, 116);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "修改";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(313, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ModifyNoteDlg
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 151);
            this.Controls.Add(this.label_OldRemarks);
            this.Controls.Add(this.txtOldRemarks);
            this.Controls.Add(this.label_NewRemarks);
            this.Controls.Add(this.txtNewRemarks);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyNoteDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改备注";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
