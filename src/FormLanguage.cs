/// <summary>
/// Holds the display text for five windows, the main frame, a settings dialog, a record query
/// dialog, a remarks dialog and an about box, each in its own class of public string fields filled
/// in either Simplified Chinese or English. Every class follows one pattern: the constructor or
/// SetLanguageType stores the LanguageType and calls LoadSimpleChinese or LoadEnglish, which
/// overwrite every string field with literal text. LoadLanguage switches the text without storing
/// the type. Fields change only when one of these methods runs, so text already copied to controls
/// stays as it was until read again. The classes share no state.
/// </summary>
public class MainFrameLanguage
{
	/// <summary>
	/// 控件显示的语言类别
	/// </summary>
	public LanguageType m_LanguageType;

    /// <summary>
    /// 主窗体标题
    /// </summary>
    public string m_Title;

    /// <summary>
    /// “管理”选项标题
    /// </summary>
    public string m_MenuTitle_Manage;

    /// <summary>
    /// “连接”选项标题
    /// </summary>
    public string m_MenuTitle_Connect;

    /// <summary>
    /// “其他”选项标题
    /// </summary>
    public string m_MenuTitle_Other;

    /// <summary>
    /// “管理”选项菜单之“设置”菜单项标题
    /// </summary>
    public string m_MenuItem_AdvSetting;

    /// <summary>
    /// “管理”选项菜单之“数据查询”菜单项标题
    /// </summary>
    public string m_MenuItem_RecordQuery;

    /// <summary>
    /// “管理”选项菜单之“退出程序”菜单项标题
    /// </summary>
    public string m_MenuItem_Exit;

    /// <summary>
    /// “连接”选项菜单之“启动服务”菜单项标题
    /// </summary>
    public string m_MenuItem_Start;

    /// <summary>
    /// “连接”选项菜单之“停止服务”菜单项标题
    /// </summary>
    public string m_MenuItem_Stop;

    /// <summary>
    /// “连接”选项菜单之“上传数据”菜单项标题
    /// </summary>
    public string m_MenuItem_Upload;

    /// <summary>
    /// “其他”选项菜单之“语言”菜单项标题
    /// </summary>
    public string m_MenuItem_LanguageSelect;

    /// <summary>
    /// “其他”选项菜单之“语言”菜单下“简体中文”菜单项标题
    /// </summary>
    public string m_MenuItem_LanguageSelect_Chinese;

    /// <summary>
    /// “其他”选项菜单之“语言”菜单下“英文”菜单项标题
    /// </summary>
    public string m_MenuItem_LanguageSelect_English;

    /// <summary>
    /// “其他”选项菜单之“关于”菜单项标题
    /// </summary>
    public string m_MenuItem_About;

    /// <summary>
    /// “DataGridView”列标题，“ID”
    /// </summary>
    public string m_DataGridView_ID;

    /// <summary>
    /// “DataGridView”列标题，“日期”
    /// </summary>
    public string m_DataGridView_Date;

    /// <summary>
    /// “DataGridView”列标题，“时间”
    /// </summary>
    public string m_DataGridView_Time;

    /// <summary>
    /// “DataGridView”列标题，“网关ID”
    /// </summary>
    public string m_DataGridView_GateWayID;

    /// <summary>
    /// “DataGridView”列标题，“主机ID”
    /// </summary>
    public string m_DataGridView_DetectorID;

    /// <summary>
    /// “DataGridView”列标题，“AngleX”
    /// </summary>
    public string m_DataGridView_AngleX;

    /// <summary>
    /// “DataGridView”列标题，“AngleY”
    /// </summary>
    public string m_DataGridView_AngleY;

    /// <summary>
    /// “DataGridView”列标题，“Temperature”
    /// </summary>
    public string m_DataGridView_Temperature;

    /// <summary>
    /// “DataGridView”列标题，“BatteryVoltage”
    /// </summary>
    public string m_DataGridView_BatteryVoltage;

    /// <summary>
    /// “DataGridView”列标题，“SampleInterval”
    /// </summary>
    public string m_DataGridView_SampleInterval;

    /// <summary>
    /// “DataGridView”列标题，“RTC”
    /// </summary>
    public string m_DataGridView_RTC;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
    public MainFrameLanguage(LanguageType LanguageTypeParam)
	{
		// m_LanguageType is assigned first and unconditionally, so it records the argument even
		// for a value that neither branch below handles.
		m_LanguageType = LanguageTypeParam;
		// Only SimpleChinese and English have text. For any other LanguageType value both branches
		// are skipped, and because nothing else in the constructor assigns the string fields, all
		// 25 keep the default of null.
		if (LanguageTypeParam == LanguageType.SimpleChinese)
		{
			// LoadSimpleChinese fills all 25 string fields. For example, new
			// MainFrameLanguage(LanguageType.SimpleChinese) ends with m_MenuItem_Exit equal to
			// "退出程序" and m_MenuTitle_Manage equal to "管理".
			LoadSimpleChinese();
		}
		else if (LanguageTypeParam == LanguageType.English)
		{
			// This branch is reached only when the first test fails, so LanguageType.English
			// leaves m_MenuItem_Exit as "Exit".
			LoadEnglish();
		}
	}

    /// <summary>
    /// 设置语言类别
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
	public void SetLanguageType(LanguageType LanguageTypeParam)
	{
		// This repeats the constructor's steps on an existing instance: the type is stored, then
		// the matching loader overwrites the strings in place, and no new object is created.
		m_LanguageType = LanguageTypeParam;
		// Switching from English to SimpleChinese replaces all 25 strings. Passing a value that
		// neither branch handles updates m_LanguageType but leaves the previous language's text in
		// every field.
		if (LanguageTypeParam == LanguageType.SimpleChinese)
		{
			LoadSimpleChinese();
		}
		else if (LanguageTypeParam == LanguageType.English)
		{
			LoadEnglish();
		}
	}

    /// <summary>
    /// 加载语言
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
    public void LoadLanguage(LanguageType LanguageTypeParam)
	{
		// Unlike SetLanguageType, this method never writes m_LanguageType. After
		// LoadLanguage(LanguageType.English) on an instance built with SimpleChinese, the fields
		// hold English text while m_LanguageType still reads SimpleChinese.
		if (LanguageTypeParam == LanguageType.SimpleChinese)
		{
			LoadSimpleChinese();
		}
		else if (LanguageTypeParam == LanguageType.English)
		{
			LoadEnglish();
		}
	}

