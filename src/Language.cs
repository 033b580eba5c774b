/*
 * Holds the user-facing message strings in two classes, one for general pop-ups and service status
 * and one for the communication thread, each filled in Simplified Chinese or English according to
 * a LanguageType. Each class keeps the chosen language in m_LanguageType and overwrites all its
 * string fields from LoadSimpleChinese or LoadEnglish. The constructor and SetLanguageType record
 * the type and then load the strings. LoadLanguage only reloads the strings. Several strings
 * contain {0} or {1} placeholders that callers must fill through string.Format.
 */
using System.Windows.Forms;
using System.IO;


//其他弹窗提示
public class OtherMSGStrLanguage
{
    /// <summary>
    /// 语言版本
    /// </summary>
    public LanguageType m_LanguageType;

    /// <summary>
    /// 错误
    /// </summary>
    public string m_Error;

    /// <summary>
    /// 创建存储数据库文件夹提醒
    /// </summary>
    public string m_CreatDataSaveDirInfo;

    /// <summary>
    /// 服务状态:未启动
    /// </summary>
    public string m_ServerState_UnStart;

    /// <summary>
    /// 服务状态:运行中
    /// </summary>
    public string m_ServerState_Starting;
     
    /// <summary>
    /// 服务状态:重新启动
    /// </summary>
    public string m_ServerState_ReStart;

    /// <summary>
    /// 服务状态:已停止
    /// </summary>
    public string m_ServerState_Stop;

    /// <summary>
    /// 服务状态:运行 串口通信
    /// </summary>
    public string m_ServerState_Running_SerialPort;

    /// <summary>
    /// 服务状态:运行 网络通信
    /// </summary>
    public string m_ServerState_Running_Internet;

    /// <summary>
    /// 服务状态:运行 串口通信 连接失败
    /// </summary>
    public string m_ComFailure_SerialPort;

    /// <summary>
    /// 服务状态:运行 网络通信 连接失败
    /// </summary>
    public string m_ComFailure_Internet;

    /// <summary>
    /// 重新启动提醒
    /// </summary>
    public string m_ReStartInfo;

    /// <summary>
    /// 重新启动提醒窗口标题
    /// </summary>
    public string m_ReStartTitle;

    /// <summary>
    /// 退出应用程序提醒
    /// </summary>
    public string m_ExitApplicationInfo;

    /// <summary>
    /// 退出应用程序提醒窗口标题
    /// </summary>
    public string m_ExitApplicationInfoTitle;

    /// <summary>
    /// 备注修改失败
    /// </summary>
    public string m_ModifyRemarks_Failure;

    /// <summary>
    /// 备注修改窗口标题
    /// </summary>
    public string m_ModifyRemarks_Title;

