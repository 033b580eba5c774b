using System;
using System.Net;
using System.IO;
using System.Collections.Generic;


partial class Galralix_Ftp : IDisposable
{
    public string m_Ftp_Address;
    public int m_Ftp_Port;
    public string m_UserName_Ftp;
    public string m_Password_Ftp;
    /// <summary>
    /// Cached outcome of PingFtp; while true, each operation skips its own network check, and only
    /// a later failing PingFtp sets it back to false.
    /// </summary>
    public bool m_IsFtpPingOK;
    /// <summary>
    /// 0 marks a DB upload and 1 a CSV upload; it holds the type of the latest upload started,
    /// while each upload carries its own copy as its async user state.
    /// </summary>
    public int m_FileType;
    


    /// <summary>
    /// Number of DB uploads still expected to report; OnUploadFileCompleted counts it down and
    /// posts the DB result list when it reaches exactly zero.
    /// </summary>
    public int m_FileCount_DB;
    /// <summary>
    /// One code per finished DB upload: 1 uploaded, 10 cancelled, 20 failed with an error.
    /// </summary>
    public List<int> m_ListUploadResult_DB;
    public int m_FileCount_CSV;
    public List<int> m_ListUploadResult_CSV;
    

    /// <summary>
    /// Must be the application's main frame form, because OnUploadFileCompleted casts it to that
    /// type to reach its result delegates.
    /// </summary>
    public System.Windows.Forms.Form m_Owner;
    /// <summary>
    /// Set false when a listing or directory request throws before any response arrives; uploads
    /// refuse to start while it is false.
    /// </summary>
    public bool m_IsServerCanConnect;


    public Galralix_Ftp(System.Windows.Forms.Form Owner)
    {
       
        m_Owner = Owner;


        m_Ftp_Address = "";
        // 21 is the standard FTP control port, used until SetFtpAddress changes it.
        m_Ftp_Port = 21;
        m_UserName_Ftp = "";
        m_Password_Ftp = "";

        m_IsFtpPingOK = false;
        // -1 means no upload has started yet.
        m_FileType = -1;


        m_FileCount_DB = 0;
        m_ListUploadResult_DB = new List<int>();
        m_FileCount_CSV = 0;
        m_ListUploadResult_CSV = new List<int>();


        m_IsServerCanConnect = true;
    }

    /// <summary>
    /// Called from Dispose(true) only; each WebClient is disposed where it is used, so nothing is
    /// released here.
    /// </summary>
    private void ReleaseResources()
    {
        

    }

    /// <summary>
    /// m_IsFtpPingOK keeps its value here, so an earlier successful check still counts for the new
    /// host until PingFtp runs again.
    /// </summary>
    public void SetFtpAddress(string FtpAddress, int FtpPort)
    {
        m_Ftp_Address = FtpAddress;
        m_Ftp_Port = FtpPort;
    }

    public void SetUserParam(string UserName_Ftp, string Password_Ftp)
    {
        m_UserName_Ftp = UserName_Ftp;
        m_Password_Ftp = Password_Ftp;
    } 

    /// <summary>
    /// Returns the cached flag without contacting the server.
    /// </summary>
    public bool GetFtpPingResult()
    {
        return m_IsFtpPingOK;
    }

    public bool GetIsServerCanConnect()
    {
        return m_IsServerCanConnect;
    }