    /// <summary>
    /// 加载简体中文
    /// </summary>
    public void LoadSimpleChinese(  )
	{
		// Each assignment here has a counterpart in LoadEnglish that sets the same field. A new
		// field needs a line in both loaders; otherwise, after a switch, it keeps whatever the
		// other loader or the default left in it.
		m_Title = "示例仪器公司 - 高精度倾斜监测系统";
		m_MenuTitle_Manage = "管理";
		m_MenuTitle_Connect = "连接";
		m_MenuTitle_Other = "其他";
		m_MenuItem_AdvSetting = "系统设置";
		m_MenuItem_RecordQuery = "数据查询";
		m_MenuItem_Exit = "退出程序";
		m_MenuItem_Start = "启动服务";
		m_MenuItem_Stop = "停止服务";
		m_MenuItem_Upload = "上传数据";
		m_MenuItem_LanguageSelect = "语言";
		// The two language choices are named in the current language. In Chinese mode the English
		// option reads 英文, and in English mode the Chinese option reads "Chinese (Simplified)".
		m_MenuItem_LanguageSelect_Chinese = "中文（简体）";
		m_MenuItem_LanguageSelect_English = "英文";
		m_MenuItem_About = "关于...";
		// The grid column headers start here. ID, X, Y, T and RTC are identical in both loaders,
		// and only the remaining six change with the language.
		m_DataGridView_ID = "ID";
		m_DataGridView_Date = "日期";
		m_DataGridView_Time = "时间";
		m_DataGridView_GateWayID = "网关号";
		m_DataGridView_DetectorID = "主机号";
		m_DataGridView_AngleX = "X";
		m_DataGridView_AngleY = "Y";
		m_DataGridView_Temperature = "T";
		// The voltage header carries no unit in either language.
		m_DataGridView_BatteryVoltage = "电压";
		m_DataGridView_SampleInterval = "读取间隔";
		m_DataGridView_RTC = "RTC";
	}

    /// <summary>
    /// 加载英文
    /// </summary>
    public void LoadEnglish(  )
	{
		// This method must assign the same 25 fields as LoadSimpleChinese, because a language
		// switch relies on one loader fully replacing the other's text.
		m_Title = "Example Instruments Inc. - High Precision Tilt Monitoring System";
		m_MenuTitle_Manage = "Management";
		m_MenuTitle_Connect = "Connect";
		m_MenuTitle_Other = "Others";
		m_MenuItem_AdvSetting = "System Configuration";
		m_MenuItem_RecordQuery = "Record Query";
		m_MenuItem_Exit = "Exit";
		m_MenuItem_Start = "Start Service";
		m_MenuItem_Stop = "Stop Service";
		m_MenuItem_Upload = "Upload Data";
		m_MenuItem_LanguageSelect = "Language";
		m_MenuItem_LanguageSelect_Chinese = "Chinese (Simplified)";
		m_MenuItem_LanguageSelect_English = "English";
		m_MenuItem_About = "About...";
		m_DataGridView_ID = "ID";
		m_DataGridView_Date = "Date";
		m_DataGridView_Time = "Time";
		// The English headers use run-together identifiers such as GateWayID and DetectorID. These
		// match the RecordQueryDlgLanguage grid headers, while the Chinese loader uses 网关号 and 主机号
		// in both classes.
		m_DataGridView_GateWayID = "GateWayID";
		m_DataGridView_DetectorID = "DetectorID";
		m_DataGridView_AngleX = "X";
		m_DataGridView_AngleY = "Y";
		m_DataGridView_Temperature = "T";
		m_DataGridView_BatteryVoltage = "Voltage";
		m_DataGridView_SampleInterval = "SampleInterval";
		m_DataGridView_RTC = "RTC";
	}
}

/// <summary>
/// Text for the settings dialog: labels for serial, network and FTP connection settings, the
/// measurement and storage options, two tab pages, OK and Cancel buttons, and the input-validation
/// messages. It follows the same construction and switching pattern as MainFrameLanguage, with 62
/// string fields.
/// </summary>
public class AdvSettingDlgLanguage
{
	/// <summary>
	/// 控件显示的语言类别
	/// </summary>
	public LanguageType m_LanguageType;

    /// <summary>
    /// 对话框title属性
    /// </summary>
    public string m_Title;

    /// <summary>
    /// “通信设置”GroupBox
    /// </summary>
    public string m_GroupBox_ComSetting;

    /// <summary>
    /// “串口通信”标题
    /// </summary>
    public string m_ComSetting_SerialPortTitle;

    /// <summary>
    /// “串口号”标题
    /// </summary>
    public string m_ComSetting_SerialPortName;

    /// <summary>
    /// “波特率”标题
    /// </summary>
    public string m_ComSetting_SerialPortBaudRate;

    /// <summary>
    /// “网络通信”标题
    /// </summary>
    public string m_ComSetting_InternetTitle;

    /// <summary>
    /// “主机IP地址”标题
    /// </summary>
    public string m_ComSetting_InternetIP;

    /// <summary>
    /// “端口号”标题
    /// </summary>
    public string m_ComSetting_InternetPort;

    /// <summary>
    /// “自动重连”标题
    /// </summary>
    public string m_ComSetting_AutoReconnect;

    /// <summary>
    /// “重连次数”标题
    /// </summary>
    public string m_ComSetting_ReconnectCount;

    /// <summary>
    /// “启用”ComboBox标题
    /// </summary>
    public string m_ComSetting_ChkAutoReconnect;

    /// <summary>
    /// “其他设置”GroupBox
    /// </summary>
    public string m_GroupBox_OtherSetting;

    /// <summary>
    /// “自动连接”标题
    /// </summary>
    public string m_OtherSetting_AutoConnectLabelTitle;

    /// <summary>
    /// “启用”ComboBox标题
    /// </summary>
    public string m_OtherSetting_AutoConnectChkTitle;

    /// <summary>
    /// “自动启动时间”标题
    /// </summary>
    public string m_OtherSetting_StartReadTimeLabel;

    /// <summary>
    /// “读取间隔”标题
    /// </summary>
    public string m_OtherSetting_SampleInterval;

