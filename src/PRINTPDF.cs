/*
 * Exports the work part's current drawing sheet to a PDF through a BlockStyler dialog, then can
 * copy that PDF to the part's folder, to a post output folder and to a chosen folder, and can send
 * it to a printer. Main creates the instance: the constructor caches the session objects and
 * registers the callbacks, and NX calls them while Show runs. initialize_cb binds the block
 * fields, and dialogShown_cb fills the printer list and the path field. apply_cb, also reached
 * through ok_cb, calls GetPDF first, because GetPDF sets PDFfile, which the copy and print steps
 * read. The post folder comes from a setting that GetSetValue reads from configFile, with fallback
 * folders taken from the resource table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing.Printing;

using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.Drawings;
using NXOpen.BlockStyler;

/// <summary>
/// The static constructor calls LicenseManager.Validate against this provider, which throws when no
/// license is granted, so no instance can be created without one.
/// </summary>
[LicenseProvider(typeof(Licensing.AppLicenseProvider))]
public class PRINTPDF
{
    //------------用户定义成员变量-------------
    private static NXOpen.UI theUI;
    private string title;
    private static NXOpen.Session theSession;
    public static bool isDisposeCalled;
    /// <summary>
    /// Set only in the constructor, so every later path and file name uses the part that was the
    /// work part when the dialog was created.
    /// </summary>
    private static NXOpen.Part Work;
    private static NXOpen.UF.UFSession theUfSession;
    /// <summary>
    /// NX temporary directory, read from UGII_TMP_DIR; GetPDF writes the PDF here before any copy
    /// is made.
    /// </summary>
    private string path;
    /// <summary>
    /// Full path of the last PDF, set by GetPDF and read by the copy and print steps in apply_cb.
    /// </summary>
    private string PDFfile;
    /// <summary>
    /// Settings file read by GetPostNcPath: the value of the environment variable named by resource
    /// 652, followed by resource 678.
    /// </summary>
    private string configFile;
    private NXOpen.BlockStyler.BlockDialog theDialog;
    private NXOpen.BlockStyler.Group group0;
    private NXOpen.BlockStyler.ListBox listBox0;
    private NXOpen.BlockStyler.Toggle toggle8;
    private NXOpen.BlockStyler.Toggle toggleCopyToFolder;
    private NXOpen.BlockStyler.Toggle toggleCopyToPost;
    private NXOpen.BlockStyler.Toggle toggleCopyToPart;
    private NXOpen.BlockStyler.FolderSelection folderselection0;
    private NXOpen.BlockStyler.Label label0;
    private NXOpen.BlockStyler.StringBlock string_block0;

    //--------------------------------

    static PRINTPDF()
    {
        LicenseManager.Validate(typeof(PRINTPDF));
    }

    public PRINTPDF()
    {
        theSession = Session.GetSession();
        theUI = UI.GetUI();
        theUfSession = UFSession.GetUFSession();
        Work = theSession.Parts.Work;
        path = theSession.GetEnvironmentVariableValue("UGII_TMP_DIR");
        configFile = theSession.GetEnvironmentVariableValue(GetResourceString(652)) + GetResourceString(678);

        // The layout comes from PRINTPDF.dlx; the handlers registered below run during
        // theDialog.Show, not here.
        theDialog = theUI.CreateDialog("PRINTPDF.dlx");
        theDialog.AddApplyHandler(new NXOpen.BlockStyler.BlockDialog.Apply(apply_cb));
        theDialog.AddOkHandler(new NXOpen.BlockStyler.BlockDialog.Ok(ok_cb));
        theDialog.AddUpdateHandler(new NXOpen.BlockStyler.BlockDialog.Update(update_cb));
        theDialog.AddInitializeHandler(new NXOpen.BlockStyler.BlockDialog.Initialize(initialize_cb));
        theDialog.AddDialogShownHandler(new NXOpen.BlockStyler.BlockDialog.DialogShown(dialogShown_cb));
    }

    public static void Main()
    {
        PRINTPDF thePRINTPDF = null;
        try
        {
            thePRINTPDF = new PRINTPDF();
            thePRINTPDF.Show();
        }
        catch (System.Exception ex)
        {
            // theUI is set by the constructor. If it is still null here, this call throws instead
            // of showing the message.
            theUI.NXMessageBox.Show("错误：", NXMessageBox.DialogType.Error, ex.ToString());
        }
        finally
        {
            if (thePRINTPDF != null)
            {
                // Runs whether or not Show threw, so the dialog is released in both cases.
                thePRINTPDF.Dispose();
            }
            thePRINTPDF = null;
        }
    }

    public static int GetUnloadOption(string arg)
    {
        // Asks NX to unload this library as soon as Main returns.
        return System.Convert.ToInt32(Session.LibraryUnloadOption.Immediately);
    }

    public static void UnloadLibrary(String arg)
    {
        try
        {
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show("错误：", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    public NXOpen.UIStyler.DialogResponse Show()
    {
        try
        {
            theDialog.Show();
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show("错误：", NXMessageBox.DialogType.Error, ex.ToString());
        }
        // The dialog's response is not passed on; this always returns 0.
        return 0;
    }

    internal static string GetResourceString(int index)
    {
        return Resources2.StringTable.cCl7oumwfb(index);
    }

    /// <summary>
    /// Returns resource 752 when folder 744 exists, or resource 776 when folder 768 exists,
    /// creating the folder it returns if needed. When neither exists it returns resource 768 as it
    /// stands, without creating it.
    /// </summary>
    public string GetCxdNcPath()
    {
        string ncPath = GetResourceString(744);
        if (Directory.Exists(ncPath))
        {
            ncPath = GetResourceString(752);
            if (!Directory.Exists(ncPath))//不存在就创建目录
            {
                Directory.CreateDirectory(ncPath);
            }
        }
        else
        {
            ncPath = GetResourceString(768);
            if (Directory.Exists(ncPath))
            {
                ncPath = GetResourceString(776);
                if (!Directory.Exists(ncPath))//不存在就创建目录
                {
                    Directory.CreateDirectory(ncPath);
                }
            }
        }
        return ncPath;
    }

    //=====================用户定义函数开始============
    public int apply_cb()//“应用”按钮的回调函数
    {
        int error = 0;
        try
        {
            // Must run first: every later branch copies or prints the PDFfile it sets.
            GetPDF();
            if (toggleCopyToPart.Value == true)//拷贝PDF到零件所在目录
            {
                string partDir = System.IO.Path.GetDirectoryName(Work.FullPath);
                // PDFfile is an existing file, so CopyFolder takes its file branch, ignores the
                // pattern and puts the PDF directly in the part's folder.
                CopyFolder(PDFfile, partDir, GetResourceString(986));
            }
            if (toggleCopyToPost.Value == true)//拷贝PDF到post输出目录
            {
                string postPath = GetPostNcPath();
                CopyFolder(PDFfile, postPath, GetResourceString(986));
            }
            if (toggleCopyToFolder.Value == true)//拷贝PDF到指定文件夹
            {
                string saveFolderString = folderselection0.Path; //获取指定输出文件夹路径
                // Accepted when the path exists as a directory, or when it is a URL that answers
                // HTTP 200 within a second.
                bool available = Directory.Exists(saveFolderString) || IsUrlAvailable(saveFolderString);
                if (available)
                {
                    // The PDF goes into a subfolder named after the part; for example, folder
                    // C:\Out and part abc give C:\Out\abc\<pdf name>, and CopyFolder creates abc
                    // if it is missing.
                    CopyFolder(PDFfile, saveFolderString + "\\" + Work.Name, GetResourceString(986));
                }
                else
                {
                    theUI.NXMessageBox.Show(GetResourceString(1002), NXMessageBox.DialogType.Error, GetResourceString(1028));
                }
            }
            // dialogShown_cb hides toggle8 and sets it false, so from that state this branch is
            // skipped.
            if (toggle8.Value == true)
            {
                SendToPrinter(PDFfile);
            }
        }
        catch (System.Exception ex)
        {
            // A nonzero return tells NX the callback failed.
            error = 1;
            theUI.NXMessageBox.Show("错误：", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return error;
    }

    public int update_cb(NXOpen.BlockStyler.UIBlock block)
    {
        return 0;
    }

    public int ok_cb()
    {
        int errorCode = 0;
        try
        {
            // OK runs the same steps as Apply and passes its error code back.
            errorCode = apply_cb();
        }
        catch (System.Exception ex)
        {
            errorCode = 1;
            theUI.NXMessageBox.Show("错误：", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return errorCode;
    }

    //=================================
    //=======辅助用户定义函数开始========
    private void SendToPrinter(string fileName)
    {
        try
        {
            // Opens the PDF through the shell with the verb from resource 1040, in a hidden
            // window.
            ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
            psi.UseShellExecute = true;
            psi.Verb = GetResourceString(1040);
            psi.CreateNoWindow = true;
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.FileName = fileName;
            // The argument string is built from resource pieces placed around the PDF path and the
            // printer chosen in listBox0.
            psi.Arguments = GetResourceString(1054) + fileName + GetResourceString(1072) + listBox0.SelectedItemString + GetResourceString(1080);

            System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
            myProcess.StartInfo = psi;
            myProcess.Start();
        }
        catch (System.Exception ex)
        {
            // The error is shown and not rethrown, so apply_cb still returns 0 after a failed
            // print.
            theUI.NXMessageBox.Show(GetResourceString(1086), NXMessageBox.DialogType.Error, ex.ToString() + GetResourceString(1098));
        }
    }

    public void GetPDF()
    {
        NXOpen.PlotManager plotManager1; //ln : NXOpen::PlotManager *plotManager1;
        plotManager1 = Work.PlotManager; //ln : plotManager1 = Work.PlotManager;

        NXOpen.PrintPDFBuilder printPDFBuilder1; //ln : NXOpen::PrintPDFBuilder *printPDFBuilder1;
        // The builder writes the sheet to a PDF on Commit and is then destroyed.
        printPDFBuilder1 = plotManager1.CreatePrintPdfbuilder(); //ln : printPDFBuilder1 = plotManager1.CreatePrintPdfbuilder();

        printPDFBuilder1.Scale = 1.0; //ln : printPDFBuilder1.Scale = 1.0;
        printPDFBuilder1.Colors = NXOpen.PrintPDFBuilder.Color.AsDisplayed;
        printPDFBuilder1.Widths = NXOpen.PrintPDFBuilder.Width.CustomThreeWidths;
        printPDFBuilder1.Size = NXOpen.PrintPDFBuilder.SizeOption.SheetSize;
        printPDFBuilder1.XDimension = 215.9; //ln : printPDFBuilder1.XDimension = 215.9;
        printPDFBuilder1.YDimension = 279.4; //ln : printPDFBuilder1.YDimension = 279.4;
        printPDFBuilder1.OutputText = NXOpen.PrintPDFBuilder.OutputTextOption.Text;
        printPDFBuilder1.RasterImages = true; //ln : printPDFBuilder1.RasterImages = true;
        printPDFBuilder1.Watermark = ""; //ln : printPDFBuilder1.Watermark = "";

        NXOpen.NXObject[] value = new NXOpen.NXObject[1]; //ln : NXOpen::NXObject *value[1];

        //drafting
        Tag drawingTag;
        // Only the drawing sheet currently open is exported; the cast below throws if the tag is
        // not a drafting sheet.
        theUfSession.Draw.AskCurrentDrawing(out drawingTag);

        DraftingDrawingSheet draftingDrawingSheet1 = (NXOpen.Drawings.DraftingDrawingSheet)theSession.GetObjectManager().GetTaggedObject(drawingTag);

        value[0] = draftingDrawingSheet1;
        printPDFBuilder1.SourceBuilder.SetSheets(value); //ln : printPDFBuilder1.SourceBuilder.SetSheets(value);

        printPDFBuilder1.Watermark = ""; //ln : printPDFBuilder1.Watermark = "";
        // The part name and the sheet name are joined with no separator; for example, path
        // C:\Temp, part abc and sheet SH1 give C:\Temp\abcSH1.pdf, and a later run overwrites that
        // file.
        PDFfile = path + @"\" + Work.Name + draftingDrawingSheet1.Name + ".pdf";
        printPDFBuilder1.Filename = PDFfile;

        printPDFBuilder1.Commit(); //ln : printPDFBuilder1.Commit();

        printPDFBuilder1.Destroy(); //ln : printPDFBuilder1.Destroy();
    }

    public void Dispose()
    {
        // Clearing the field after disposing makes a second call do nothing.
        if (theDialog != null)
        {
            theDialog.Dispose();
            theDialog = null;
        }
    }

    public void initialize_cb()
    {
        try
        {
            // These IDs must match the block IDs in PRINTPDF.dlx; a missing ID leaves its field
            // null, and later callbacks fail with the error box.
            group0 = (NXOpen.BlockStyler.Group)theDialog.TopBlock.FindBlock("group0");
            listBox0 = (NXOpen.BlockStyler.ListBox)theDialog.TopBlock.FindBlock("listBox0");
            toggle8 = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock("toggle8");
            toggleCopyToFolder = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock(GetResourceString(848));
            toggleCopyToPost = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock(GetResourceString(868));
            toggleCopyToPart = (NXOpen.BlockStyler.Toggle)theDialog.TopBlock.FindBlock(GetResourceString(888));
            folderselection0 = (NXOpen.BlockStyler.FolderSelection)theDialog.TopBlock.FindBlock("folderselection0");
            label0 = (NXOpen.BlockStyler.Label)theDialog.TopBlock.FindBlock(GetResourceString(952));
            string_block0 = (NXOpen.BlockStyler.StringBlock)theDialog.TopBlock.FindBlock("string_block0");
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show("错误：", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }
    public void dialogShown_cb() //对话窗口刚打开来执行的函数
    {
        try
        {
            // Printing is switched off and the toggle is hidden before the user sees the dialog.
            toggle8.Value = false; //ln : toggle8.Value = FALSE;
            toggle8.Show = false;

            // A new PrintDocument reports the default printer, which is preselected in the list
            // below.
            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
            List<string> printers = new List<string>();
            string[] strarr = new string[1]; //ln : string * strarr[1];
            string printName = pd.PrinterSettings.PrinterName;
            strarr[0] = printName;
            foreach (string sPrint in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                printers.Add(sPrint);
            }
            listBox0.SetListItems(printers.ToArray());
            listBox0.SetSelectedItemStrings(strarr);
            // GetCxdNcPath may create that folder as a side effect of showing its path.
            string_block0.Value = GetCxdNcPath();
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show("错误：", NXMessageBox.DialogType.Error, ex.ToString());
        }
    }

    #region  -COPY PASTE-
    /// <summary>
    /// A file source is copied into tarPath, which is created if needed. A folder source is copied
    /// as tarPath\&lt;folder name&gt; with its files that match pattern and all of its subfolders.
    /// When the source is neither, nothing happens and no error is raised.
    /// </summary>
    public void CopyFolder(string srcPath, string tarPath, string pattern)//通过目录源和目标路径复制整个文件夹及其子文件夹
    {
        string dirName;
        string folderName;
        string baseDirName;
        string[] fileList;

        if (File.Exists(srcPath))
        {
            // Takes the text after the last backslash; with no backslash, LastIndexOf gives -1 and
            // the whole string is used.
            string fileName = srcPath.Substring(srcPath.LastIndexOf(@"\") + 1, srcPath.Length - srcPath.LastIndexOf(@"\") - 1);
            if (!Directory.Exists(tarPath))
            {
                Directory.CreateDirectory(tarPath);
            }
            // Overwrites an existing file of the same name.
            File.Copy(srcPath, tarPath + @"\" + fileName, true);
            return;
        }

        if (Directory.Exists(srcPath))
        {
            // For example, source C:\A\B and target D:\T give folder D:\T\B.
            folderName = srcPath.Substring(srcPath.LastIndexOf(@"\") + 1, srcPath.Length - srcPath.LastIndexOf(@"\") - 1);
            if (!Directory.Exists(tarPath + @"\" + folderName))
            {
                Directory.CreateDirectory(tarPath + @"\" + folderName);
            }
            // Files are gathered from this folder only; the recursion below copies the
            // subfolders.
            fileList = Directory.GetFiles(srcPath, pattern, SearchOption.TopDirectoryOnly);

            foreach (string file in fileList)
            {
                dirName = file.Substring(file.LastIndexOf(@"\") + 1, file.Length - file.LastIndexOf(@"\") - 1);
                baseDirName = tarPath + @"\" + folderName + @"\" + dirName;

                File.Copy(file, baseDirName, true);
            }

            System.IO.DirectoryInfo srcDir = new System.IO.DirectoryInfo(srcPath);
            foreach (System.IO.DirectoryInfo subdir in srcDir.GetDirectories())
            {
                // Subfolders go to tarPath\folderName\subdir, inside the copied folder, as the
                // files copied above.
                CopyFolder(srcPath + @"\" + subdir.Name, tarPath + @"\" + folderName, pattern);
            }
        }
    }

    #endregion

    /// <summary>
    /// Any exception, such as a path that is not a valid URI, a timeout or a non-success status
    /// that GetResponse throws on, yields false.
    /// </summary>
    private static bool IsUrlAvailable(string url)
    {
        bool available;
        try
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.CreateDefault(new Uri(url));
            // The HTTP method is taken from resource 1170.
            request.Method = GetResourceString(1170);
            // The timeout is 1000 ms, so a network check can block the Apply callback for about a
            // second.
            request.Timeout = 1000;
            available = ((HttpWebResponse)request.GetResponse()).StatusCode == HttpStatusCode.OK;
        }
        catch
        {
            available = false;
        }
        return available;
    }

    /// <summary>
    /// Uses the configured folder when the setting from resource 1182 is present and differs from
    /// resource 1194. Otherwise it uses 1194 when folder 744 exists, or 1208 when folder 768
    /// exists. In each of these cases the result is a subfolder named after the work part, created
    /// if missing.
    /// </summary>
    public string GetPostNcPath()
    {
        bool have;
        string setValue;
        string postPath;

        GetSetValue(configFile, GetResourceString(1182), out have, out setValue);
        if (have && setValue != GetResourceString(1194))
        {
            postPath = setValue;
            if (!Directory.Exists(postPath))//不存在就创建目录
            {
                Directory.CreateDirectory(postPath);
            }
            // For example, a setting of P:\Post and part abc give P:\Post\abc.
            postPath = setValue + "\\" + Work.Name;
            if (!Directory.Exists(postPath))
            {
                Directory.CreateDirectory(postPath);
            }
        }
        else if (Directory.Exists(GetResourceString(744)))
        {
            postPath = GetResourceString(1194);
            if (!Directory.Exists(postPath))
            {
                Directory.CreateDirectory(postPath);
            }
            postPath = postPath + "\\" + Work.Name;
            if (!Directory.Exists(postPath))
            {
                Directory.CreateDirectory(postPath);
            }
        }
        else
        {
            // When folder 768 does not exist, this path is returned as it stands, with no part
            // subfolder and nothing created.
            postPath = GetResourceString(768);
            if (Directory.Exists(postPath))
            {
                postPath = GetResourceString(1208);
                if (!Directory.Exists(postPath))
                {
                    Directory.CreateDirectory(postPath);
                }
                postPath = postPath + "\\" + Work.Name;
                if (!Directory.Exists(postPath))
                {
                    Directory.CreateDirectory(postPath);
                }
            }
        }
        return postPath;
    }

    /// <summary>
    /// Returns the value of the first line that the resource 1222 pattern matches and whose name
    /// group equals setname; have stays false and value stays empty when no line matches.
    /// </summary>
    public static void GetSetValue(string file, string setname, out bool have, out string value)
    {
        have = false;
        value = "";
        StreamReader reader = new StreamReader(file, Encoding.Default);
        Regex regex = new Regex(GetResourceString(1222));
        string line = reader.ReadLine();
        // The first line is compared with resource 1600 to choose the encoding: Default, then
        // Unicode, then UTF8, reopening the file each time so reading restarts. UTF8 is kept
        // whatever its first line reads.
        if (line != GetResourceString(1600))
        {
            reader.Close();
            reader = new StreamReader(file, Encoding.Unicode);
            line = reader.ReadLine();
            if (line != GetResourceString(1600))
            {
                reader.Close();
                reader = new StreamReader(file, Encoding.UTF8);
                line = reader.ReadLine();
            }
        }

        // The first line read also goes through the pattern match.
        while (line != null)
        {
            Match match = regex.Match(line);
            if (match.Success)
            {
                // The name and value are the named groups from resources 1626 and 1638 in that
                // pattern.
                string name = match.Groups[GetResourceString(1626)].Value;
                if (name == setname)
                {
                    value = match.Groups[GetResourceString(1638)].Value;
                    have = true;
                    // Stops at the first match, so later duplicates of the same setting are
                    // ignored.
                    break;
                }
            }
            line = reader.ReadLine();
        }
        reader.Close();
    }

    public NXOpen.BlockStyler.PropertyList GetBlockProperties(string blockID)
    {
        NXOpen.BlockStyler.PropertyList propertyList1; //ln : NXOpen::BlockStyler::PropertyList *propertyList1;
        propertyList1 = null;
        try
        {
            propertyList1 = theDialog.GetBlockProperties(blockID); //ln : propertyList1 = theDialog.GetBlockProperties(blockID);
        }
        catch (System.Exception ex)
        {
            theUI.NXMessageBox.Show("错误：", NXMessageBox.DialogType.Error, ex.ToString());
        }
        // Returns null when the lookup threw, after the error box is shown.
        return propertyList1;
    }
}