    /// <summary>
    /// 检查FTP服务器是否应答：在 m_Ftp_Address:m_Ftp_Port 上建立TCP连接（3秒超时），
    /// 并读到服务器的欢迎应答（220）才算通。结果存入 m_IsFtpPingOK。
    /// 只 ping 主机不够：主机在但FTP服务没开时也必须判为不通。
    /// </summary>
    public bool PingFtp()
    {
        // Cleared first so every early return and every failure below leaves it false.
        m_IsFtpPingOK = false;

        if (m_Ftp_Address == null || m_Ftp_Address.Trim() == "")
        {
            return false;
        }

        System.Net.Sockets.TcpClient TempClient = new System.Net.Sockets.TcpClient();
        try
        {
            IAsyncResult TempResult = TempClient.BeginConnect(m_Ftp_Address.Trim(), m_Ftp_Port, null, null);
            // WaitOne returns false after 3000 ms with no connection; the Connected test rejects a
            // connect that finished but failed.
            if (!TempResult.AsyncWaitHandle.WaitOne(3000) || !TempClient.Connected)
            {
                return false;
            }
            // EndConnect rethrows any connect error, which the catch turns into a failed check.
            TempClient.EndConnect(TempResult);

            //读服务器的欢迎应答，例如 "220 ready"
            TempClient.ReceiveTimeout = 3000;
            // The reader needs no separate disposal because the finally block closes the client.
            StreamReader TempReader = new StreamReader(TempClient.GetStream());
            string TempLine = TempReader.ReadLine();
            // Any other greeting counts as not reachable, and a read that passes the 3000 ms
            // timeout throws into the catch.
            if (TempLine != null && TempLine.StartsWith("220"))
            {
                m_IsFtpPingOK = true;
            }
        }
        catch (Exception)
        {
            m_IsFtpPingOK = false;
        }
        finally
        {
            // Runs on every path, including the early return after a timed-out connect.
            TempClient.Close();
        }

        return m_IsFtpPingOK;
    }

    /// <summary>
    /// Returns the server's LIST output for PathName as raw lines in the server's own format; on
    /// failure it returns whatever lines were read before the error and sets ErrorMSg.
    /// </summary>
    public List<string> GetFilesDetailList(string PathName, ref string ErrorMSg)
    {
        FtpWebRequest request;
        FtpWebResponse response = null;
        ErrorMSg = "";
        //第一个方法的准备
        string str;
        StreamReader reader;
        List<string> info = new List<string>();

        //需要先检查网络是否通

        if (!m_IsFtpPingOK)
        {
            //网络不通，直接返回


            if (!PingFtp())
            {

                ErrorMSg = "Bad Network Or Server Error~!";

                return info;
            }

        } 

        Uri uri;
        if (PathName == "")
        {
           
            uri = new Uri("ftp://" + m_Ftp_Address + ":" + m_Ftp_Port);
        }
        else
        { 
            uri = new Uri("ftp://" + m_Ftp_Address + ":" + m_Ftp_Port + "/" + PathName);
        }

         try
        {
            //设置FTP命令
       
            request = WebRequest.Create(uri) as FtpWebRequest;

            //指定传输的数据类型
            request.UseBinary = true;
            //设置需要登陆FTP的用户名密码
     
            request.Credentials = new NetworkCredential(m_UserName_Ftp, m_Password_Ftp);
            //设置FTP的工作模式： （mode）
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            //取得结果，存在 response 中
            response = request.GetResponse() as FtpWebResponse;
            //读取证据
            reader = new StreamReader(response.GetResponseStream());
            //reader.readline（） 每次读取一行，如果已经被读取完毕其内容   
            //为NULL，while退出，然后就可以关闭链接了
            str = reader.ReadLine();
            while (str != null)
            {
                //str中保存着路径信息
                info.Add(str);

                str = reader.ReadLine();
            }

            //行读取完毕后，一定要关闭相应的对象

            reader.Close();
            response.Close();
        }
        catch (Exception)
        {
            // response is still null when GetResponse itself threw, whether from connect, login or
            // a rejected path, and every such case clears m_IsServerCanConnect, which blocks later
            // uploads.
            if (response == null)
            {
                m_IsServerCanConnect = false;
            }
            else
            {
                // The listing broke off after the server answered: its connection is closed.
                response.Close();
            }

            ErrorMSg = "ListDirectoryDetails Error~!";
        }
        return info;

    }