    /// <summary>
    /// “主机数量”标题
    /// </summary>
    public string m_OtherSetting_NodeCount;

    /// <summary>
    /// “缓存数据量”标题
    /// </summary>
    public string m_OtherSetting_CacheDataCount;

    /// <summary>
    /// “图形横坐标范围”标题
    /// </summary>
    public string m_OtherSetting_PlotXDataCount;

    /// <summary>
    /// “数据存储路径”标题
    /// </summary>
    public string m_OtherSetting_SaveDataDir;

    /// <summary>
    /// “数据存储路径选择”按钮的标题
    /// </summary>
    public string m_OtherSetting_BtnSaveDataDirSelect;

    /// <summary>
    /// “OK”按钮的标题
    /// </summary>
    public string m_BtnOKText;

    /// <summary>
    /// “Cancel”按钮的标题
    /// </summary>
    public string m_BtnCancelText;

    /// <summary>
    /// “txtDataValidating Error”标题
    /// </summary>
    public string m_TxtDataValidating_ErrorTitle;

    /// <summary>
    /// “主机IP地址”Validating出错提示
    /// </summary>
    public string m_TxtDeviceIP_Validating_Error;

    /// <summary>
    /// “网络通信端口号”介于0～65535超出范围提示
    /// </summary>
    public string m_TxtDevicePort_Validating_OutRang;

    /// <summary>
    /// “网络通信端口号”非数字类型提示
    /// </summary>
    public string m_TxtDevicePort_Validating_FormatError;

    /// <summary>
    /// “重连次数”介于... 超出范围提示
    /// </summary>
    public string m_TxtReconnectCount_Validating_OutRang;

    /// <summary>
    /// “重连次数”非数字类型提示
    /// </summary>
    public string m_TxtReconnectCount_Validating_FormatError;

    /// <summary>
    /// “读取间隔”超出范围提示
    /// </summary>
    public string m_TxtReadInterval_Validating_OutRang;

    /// <summary>
    /// “读取间隔”非数字类型提示
    /// </summary>
    public string m_TxtReadInterval_Validating_FormatError;

    /// <summary>
    /// “主机数量”介于1～超出范围提示
    /// </summary>
    public string m_TxtNodeCount_Validating_OutRang;

    /// <summary>
    /// “主机数量”非数字类型提示
    /// </summary>
    public string m_TxtNodeCount_Validating_FormatError;

    /// <summary>
    /// “缓存数据量”超出范围提示
    /// </summary>
    public string m_TxtCacheDataCount_Validating_OutRang;

    /// <summary>
    /// “缓存数据量”非数字类型提示
    /// </summary>
    public string m_TxtCacheDataCount_Validating_FormatError;

    /// <summary>
    /// “图像横坐标范围”超出范围提示
    /// </summary>
    public string m_TxtPlotXDataCount_Validating_OutRang;

    /// <summary>
    /// “图像横坐标范围”非数字类型提示
    /// </summary>
    public string m_TxtPlotXDataCount_Validating_FormatError;

    /// <summary>
    /// “TabPage1”的显示Text
    /// </summary>
    public string m_TabPage1_Title;

    /// <summary>
    /// “TabPage2”的显示Text
    /// </summary>
    public string m_TabPage2_Title;

    /// <summary>
    /// “Ftp通信设置”Box的显示Text
    /// </summary>
    public string m_GroupBox_FtpComSetting;

    /// <summary>
    /// “服务器地址”标题
    /// </summary>
    public string m_label_FtpAddress;

    /// <summary>
    /// “服务器端口”标题
    /// </summary>
    public string m_label_FtpPort;

    /// <summary>
    /// “用户名”标题
    /// </summary>
    public string m_label_UserName_Ftp;

    /// <summary>
    /// “密码”标题
    /// </summary>
    public string m_label_Password_Ftp;

    /// <summary>
    /// “Ftp参数设置”Box的显示Text
    /// </summary>
    public string m_GroupBox_FtpParamSetting;

    /// <summary>
    /// “自动上传数据”标
    /// </summary>
    public string m_label_AutoUpLoadDataEnabled;

    /// <summary>
    /// “启用”标题
    /// </summary>
    public string m_chkAutoUpLoadDataEnabled;

    /// <summary>
    /// “开始上传时间”标
    /// </summary>
    public string m_label_StartUpLoadTime;

    /// <summary>
    /// “上传间隔”标
    /// </summary>
    public string m_label_UpLoadInterval;

    /// <summary>
    /// “上传数据类型”标
    /// </summary>
    public string m_label_UploadFileType;

    /// <summary>
    /// “启用”标题_DB
    /// </summary>
    public string m_chkFileType_DB;

    /// <summary>
    /// “启用”标题_CSV
    /// </summary>
    public string m_chkFileType_CSV;

    /// <summary>
    /// “原始文件”标
    /// </summary>
    public string m_label_DB;

    /// <summary>
    /// “存储路径”标
    /// </summary>
    public string m_label_DB_Path;

    /// <summary>
    /// “测斜仪数据”标
    /// </summary>
    public string m_label_CSV;

    /// <summary>
    /// “存储路径”标
    /// </summary>
    public string m_label_CSV_Path;

    /// <summary>
    /// “服务器地址”Validating出错提示
    /// </summary>
    public string m_TxtFtpAddress_Validating_Error;

    /// <summary>
    /// “服务器端口号”介于0～65535超出范围提示
    /// </summary>
    public string m_TxtFtpPort_Validating_OutRang;

    /// <summary>
    /// “服务器端口号”非数字类型提示
    /// </summary>
    public string m_TxtFtpPort_Validating_FormatError;

    /// <summary>
    /// “上传间隔”超出范围提示
    /// </summary>
    public string m_TxtUpLoadInterval_Validating_OutRang;

    /// <summary>
    /// “上传间隔”非数字类型提示
    /// </summary>
    public string m_TxtUpLoadInterval_Validating_FormatError;

