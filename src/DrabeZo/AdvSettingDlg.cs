/*
 * Lets the user edit communication, timing, storage and FTP upload values on two tab pages and
 * commits them to a Setting. The caller constructs the dialog, which wires the OK and folder
 * buttons. It then calls SetSetting, which applies the language texts and font and fills every
 * control through LoadSetting. Pressing OK runs ApplyInput: ValidateInput checks the fields in
 * order and records the first bad box in m_InvalidControl, and only if nothing failed does
 * WriteSetting push the changed values. On failure the dialog stays open with that box focused;
 * Cancel closes it without any write.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;


namespace DrabeZo
{
    /// <summary>
    /// 系统设置: the communication, timing, storage and FTP settings. Only the OK button writes to
    /// the Setting, and only the values that differ from it. Every Setting setter calls SetModify,
    /// so HasModify afterwards tells the caller whether anything changed.
    /// </summary>
    public partial class AdvSettingDlg:Form
    {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox GroupBox_ComSetting;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.RadioButton rbSerialPort;
        private System.Windows.Forms.Label label_PortName;
        private System.Windows.Forms.TextBox txtPortName;
        private System.Windows.Forms.Label label_BaudRate;
        private System.Windows.Forms.ComboBox cbBBaudRate;
        private System.Windows.Forms.RadioButton rbInternet;
        private System.Windows.Forms.Label label_DeviceIP;
        private System.Windows.Forms.TextBox txtDeviceIP;
        private System.Windows.Forms.Label label_DevicePort;
        private System.Windows.Forms.TextBox txtDevicePort;
        private System.Windows.Forms.Label label_AutoReconnect;
        private System.Windows.Forms.CheckBox chkAutoReconnect;
        private System.Windows.Forms.Label label_ReconnectCount;
        private System.Windows.Forms.TextBox txtReconnectCount;
        private System.Windows.Forms.GroupBox GroupBox_OtherSetting;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label_AutoConnect;
        private System.Windows.Forms.CheckBox chkAutoConnect;
        private System.Windows.Forms.Label label_StartReadTime;
        private System.Windows.Forms.DateTimePicker dateTimePicker_StartReadTime;
        private System.Windows.Forms.Label label_ReadInterval;
        private System.Windows.Forms.TextBox txtReadInterval;
        private System.Windows.Forms.Label label_NodeCount;
        private System.Windows.Forms.TextBox txtNodeCount;
        private System.Windows.Forms.Label label_CacheDataCount;
        private System.Windows.Forms.TextBox txtCacheDataCount;
        private System.Windows.Forms.Label label_PlotXDataCount;
        private System.Windows.Forms.TextBox txtPlotXDataCount;
        private System.Windows.Forms.Label label_SaveDataDir;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TextBox txtSaveDataDir;
        private System.Windows.Forms.Button btnSaveDataDirSelect;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.GroupBox GroupBox_FtpComSetting;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Label label_FtpAddress;
        private System.Windows.Forms.TextBox txtFtpAddress;
        private System.Windows.Forms.Label label_FtpPort;
        private System.Windows.Forms.TextBox txtFtpPort;
        private System.Windows.Forms.Label label_UserName_Ftp;
        private System.Windows.Forms.TextBox txtUserName_Ftp;
        private System.Windows.Forms.Label label_Password_Ftp;
        private System.Windows.Forms.TextBox txtPassword_Ftp;
        private System.Windows.Forms.GroupBox GroupBox_FtpParamSetting;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Label label_AutoUpLoadDataEnabled;
        private System.Windows.Forms.CheckBox chkAutoUpLoadDataEnabled;
        private System.Windows.Forms.Label label_StartUpLoadTime;
        private System.Windows.Forms.DateTimePicker dateTimePicker_StartUpLoadTime;
        private System.Windows.Forms.Label label_UpLoadInterval;
        private System.Windows.Forms.TextBox txtUpLoadInterval;
        private System.Windows.Forms.Label label_UploadFileType;
        private System.Windows.Forms.Label label_DB;
        private System.Windows.Forms.CheckBox chkFileType_DB;
        private System.Windows.Forms.Label label_DB_Path;
        private System.Windows.Forms.TextBox txtDB_SavePath;
        private System.Windows.Forms.Label label_CSV;
        private System.Windows.Forms.CheckBox chkFileType_CSV;
        private System.Windows.Forms.Label label_CSV_Path;
        private System.Windows.Forms.TextBox txtCSV_SavePath;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private Form m_Owner;
        /// <summary>
        /// Set only by SetSetting; LoadSetting reads from it and WriteSetting compares against it
        /// and writes to it.
        /// </summary>
        private Setting m_setting;
        /// <summary>
        /// Picks the font in AdjustFont and the language of the validation message box.
        /// </summary>
        private LanguageType m_LanguageType;
        /// <summary>
        /// Source of every label text and every validation message; null until SetSetting runs, so
        /// the dialog must not be shown before that.
        /// </summary>
        private SystemLanguage m_SystemLanguage;
        /// <summary>
        /// The text box the last failed validation was about, or null.
        /// </summary>
        private TextBox m_InvalidControl;

        private System.ComponentModel.Container components = null;

        #region constructor
        public AdvSettingDlg()
        {
            // The event hooks need the controls that InitializeComponent creates, so they are
            // attached after it.
            try
            {
                InitializeComponent();
                BeginEventTable();
            }
            catch
            {
                // A failed build disposes the partly built form and rethrows the same exception.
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
                // Components are released only on an explicit Dispose, not on the finalizer path.
                if(disposing)
                    if(components!=null)
                        components.Dispose();
            }
            finally
            {
                // In finally so the base form is disposed even if the container's Dispose throws.
                base.Dispose(disposing);
            }
        }
        #endregion

        #region SetSetting
        /// <summary>
        /// Must be called after construction and before the form is shown: sets the texts for the
        /// language and fills every control from the Setting.
        /// </summary>
        public void SetSetting(Form Owner, Setting defsetting, LanguageType LanguageTypeParam)
        {
            m_Owner=Owner;
            m_setting=defsetting;
            m_LanguageType=LanguageTypeParam;
            m_SystemLanguage=new SystemLanguage(LanguageTypeParam);

            SetupLanguage();
            // Runs after m_setting is assigned above, since it reads every value from it.
            LoadSetting();
        }
        #endregion

        #region Event
        private void BeginEventTable()
        {
            // OK gets a handler instead of a designer DialogResult, so the dialog closes with OK
            // only after validation passes; Cancel needs no handler because its DialogResult is
            // set in InitializeComponent.
            this.btnOK.Click += new EventHandler(this.OnBtnOKClick);
            this.btnSaveDataDirSelect.Click += new EventHandler(this.OnBtnSaveDataDirSelectClick);
        }

        void SetupLanguage()
        {
            AdvSettingDlgLanguage Lang = m_SystemLanguage.m_AdvSettingDlgLanguage;
            this.Text = Lang.m_Title;
            this.tabPage1.Text = Lang.m_TabPage1_Title;
            this.tabPage2.Text = Lang.m_TabPage2_Title;

            this.GroupBox_ComSetting.Text = Lang.m_GroupBox_ComSetting;
            this.rbSerialPort.Text = Lang.m_ComSetting_SerialPortTitle;
            this.label_PortName.Text = Lang.m_ComSetting_SerialPortName;
            this.label_BaudRate.Text = Lang.m_ComSetting_SerialPortBaudRate;
            this.rbInternet.Text = Lang.m_ComSetting_InternetTitle;
            this.label_DeviceIP.Text = Lang.m_ComSetting_InternetIP;
            this.label_DevicePort.Text = Lang.m_ComSetting_InternetPort;
            this.label_AutoReconnect.Text = Lang.m_ComSetting_AutoReconnect;
            this.chkAutoReconnect.Text = Lang.m_ComSetting_ChkAutoReconnect;
            this.label_ReconnectCount.Text = Lang.m_ComSetting_ReconnectCount;

            this.GroupBox_OtherSetting.Text = Lang.m_GroupBox_OtherSetting;
            this.label_AutoConnect.Text = Lang.m_OtherSetting_AutoConnectLabelTitle;
            this.chkAutoConnect.Text = Lang.m_OtherSetting_AutoConnectChkTitle;
            this.label_StartReadTime.Text = Lang.m_OtherSetting_StartReadTimeLabel;
            this.label_ReadInterval.Text = Lang.m_OtherSetting_SampleInterval;
            this.label_NodeCount.Text = Lang.m_OtherSetting_NodeCount;
            this.label_CacheDataCount.Text = Lang.m_OtherSetting_CacheDataCount;
            this.label_PlotXDataCount.Text = Lang.m_OtherSetting_PlotXDataCount;
            this.label_SaveDataDir.Text = Lang.m_OtherSetting_SaveDataDir;
            this.btnSaveDataDirSelect.Text = Lang.m_OtherSetting_BtnSaveDataDirSelect;

            this.GroupBox_FtpComSetting.Text = Lang.m_GroupBox_FtpComSetting;
            this.label_FtpAddress.Text = Lang.m_label_FtpAddress;
            this.label_FtpPort.Text = Lang.m_label_FtpPort;
            this.label_UserName_Ftp.Text = Lang.m_label_UserName_Ftp;
            this.label_Password_Ftp.Text = Lang.m_label_Password_Ftp;

            this.GroupBox_FtpParamSetting.Text = Lang.m_GroupBox_FtpParamSetting;
            this.label_AutoUpLoadDataEnabled.Text = Lang.m_label_AutoUpLoadDataEnabled;
            this.chkAutoUpLoadDataEnabled.Text = Lang.m_chkAutoUpLoadDataEnabled;
            this.label_StartUpLoadTime.Text = Lang.m_label_StartUpLoadTime;
            this.label_UpLoadInterval.Text = Lang.m_label_UpLoadInterval;
            this.label_UploadFileType.Text = Lang.m_label_UploadFileType;
            this.label_DB.Text = Lang.m_label_DB;
            this.chkFileType_DB.Text = Lang.m_chkFileType_DB;
            this.label_DB_Path.Text = Lang.m_label_DB_Path;
            this.label_CSV.Text = Lang.m_label_CSV;
            this.chkFileType_CSV.Text = Lang.m_chkFileType_CSV;
            this.label_CSV_Path.Text = Lang.m_label_CSV_Path;

            this.btnOK.Text = Lang.m_BtnOKText;
            this.btnCancel.Text = Lang.m_BtnCancelText;

            // Called last so the font applies after all texts are set.
            AdjustFont();
        }

        /// <summary>
        /// adjust the font of control by language.
        /// </summary>
        void AdjustFont()
        {
            Font StandardFont = null;
            // English and Chinese each get their own font; every other LanguageType falls through
            // to the third one.
            if (m_LanguageType == LanguageType.English)
            {
                StandardFont = new Font("Arial", 9, FontStyle.Regular);
            }
            else if (m_LanguageType == LanguageType.Chinese)
            {
                StandardFont = new Font("微软雅黑", 9, FontStyle.Regular);
            }
            else
            {
                StandardFont = new Font("宋体", 9, FontStyle.Regular);
            }

            // None of the controls inside set their own Font in InitializeComponent, so they all
            // inherit this one from the outer panel.
            this.tableLayoutPanel1.Font = StandardFont;
        }

        /// <summary>
        /// Shows the Setting's current values.
        /// </summary>
        void LoadSetting()
        {
            Setting s = m_setting;

            // ComType 0 is the serial port and 1 the network, as MainFrame uses it.
            rbSerialPort.Checked = s.GetComType() == 0;
            // Any ComType other than 0 shows the network option, and OK then stores 1 for it.
            rbInternet.Checked = !rbSerialPort.Checked;
            txtPortName.Text = s.GetPortNameSerialPort();
            // The setting holds the rate itself (9600 by default in the database); a rate not in
            // the list is added so that it is shown unchanged.
            int BaudRate = s.GetBaudRateSerialPort();
            int BaudIndex = cbBBaudRate.Items.IndexOf(BaudRate);
            // The items are boxed ints, so IndexOf matches by value. For example, a stored 4800 is
            // not found, so Add appends it and returns index 5, which is then selected.
            if (BaudIndex < 0)
                BaudIndex = cbBBaudRate.Items.Add(BaudRate);
            cbBBaudRate.SelectedIndex = BaudIndex;
            txtDeviceIP.Text = s.GetDeviceIP();
            // Numbers are written with the invariant culture so that CheckInt and ToInt, which
            // parse with the same culture, read them back unchanged.
            txtDevicePort.Text = s.GetDevicePort().ToString(CultureInfo.InvariantCulture);
            // Flags count as on only when the stored value is exactly 1; a stored 2 shows
            // unchecked, and WriteSetting leaves it as is unless the box is toggled.
            chkAutoReconnect.Checked = s.GetAutoReconnect() == 1;
            txtReconnectCount.Text = s.GetReconnectCount().ToString(CultureInfo.InvariantCulture);

            chkAutoConnect.Checked = s.GetAutoConnectEnabled() == 1;
            // A stored time that does not parse shows as 00:00:00.
            dateTimePicker_StartReadTime.Value = ParseTime(s.GetStartReadTime());
            txtReadInterval.Text = s.GetReadInterval().ToString(CultureInfo.InvariantCulture);
            txtNodeCount.Text = s.GetNodeCount().ToString(CultureInfo.InvariantCulture);
            txtCacheDataCount.Text = s.GetCacheDataCount().ToString(CultureInfo.InvariantCulture);
            txtPlotXDataCount.Text = s.GetPlotXDataCount().ToString(CultureInfo.InvariantCulture);
            txtSaveDataDir.Text = s.GetSaveDataDir();

            txtFtpAddress.Text = s.GetFtpAddress();
            txtFtpPort.Text = s.GetFtpPort().ToString(CultureInfo.InvariantCulture);
            txtUserName_Ftp.Text = s.GetUserName_Ftp();
            // The box masks the password with '*', but the text is still loaded in full.
            txtPassword_Ftp.Text = s.GetPassword_Ftp();
            chkAutoUpLoadDataEnabled.Checked = s.GetAutoUpLoadDataEnabled() == 1;
            dateTimePicker_StartUpLoadTime.Value = ParseTime(s.GetStartUpLoadTime());
            txtUpLoadInterval.Text = s.GetUpLoadInterval().ToString(CultureInfo.InvariantCulture);
            chkFileType_DB.Checked = s.GetUpLoadFileType_DB() == 1;
            txtDB_SavePath.Text = s.GetDB_SavePath();
            chkFileType_CSV.Checked = s.GetUpLoadFileType_CSV() == 1;
            txtCSV_SavePath.Text = s.GetCSV_SavePath();
        }

        /// <summary>
        /// Validates every input and, only when all are valid, writes the changed values to the
        /// Setting. Returns null on success, or the AdvSettingDlgLanguage message for the first
        /// invalid field; then nothing is written and m_InvalidControl is that field. Shows no
        /// message box.
        /// </summary>
        public string ApplyInput()
        {
            // The Setting is touched only when every field passed, so a failed OK leaves it
            // exactly as it was.
            string Message = ValidateInput();
            if (Message == null)
                WriteSetting();
            return Message;
        }

        private void OnBtnOKClick(object sender, System.EventArgs e)
        {
            // Enter also lands here because btnOK is the AcceptButton.
            string Message = ApplyInput();
            if (Message == null)
            {
                // On a modal form, setting DialogResult already ends the dialog; Close covers a
                // form that was shown modelessly.
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            // The message box is disposed as soon as the user dismisses it.
            using (MyMessageBox MyMessageBoxTemp = new MyMessageBox())
            {
                MyMessageBoxTemp.Show(Message, m_SystemLanguage.m_AdvSettingDlgLanguage.m_TxtDataValidating_ErrorTitle,
                    ButtonType.OK, m_LanguageType);
            }
            // None keeps the dialog open so the user can correct the field.
            this.DialogResult = DialogResult.None;
            // The field may be on the other tab page.
            tabControl1.SelectedTab = tabPage2.Contains(m_InvalidControl) ? tabPage2 : tabPage1;
            // A non-null message always comes from Fail, so m_InvalidControl is set here.
            m_InvalidControl.Focus();
            m_InvalidControl.SelectAll();
        }

        private void OnBtnSaveDataDirSelectClick(object sender, System.EventArgs e)
        {
            // txtSaveDataDir is read-only, so this dialog is the only way to change the folder;
            // Cancel leaves the text unchanged.
            using (FolderBrowserDialog Dialog = new FolderBrowserDialog())
            {
                Dialog.SelectedPath = txtSaveDataDir.Text;
                if (Dialog.ShowDialog(this) == DialogResult.OK)
                    txtSaveDataDir.Text = Dialog.SelectedPath;
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// Checks the fields in screen order and returns the message for the first invalid one,
        /// or null when all are valid.
        /// </summary>
        private string ValidateInput()
        {
            AdvSettingDlgLanguage Lang = m_SystemLanguage.m_AdvSettingDlgLanguage;
            // Cleared first so a stale box from an earlier failed attempt is never reported.
            m_InvalidControl = null;
            // The ?? chain stops at the first non-null message, so only one field is reported per
            // attempt. The device IP is checked whichever communication option is chosen. The port
            // name, FTP user name and password are not checked at all.
            return CheckIP(txtDeviceIP, Lang.m_TxtDeviceIP_Validating_Error)
                ?? CheckInt(txtDevicePort, 0, 65535, Lang.m_TxtDevicePort_Validating_OutRang, Lang.m_TxtDevicePort_Validating_FormatError)
                ?? CheckInt(txtReconnectCount, 0, int.MaxValue, Lang.m_TxtReconnectCount_Validating_OutRang, Lang.m_TxtReconnectCount_Validating_FormatError)
                ?? CheckInt(txtReadInterval, 1, 21600, Lang.m_TxtReadInterval_Validating_OutRang, Lang.m_TxtReadInterval_Validating_FormatError)
                ?? CheckInt(txtNodeCount, 1, 254, Lang.m_TxtNodeCount_Validating_OutRang, Lang.m_TxtNodeCount_Validating_FormatError)
                ?? CheckInt(txtCacheDataCount, 1, 100, Lang.m_TxtCacheDataCount_Validating_OutRang, Lang.m_TxtCacheDataCount_Validating_FormatError)
                ?? CheckInt(txtPlotXDataCount, 1, 43200, Lang.m_TxtPlotXDataCount_Validating_OutRang, Lang.m_TxtPlotXDataCount_Validating_FormatError)
                ?? CheckIP(txtFtpAddress, Lang.m_TxtFtpAddress_Validating_Error)
                ?? CheckInt(txtFtpPort, 0, 65535, Lang.m_TxtFtpPort_Validating_OutRang, Lang.m_TxtFtpPort_Validating_FormatError)
                ?? CheckInt(txtUpLoadInterval, 1, 21600, Lang.m_TxtUpLoadInterval_Validating_OutRang, Lang.m_TxtUpLoadInterval_Validating_FormatError)
                ?? CheckPath(txtDB_SavePath, Lang.m_TxtPath_Validating_FormatError)
                ?? CheckPath(txtCSV_SavePath, Lang.m_TxtPath_Validating_FormatError);
        }

        /// <summary>
        /// Each failing check goes through here, so m_InvalidControl always matches the message
        /// returned.
        /// </summary>
        private string Fail(TextBox Box, string Message)
        {
            m_InvalidControl = Box;
            return Message;
        }

        /// <summary>
        /// An IPv4 address in dotted decimal: four parts, each 0 to 255.
        /// </summary>
        private string CheckIP(TextBox Box, string ErrorMessage)
        {
            string[] Parts = Box.Text.Trim().Split('.');
            if (Parts.Length != 4)
                return Fail(Box, ErrorMessage);
            foreach (string Part in Parts)
            {
                int Value;
                // The length limit of 3 also rejects empty parts, such as the one from "1..2.3". A
                // leading zero, as in "01", still parses.
                if (Part.Length < 1 || Part.Length > 3 || !int.TryParse(Part, NumberStyles.None, CultureInfo.InvariantCulture, out Value) || Value > 255)
                    return Fail(Box, ErrorMessage);
            }
            return null;
        }

        private string CheckInt(TextBox Box, int Min, int Max, string OutRangeMessage, string FormatMessage)
        {
            long Value;
            // Parsing as long lets a number beyond the int range count as out of range instead of
            // a format error. For example, "3000000000" for the reconnect count exceeds
            // int.MaxValue and gets the OutRang message. Empty text or "12.5" gets the format
            // message.
            if (!long.TryParse(Box.Text.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out Value))
                return Fail(Box, FormatMessage);
            // A leading minus parses, so "-1" for a port fails here on the range check, not on the
            // format check.
            if (Value < Min || Value > Max)
                return Fail(Box, OutRangeMessage);
            return null;
        }

        private string CheckPath(TextBox Box, string ErrorMessage)
        {
            // Only these seven characters are refused; empty text passes, and so does "data/db".
            if (Box.Text.IndexOfAny(new char[] { '|', ':', '*', '?', '"', '<', '>' }) >= 0)
                return Fail(Box, ErrorMessage);
            return null;
        }
        #endregion

        #region WriteSetting
        /// <summary>
        /// Writes each value that differs from the Setting through its setter; the setters call
        /// SetModify. Call only after ValidateInput returned null.
        /// </summary>
        private void WriteSetting()
        {
            // Runs only after ValidateInput returned null, so every ToInt below parses a value
            // already proven to be in range.
            Setting s = m_setting;
            int Value;
            string Str;

            // Writes 1 for the network option, whatever other nonzero value was stored.
            Value = rbSerialPort.Checked ? 0 : 1;
            if (Value != s.GetComType()) s.SetComType(Value);
            Str = txtPortName.Text.Trim();
            if (Str != s.GetPortNameSerialPort()) s.SetPortNameSerialPort(Str);
            // LoadSetting always selects an item and the DropDownList style allows nothing else,
            // so SelectedItem is a boxed int here.
            Value = (int)cbBBaudRate.SelectedItem;
            if (Value != s.GetBaudRateSerialPort()) s.SetBaudRateSerialPort(Value);
            Str = txtDeviceIP.Text.Trim();
            if (Str != s.GetDeviceIP()) s.SetDeviceIP(Str);
            Value = ToInt(txtDevicePort);
            if (Value != s.GetDevicePort()) s.SetDevicePort(Value);
            // Flags compare the box with "stored == 1", so a stored value other than 0 or 1 is
            // rewritten only when the box state differs from it.
            if (chkAutoReconnect.Checked != (s.GetAutoReconnect() == 1)) s.SetAutoReconnect(chkAutoReconnect.Checked ? 1 : 0);
            Value = ToInt(txtReconnectCount);
            if (Value != s.GetReconnectCount()) s.SetReconnectCount(Value);

            if (chkAutoConnect.Checked != (s.GetAutoConnectEnabled() == 1)) s.SetAutoConnectEnabled(chkAutoConnect.Checked ? 1 : 0);
            Str = FormatTime(dateTimePicker_StartReadTime.Value);
            // Both sides go through the same format. A stored "8:30" equal to the picked 08:30:00
            // is therefore not rewritten, and a stored text that does not parse counts as
            // 00:00:00.
            if (Str != FormatTime(ParseTime(s.GetStartReadTime()))) s.SetStartReadTime(Str);
            Value = ToInt(txtReadInterval);
            if (Value != s.GetReadInterval()) s.SetReadInterval(Value);
            Value = ToInt(txtNodeCount);
            if (Value != s.GetNodeCount()) s.SetNodeCount(Value);
            Value = ToInt(txtCacheDataCount);
            if (Value != s.GetCacheDataCount()) s.SetCacheDataCount(Value);
            Value = ToInt(txtPlotXDataCount);
            if (Value != s.GetPlotXDataCount()) s.SetPlotXDataCount(Value);
            Str = txtSaveDataDir.Text.Trim();
            if (Str != s.GetSaveDataDir()) s.SetSaveDataDir(Str);

            Str = txtFtpAddress.Text.Trim();
            if (Str != s.GetFtpAddress()) s.SetFtpAddress(Str);
            Value = ToInt(txtFtpPort);
            if (Value != s.GetFtpPort()) s.SetFtpPort(Value);
            // The user name and password are compared and stored untrimmed, unlike the other text
            // fields.
            if (txtUserName_Ftp.Text != s.GetUserName_Ftp()) s.SetUserName_Ftp(txtUserName_Ftp.Text);
            if (txtPassword_Ftp.Text != s.GetPassword_Ftp()) s.SetPassword_Ftp(txtPassword_Ftp.Text);
            if (chkAutoUpLoadDataEnabled.Checked != (s.GetAutoUpLoadDataEnabled() == 1)) s.SetAutoUpLoadDataEnabled(chkAutoUpLoadDataEnabled.Checked ? 1 : 0);
            Str = FormatTime(dateTimePicker_StartUpLoadTime.Value);
            if (Str != FormatTime(ParseTime(s.GetStartUpLoadTime()))) s.SetStartUpLoadTime(Str);
            Value = ToInt(txtUpLoadInterval);
            if (Value != s.GetUpLoadInterval()) s.SetUpLoadInterval(Value);
            if (chkFileType_DB.Checked != (s.GetUpLoadFileType_DB() == 1)) s.SetUpLoadFileType_DB(chkFileType_DB.Checked ? 1 : 0);
            Str = txtDB_SavePath.Text.Trim();
            if (Str != s.GetDB_SavePath()) s.SetDB_SavePath(Str);
            if (chkFileType_CSV.Checked != (s.GetUpLoadFileType_CSV() == 1)) s.SetUpLoadFileType_CSV(chkFileType_CSV.Checked ? 1 : 0);
            Str = txtCSV_SavePath.Text.Trim();
            if (Str != s.GetCSV_SavePath()) s.SetCSV_SavePath(Str);
        }

        private static int ToInt(TextBox Box)
        {
            // Throws FormatException on text that ValidateInput would reject, so it is called only
            // after validation.
            return int.Parse(Box.Text.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Today at the stored time of day ("HH:mm:ss"), or today at 00:00:00 when the text is no
        /// time.
        /// </summary>
        private static DateTime ParseTime(string Time)
        {
            DateTime Result;
            // NoCurrentDateDefault gives a time-only text the date 01/01/0001, so only its
            // TimeOfDay is kept below.
            if (Time == null || !DateTime.TryParse(Time, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out Result))
                return DateTime.Today;
            // For example, "08:30:00" gives today at 08:30:00, which the HH:mm:ss pickers can
            // display.
            return DateTime.Today + Result.TimeOfDay;
        }

        /// <summary>
        /// The stored form, e.g. "08:30:00". The invariant culture keeps ':' as the separator.
        /// </summary>
        private static string FormatTime(DateTime Time)
        {
            // "HH" is the 24-hour clock, so 14:05 is stored as "14:05:00", not "02:05:00".
            return Time.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The right-to-left flow panel places Cancel, which is added first, at the far right with
        /// OK to its left.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.GroupBox_ComSetting = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.rbSerialPort = new System.Windows.Forms.RadioButton();
            this.label_PortName = new System.Windows.Forms.Label();
            this.txtPortName = new System.Windows.Forms.TextBox();
            this.label_BaudRate = new System.Windows.Forms.Label();
            this.cbBBaudRate = new System.Windows.Forms.ComboBox();
            this.rbInternet = new System.Windows.Forms.RadioButton();
            this.label_DeviceIP = new System.Windows.Forms.Label();
            this.txtDeviceIP = new System.Windows.Forms.TextBox();
            this.label_DevicePort = new System.Windows.Forms.Label();
            this.txtDevicePort = new System.Windows.Forms.TextBox();
            this.label_AutoReconnect = new System.Windows.Forms.Label();
            this.chkAutoReconnect = new System.Windows.Forms.CheckBox();
            this.label_ReconnectCount = new System.Windows.Forms.Label();
            this.txtReconnectCount = new System.Windows.Forms.TextBox();
            this.GroupBox_OtherSetting = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label_AutoConnect = new System.Windows.Forms.Label();
            this.chkAutoConnect = new System.Windows.Forms.CheckBox();
            this.label_StartReadTime = new System.Windows.Forms.Label();
            this.dateTimePicker_StartReadTime = new System.Windows.Forms.DateTimePicker();
            this.label_ReadInterval = new System.Windows.Forms.Label();
            this.txtReadInterval = new System.Windows.Forms.TextBox();
            this.label_NodeCount = new System.Windows.Forms.Label();
            this.txtNodeCount = new System.Windows.Forms.TextBox();
            this.label_CacheDataCount = new System.Windows.Forms.Label();
            this.txtCacheDataCount = new System.Windows.Forms.TextBox();
            this.label_PlotXDataCount = new System.Windows.Forms.Label();
            this.txtPlotXDataCount = new System.Windows.Forms.TextBox();
            this.label_SaveDataDir = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.txtSaveDataDir = new System.Windows.Forms.TextBox();
            this.btnSaveDataDirSelect = new System.Windows.Forms.Button();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.GroupBox_FtpComSetting = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.label_FtpAddress = new System.Windows.Forms.Label();
            this.txtFtpAddress = new System.Windows.Forms.TextBox();
            this.label_FtpPort = new System.Windows.Forms.Label();
            this.txtFtpPort = new System.Windows.Forms.TextBox();
            this.label_UserName_Ftp = new System.Windows.Forms.Label();
            this.txtUserName_Ftp = new System.Windows.Forms.TextBox();
            this.label_Password_Ftp = new System.Windows.Forms.Label();
            this.txtPassword_Ftp = new System.Windows.Forms.TextBox();
            this.GroupBox_FtpParamSetting = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.label_AutoUpLoadDataEnabled = new System.Windows.Forms.Label();
            this.chkAutoUpLoadDataEnabled = new System.Windows.Forms.CheckBox();
            this.label_StartUpLoadTime = new System.Windows.Forms.Label();
            this.dateTimePicker_StartUpLoadTime = new System.Windows.Forms.DateTimePicker();
            this.label_UpLoadInterval = new System.Windows.Forms.Label();
            this.txtUpLoadInterval = new System.Windows.Forms.TextBox();
            this.label_UploadFileType = new System.Windows.Forms.Label();
            this.label_DB = new System.Windows.Forms.Label();
            this.chkFileType_DB = new System.Windows.Forms.CheckBox();
            this.label_DB_Path = new System.Windows.Forms.Label();
            this.txtDB_SavePath = new System.Windows.Forms.TextBox();
            this.label_CSV = new System.Windows.Forms.Label();
            this.chkFileType_CSV = new System.Windows.Forms.CheckBox();
            this.label_CSV_Path = new System.Windows.Forms.Label();
            this.txtCSV_SavePath = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.GroupBox_ComSetting.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.GroupBox_OtherSetting.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.GroupBox_FtpComSetting.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.GroupBox_FtpParamSetting.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tableLayoutPanel2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基础设置";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tableLayoutPanel6);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "服务器设置";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.GroupBox_ComSetting, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.GroupBox_OtherSetting, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // GroupBox_ComSetting
            // 
            this.GroupBox_ComSetting.Controls.Add(this.tableLayoutPanel3);
            this.GroupBox_ComSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_ComSetting.Name = "GroupBox_ComSetting";
            this.GroupBox_ComSetting.TabIndex = 0;
            this.GroupBox_ComSetting.TabStop = false;
            this.GroupBox_ComSetting.Text = "通信设置";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.rbSerialPort, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label_PortName, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtPortName, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label_BaudRate, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.cbBBaudRate, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.rbInternet, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.label_DeviceIP, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.txtDeviceIP, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.label_DevicePort, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.txtDevicePort, 3, 3);
            this.tableLayoutPanel3.Controls.Add(this.label_AutoReconnect, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.chkAutoReconnect, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.label_ReconnectCount, 2, 4);
            this.tableLayoutPanel3.Controls.Add(this.txtReconnectCount, 3, 4);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 6;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // rbSerialPort
            // 
            this.rbSerialPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbSerialPort.AutoSize = true;
            this.tableLayoutPanel3.SetColumnSpan(this.rbSerialPort, 4);
            this.rbSerialPort.Name = "rbSerialPort";
            this.rbSerialPort.TabIndex = 0;
            this.rbSerialPort.TabStop = true;
            this.rbSerialPort.Text = "串口通信";
            this.rbSerialPort.UseVisualStyleBackColor = true;
            // 
            // label_PortName
            // 
            this.label_PortName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_PortName.AutoSize = true;
            this.label_PortName.Name = "label_PortName";
            this.label_PortName.TabIndex = 1;
            this.label_PortName.Text = "串口号：";
            // 
            // txtPortName
            // 
            this.txtPortName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPortName.Name = "txtPortName";
            this.txtPortName.TabIndex = 2;
            // 
            // label_BaudRate
            // 
            this.label_BaudRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_BaudRate.AutoSize = true;
            this.label_BaudRate.Name = "label_BaudRate";
            this.label_BaudRate.TabIndex = 3;
            this.label_BaudRate.Text = "波特率：";
            // 
            // cbBBaudRate
            // 
            this.cbBBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbBBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBBaudRate.FormattingEnabled = true;
            this.cbBBaudRate.Items.AddRange(new object[] {
            9600,
            19200,
            38400,
            57600,
            115200});
            this.cbBBaudRate.Name = "cbBBaudRate";
            this.cbBBaudRate.TabIndex = 4;
            // 
            // rbInternet
            // 
            this.rbInternet.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbInternet.AutoSize = true;
            this.tableLayoutPanel3.SetColumnSpan(this.rbInternet, 4);
            this.rbInternet.Name = "rbInternet";
            this.rbInternet.TabIndex = 5;
            this.rbInternet.TabStop = true;
            this.rbInternet.Text = "网络通信";
            this.rbInternet.UseVisualStyleBackColor = true;
            // 
            // label_DeviceIP
            // 
            this.label_DeviceIP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_DeviceIP.AutoSize = true;
            this.label_DeviceIP.Name = "label_DeviceIP";
            this.label_DeviceIP.TabIndex = 6;
            this.label_DeviceIP.Text = "IP地址：";
            // 
            // txtDeviceIP
            // 
            this.txtDeviceIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDeviceIP.Name = "txtDeviceIP";
            this.txtDeviceIP.TabIndex = 7;
            // 
            // label_DevicePort
            // 
            this.label_DevicePort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_DevicePort.AutoSize = true;
            this.label_DevicePort.Name = "label_DevicePort";
            this.label_DevicePort.TabIndex = 8;
            this.label_DevicePort.Text = "端口号：";
            // 
            // txtDevicePort
            // 
            this.txtDevicePort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDevicePort.Name = "txtDevicePort";
            this.txtDevicePort.TabIndex = 9;
            // 
            // label_AutoReconnect
            // 
            this.label_AutoReconnect.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_AutoReconnect.AutoSize = true;
            this.label_AutoReconnect.Name = "label_AutoReconnect";
            this.label_AutoReconnect.TabIndex = 10;
            this.label_AutoReconnect.Text = "自动重连：";
            // 
            // chkAutoReconnect
            // 
            this.chkAutoReconnect.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkAutoReconnect.AutoSize = true;
            this.chkAutoReconnect.Name = "chkAutoReconnect";
            this.chkAutoReconnect.TabIndex = 11;
            this.chkAutoReconnect.Text = "启用";
            this.chkAutoReconnect.UseVisualStyleBackColor = true;
            // 
            // label_ReconnectCount
            // 
            this.label_ReconnectCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_ReconnectCount.AutoSize = true;
            this.label_ReconnectCount.Name = "label_ReconnectCount";
            this.label_ReconnectCount.TabIndex = 12;
            this.label_ReconnectCount.Text = "重连次数：";
            // 
            // txtReconnectCount
            // 
            this.txtReconnectCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReconnectCount.Name = "txtReconnectCount";
            this.txtReconnectCount.TabIndex = 13;
            // 
            // GroupBox_OtherSetting
            // 
            this.GroupBox_OtherSetting.Controls.Add(this.tableLayoutPanel4);
            this.GroupBox_OtherSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_OtherSetting.Name = "GroupBox_OtherSetting";
            this.GroupBox_OtherSetting.TabIndex = 1;
            this.GroupBox_OtherSetting.TabStop = false;
            this.GroupBox_OtherSetting.Text = "其他设置";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 4;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.label_AutoConnect, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.chkAutoConnect, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.label_StartReadTime, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.dateTimePicker_StartReadTime, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.label_ReadInterval, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.txtReadInterval, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.label_NodeCount, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.txtNodeCount, 3, 1);
            this.tableLayoutPanel4.Controls.Add(this.label_CacheDataCount, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.txtCacheDataCount, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.label_PlotXDataCount, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.txtPlotXDataCount, 3, 2);
            this.tableLayoutPanel4.Controls.Add(this.label_SaveDataDir, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 1, 3);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 5;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // label_AutoConnect
            // 
            this.label_AutoConnect.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_AutoConnect.AutoSize = true;
            this.label_AutoConnect.Name = "label_AutoConnect";
            this.label_AutoConnect.TabIndex = 0;
            this.label_AutoConnect.Text = "自动连接：";
            // 
            // chkAutoConnect
            // 
            this.chkAutoConnect.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkAutoConnect.AutoSize = true;
            this.chkAutoConnect.Name = "chkAutoConnect";
            this.chkAutoConnect.TabIndex = 1;
            this.chkAutoConnect.Text = "启用";
            this.chkAutoConnect.UseVisualStyleBackColor = true;
            // 
            // label_StartReadTime
            // 
            this.label_StartReadTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_StartReadTime.AutoSize = true;
            this.label_StartReadTime.Name = "label_StartReadTime";
            this.label_StartReadTime.TabIndex = 2;
            this.label_StartReadTime.Text = "开始测量时间：";
            // 
            // dateTimePicker_StartReadTime
            // 
            this.dateTimePicker_StartReadTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePicker_StartReadTime.CustomFormat = "HH:mm:ss";
            this.dateTimePicker_StartReadTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_StartReadTime.Name = "dateTimePicker_StartReadTime";
            this.dateTimePicker_StartReadTime.ShowUpDown = true;
            this.dateTimePicker_StartReadTime.TabIndex = 3;
            // 
            // label_ReadInterval
            // 
            this.label_ReadInterval.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_ReadInterval.AutoSize = true;
            this.label_ReadInterval.Name = "label_ReadInterval";
            this.label_ReadInterval.TabIndex = 4;
            this.label_ReadInterval.Text = "读取间隔(分钟)：";
            // 
            // txtReadInterval
            // 
            this.txtReadInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReadInterval.Name = "txtReadInterval";
            this.txtReadInterval.TabIndex = 5;
            // 
            // label_NodeCount
            // 
            this.label_NodeCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_NodeCount.AutoSize = true;
            this.label_NodeCount.Name = "label_NodeCount";
            this.label_NodeCount.TabIndex = 6;
            this.label_NodeCount.Text = "传感器数量：";
            // 
            // txtNodeCount
            // 
            this.txtNodeCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNodeCount.Name = "txtNodeCount";
            this.txtNodeCount.TabIndex = 7;
            // 
            // label_CacheDataCount
            // 
            this.label_CacheDataCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_CacheDataCount.AutoSize = true;
            this.label_CacheDataCount.Name = "label_CacheDataCount";
            this.label_CacheDataCount.TabIndex = 8;
            this.label_CacheDataCount.Text = "缓存数据量：";
            // 
            // txtCacheDataCount
            // 
            this.txtCacheDataCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCacheDataCount.Name = "txtCacheDataCount";
            this.txtCacheDataCount.TabIndex = 9;
            // 
            // label_PlotXDataCount
            // 
            this.label_PlotXDataCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_PlotXDataCount.AutoSize = true;
            this.label_PlotXDataCount.Name = "label_PlotXDataCount";
            this.label_PlotXDataCount.TabIndex = 10;
            this.label_PlotXDataCount.Text = "图形横坐标范围：";
            // 
            // txtPlotXDataCount
            // 
            this.txtPlotXDataCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlotXDataCount.Name = "txtPlotXDataCount";
            this.txtPlotXDataCount.TabIndex = 11;
            // 
            // label_SaveDataDir
            // 
            this.label_SaveDataDir.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_SaveDataDir.AutoSize = true;
            this.label_SaveDataDir.Name = "label_SaveDataDir";
            this.label_SaveDataDir.TabIndex = 12;
            this.label_SaveDataDir.Text = "数据存储路径：";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel4.SetColumnSpan(this.tableLayoutPanel5, 3);
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.Controls.Add(this.txtSaveDataDir, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnSaveDataDirSelect, 1, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.TabIndex = 13;
            // 
            // txtSaveDataDir
            // 
            this.txtSaveDataDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSaveDataDir.Name = "txtSaveDataDir";
            this.txtSaveDataDir.ReadOnly = true;
            this.txtSaveDataDir.TabIndex = 0;
            // 
            // btnSaveDataDirSelect
            // 
            this.btnSaveDataDirSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaveDataDirSelect.Margin = new System.Windows.Forms.Padding(3, 2, 0, 2);
            this.btnSaveDataDirSelect.Name = "btnSaveDataDirSelect";
            this.btnSaveDataDirSelect.Size = new System.Drawing.Size(75, 24);
            this.btnSaveDataDirSelect.TabIndex = 1;
            this.btnSaveDataDirSelect.Text = "选择";
            this.btnSaveDataDirSelect.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.GroupBox_FtpComSetting, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.GroupBox_FtpParamSetting, 0, 1);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // GroupBox_FtpComSetting
            // 
            this.GroupBox_FtpComSetting.Controls.Add(this.tableLayoutPanel7);
            this.GroupBox_FtpComSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_FtpComSetting.Name = "GroupBox_FtpComSetting";
            this.GroupBox_FtpComSetting.TabIndex = 0;
            this.GroupBox_FtpComSetting.TabStop = false;
            this.GroupBox_FtpComSetting.Text = "Ftp通信设置";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 4;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.label_FtpAddress, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.txtFtpAddress, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.label_FtpPort, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.txtFtpPort, 3, 0);
            this.tableLayoutPanel7.Controls.Add(this.label_UserName_Ftp, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.txtUserName_Ftp, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.label_Password_Ftp, 2, 1);
            this.tableLayoutPanel7.Controls.Add(this.txtPassword_Ftp, 3, 1);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 3;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // label_FtpAddress
            // 
            this.label_FtpAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_FtpAddress.AutoSize = true;
            this.label_FtpAddress.Name = "label_FtpAddress";
            this.label_FtpAddress.TabIndex = 0;
            this.label_FtpAddress.Text = "服务器地址：";
            // 
            // txtFtpAddress
            // 
            this.txtFtpAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFtpAddress.Name = "txtFtpAddress";
            this.txtFtpAddress.TabIndex = 1;
            // 
            // label_FtpPort
            // 
            this.label_FtpPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_FtpPort.AutoSize = true;
            this.label_FtpPort.Name = "label_FtpPort";
            this.label_FtpPort.TabIndex = 2;
            this.label_FtpPort.Text = "服务器端口：";
            // 
            // txtFtpPort
            // 
            this.txtFtpPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFtpPort.Name = "txtFtpPort";
            this.txtFtpPort.TabIndex = 3;
            // 
            // label_UserName_Ftp
            // 
            this.label_UserName_Ftp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_UserName_Ftp.AutoSize = true;
            this.label_UserName_Ftp.Name = "label_UserName_Ftp";
            this.label_UserName_Ftp.TabIndex = 4;
            this.label_UserName_Ftp.Text = "用户名：";
            // 
            // txtUserName_Ftp
            // 
            this.txtUserName_Ftp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUserName_Ftp.Name = "txtUserName_Ftp";
            this.txtUserName_Ftp.TabIndex = 5;
            // 
            // label_Password_Ftp
            // 
            this.label_Password_Ftp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_Password_Ftp.AutoSize = true;
            this.label_Password_Ftp.Name = "label_Password_Ftp";
            this.label_Password_Ftp.TabIndex = 6;
            this.label_Password_Ftp.Text = "密码：";
            // 
            // txtPassword_Ftp
            // 
            this.txtPassword_Ftp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword_Ftp.Name = "txtPassword_Ftp";
            this.txtPassword_Ftp.PasswordChar = '*';
            this.txtPassword_Ftp.TabIndex = 7;
            // 
            // GroupBox_FtpParamSetting
            // 
            this.GroupBox_FtpParamSetting.Controls.Add(this.tableLayoutPanel8);
            this.GroupBox_FtpParamSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBox_FtpParamSetting.Name = "GroupBox_FtpParamSetting";
            this.GroupBox_FtpParamSetting.TabIndex = 1;
            this.GroupBox_FtpParamSetting.TabStop = false;
            this.GroupBox_FtpParamSetting.Text = "Ftp参数设置";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 4;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.Controls.Add(this.label_AutoUpLoadDataEnabled, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.chkAutoUpLoadDataEnabled, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.label_StartUpLoadTime, 2, 0);
            this.tableLayoutPanel8.Controls.Add(this.dateTimePicker_StartUpLoadTime, 3, 0);
            this.tableLayoutPanel8.Controls.Add(this.label_UpLoadInterval, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.txtUpLoadInterval, 1, 1);
            this.tableLayoutPanel8.Controls.Add(this.label_UploadFileType, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.label_DB, 0, 3);
            this.tableLayoutPanel8.Controls.Add(this.chkFileType_DB, 1, 3);
            this.tableLayoutPanel8.Controls.Add(this.label_DB_Path, 2, 3);
            this.tableLayoutPanel8.Controls.Add(this.txtDB_SavePath, 3, 3);
            this.tableLayoutPanel8.Controls.Add(this.label_CSV, 0, 4);
            this.tableLayoutPanel8.Controls.Add(this.chkFileType_CSV, 1, 4);
            this.tableLayoutPanel8.Controls.Add(this.label_CSV_Path, 2, 4);
            this.tableLayoutPanel8.Controls.Add(this.txtCSV_SavePath, 3, 4);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 6;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // label_AutoUpLoadDataEnabled
            // 
            this.label_AutoUpLoadDataEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_AutoUpLoadDataEnabled.AutoSize = true;
            this.label_AutoUpLoadDataEnabled.Name = "label_AutoUpLoadDataEnabled";
            this.label_AutoUpLoadDataEnabled.TabIndex = 0;
            this.label_AutoUpLoadDataEnabled.Text = "自动上传数据：";
            // 
            // chkAutoUpLoadDataEnabled
            // 
            this.chkAutoUpLoadDataEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkAutoUpLoadDataEnabled.AutoSize = true;
            this.chkAutoUpLoadDataEnabled.Name = "chkAutoUpLoadDataEnabled";
            this.chkAutoUpLoadDataEnabled.TabIndex = 1;
            this.chkAutoUpLoadDataEnabled.Text = "启用";
            this.chkAutoUpLoadDataEnabled.UseVisualStyleBackColor = true;
            // 
            // label_StartUpLoadTime
            // 
            this.label_StartUpLoadTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_StartUpLoadTime.AutoSize = true;
            this.label_StartUpLoadTime.Name = "label_StartUpLoadTime";
            this.label_StartUpLoadTime.TabIndex = 2;
            this.label_StartUpLoadTime.Text = "开始上传时间：";
            // 
            // dateTimePicker_StartUpLoadTime
            // 
            this.dateTimePicker_StartUpLoadTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePicker_StartUpLoadTime.CustomFormat = "HH:mm:ss";
            this.dateTimePicker_StartUpLoadTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_StartUpLoadTime.Name = "dateTimePicker_StartUpLoadTime";
            this.dateTimePicker_StartUpLoadTime.ShowUpDown = true;
            this.dateTimePicker_StartUpLoadTime.TabIndex = 3;
            // 
            // label_UpLoadInterval
            // 
            this.label_UpLoadInterval.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_UpLoadInterval.AutoSize = true;
            this.label_UpLoadInterval.Name = "label_UpLoadInterval";
            this.label_UpLoadInterval.TabIndex = 4;
            this.label_UpLoadInterval.Text = "上传间隔(分钟)：";
            // 
            // txtUpLoadInterval
            // 
            this.txtUpLoadInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUpLoadInterval.Name = "txtUpLoadInterval";
            this.txtUpLoadInterval.TabIndex = 5;
            // 
            // label_UploadFileType
            // 
            this.label_UploadFileType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_UploadFileType.AutoSize = true;
            this.tableLayoutPanel8.SetColumnSpan(this.label_UploadFileType, 4);
            this.label_UploadFileType.Name = "label_UploadFileType";
            this.label_UploadFileType.TabIndex = 6;
            this.label_UploadFileType.Text = "上传数据类型：";
            // 
            // label_DB
            // 
            this.label_DB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_DB.AutoSize = true;
            this.label_DB.Name = "label_DB";
            this.label_DB.TabIndex = 7;
            this.label_DB.Text = "原始文件(*.db)：";
            // 
            // chkFileType_DB
            // 
            this.chkFileType_DB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkFileType_DB.AutoSize = true;
            this.chkFileType_DB.Name = "chkFileType_DB";
            this.chkFileType_DB.TabIndex = 8;
            this.chkFileType_DB.Text = "启用上传";
            this.chkFileType_DB.UseVisualStyleBackColor = true;
            // 
            // label_DB_Path
            // 
            this.label_DB_Path.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_DB_Path.AutoSize = true;
            this.label_DB_Path.Name = "label_DB_Path";
            this.label_DB_Path.TabIndex = 9;
            this.label_DB_Path.Text = "存储路径：";
            // 
            // txtDB_SavePath
            // 
            this.txtDB_SavePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDB_SavePath.Name = "txtDB_SavePath";
            this.txtDB_SavePath.TabIndex = 10;
            // 
            // label_CSV
            // 
            this.label_CSV.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_CSV.AutoSize = true;
            this.label_CSV.Name = "label_CSV";
            this.label_CSV.TabIndex = 11;
            this.label_CSV.Text = "测斜仪数据(*.csv)：";
            // 
            // chkFileType_CSV
            // 
            this.chkFileType_CSV.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkFileType_CSV.AutoSize = true;
            this.chkFileType_CSV.Name = "chkFileType_CSV";
            this.chkFileType_CSV.TabIndex = 12;
            this.chkFileType_CSV.Text = "启用上传";
            this.chkFileType_CSV.UseVisualStyleBackColor = true;
            // 
            // label_CSV_Path
            // 
            this.label_CSV_Path.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_CSV_Path.AutoSize = true;
            this.label_CSV_Path.Name = "label_CSV_Path";
            this.label_CSV_Path.TabIndex = 13;
            this.label_CSV_Path.Text = "存储路径：";
            // 
            // txtCSV_SavePath
            // 
            this.txtCSV_SavePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCSV_SavePath.Name = "txtCSV_SavePath";
            this.txtCSV_SavePath.TabIndex = 14;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 28);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // AdvSettingDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvSettingDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "系统设置";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.GroupBox_ComSetting.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.GroupBox_OtherSetting.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.GroupBox_FtpComSetting.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.GroupBox_FtpParamSetting.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