    /// <summary>
    /// Same as the overload above with an empty PathName: lists the login directory.
    /// </summary>
    public List<string> GetFilesDetailList(ref string ErrorMSg)
    {
        FtpWebRequest request;
        FtpWebResponse response = null;
        ErrorMSg = "";
        //第一个方法的准备
        string str;
        StreamReader reader;
        List<string> info = new List<string>();

        //需要先检查网络是否通

        if (!m_IsFtpPingOK)
        {
            //网络不通，直接返回


            if (!PingFtp())
            {

                ErrorMSg = "Bad Network Or Server Error~!";

                return info;
            }

        }

        Uri uri = new Uri("ftp://" + m_Ftp_Address + ":" + m_Ftp_Port);


        try
        {
            //设置FTP命令
            request = WebRequest.Create(uri) as FtpWebRequest;

            //指定传输的数据类型
            request.UseBinary = true;
            //设置需要登陆FTP的用户名密码
            request.Credentials = new NetworkCredential(m_UserName_Ftp, m_Password_Ftp);
            //设置FTP的工作模式： （mode）
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            //取得结果，存在 response 中
            response = request.GetResponse() as FtpWebResponse;
            //读取证据
            reader = new StreamReader(response.GetResponseStream());
            //reader.readline（） 每次读取一行，如果已经被读取完毕其内容   
            //为NULL，while退出，然后就可以关闭链接了
            str = reader.ReadLine();
            while (str != null)
            {
                //str中保存着路径信息
                info.Add(str);

                str = reader.ReadLine();
            }

            //行读取完毕后，一定要关闭相应的对象

            reader.Close();
            response.Close();
        }
        catch (Exception)
        {
            if (response == null)
            {
                m_IsServerCanConnect = false;
            }
            else
            {
                // The listing broke off after the server answered: its connection is closed.
                response.Close();
            }

            ErrorMSg = "ListDirectoryDetails Error~!";
        }
        return info;

    }


    /// <summary>
    /// Uses NLST, so each line is just a name, though some servers prefix it with the path;
    /// DirectoryExistAndCreat strips that.
    /// </summary>
    public List<string> GetFilesList(string PathName, ref string ErrorMSg)
    {
        FtpWebRequest request;
        FtpWebResponse response = null;
        ErrorMSg = "";
        //第一个方法的准备
        string str;
        StreamReader reader;
        List<string> info = new List<string>();


        if (!m_IsFtpPingOK)
        {
            //网络不通，直接返回


            if (!PingFtp())
            {

                ErrorMSg = "Bad Network Or Server Error~!";

                return info;
            }
            
        } 
        //方法2： 只收集文件名
        Uri uri;
        if (PathName == "")
        {

            uri = new Uri("ftp://" + m_Ftp_Address + ":" + m_Ftp_Port);
        }
        else
        {
            uri = new Uri("ftp://" + m_Ftp_Address + ":" + m_Ftp_Port + "/" + PathName);
        }

        try
        {
            //设置FTP命令
            request = WebRequest.Create(uri) as FtpWebRequest;

            //指定传输的数据类型
            request.UseBinary = true;
            //设置需要登陆FTP的用户名密码
            request.Credentials = new NetworkCredential(m_UserName_Ftp, m_Password_Ftp);
            //设置FTP的工作模式： （mode）
            request.Method = WebRequestMethods.Ftp.ListDirectory;
            //取得结果，存在 response 中
            response = request.GetResponse() as FtpWebResponse;
            //读取证据
            reader = new StreamReader(response.GetResponseStream());
            //reader.readline（） 每次读取一行，如果已经被读取完毕其内容   
            //为NULL，while退出，然后就可以关闭链接了
            str = reader.ReadLine();
            while (str != null)
            {
                //str中保存着路径信息
                info.Add(str);

                str = reader.ReadLine();
            }

            //行读取完毕后，一定要关闭相应的对象

            reader.Close();
            response.Close();
        }
        catch (Exception)
        {
            // Same rule as the listings: only a failure before any response marks the server as
            // unreachable.
            if (response == null)
            {
                m_IsServerCanConnect = false;
            }
            else
            {
                response.Close();
            }
            ErrorMSg = "ListDirectory Error~!";
        }
        return info;

    }
    