    /// <summary>
    /// “存储路径”文字类型提示
    /// </summary>
    public string m_TxtPath_Validating_FormatError;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
    public AdvSettingDlgLanguage( LanguageType LanguageTypeParam )
	{
		// The type is stored before the branch, so it is set even when no text is loaded.
		m_LanguageType = LanguageTypeParam;
		// As in MainFrameLanguage, a LanguageType other than SimpleChinese or English leaves all
		// 62 string fields null on a fresh instance.
		if( LanguageTypeParam == LanguageType.SimpleChinese )
		{
			// After this call m_Title is "系统设置", which matches m_MenuItem_AdvSetting in
			// MainFrameLanguage's Chinese text.
			LoadSimpleChinese( );
		}
		else if( LanguageTypeParam == LanguageType.English )
		{
			LoadEnglish( );
		}
	}

    /// <summary>
    /// 设置语言类别
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
    public void SetLanguageType( LanguageType LanguageTypeParam )
	{
		// Switching here replaces all 62 strings, including every validation message, so a message
		// box opened after the switch uses the new language.
		m_LanguageType = LanguageTypeParam;
		if(LanguageTypeParam == LanguageType.SimpleChinese )
		{
			LoadSimpleChinese( );
		}
		else if( LanguageTypeParam == LanguageType.English )
		{
			LoadEnglish( );
		}
	}

    /// <summary>
    /// 加载语言
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
    public void LoadLanguage( LanguageType LanguageTypeParam )
	{
		// m_LanguageType is left untouched here, so it can disagree with the text now loaded in
		// the fields.
		if( LanguageTypeParam == LanguageType.SimpleChinese )
		{
			LoadSimpleChinese( );
		}
		else if( LanguageTypeParam == LanguageType.English )
		{
			LoadEnglish( );
		}
	}

    /// <summary>
    /// 加载简体中文
    /// </summary>
    public void LoadSimpleChinese(  )
	{
		// The Chinese text for all 62 fields follows. LoadEnglish sets the same fields, so any
		// field added to this class needs a line in both methods.
		m_Title = "系统设置";
		m_GroupBox_ComSetting = "通信设置";
		m_ComSetting_SerialPortTitle = "串口通信";
		// Labels in this dialog end with the full-width colon ：, in the English loader as well, so
		// no colon has to be added when they are shown.
		m_ComSetting_SerialPortName = "串口号：";
		m_ComSetting_SerialPortBaudRate = "波特率：";
		m_ComSetting_InternetTitle = "网络通信";
		m_ComSetting_InternetIP = "IP地址：";
		m_ComSetting_InternetPort = "端口号：";
		m_ComSetting_AutoReconnect = "自动重连：";
		m_ComSetting_ReconnectCount = "重连次数：";
		m_ComSetting_ChkAutoReconnect = "启用";
		m_GroupBox_OtherSetting = "其他设置";
		m_OtherSetting_AutoConnectLabelTitle = "自动连接：";
		m_OtherSetting_AutoConnectChkTitle = "启用";
		m_OtherSetting_StartReadTimeLabel = "开始测量时间：";
		// 分钟 means minutes. The English label marks the same unit as "(m)", and the upload
		// interval label follows the same pattern.
		m_OtherSetting_SampleInterval = "读取间隔(分钟)：";
		m_OtherSetting_NodeCount = "传感器数量：";
		m_OtherSetting_CacheDataCount = "缓存数据量：";
		m_OtherSetting_PlotXDataCount = "图形横坐标范围：";
		m_OtherSetting_SaveDataDir = "数据存储路径：";
		m_OtherSetting_BtnSaveDataDirSelect = "选择";
		m_BtnOKText = "确定";
		m_BtnCancelText = "取消";
		// One title string serves all the validation texts below; the class has no per-field
		// message title.
		m_TxtDataValidating_ErrorTitle = "输入错误";
		// The validation messages use \r\n\r\n to put an empty line between the statement of the
		// error and the request to enter the value again.
		m_TxtDeviceIP_Validating_Error = "网络通信IP地址输入错误！\r\n\r\n请重新输入！";
		// The allowed ranges appear only inside message text, and nothing in this class checks
		// them. The port range 0～65535 is written in both loaders, so changing a limit means
		// editing the Chinese and the English message together.
		m_TxtDevicePort_Validating_OutRang = "网络通信端口号只能介于0～65535之间(含)！！！\r\n\r\n请确认后重新输入！";
		m_TxtDevicePort_Validating_FormatError = "网络通信端口号只能是数字！！！\r\n\r\n请重新输入！";
		// The reconnect count message gives only a lower bound of 0 and no upper limit, in both
		// languages.
		m_TxtReconnectCount_Validating_OutRang = "重连次数 只能是大于等于 0 的整数！！！\r\n\r\n请确认后重新输入！";
		m_TxtReconnectCount_Validating_FormatError = "重连次数 只能是数字！！！\r\n\r\n请重新输入！";
		// The read interval range 1～21600 is in the same unit as the label, minutes. The upload
		// interval message repeats the same bounds.
		m_TxtReadInterval_Validating_OutRang = "读取间隔只能介于1～21600之间(含)！！！\r\n\r\n请确认后重新输入！";
		m_TxtReadInterval_Validating_FormatError = "读取间隔只能是数字！！！\r\n\r\n请重新输入！";
		// The node count message uses the range 1～254, and the English text states the same
		// bounds.
		m_TxtNodeCount_Validating_OutRang = "传感器数量只能介于1～254之间！！！\r\n\r\n请确认后重新输入！";
		m_TxtNodeCount_Validating_FormatError = "传感器数量只能是数字！！！\r\n\r\n请重新输入！";
		m_TxtCacheDataCount_Validating_OutRang = "缓存数据量只能介于1～100之间(含)！！！\r\n\r\n请确认后重新输入！";
		m_TxtCacheDataCount_Validating_FormatError = "缓存数据量只能是数字！！！\r\n\r\n请重新输入！";
		m_TxtPlotXDataCount_Validating_OutRang = "图像横坐标范围只能介于1～43200之间(含)！！！\r\n\r\n请确认后重新输入！";
		m_TxtPlotXDataCount_Validating_FormatError = "图像横坐标范围只能是数字！！！\r\n\r\n请重新输入！";
		// These are the two tab page captions. The FTP connection and upload strings that follow
		// belong to the second, server-settings page.
		m_TabPage1_Title = "基础设置";
		m_TabPage2_Title = "服务器设置";
		m_GroupBox_FtpComSetting = "Ftp通信设置";
		m_label_FtpAddress = "服务器地址：";
		m_label_FtpPort = "服务器端口：";
		m_label_UserName_Ftp = "用户名：";
		// This is only the caption for the password entry; no credential value is stored in this
		// class.
		m_label_Password_Ftp = "密码：";
		m_GroupBox_FtpParamSetting = "Ftp参数设置";
		m_label_AutoUpLoadDataEnabled = "自动上传数据：";
		m_chkAutoUpLoadDataEnabled = "启用";
		m_label_StartUpLoadTime = "开始上传时间：";
		m_label_UpLoadInterval = "上传间隔(分钟)：";
		m_label_UploadFileType = "上传数据类型：";
		// Both upload checkboxes get identical text, so only the m_label_DB and m_label_CSV
		// strings name which file type each one enables.
		m_chkFileType_DB = "启用上传";
		m_chkFileType_CSV = "启用上传";
		// The Chinese file-type labels include the extensions *.db and *.csv, while the English
		// ones, "Original File" and "Inclinometer Data", do not.
		m_label_DB = "原始文件(*.db)：";
		m_label_DB_Path = "存储路径：";
		m_label_CSV = "测斜仪数据(*.csv)：";
		m_label_CSV_Path = "存储路径：";
		m_TxtFtpAddress_Validating_Error = "服务器地址输入错误！\r\n\r\n请重新输入！";
		m_TxtFtpPort_Validating_OutRang = "服务器端口号只能介于0～65535之间(含)！！！\r\n\r\n请确认后重新输入！";
		m_TxtFtpPort_Validating_FormatError = "服务器端口号只能是数字！！！\r\n\r\n请重新输入！";
		m_TxtUpLoadInterval_Validating_OutRang = "上传间隔只能介于1～21600之间(含)！！！\r\n\r\n请确认后重新输入！";
		m_TxtUpLoadInterval_Validating_FormatError = "上传间隔只能是数字！！！\r\n\r\n请重新输入！";
		// Inside the C# literal, \" is an escaped double quote, so the character list shown to the
		// user reads | : * ? " < > after the line breaks.
		m_TxtPath_Validating_FormatError = "路径中不能包含特殊字符。\r\n\r\n如 | : * ? \" < > 等";
	}