    /// <summary>
    /// 构造函数
    /// </summary>
    public OtherMSGStrLanguage(LanguageType LanguageTypeParam)
    {
        // The type is stored before the switch. Any LanguageType other than SimpleChinese or
        // English hits the default case, so a newly built object then has every string field null.
        m_LanguageType = LanguageTypeParam;
        switch (LanguageTypeParam)
        {
            case LanguageType.SimpleChinese:
                LoadSimpleChinese();
                break;
            case LanguageType.English:
                LoadEnglish();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 设置语言类型
    /// </summary>
    /// <param name="LanguageTypeParam"></param>
    public void SetLanguageType(LanguageType LanguageTypeParam)
    {
        // Records the type and then reloads the strings. For an unmatched type, m_LanguageType
        // changes but the strings from the previous load stay in place.
        m_LanguageType = LanguageTypeParam;
        switch (LanguageTypeParam)
        {
            case LanguageType.SimpleChinese:
                LoadSimpleChinese();
                break;
            case LanguageType.English:
                LoadEnglish();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Unlike SetLanguageType, this leaves m_LanguageType untouched. After LoadLanguage(English) on
    /// an object built with SimpleChinese, the strings are English while m_LanguageType still reads
    /// SimpleChinese.
    /// </summary>
    public void LoadLanguage(LanguageType LanguageTypeParam)
    {
        switch (LanguageTypeParam)
        {
            case LanguageType.SimpleChinese:
                LoadSimpleChinese();
                break;
            case LanguageType.English:
                LoadEnglish();
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// 加载简体中文
    /// </summary>
    public void LoadSimpleChinese()
    {
        m_Error = "错误";
        // Ends with two line breaks, so any text appended after it starts below a blank line.
        m_CreatDataSaveDirInfo = "数据存储文件夹创建失败！\r\n\r\n系统将在以下路径创建数据存储文件夹：\r\n\r\n";
        // The status strings end with two trailing spaces. The English versions keep the same
        // spacing, so edit both languages together.
        m_ServerState_UnStart = "服务未启动  ";
        m_ServerState_Starting = "服务正在启动...  ";
        // One placeholder, so a single argument is needed when formatting.
        m_ServerState_ReStart = "服务正在尝试重新连接...{0}";
        m_ServerState_Stop = "服务已停止！  ";
        // Two placeholders, {0} and {1}. Per the English labels these are the port name and the
        // baud rate. Formatting with fewer than two arguments throws a FormatException.
        m_ServerState_Running_SerialPort = "服务已启动：串口通信(串口号：{0} ; 波特率：{1}) ";
        m_ServerState_Running_Internet = "服务已启动：网络通信(IP地址：{0} ; 端口号：{1}) ";
        m_ComFailure_SerialPort = "串口通信失败！(串口号：{0} ; 波特率：{1})";
        // Uses the same {0}/{1} layout as the running-state string, here filled with address and
        // port.
        m_ComFailure_Internet = "网络连接失败！(IP地址：{0} ; 端口号：{1})";
        m_ReStartInfo = "当您更改系统的通信方式后，\r\n\r\n您需要重新启动软件,才能使新的配置生效！";
        m_ReStartTitle = "重新启动";
        m_ExitApplicationInfo = "请确认是否退出应用程序?";
        m_ExitApplicationInfoTitle = "退出程序";
        m_ModifyRemarks_Failure = "备注修改失败！";
        m_ModifyRemarks_Title = "备注修改";

    }

    /// <summary>
    /// 加载英文
    /// </summary>
    public void LoadEnglish()
    {
        // Must assign the same fields as LoadSimpleChinese. A field missed here would keep its
        // Chinese text after switching from Chinese to English.
        m_Error = "Error";
        m_CreatDataSaveDirInfo = "Data Storage Folder Creation Failed! \r\n\r\nThe Folder Will Create On The Following Path：\r\n\r\n";
        m_ServerState_UnStart = "Service Is Not Started  ";
        m_ServerState_Starting = "Service Is Starting...  ";
        m_ServerState_ReStart = "The Service Is Reconnecting...{0}";
        m_ServerState_Stop = "Service Has Stopped！  ";
        m_ServerState_Running_SerialPort = "Server Is Running：SerialPort(PortName：{0} ; BaudRate：{1}) ";
        m_ServerState_Running_Internet = "Server Is Running：Internet(IPAdd：{0} ; Port：{1}) ";
        m_ComFailure_SerialPort = "SerialPort Com Failure！(PortName：{0} ; BaudRate：{1})";
        m_ComFailure_Internet = "Internet Com Failure！(IPAdd：{0} ; Port：{1})";
        // Uses \r\n\r\n to put a blank line between sentences, matching the line-break layout of
        // the Chinese text.
        m_ReStartInfo = "When The Communication Mode Changed.\r\n\r\nIn Order To Make The New Configuration Effective,\r\n\r\nYou Need To Restart The Application!";
        m_ReStartTitle = "ReStart";
        m_ExitApplicationInfo = "Are You Sure To Exit The Application?";
        m_ExitApplicationInfoTitle = "Exit";
        m_ModifyRemarks_Failure = "Remarks Modify Failure！";
        m_ModifyRemarks_Title = "Remarks Modify";
    }

}


//COM线程语言
public class ComThreadLanguage
{
    /// <summary>
    /// 语言版本
    /// </summary>
    public LanguageType m_LanguageType;

    /// <summary>
    /// 标题
    /// </summary>
    public string m_Title;

    /// <summary>
    /// 连接失败
    /// </summary>
    public string m_ConnectFailure;

    /// <summary>
    /// 串口通信失败
    /// </summary>
    public string m_ComFailure_SerialPort;

    /// <summary>
    /// 网络通信失败
    /// </summary>
    public string m_ComFailure_Internet;


    /// <summary>
    /// 服务已停止
    /// </summary>
    public string m_Server_Stop;


    /// <summary>
    /// 构造函数
    /// </summary>
    public ComThreadLanguage(LanguageType LanguageTypeParam)
    {
        // Same pattern as in OtherMSGStrLanguage. An unmatched type leaves all five strings null.
        m_LanguageType = LanguageTypeParam;
        switch (LanguageTypeParam)
        {
            case LanguageType.SimpleChinese:
                LoadSimpleChinese();
                break;
            case LanguageType.English:
                LoadEnglish();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 设置语言类型
    /// </summary>
    /// <param name="LanguageTypeParam"></param>
    public void SetLanguageType(LanguageType LanguageTypeParam)
    {
        // Updates both the recorded type and the strings. An unmatched type changes only
        // m_LanguageType.
        m_LanguageType = LanguageTypeParam;
        switch (LanguageTypeParam)
        {
            case LanguageType.SimpleChinese:
                LoadSimpleChinese();
                break;
            case LanguageType.English:
                LoadEnglish();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reloads the strings without updating m_LanguageType.
    /// </summary>
    public void LoadLanguage(LanguageType LanguageTypeParam)
    {
        switch (LanguageTypeParam)
        {
            case LanguageType.SimpleChinese:
                LoadSimpleChinese();
                break;
            case LanguageType.English:
                LoadEnglish();
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// 加载简体中文
    /// </summary>
    public void LoadSimpleChinese()
    {
        // The title is an empty string in both languages, not null.
        m_Title = "";
        m_ConnectFailure = "连接失败！：";
        // {0} takes a single value, the gateway number. The \r\n\r\n puts the advice on its own
        // line after a blank line.
        m_ComFailure_SerialPort = "主机串口通信失败！(网关号：{0})\r\n\r\n请检查串口连接后重新尝试！";
        m_ComFailure_Internet = "主机网络通信失败！(网关号：{0})\r\n\r\n请检查网络连接后重新尝试！";
        // Same text as m_ServerState_Stop in OtherMSGStrLanguage, including the two trailing
        // spaces.
        m_Server_Stop = "服务已停止！  ";

    }

    /// <summary>
    /// 加载英文
    /// </summary>
    public void LoadEnglish()
    {
        // Keep these five assignments in step with LoadSimpleChinese. Each field must be set in
        // both methods so that switching language replaces every string.
        m_Title = "";
        m_ConnectFailure = "Connection Failed！：";
        m_ComFailure_SerialPort = "SerialPort Communication Failed！(GatewayID：{0})\r\n\r\nPlease Check The SerialPort And Try Again！";
        m_ComFailure_Internet = "Internet Communication Failed！(GatewayID：{0})\r\n\r\nPlease Check The Network And Try Again！";
        m_Server_Stop = "Service Has Stopped！  ";

    }


}