    /// <summary>
    /// Sends one MKD for PathName relative to the login directory; DirectoryExistAndCreat builds
    /// deeper paths by calling it once per missing level.
    /// </summary>
    public bool CreatDirectory(string PathName, ref string ErrorMSg)
    {
        FtpWebRequest request;
        FtpWebResponse response = null;
        ErrorMSg = "";

        if (!m_IsFtpPingOK)
        {
            //网络不通，直接返回


            if (!PingFtp())
            {

                ErrorMSg = "Bad Network Or Server Error~!";

                return  false;
            }

        } 

        // An empty name returns false with ErrorMSg left empty.
        if (PathName == "")
        {
            return false;
        }
        //方法1： 创建目录
        Uri uri = new Uri("ftp://" + m_Ftp_Address + ":" + m_Ftp_Port + "/" + PathName);

        try
        {
            //设置FTP命令
            request = WebRequest.Create(uri) as FtpWebRequest;

            //指定传输的数据类型
            request.UseBinary = true;
            //设置需要登陆FTP的用户名密码
            request.Credentials = new NetworkCredential(m_UserName_Ftp, m_Password_Ftp);
            //设置FTP的工作模式： （mode）
            request.Method = WebRequestMethods.Ftp.MakeDirectory;
            //取得结果，存在 response 中
            response = request.GetResponse() as FtpWebResponse;

            response.Close();

            return true;
        }
        catch (Exception)
        {
            // A failure before any response clears m_IsServerCanConnect; the upload methods read
            // that flag to choose their message.
            if (response == null)
            {
                m_IsServerCanConnect = false;
            }
            ErrorMSg = "MakeDirectory Error~!";

            return false;
        }
    }

    /// <summary>
    /// 确保服务器上 path 的每一级目录都存在（"\" 或 "/" 分隔，例如 DrabeZo\2026\12\DataBase）。
    /// 每一级先用 GetFilesList 在上一级里查找，没有的用 CreatDirectory 创建。
    /// 某一级查不到或建不了时返回 false 并设置 ErrorMSg；m_IsServerCanConnect 由这两个方法设置。
    /// </summary>
    public bool DirectoryExistAndCreat(string path, ref string ErrorMSg)
    {
        ErrorMSg = "";

        if (!m_IsFtpPingOK)
        {
            //网络不通，直接返回
            if (!PingFtp())
            {
                ErrorMSg = "Bad Network Or Server Error~!";
                return false;
            }
        }

        if (path == null)
        {
            // A null or empty path yields no levels, so the loop is skipped and true is returned.
            path = "";
        }

        // Both separators split and empty parts drop, e.g. "a\\b//c" gives the levels a, b, c.
        string[] Levels = path.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
        string ParentPath = "";

        for (int iCount = 0; iCount < Levels.Length; iCount++)
        {
            string TempErrorMSg = "";
            //列出上一级目录的内容
            List<string> ListNames = GetFilesList(ParentPath, ref TempErrorMSg);
            // An empty list with no error message means the parent is empty, so the level is
            // created.
            if (TempErrorMSg != "")
            {
                ErrorMSg = TempErrorMSg;
                return false;
            }

            bool IsExist = false;
            foreach (string TempName in ListNames)
            {
                //有的服务器返回带路径的名字，只比较最后一段
                string ShortName = TempName.Trim().TrimEnd('/');
                // e.g. "/x/y/" is trimmed to "/x/y" and then reduced to "y"; a bare name has no
                // slash and stays as it is.
                int Index = ShortName.LastIndexOf('/');
                if (Index >= 0)
                {
                    ShortName = ShortName.Substring(Index + 1);
                }
                // Plain string equality, so the match is case-sensitive.
                if (ShortName == Levels[iCount])
                {
                    IsExist = true;
                    break;
                }
            }

            // Levels are always rejoined with '/', e.g. the second level of a\b becomes a/b.
            string CurrentPath = (ParentPath == "") ? Levels[iCount] : ParentPath + "/" + Levels[iCount];

            if (!IsExist)
            {
                //不存在则创建
                if (!CreatDirectory(CurrentPath, ref TempErrorMSg))
                {
                    ErrorMSg = TempErrorMSg;
                    return false;
                }
            }

            // The next pass lists the level just found or created.
            ParentPath = CurrentPath;
        }

        return true;
    }