    /// <summary>
    /// 加载英文
    /// </summary>
    public void LoadEnglish(  )
	{
		// This is the English text for the same 62 fields. The message layout, with a blank line
		// before the re-entry request, mirrors the Chinese loader.
		m_Title = "System Configuration";
		m_GroupBox_ComSetting = "Communication Setting";
		m_ComSetting_SerialPortTitle = "SerialPort";
		m_ComSetting_SerialPortName = "PortName：";
		m_ComSetting_SerialPortBaudRate = "BaudRate：";
		m_ComSetting_InternetTitle = "Internet";
		m_ComSetting_InternetIP = "IPAdd：";
		m_ComSetting_InternetPort = "Port：";
		m_ComSetting_AutoReconnect = "Auto Reconnect：";
		m_ComSetting_ReconnectCount = "Reconnection Times：";
		m_ComSetting_ChkAutoReconnect = "Enabled";
		m_GroupBox_OtherSetting = "Other Setting";
		m_OtherSetting_AutoConnectLabelTitle = "Auto Start：";
		m_OtherSetting_AutoConnectChkTitle = "Enabled";
		m_OtherSetting_StartReadTimeLabel = "Start Read Time：";
		m_OtherSetting_SampleInterval = "Sample Interval(m)：";
		m_OtherSetting_NodeCount = "Node Count：";
		m_OtherSetting_CacheDataCount = "Data Cache Count：";
		m_OtherSetting_PlotXDataCount = "GraphicX Range：";
		m_OtherSetting_SaveDataDir = "Data Save Dir：";
		m_OtherSetting_BtnSaveDataDirSelect = "Select";
		m_BtnOKText = "OK";
		m_BtnCancelText = "Cancel";
		// This is the shared error title in English, counterpart of 输入错误.
		m_TxtDataValidating_ErrorTitle = "Input Error";
		m_TxtDeviceIP_Validating_Error = "The IPAddress Input Error!\r\n\r\nPlease ReInput!";
		m_TxtDevicePort_Validating_OutRang = "The Port Can Only Be Between 0~65535 !!!\r\n\r\nPlease ReInput After Confirmation!";
		m_TxtDevicePort_Validating_FormatError = "The Port Can Only Be Integer!!!\r\n\r\nPlease ReInput!";
		m_TxtReconnectCount_Validating_OutRang = "The Reconnection Times Must Be Greater Than Or Equal To 0 !!!\r\n\r\nPlease ReInput After Confirmation!";
		m_TxtReconnectCount_Validating_FormatError = "The Reconnection Times Can Only Be Integer!!!\r\n\r\nPlease ReInput!";
		m_TxtReadInterval_Validating_OutRang = "The Read Interval Can Only Be Between 1~21600 !!!\r\n\r\nPlease ReInput After Confirmation!";
		m_TxtReadInterval_Validating_FormatError = "The Read Interval Can Only Be Integer!!!\r\n\r\nPlease ReInput!";
		m_TxtNodeCount_Validating_OutRang = "The Node Count Can Only Be Between 1~254 !!!\r\n\r\nPlease ReInput After Confirmation!";
		m_TxtNodeCount_Validating_FormatError = "The Node Count Can Only Be Integer!!!\r\n\r\nPlease ReInput!";
		m_TxtCacheDataCount_Validating_OutRang = "The Data Cache Count Can Only Be Between 1~100 !!!\r\n\r\nPlease ReInput After Confirmation!";
		m_TxtCacheDataCount_Validating_FormatError = "The Data Cache Count Can Only Be Integer!!!\r\n\r\nPlease ReInput!";
		m_TxtPlotXDataCount_Validating_OutRang = "The GraphicX Range Can Only Be Between 1~43200 !!!\r\n\r\nPlease ReInput After Confirmation!";
		m_TxtPlotXDataCount_Validating_FormatError = "The GraphicX Range Can Only Be Integer!!!\r\n\r\nPlease ReInput!";
		m_TabPage1_Title = "Basic Setting";
		m_TabPage2_Title = "Server Setting";
		m_GroupBox_FtpComSetting = "Ftp Communication Setting";
		m_label_FtpAddress = "Server IPAdd：";
		m_label_FtpPort = "Server Port：";
		m_label_UserName_Ftp = "UserName：";
		m_label_Password_Ftp = "Password：";
		m_GroupBox_FtpParamSetting = "Ftp Param Setting";
		m_label_AutoUpLoadDataEnabled = "Auto Upload Data：";
		m_chkAutoUpLoadDataEnabled = "Enable";
		m_label_StartUpLoadTime = "Start Upload Time：";
		m_label_UpLoadInterval = "Upload Interval(m)：";
		m_label_UploadFileType = "Upload File Type：";
		m_chkFileType_DB = "Enable Upload";
		m_chkFileType_CSV = "Enable Upload";
		m_label_DB = "Original File：";
		m_label_DB_Path = "Save Path：";
		m_label_CSV = "Inclinometer Data：";
		m_label_CSV_Path = "Save Path：";
		// The FTP address message calls the value "Server IPAdd", matching m_label_FtpAddress in
		// this loader.
		m_TxtFtpAddress_Validating_Error = "The Server IPAdd Input Error!\r\n\r\nPlease ReInput!";
		m_TxtFtpPort_Validating_OutRang = "The Server Port Can Only Be Between 0~65535 !!!\r\n\r\nPlease ReInput After Confirmation!";
		m_TxtFtpPort_Validating_FormatError = "The Server Port Can Only Be Integer!!!\r\n\r\nPlease ReInput!";
		m_TxtUpLoadInterval_Validating_OutRang = "The Upload Interval Can Only Be Between 1~21600 !!!\r\n\r\nPlease ReInput After Confirmation!";
		m_TxtUpLoadInterval_Validating_FormatError = "The Upload Interval Can Only Be Integer!!!\r\n\r\nPlease ReInput!";
		// As in the Chinese text, the escaped quote shows as a plain " in the list of forbidden
		// characters.
		m_TxtPath_Validating_FormatError = "The Path Can Not Contain The Special Character.\r\n\r\nSuch As | : * ? \" < > ";
	}
}

