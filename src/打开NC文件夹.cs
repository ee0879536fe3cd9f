/// <summary>
/// Works out an NC output folder for the current NX work part and opens it in Windows Explorer, or
/// brings forward an Explorer window already showing it. The constructor stores the session, UI and
/// work part in static fields and finds the config file through an environment variable. It then
/// resolves the folder through GetPostNcPath, which reads settings with GetSetValue. Main checks
/// that the folder exists, then runs Opendoc on a second thread and waits for it. Any exception
/// caught in Main is shown in an NX error box.
/// </summary>
[System.ComponentModel.LicenseProviderAttribute(typeof(Licensing.AppLicenseProvider))]
public class 打开NC文件夹
{
    private static NXOpen.Session theSession;
    private static NXOpen.UI theUI;
    private  static NXOpen.Part workPart;

    private string fullPath;
    private string ncPath;
    private string configFile;

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
    private static extern bool SetForegroundWindow(System.IntPtr hWnd);

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]
    private static extern bool ShowWindowAsync(System.IntPtr hWnd, int nCmdShow);

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "IsIconic")]
    private static extern bool IsIconic(System.IntPtr hWnd);

    /// <summary>
    /// Runs once before the first instance is built; Validate throws if the license provider
    /// refuses, so the type can't be used without a valid license.
    /// </summary>
    static 打开NC文件夹()
    {
        System.ComponentModel.LicenseManager.Validate(typeof(打开NC文件夹));
    }

    public 打开NC文件夹()
    {
        theSession = NXOpen.Session.GetSession();
        theUI = NXOpen.UI.GetUI();

        workPart = theSession.Parts.Work;
        fullPath = workPart.FullPath;
        // The config file is config.txt in the directory named by this variable, joined by plain
        // string concatenation.
        string theDir = theSession.GetEnvironmentVariableValue("MYCNC_CONFIG_DIR");
        configFile = theDir + "\\config.txt";
        // Must come last, because GetPostNcPath reads configFile and workPart.
        ncPath = GetPostNcPath();
    }
    //获取路径函数体路线
    public string GetPostNcPath()
    {
        // Tries a configured "@指定路径" base first, then D:\NC, then E:\NC, and appends the work part
        // name as a subfolder, creating missing folders. For example, a base of F:\Out and a part
        // named abc give F:\Out\abc.
        bool have;
        string ncPath;
        string value2;

        // 配置文件中指定的路径
        GetSetValue(configFile, "@指定路径", out have, out value2);
        // A configured D:\NC is treated like no setting, so the D:\ branch below builds the same
        // path.
        if (have && value2 != "D:\\NC")
        {
            ncPath = value2;
            if (!System.IO.Directory.Exists(ncPath))
                throw new System.Exception(ncPath + " 路径不存在");
            ncPath = value2 + "\\" + workPart.Name;
            if (!System.IO.Directory.Exists(ncPath)) //文件夹是否存在
                System.IO.Directory.CreateDirectory(ncPath);  //文件夹不存在则创建
            return ncPath;
        }

        // 默认先使用D盘
        ncPath = "D:\\";
        if (System.IO.Directory.Exists(ncPath))
        {
            ncPath = "D:\\NC";
            if (!System.IO.Directory.Exists(ncPath))
                System.IO.Directory.CreateDirectory(ncPath);
            ncPath = ncPath + "\\" + workPart.Name;
            if (!System.IO.Directory.Exists(ncPath))
                System.IO.Directory.CreateDirectory(ncPath);
            return ncPath;
        }

        // 没有D盘则使用E盘
        ncPath = "E:\\";
        // With neither D:\ nor E:\, E:\ itself is returned; Main then finds it missing and shows
        // it in an error box.
        if (!System.IO.Directory.Exists(ncPath))
            return ncPath;

        ncPath = "E:\\NC";
        if (!System.IO.Directory.Exists(ncPath))
            System.IO.Directory.CreateDirectory(ncPath);
        ncPath = ncPath + "\\" + workPart.Name;
        if (!System.IO.Directory.Exists(ncPath))
            System.IO.Directory.CreateDirectory(ncPath);
        return ncPath;
    }

    //匹配数据函数体子路线
    public static void GetSetValue(string file, string setname, out bool have, out string value)
    {
        // Returns the first line whose tag name equals setname exactly; if none matches, have
        // stays false and value stays empty.
        System.IO.StreamReader sr = null;
        System.Text.RegularExpressions.Regex r = null;
        string strLine = null;
        have = false;
        value = "";

        // 匹配<test>123456<test>
        sr = new System.IO.StreamReader(file, System.Text.Encoding.Default);
        // Lazy groups split "<@指定路径>F:\Out<@指定路径>" into name "@指定路径" and value "F:\Out"; the
        // closing tag is not compared.
        r = new System.Text.RegularExpressions.Regex(@"<(.*?)>(.*?)<(.*?)>");
        strLine = sr.ReadLine();
        // The first line is a marker used to pick the encoding: Default, then Unicode, then UTF8.
        // The UTF8 read is kept even if the marker still doesn't match.
        if (strLine != "#NC路径配置")
        {
            sr.Close();        //先关闭文件  
            sr = new System.IO.StreamReader(file, System.Text.Encoding.Unicode);      //再次载入文件  
            strLine = sr.ReadLine();
            if (strLine != "#NC路径配置")
            {
                sr.Close();        //先关闭文件  
                sr = new System.IO.StreamReader(file, System.Text.Encoding.UTF8);      //再次载入文件  
                strLine = sr.ReadLine();
            }
        }
        while (strLine != null)        //如果读取的字符串不为空  
        {
            System.Text.RegularExpressions.Match m = r.Match(strLine);
            if (m.Success)
            {
                string name = m.Groups["1"].Value;
                if (name.Equals(setname))
                {
                    have = true;
                    value = m.Groups["2"].Value;
                    sr.Close();
                    return;
                }
            }
            strLine = sr.ReadLine();        //读取下一行  
        }
        sr.Close();
    }

    public void Opendoc()
    {
        // Enumerates open shell windows through COM; each item exposes its location as a URL with
        // forward slashes.
        SHDocVw.ShellWindows shell = (SHDocVw.ShellWindows)System.Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new System.Guid("{9BA05972-F6A8-11CF-A442-00A0C90A8F39}")));
        string path = ncPath;
        bool found = false;
        foreach (SHDocVw.InternetExplorer ie in shell)
        {
            // Slashes are converted to match the URL form; this is a substring test, so any window
            // whose URL contains the path matches.
            if (ie.LocationURL.Contains(path.Replace('\\', '/')))
            {
                System.IntPtr findptr = (System.IntPtr)(ie.HWND);
                bool iscon = IsIconic(findptr); //判断是否最小化
                if (iscon == true)
                {
                    // The window is restored only when minimized, before it is brought to the
                    // front.
                    ShowWindowAsync(findptr, 9);
                }
                found = true;
                SetForegroundWindow(findptr);
                break;
            }
        }
        if (!found)
        {
            System.Diagnostics.Process.Start("Explorer.exe", ncPath);   //用explorer.exe打开路径
            // Holds Opendoc, and so Main's Join, for two seconds after Explorer is launched.
            System.Threading.Thread.Sleep(2000);
        }
    }


    public static void Main()
    {
        打开NC文件夹 theCAMUserExit = null;
        try
        {
            theCAMUserExit = new 打开NC文件夹();
            if (!System.IO.Directory.Exists(theCAMUserExit.ncPath))
            {
                theUI.NXMessageBox.Show("打开", NXOpen.NXMessageBox.DialogType.Error, theCAMUserExit.ncPath);
            }
            else
            {
                // Main spins until the thread has started or stopped, then joins it, so Main
                // returns only after Opendoc finishes.
                System.Threading.Thread thread1 = new System.Threading.Thread(new System.Threading.ThreadStart(theCAMUserExit.Opendoc));
                thread1.Start();
                while (!thread1.IsAlive && (thread1.ThreadState & System.Threading.ThreadState.Stopped) == 0)
                {
                }
                thread1.Join();
            }
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show("打开", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            if (theCAMUserExit != null)
                theCAMUserExit.Dispose();
        }
    }
    public static int GetUnloadOption(string arg)
    {
        // Asks NX to unload the library as soon as Main returns.
        return (System.Convert.ToInt32(NXOpen.Session.LibraryUnloadOption.Immediately));
    }
    public static void UnloadLibrary(string arg)
    {
    }
    #region IDisposable Support
    public void Dispose()
    {

    }
    #endregion
}