    /// <summary>
    /// Blocks until the whole file is written; the local copy is named after the last part of
    /// FileFullName and placed in DestinationPath.
    /// </summary>
    public Boolean DownLoadFromFtp(string FileFullName, string DestinationPath, ref string ErrorMSg)
    {
        ErrorMSg = "";

        if (!m_IsFtpPingOK)
        {
            //网络不通，直接返回


            if (!PingFtp())
            {

                ErrorMSg = "Bad Network Or Server Error~!";

                return false;
            }

        } 

        // Uri.ToString ends the root with a slash, so FileFullName is appended as a path below the
        // login directory.
        Uri uri = new Uri("ftp://" + m_Ftp_Address + ":" + m_Ftp_Port);
        WebClient webClient = new WebClient();

        webClient.Credentials = new NetworkCredential(m_UserName_Ftp, m_Password_Ftp);
        FileInfo fileInfo = new FileInfo(FileFullName);


        if (!Directory.Exists(DestinationPath))
        {
            // Runs outside the try, so a failure to create the local folder throws to the caller
            // instead of setting ErrorMSg.
            Directory.CreateDirectory(DestinationPath);
        }



        try
        {
            webClient.DownloadFile(uri.ToString() + FileFullName, DestinationPath + "\\" + fileInfo.Name);



            return true;
        }
        catch (Exception ex)
        {
            // Unlike the other methods, the exception's own message is returned.
            ErrorMSg = ex.Message;
            return false;
        }
        finally
        {
            webClient.Dispose();
        }
    }

    public void SetFileCount_DB(int CountParam)
    {
        m_FileCount_DB = CountParam;
    
    }

    /// <summary>
    /// Returns true once the transfer has started; the DB result arrives later through
    /// OnUploadFileCompleted and the DB counter.
    /// </summary>
    public Boolean UpLoadToFtpAsync_DB(string FileFullName, string DestinationPath, ref string ErrorMSg)
    {
        ErrorMSg = "";

       


       if (!m_IsFtpPingOK)
        {
            //网络不通，直接返回
            

            if (!PingFtp())
            {

                ErrorMSg = "Bad Network Or Server Error~!";

                return false;
            }
            
        } 

        // Refused while a previous listing or directory request has marked the server unreachable.
        if (!m_IsServerCanConnect)
        {
            ErrorMSg = "Server Can Not Be Connected~!";
            return false;
        }

        Uri uri = new Uri("ftp://" + m_Ftp_Address + ":" + m_Ftp_Port);
        // One WebClient per upload, because it has to outlive this method until its completion
        // event.
        WebClient webClient = new WebClient();

        webClient.Credentials = new NetworkCredential(m_UserName_Ftp, m_Password_Ftp);

        FileInfo fileInfo = new FileInfo (FileFullName); 

        // Checked locally before any directories are created on the server.
        if (fileInfo.Exists == false)
        {
            ErrorMSg = "DB File Do Not Exist ～！";

            return false;
        }


        // The message from DirectoryExistAndCreat is replaced: the server flag decides between the
        // unreachable message and the directory message.
        if (!DirectoryExistAndCreat(DestinationPath, ref ErrorMSg))
        {
            if (!m_IsServerCanConnect)
            {
                ErrorMSg = "Server Can Not Be Connected~!";
            }

            else
            {
                ErrorMSg = "DB Dirctory Created Error~!";
            }
            return false;
        }


        // Built from the root URI, DestinationPath as given, a backslash and the local file name.
        Uri uploadUri = new Uri(uri.ToString() + DestinationPath + "\\" + fileInfo.Name);

        try
        {
            //uploadasync
            webClient.UploadFileCompleted += new UploadFileCompletedEventHandler (OnUploadFileCompleted);
            // Set just before the upload starts and handed to it, so the completion handler picks
            // the result list of this upload.
            m_FileType = 0;
            // Returns as soon as the transfer starts. True here means started, not uploaded. The
            // outcome arrives only through OnUploadFileCompleted, with the file type as its token.
            webClient.UploadFileAsync(uploadUri, null, fileInfo.FullName, m_FileType);

            return true;
        }
        catch (Exception)
        {
            // Only failures while starting the transfer land here; later errors come to the
            // completion handler as e.Error.
            ErrorMSg = "UpLoadToFtpAsync_DB Error~!";

            return false;
        }
    }