/// <summary>
/// Text for the record query dialog: date and time range pickers, gateway and detector filters with
/// an "all" choice, query and reverse-order controls, a record counter, Excel export and report
/// buttons, 12 grid column headers, and three save-status strings. It uses the shared construction
/// and switching pattern with 33 string fields.
/// </summary>
public class RecordQueryDlgLanguage
{
	/// <summary>
	/// 控件显示的语言类别
	/// </summary>
	public LanguageType m_LanguageType;

    /// <summary>
    /// 对话框title属性
    /// </summary>
    public string m_Title;

    /// <summary>
    /// “时间选择”GroupBox
    /// </summary>
    public string m_GroupBox_DateTimeSelect;

    /// <summary>
    /// “开始日期”文本
    /// </summary>
    public string m_BeginDate;

    /// <summary>
    /// “结束日期”文本
    /// </summary>
    public string m_EndDate;

    /// <summary>
    /// “开始时间”文本
    /// </summary>
    public string m_BeginTime;

    /// <summary>
    /// “结束时间”文本
    /// </summary>
    public string m_EndTime;

    /// <summary>
    /// “条件选择”GroupBox
    /// </summary>
    public string m_GroupBox_ConditionSelect;

    /// <summary>
    /// “网关ID”文本
    /// </summary>
    public string m_Label_GateWayID;

    /// <summary>
    /// “主机ID”文本
    /// </summary>
    public string m_Label_DetectorID;

    /// <summary>
    /// “All”文本
    /// </summary>
    public string m_CBbItem_All;

    /// <summary>
    /// “数据查询”GroupBox
    /// </summary>
    public string m_GroupBox_Query;

    /// <summary>
    /// “查询”ButtonText
    /// </summary>
    public string m_BtnQueryText;

    /// <summary>
    /// “逆序”CheckBoxText
    /// </summary>
    public string m_ChkSortText;

    /// <summary>
    /// “记录总数:”文本
    /// </summary>
    public string m_Label_RecordCount;

    /// <summary>
    /// “数据操作”GroupBox
    /// </summary>
    public string m_GroupBox_DataOperation;

    /// <summary>
    /// “存为EXCEL文件”ButtonText
    /// </summary>
    public string m_BtnSaveAsExcel;

    /// <summary>
    /// “保存中”
    /// </summary>
    public string m_BtnSaveAsExcel_Saving;

    /// <summary>
    /// “报表编辑”ButtonText
    /// </summary>
    public string m_BtnReportEdit;

    /// <summary>
    /// “ID”
    /// </summary>
    public string m_Grid_ID;

    /// <summary>
    /// “Date”
    /// </summary>
    public string m_Grid_Date;

    /// <summary>
    /// “Time”
    /// </summary>
    public string m_Grid_Time;

    /// <summary>
    /// “GateWayID”
    /// </summary>
    public string m_Grid_GateWayID;

    /// <summary>
    /// “DetectorID”
    /// </summary>
    public string m_Grid_DetectorID;

    /// <summary>
    /// “AngleX”
    /// </summary>
    public string m_Grid_AngleX;

    /// <summary>
    /// “AngleY”
    /// </summary>
    public string m_Grid_AngleY;

    /// <summary>
    /// “TempValue”
    /// </summary>
    public string m_Grid_Temperature;

    /// <summary>
    /// “Voltage”
    /// </summary>
    public string m_Grid_BatteryVoltage;

    /// <summary>
    /// “RTCMinute”
    /// </summary>
    public string m_Grid_RTC;

    /// <summary>
    /// “SampleInterval”
    /// </summary>
    public string m_Grid_SampleInterval;

    /// <summary>
    /// “Remarks”
    /// </summary>
    public string m_Grid_Remarks;

    /// <summary>
    /// StatusLabel之“正在保存...”文字
    /// </summary>
    public string m_TSStatusLabel_Text_Saving;

    /// <summary>
    /// StatusLabel之“文件保存成功！”文字
    /// </summary>
    public string m_TSStatusLabel_Text_SaveSuccess;

    /// <summary>
    /// StatusLabel之“文件保存失败！”文字
    /// </summary>
    public string m_TSStatusLabel_Text_SaveError;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
    public RecordQueryDlgLanguage( LanguageType LanguageTypeParam )
	{
		// As in the other classes, the type is kept first, whatever value arrives.
		m_LanguageType = LanguageTypeParam;
		if( LanguageTypeParam == LanguageType.SimpleChinese )
		{
			// After this call m_CBbItem_All is "全部", which becomes the text of the catch-all
			// filter choice.
			LoadSimpleChinese( );
		}
		else if( LanguageTypeParam == LanguageType.English )
		{
			LoadEnglish( );
		}
	}

