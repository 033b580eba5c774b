/*
 * Shows a fixed-size about box. InitializeComponent lays out six labels and one button with
 * designer texts. SetSetting then overwrites every one of those texts, and the title, from the
 * AboutDlgLanguage table for the chosen language.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace DrabeZo
{
    /// <summary>
    /// 关于对话框: shows AboutDlgLanguage's texts and an OK button.
    /// </summary>
    public partial class AboutDlg:Form
    {
        private System.Windows.Forms.Label label_ProductName;
        private System.Windows.Forms.Label label_ProductVersion;
        private System.Windows.Forms.Label label_CompanyName;
        private System.Windows.Forms.Label label_Telphone;
        private System.Windows.Forms.Label label_WebSite;
        private System.Windows.Forms.Label label_CopyRights;
        private System.Windows.Forms.Button btnOK;

        private Form m_Owner;
        private Setting m_setting;
        private LanguageType m_LanguageType;
        private SystemLanguage m_SystemLanguage;

        private System.ComponentModel.Container components = null;

        #region constructor
        public AboutDlg()
        {
            // If building the controls throws, the half-built form is disposed before the
            // exception is rethrown; the bare throw keeps the original stack trace.
            try
            {
                //
                // Required for Win Form Designer support
                //
                InitializeComponent();
            }
            catch
            {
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
                // The container is disposed only on an explicit Dispose call, not on the finalizer
                // path where disposing is false.
                if(disposing)
                    if(components!=null)
                        components.Dispose();
            }
            finally
            {
                // In finally so the base form is disposed even when disposing the container
                // throws.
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
            // A new SystemLanguage is built on each call, so calling SetSetting again with another
            // language reloads every text.
            m_SystemLanguage=new SystemLanguage(LanguageTypeParam);

            SetupLanguage();
        }
        #endregion

        #region Language
        void SetupLanguage()
        {
            // Runs only from SetSetting; until then the labels keep their designer texts.
            AboutDlgLanguage AboutDlgLanguageTemp=m_SystemLanguage.m_AboutDlgLanguage;
            this.Text = AboutDlgLanguageTemp.m_Title;
            this.label_ProductName.Text = AboutDlgLanguageTemp.m_label_ProductName;
            this.label_ProductVersion.Text = AboutDlgLanguageTemp.m_label_ProductVersion;
            this.label_CompanyName.Text = AboutDlgLanguageTemp.m_label_CompanyName;
            this.label_Telphone.Text = AboutDlgLanguageTemp.m_label_Telphone;
            this.label_WebSite.Text = AboutDlgLanguageTemp.m_label_WebSite;
            this.label_CopyRights.Text = AboutDlgLanguageTemp.m_label_CopyRights;
            this.btnOK.Text = AboutDlgLanguageTemp.m_BtnOKText;
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// AcceptButton and CancelButton both point at btnOK, whose DialogResult is OK, so Enter
        /// and Esc each close the dialog with DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_ProductName = new System.Windows.Forms.Label();
            this.label_ProductVersion = new System.Windows.Forms.Label();
            this.label_CompanyName = new System.Windows.Forms.Label();
            this.label_Telphone = new System.Windows.Forms.Label();
            this.label_WebSite = new System.Windows.Forms.Label();
            this.label_CopyRights = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_ProductName
            // 
            this.label_ProductName.Font = new System.Drawing.Font(this.Font.FontFamily, 10.5F, System.Drawing.FontStyle.Bold);
            this.label_ProductName.Location = new System.Drawing.Point(16, 16);
            this.label_ProductName.Name = "label_ProductName";
            this.label_ProductName.Size = new System.Drawing.Size(368, 22);
            this.label_ProductName.TabIndex = 1;
            this.label_ProductName.Text = "高精度倾斜监测系统";
            this.label_ProductName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_ProductVersion
            // 
            this.label_ProductVersion.Location = new System.Drawing.Point(16, 46);
            this.label_ProductVersion.Name = "label_ProductVersion";
            this.label_ProductVersion.Size = new System.Drawing.Size(368, 18);
            this.label_ProductVersion.TabIndex = 2;
            this.label_ProductVersion.Text = "版本：";
            this.label_ProductVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_CompanyName
            // 
            this.label_CompanyName.Location = new System.Drawing.Point(16, 70);
            this.label_CompanyName.Name = "label_CompanyName";
            this.label_CompanyName.Size = new System.Drawing.Size(368, 18);
            this.label_CompanyName.TabIndex = 3;
            this.label_CompanyName.Text = "公司名称";
            this.label_CompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Telphone
            // 
            this.label_Telphone.Location = new System.Drawing.Point(16, 94);
            this.label_Telphone.Name = "label_Telphone";
            this.label_Telphone.Size = new System.Drawing.Size(368, 18);
            this.label_Telphone.TabIndex = 4;
            this.label_Telphone.Text = "联系电话：";
            this.label_Telphone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_WebSite
            // 
            this.label_WebSite.Location = new System.Drawing.Point(16, 118);
            this.label_WebSite.Name = "label_WebSite";
            this.label_WebSite.Size = new System.Drawing.Size(368, 18);
            this.label_WebSite.TabIndex = 5;
            this.label_WebSite.Text = "公司网址：";
            this.label_WebSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_CopyRights
            // 
            this.label_CopyRights.Location = new System.Drawing.Point(16, 146);
            this.label_CopyRights.Name = "label_CopyRights";
            this.label_CopyRights.Size = new System.Drawing.Size(368, 18);
            this.label_CopyRights.TabIndex = 6;
            this.label_CopyRights.Text = "All rights reserved.";
            this.label_CopyRights.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(309, 176);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // AboutDlg
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(400, 211);
            this.Controls.Add(this.label_ProductName);
            this.Controls.Add(this.label_ProductVersion);
            this.Controls.Add(this.label_CompanyName);
            this.Controls.Add(this.label_Telphone);
            this.Controls.Add(this.label_WebSite);
            this.Controls.Add(this.label_CopyRights);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关于";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