    public void SetFileCount_CSV(int CountParam)
    {
        m_FileCount_CSV = CountParam;

    }

    /// <summary>
    /// Same steps as the DB upload, but tagged 1 so the completion counts against the CSV counter
    /// and list.
    /// </summary>
    public Boolean UpLoadToFtpAsync_CSV(string FileFullName, string DestinationPath, ref string ErrorMSg)
    {
        ErrorMSg = "";

        if (!m_IsFtpPingOK)
        {
            //网络不通，直接返回


            if (!PingFtp())
            {

                ErrorMSg = "Bad Network Or Server Error~!";

                return false;
            }
            
        } 

        if (!m_IsServerCanConnect)
        {
            ErrorMSg = "Server Can Not Be Connected~!";
            return false;
        }

        Uri uri = new Uri("ftp://" + m_Ftp_Address + ":" + m_Ftp_Port);
        WebClient webClient = new WebClient();

        webClient.Credentials = new NetworkCredential(m_UserName_Ftp, m_Password_Ftp);

        FileInfo fileInfo = new FileInfo(FileFullName);

        if (fileInfo.Exists == false)
        {
            ErrorMSg = "CSV File Do Not Exist ～！";

            return false;
        }


        if (!DirectoryExistAndCreat(DestinationPath, ref ErrorMSg))
        {
            if (!m_IsServerCanConnect)
            {
                ErrorMSg = "Server Can Not Be Connected~!";
            }

            else
            {
                ErrorMSg = "CSV Dirctory Created Error~!";
            }
            return false;
        }


        Uri uploadUri = new Uri(uri.ToString() + DestinationPath + "\\" + fileInfo.Name);

        try
        {
            //uploadasync
            webClient.UploadFileCompleted += new UploadFileCompletedEventHandler(OnUploadFileCompleted);
            m_FileType = 1;
            webClient.UploadFileAsync(uploadUri, null, fileInfo.FullName, m_FileType);

            return true;
        }
        catch (Exception)
        {
            ErrorMSg = "UpLoadToFtpAsync_CSV Error~!";

            return false;
        }
    }

