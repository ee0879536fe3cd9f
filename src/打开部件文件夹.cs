/*
 * Brings an already open Explorer window showing the current NX work part's folder to the front,
 * restoring it first if it is minimized, or starts a new Explorer on that folder when none
 * matches. The constructor captures the session, UI, work part and folder, Main runs Opendoc on a
 * separate thread and waits for it, and GetUnloadOption has NX unload the library afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SHDocVw;

using NXOpen;
using NXOpen.UF;
using System.Diagnostics;

public class 打开部件文件夹
{
    private static NXOpen.Session theSession;
    private static NXOpen.UI theUI;
    private static NXOpen.Part workPart;
    private string dllpath = string.Empty;
    private string filepath = string.Empty;
    [DllImport("user32.dll")]
    static extern bool SetForegroundWindow(IntPtr hWnd);
    [DllImport("user32.dll")]
    static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
    [DllImport("user32.dll")]
    static extern bool IsIconic(IntPtr hWnd);

    public 打开部件文件夹()
    {
        theSession = NXOpen.Session.GetSession();
        theUI = NXOpen.UI.GetUI();
        workPart = theSession.Parts.Work;
        // A work part must be open here, since its full path gives the folder every later step
        // searches for or opens.
        filepath = System.IO.Path.GetDirectoryName(workPart.FullPath);
    }

    public void Opendoc()
    {
        System.Type typeFromClsid = Marshal.GetTypeFromCLSID(new Guid("9BA05972-F6A8-11CF-A442-00A0C90A8F39"));
        ShellWindows shellWindows = (ShellWindows)Activator.CreateInstance(typeFromClsid);
        string str = this.filepath;
        bool found = false;
        IEnumerator enumerator = shellWindows.GetEnumerator();
        using ((enumerator as IDisposable))
        {
            while (enumerator.MoveNext())
            {
                InternetExplorer currentWindow = (InternetExplorer)enumerator.Current;
                // Window URLs use forward slashes, so the path is converted before a substring
                // match.
                if (currentWindow.LocationURL.Contains(str.Replace('\\', '/')))
                {
                    IntPtr ptr = (IntPtr)currentWindow.HWND;
                    if (IsIconic(ptr))
                    {
                        // Restores a minimized window, as bringing it to the foreground alone
                        // leaves it minimized.
                        ShowWindowAsync(ptr, 9);
                    }
                    found = true;
                    SetForegroundWindow((IntPtr)currentWindow.HWND);
                    break;
                }
            }
        }
        if (!found)
        {
            Process.Start("explorer.exe", filepath);
            // Keeps the worker thread, and therefore Main's Join, waiting two seconds after
            // Explorer is launched.
            Thread.Sleep(2000);
        }
    }
    public static void Main()
    {
        打开部件文件夹 theProgram = null;
        try
        {
            theProgram = new 打开部件文件夹();
            Thread thread = new Thread(new ThreadStart(theProgram.Opendoc));
            thread.Start();
            // Spins until the worker has started or already finished, then Join blocks until
            // Opendoc returns.
            while (!thread.IsAlive && (thread.ThreadState & System.Threading.ThreadState.Stopped) == 0)
            {
            }
            thread.Join();
        }
        catch (Exception ex)
        {
            // Only exceptions from construction and thread start arrive here, because those thrown
            // inside Opendoc stay on the worker thread.
            theUI.NXMessageBox.Show("", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            if (theProgram != null)
            {
                theProgram.Dispose();
                theProgram = null;
            }
        }
    }
    public static int GetUnloadOption(string arg)
    {
        return Convert.ToInt32(NXOpen.Session.LibraryUnloadOption.Immediately);
    }
    public static void UnloadLibrary(string arg)
    {
        try
        {
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show("Block Styler", NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }

    }
    public void Dispose()
    {
    }
}