    /// <summary>
    /// 设置语言类别
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
    public void SetLanguageType( LanguageType LanguageTypeParam )
	{
		// This replaces all 33 strings in place. Grid headers already assigned to columns keep
		// their old text until they are read from these fields again.
		m_LanguageType = LanguageTypeParam;
		if(LanguageTypeParam == LanguageType.SimpleChinese )
		{
			LoadSimpleChinese( );
		}
		else if( LanguageTypeParam == LanguageType.English )
		{
			LoadEnglish( );
		}
	}

    /// <summary>
    /// 加载语言
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
    public void LoadLanguage( LanguageType LanguageTypeParam )
	{
		// This loads text only. m_LanguageType still reports the type last given to the
		// constructor or SetLanguageType.
		if( LanguageTypeParam == LanguageType.SimpleChinese )
		{
			LoadSimpleChinese( );
		}
		else if( LanguageTypeParam == LanguageType.English )
		{
			LoadEnglish( );
		}
	}

    /// <summary>
    /// 加载简体中文
    /// </summary>
    public void LoadSimpleChinese(  )
	{
		// The dialog title "数据查询" is the same text as m_MenuItem_RecordQuery in
		// MainFrameLanguage's Chinese loader.
		m_Title = "数据查询";
		m_GroupBox_DateTimeSelect = "时间选择";
		m_BeginDate = "开始日期：";
		m_EndDate = "结束日期：";
		m_BeginTime = "开始时间：";
		m_EndTime = "结束时间：";
		m_GroupBox_ConditionSelect = "条件选择";
		m_Label_GateWayID = "网关编号：";
		m_Label_DetectorID = "主机编号：";
		// m_CBbItem_All is the only filter choice whose text comes from this class; it reads 全部 in
		// Chinese and "All" in English.
		m_CBbItem_All = "全部";
		m_GroupBox_Query = "数据查询";
		m_BtnQueryText = "查询";
		m_ChkSortText = "反序";
		m_Label_RecordCount = "记录数：";
		m_GroupBox_DataOperation = "数据操作";
		// The Chinese button text names the xls format, while the English one reads "SaveAsExcel".
		m_BtnSaveAsExcel = "存为xls文件";
		// The button's saving text and m_TSStatusLabel_Text_Saving are separate fields with nearly
		// the same words; this one ends with a space.
		m_BtnSaveAsExcel_Saving = "保存中... ";
		m_BtnReportEdit = "报表编辑";
		// These grid headers share their text with MainFrameLanguage's grid. This set adds Remarks
		// and places RTC before SampleInterval.
		m_Grid_ID = "ID";
		m_Grid_Date = "日期";
		m_Grid_Time = "时间";
		m_Grid_GateWayID = "网关号";
		m_Grid_DetectorID = "主机号";
		m_Grid_AngleX = "X";
		m_Grid_AngleY = "Y";
		m_Grid_Temperature = "T";
		m_Grid_BatteryVoltage = "电压";
		m_Grid_RTC = "RTC";
		m_Grid_SampleInterval = "读取间隔";
		// Remarks is the only column here without a counterpart in MainFrameLanguage.
		m_Grid_Remarks = "备注";
		m_TSStatusLabel_Text_Saving = "正在保存...";
		// The success and error texts end with a space in both loaders.
		m_TSStatusLabel_Text_SaveSuccess = "保存成功！ ";
		m_TSStatusLabel_Text_SaveError = "保存出错！ ";
	}

    /// <summary>
    /// 加载英文
    /// </summary>
    public void LoadEnglish(  )
	{
		// This is the English text for the same 33 fields. The grid headers here are identifiers
		// such as "GateWayID" rather than spaced words.
		m_Title = "RecordQuery";
		m_GroupBox_DateTimeSelect = "TimeRange";
		m_BeginDate = "BeginDate：";
		m_EndDate = "EndDate：";
		m_BeginTime = "BeginTime：";
		m_EndTime = "EndTime：";
		m_GroupBox_ConditionSelect = "QueryConditions";
		m_Label_GateWayID = "GateWayID：";
		m_Label_DetectorID = "DetectorID：";
		m_CBbItem_All = "All";
		m_GroupBox_Query = "RecordQuery";
		m_BtnQueryText = "Query";
		// 反序 and "ReverseOrder" label the same checkbox, which is named for sorting in
		// m_ChkSortText.
		m_ChkSortText = "ReverseOrder";
		m_Label_RecordCount = "RecordCount：";
		m_GroupBox_DataOperation = "DataOperation";
		m_BtnSaveAsExcel = "SaveAsExcel";
		m_BtnSaveAsExcel_Saving = "Saving... ";
		m_BtnReportEdit = "ReportEdit";
		m_Grid_ID = "ID";
		m_Grid_Date = "Date";
		m_Grid_Time = "Time";
		m_Grid_GateWayID = "GateWayID";
		m_Grid_DetectorID = "DetectorID";
		m_Grid_AngleX = "X";
		m_Grid_AngleY = "Y";
		m_Grid_Temperature = "T";
		m_Grid_BatteryVoltage = "Voltage";
		m_Grid_RTC = "RTC";
		m_Grid_SampleInterval = "SampleInterval";
		m_Grid_Remarks = "Remarks";
		m_TSStatusLabel_Text_Saving = "Saving...";
		m_TSStatusLabel_Text_SaveSuccess = "File Saving Succeed! ";
		m_TSStatusLabel_Text_SaveError = "File Saving Error! ";
	}
}

/// <summary>
/// Text for the remarks editing dialog: its title, labels for the existing and the new remarks, and
/// two buttons. At 5 string fields it is the smallest class here.
/// </summary>
public class ModifyNoteDlgLanguage
{
	/// <summary>
	/// 控件显示的语言类别
	/// </summary>
	public LanguageType m_LanguageType;

    /// <summary>
    /// 对话框title属性
    /// </summary>
    public string m_Title;

    /// <summary>
    /// “原备注：”文本显示
    /// </summary>
    public string m_label_OldRemarks;