    //async_test
    public Boolean UpLoadToFtpAsync_CSV_Test(string FileFullName, string DestinationPath, ref string ErrorMSg)
    {
        // Repeats UpLoadToFtpAsync_CSV step by step with the same token 1, so it counts down the
        // same CSV counter and fills the same list.
        ErrorMSg = "";

        if (!m_IsFtpPingOK)
        {
            //网络不通，直接返回


            if (!PingFtp())
            {

                ErrorMSg = "Bad Network Or Server Error~!";

                return false;
            }
            
        } 

        if (!m_IsServerCanConnect)
        {
            ErrorMSg = "Server Can Not Be Connected~!";
            return false;
        }

        Uri uri = new Uri("ftp://" + m_Ftp_Address + ":" + m_Ftp_Port);
        WebClient webClient = new WebClient();

        webClient.Credentials = new NetworkCredential(m_UserName_Ftp, m_Password_Ftp);

        FileInfo fileInfo = new FileInfo(FileFullName);

        if (fileInfo.Exists == false)
        {
            ErrorMSg = "CSV File Do Not Exist ～！";

            return false;
        }


        if (!DirectoryExistAndCreat(DestinationPath, ref ErrorMSg))
        {
            if (!m_IsServerCanConnect)
            {
                ErrorMSg = "Server Can Not Be Connected~!";
            }

            else
            {
                ErrorMSg = "CSV Dirctory Created Error~!";
            }
            return false;
        }


        Uri uploadUri = new Uri(uri.ToString() + DestinationPath + "\\" + fileInfo.Name);

        try
        {
            //uploadasync
            webClient.UploadFileCompleted += new UploadFileCompletedEventHandler(OnUploadFileCompleted);
            m_FileType = 1;
            webClient.UploadFileAsync(uploadUri, null, fileInfo.FullName, m_FileType);

            return true;
        }
        catch (Exception)
        {
            ErrorMSg = "UpLoadToFtpAsync_CSV Error~!";

            return false;
        }
    }
    


    
    /// <summary>
    /// Runs once per started upload; the user state tells which counter and result list this
    /// completion belongs to.
    /// </summary>
    public void OnUploadFileCompleted(Object sender, System.Net.UploadFileCompletedEventArgs e)
    {
        

        // The list is chosen from the file type the upload that raised this event started with: 0
        // for DB, 1 for CSV. Its web client is done with once it has reported.
        ((WebClient)sender).Dispose();
        // UserState is the boxed file type passed to UploadFileAsync, so this is the value at
        // start, not the current m_FileType.
        switch ((int)e.UserState)
        {
            case 0:

                if (e.Cancelled)
                {

                    m_ListUploadResult_DB.Add(10);
                }
                else if (e.Error != null)
                {


                    m_ListUploadResult_DB.Add(20);
                }
                else
                {
                    m_ListUploadResult_DB.Add(1);
                }

                // Pre-decrement: with a count of 3, the third completion reaches 0 and posts; a
                // count left at 0 goes to -1 and never posts.
                if ((--m_FileCount_DB) == 0)
                {
                    Object[] oparam = { m_ListUploadResult_DB };
              
                    DrabeZo.MainFrame hptfrm = (DrabeZo.MainFrame)(m_Owner);
                    // BeginInvoke queues the owner's DB delegate on the form's UI thread and
                    // returns at once, passing the result list itself inside the parameter array.
                    m_Owner.BeginInvoke(hptfrm.Thread_FileUploadResult_DB, oparam);
                }
                
                break;

            case 1:

                if (e.Cancelled)
                {

                    m_ListUploadResult_CSV.Add(10);
                }
                else if (e.Error != null)
                {


                    m_ListUploadResult_CSV.Add(20);
                }
                else
                {
                    m_ListUploadResult_CSV.Add(1);
                }


                // Same countdown as the DB case, against the CSV count.
                if ((--m_FileCount_CSV) == 0)
                {
                    Object[] oparam = { m_ListUploadResult_CSV };
                   
                    DrabeZo.MainFrame hptfrm = (DrabeZo.MainFrame)(m_Owner);
                    m_Owner.BeginInvoke(hptfrm.Thread_FileUploadResult_CSV, oparam);
                }


                

                break;

            // Any other token records nothing, though its client has already been disposed above.
            default:
                break;
        }


        

    }

    /// <summary>
    /// Standard dispose pattern: managed cleanup runs only when called from Dispose().
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseResources();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Tells the runtime not to run a finalizer for this object after explicit disposal.
        GC.SuppressFinalize(this);

    }
  
}