    /// <summary>
    /// “修改备注：”文本显示
    /// </summary>
    public string m_label_NewRemarks;

    /// <summary>
    /// “修改”ButtonText
    /// </summary>
    public string m_BtnOKText;

    /// <summary>
    /// “取消”ButtonText
    /// </summary>
    public string m_BtnCancelText;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
    public ModifyNoteDlgLanguage( LanguageType LanguageTypeParam )
	{
		// The type is stored unconditionally, as in the other classes.
		m_LanguageType = LanguageTypeParam;
		// An unhandled LanguageType leaves all five strings null on a new instance.
		if( LanguageTypeParam == LanguageType.SimpleChinese )
		{
			LoadSimpleChinese( );
		}
		else if( LanguageTypeParam == LanguageType.English )
		{
			LoadEnglish( );
		}
	}

    /// <summary>
    /// 设置语言类别
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
    public void SetLanguageType( LanguageType LanguageTypeParam )
	{
		// All five strings are overwritten on a switch to either supported language.
		m_LanguageType = LanguageTypeParam;
		if(LanguageTypeParam == LanguageType.SimpleChinese )
		{
			LoadSimpleChinese( );
		}
		else if( LanguageTypeParam == LanguageType.English )
		{
			LoadEnglish( );
		}
	}

    /// <summary>
    /// 加载语言
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
    public void LoadLanguage( LanguageType LanguageTypeParam )
	{
		// This loads text without updating m_LanguageType.
		if( LanguageTypeParam == LanguageType.SimpleChinese )
		{
			LoadSimpleChinese( );
		}
		else if( LanguageTypeParam == LanguageType.English )
		{
			LoadEnglish( );
		}
	}

    /// <summary>
    /// 加载简体中文
    /// </summary>
    public void LoadSimpleChinese(  )
	{
		// The title 修改备注 means editing a remark.
		m_Title = "修改备注";
		m_label_OldRemarks = "原备注：";
		m_label_NewRemarks = "修改备注：";
		// In Chinese the confirm button reads 修改, a verb for making the change, while the English
		// loader uses the generic "OK".
		m_BtnOKText = "修改";
		m_BtnCancelText = "取消";
	}

    /// <summary>
    /// 加载英文
    /// </summary>
    public void LoadEnglish(  )
	{
		// This is the English text for the same five fields.
		m_Title = "Remarks Modify";
		m_label_OldRemarks = "Original Remarks：";
		m_label_NewRemarks = "New Remarks：";
		m_BtnOKText = "OK";
		m_BtnCancelText = "Cancel";
	}
}

public class AboutDlgLanguage
{
	/// <summary>
	/// 控件显示的语言类别
	/// </summary>
	public LanguageType m_LanguageType;

    /// <summary>
    /// 对话框title属性
    /// </summary>
    public string m_Title;

    /// <summary>
    /// 产品名称标题
    /// </summary>
    public string m_label_ProductName;

    /// <summary>
    /// 产品版本标题
    /// </summary>
    public string m_label_ProductVersion;

    /// <summary>
    /// 公司名称标题
    /// </summary>
    public string m_label_CompanyName;

    /// <summary>
    /// 公司电话标题
    /// </summary>
    public string m_label_Telphone;

    /// <summary>
    /// 公司网址标题
    /// </summary>
    public string m_label_WebSite;

    /// <summary>
    /// 版权所有标题
    /// </summary>
    public string m_label_CopyRights;

    /// <summary>
    /// “OK”按钮标题
    /// </summary>
    public string m_BtnOKText;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
    public AboutDlgLanguage( LanguageType LanguageTypeParam )
	{
		// As elsewhere, the type is stored before any text is chosen.
		m_LanguageType = LanguageTypeParam;
		if( LanguageTypeParam == LanguageType.SimpleChinese )
		{
			// Afterwards m_Title is "关于", matching the Chinese m_MenuItem_About in
			// MainFrameLanguage without its trailing "...".
			LoadSimpleChinese( );
		}
		else if( LanguageTypeParam == LanguageType.English )
		{
			LoadEnglish( );
		}
	}

    /// <summary>
    /// 设置语言类别
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
    public void SetLanguageType( LanguageType LanguageTypeParam )
	{
		// A switch overwrites all eight strings, including the product name and version lines.
		m_LanguageType = LanguageTypeParam;
		if(LanguageTypeParam == LanguageType.SimpleChinese )
		{
			LoadSimpleChinese( );
		}
		else if( LanguageTypeParam == LanguageType.English )
		{
			LoadEnglish( );
		}
	}

    /// <summary>
    /// 加载语言
    /// </summary>
    /// <param name="LanguageTypeParam">控件显示的语言类别</param>
    public void LoadLanguage( LanguageType LanguageTypeParam )
	{
		// m_LanguageType keeps its previous value here.
		if( LanguageTypeParam == LanguageType.SimpleChinese )
		{
			LoadSimpleChinese( );
		}
		else if( LanguageTypeParam == LanguageType.English )
		{
			LoadEnglish( );
		}
	}

    /// <summary>
    /// 加载简体中文
    /// </summary>
    public void LoadSimpleChinese(  )
	{
		m_Title = "关于";
		m_label_ProductName = "高精度倾斜监测系统";
		m_label_ProductVersion = "版本：V1.30.0930";
		m_label_CompanyName = "示例仪器公司";
		// The telephone and website captions hold only a label and colon. The number and address
		// themselves are not part of these strings.
		m_label_Telphone = "联系电话：";
		m_label_WebSite = "公司网址：";
		m_label_CopyRights = "2018 示例仪器公司. All rights reserved.";
		m_BtnOKText = "确定";
	}

    /// <summary>
    /// 加载英文
    /// </summary>
    public void LoadEnglish(  )
	{
		// This is the English text for the same eight fields. The version line keeps the same
		// version text as the Chinese one.
		m_Title = "About";
		m_label_ProductName = "High Precision Tilt Monitoring System";
		m_label_ProductVersion = "Version：V1.30.0930";
		m_label_CompanyName = "Example Instruments Inc.";
		m_label_Telphone = "Telphone：";
		m_label_WebSite = " WebSite：";
		m_label_CopyRights = "2018 Example Instruments Inc.. All rights reserved.";
		m_BtnOKText = "OK";
	}
}
