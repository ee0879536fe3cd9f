/*
 * Joins several NC program files into one output file. Each input is split into a head up to a
 * start marker, a body up to an end marker, and a tail. Every head and body is written in order,
 * followed by a single tail. A second routine appends a number to the first line of an NC file,
 * and a third checks whether a URL answers. Both file routines stage data in fixed temporary files
 * under clsfPath, but only LianChengXu creates that directory.
 */
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.Utilities;
using System;
using System.Windows.Forms;
using System.IO;
using NXOpen.UF;
using System.Linq;
using NXOpen.Assemblies;
using System.Management;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

public partial class 后处理程式单FORNX11
{

    #region 连程处理
    public string LianChengXu(string name, string[] files, string startnc, string endnc)
    {
        string ncout;
        FileStream fs1;
        StreamWriter sw;
        string sWork;
        int count;
        int i;
        byte[] bs;

        if (!string.IsNullOrEmpty(clsfPath) && !Directory.Exists(clsfPath))
            Directory.CreateDirectory(clsfPath);

        // The markers get the same substitution that is applied to each line before matching, so
        // lines and markers are compared in one normalized form.
        startnc = Regex.Replace(startnc, (string)LookupString(9118), (string)LookupString(5654));
        endnc = Regex.Replace(endnc, (string)LookupString(9118), (string)LookupString(5654));

        // The output path is GetPostNcPath, a separator lookup, the given name, a suffix and the
        // ExtensionText extension; FileMode.Create overwrites an earlier file of that name.
        ncout = string.Concat(new string[] { GetPostNcPath(), (string)LookupString(996), name, (string)LookupString(9570), ExtensionText.Value });
        fs1 = new FileStream(ncout, FileMode.Create, FileAccess.Write);
        sw = new StreamWriter(fs1);
        count = 0;
        string[] FileNames = files;
        for (i = 0; i < FileNames.Length; i++)
        {
            string FileName = FileNames[i];
            // Every file after the first is preceded by a separator written with Write, so any
            // line break must come from the lookup string itself.
            if (count > 0)
                sw.Write((string)LookupString(9580));

            string dir = Path.GetDirectoryName(FileName);
            string outname = Path.GetFileNameWithoutExtension(FileName);
            string ext = Path.GetExtension(FileName);
            // The file actually read is not FileName but a sibling in the same folder, with a
            // lookup suffix inserted before the extension.
            string ncpath = string.Concat(new string[] { dir, (string)LookupString(996), outname, (string)LookupString(9016), ext });

            FileStream fst = new FileStream(ncpath, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fst);
            // The head, body and tail temporary files are recreated for each input, so they hold
            // only the current file's sections.
            FileStream temp1 = new FileStream(clsfPath + (string)LookupString(9024), FileMode.Create, FileAccess.ReadWrite);
            FileStream temp2 = new FileStream(clsfPath + (string)LookupString(9062), FileMode.Create, FileAccess.ReadWrite);
            FileStream temp3 = new FileStream(clsfPath + (string)LookupString(9090), FileMode.Create, FileAccess.ReadWrite);

            // Phase one sends raw lines to the head, up to and including the first line whose
            // normalized form matches startnc; reaching end of file shows an error and returns an
            // empty string.
            sWork = sr.ReadLine();
            while (true)
            {
                if (sWork == null)
                {
                    nxUi.NXMessageBox.Show((string)LookupString(9592), NXMessageBox.DialogType.Error, (string)LookupString(9602));
                    temp1.Close(); temp2.Close(); temp3.Close(); sr.Close(); sw.Close();
                    return "";
                }
                bs = Encoding.Default.GetBytes(sWork + (string)LookupString(9150));
                temp1.Write(bs, 0, bs.Length);
                sWork = Regex.Replace(sWork, (string)LookupString(9118), (string)LookupString(5654));
                if (Regex.IsMatch(sWork, startnc))
                    break;
                sWork = sr.ReadLine();
            }

            // Phase two sends the lines after the start marker to the body until one matches
            // endnc; that end line stays in sWork and is not written here.
            sWork = sr.ReadLine();
            while (true)
            {
                if (sWork == null)
                {
                    nxUi.NXMessageBox.Show((string)LookupString(9156), NXMessageBox.DialogType.Error, (string)LookupString(9628));
                    temp1.Close(); temp2.Close(); temp3.Close(); sr.Close(); sw.Close();
                    return "";
                }
                if (Regex.IsMatch(Regex.Replace(sWork, (string)LookupString(9118), (string)LookupString(5654)), endnc))
                    break;
                bs = Encoding.Default.GetBytes(sWork + (string)LookupString(9150));
                temp2.Write(bs, 0, bs.Length);
                sWork = sr.ReadLine();
            }

            // Phase three starts the tail with the end line. A raw line matching the
            // LookupString(9348) pattern, or a second endnc match, aborts with an error, so an
            // accepted tail holds exactly one end marker.
            while (true)
            {
                if (Regex.IsMatch(sWork, (string)LookupString(9348)))
                {
                    nxUi.NXMessageBox.Show((string)LookupString(9592), NXMessageBox.DialogType.Error, (string)LookupString(9358));
                    temp1.Close(); temp2.Close(); temp3.Close(); sr.Close(); sw.Close();
                    return "";
                }
                bs = Encoding.Default.GetBytes(sWork + (string)LookupString(9150));
                temp3.Write(bs, 0, bs.Length);
                sWork = sr.ReadLine();
                if (sWork == null)
                    break;
                if (Regex.IsMatch(Regex.Replace(sWork, (string)LookupString(9118), (string)LookupString(5654)), endnc))
                {
                    nxUi.NXMessageBox.Show((string)LookupString(9592), NXMessageBox.DialogType.Error, (string)LookupString(9386));
                    temp1.Close(); temp2.Close(); temp3.Close(); sr.Close(); sw.Close();
                    return "";
                }
            }

            temp1.Close();
            temp2.Close();
            temp3.Close();
            sr.Close();
            fst.Close();

            // Head lines matching the LookupString(9656) pattern are kept only from the first
            // file, so later heads do not repeat them.
            StreamReader srHead = new StreamReader(clsfPath + (string)LookupString(9024), Encoding.Default);
            while ((sWork = srHead.ReadLine()) != null)
            {
                if (count > 0 && Regex.IsMatch(sWork, (string)LookupString(9656)))
                    continue;
                sw.WriteLine(sWork);
            }
            srHead.Close();
            // count rises only after a head has been copied, and it drives both the separator and
            // the header filtering.
            count++;

            StreamReader srBody = new StreamReader(clsfPath + (string)LookupString(9062), Encoding.Default);
            sWork = srBody.ReadLine();
            while (sWork != null)
            {
                sw.WriteLine(sWork);
                sWork = srBody.ReadLine();
            }
            srBody.Close();
        }

        // Only the last file's tail is written, because the tail file is overwritten for each
        // input.
        StreamReader srEnd = new StreamReader(clsfPath + (string)LookupString(9090), Encoding.Default);
        sWork = srEnd.ReadLine();
        while (sWork != null)
        {
            sw.WriteLine(sWork);
            sWork = srEnd.ReadLine();
        }
        srEnd.Close();
        sw.Close();
        fs1.Close();

        // The caller can tell success from failure because failures return an empty string instead
        // of this path.
        return ncout;
    }

    #endregion

    #region 为变量编号定位
    public int AddO(string path, int num)
    {

        FileStream file;
        string sWork;
        bool notEnd;
        StreamReader srt;
        FileStream fs;
        StreamWriter sw;
        // The file is first copied to a temporary file, because the original is then reopened with
        // FileMode.Create and rebuilt from that copy.
        file = new FileStream(path, FileMode.Open, FileAccess.Read);
        StreamReader sr = new StreamReader(file);
        FileStream ft = new FileStream(clsfPath + (string)LookupString(9662), FileMode.Create, FileAccess.ReadWrite);
        StreamWriter swt = new StreamWriter(ft);
        sWork = sr.ReadLine();
        notEnd = sWork != null;
        while (notEnd)
        {
            swt.WriteLine(sWork);
            sWork = sr.ReadLine();
            notEnd = sWork != null;
        }
        sr.Close();
        file.Close();
        swt.Close();
        ft.Close();

        ft = new FileStream(clsfPath + (string)LookupString(9662), FileMode.Open, FileAccess.Read);
        srt = new StreamReader(ft);
        fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
        sw = new StreamWriter(fs);
        sWork = srt.ReadLine();
        // Only the first line is tested, against the same pattern LianChengXu filters from later
        // heads. On a match, num is appended after a lookup string, formatted with a lookup
        // format.
        if (sWork != null && Regex.IsMatch(sWork, (string)LookupString(9656)))
        {
            sWork = string.Concat(sWork, (string)LookupString(9684), string.Format((string)LookupString(9690), num));
        }
        // For an empty file sWork is null, and WriteLine then writes a bare line break, so the
        // result holds one empty line.
        sw.WriteLine(sWork);

        sWork = srt.ReadLine();
        notEnd = sWork != null;
        while (notEnd)
        {
            sw.WriteLine(sWork);
            sWork = srt.ReadLine();
            notEnd = sWork != null;
        }
        srt.Close();
        ft.Close();
        sw.Close();
        fs.Close();
        // The return value is always 0; failures surface only as exceptions from the file calls.
        return 0;
    }

    #endregion
    private static bool IsUrlReachable(object url)
    {
        bool result;
        try
        {
            // Returns true only when the response status is OK within the one-second timeout. A
            // bad URL, a non-string argument, a timeout or an error status all throw, land in the
            // catch and give false.
            HttpWebRequest request = (HttpWebRequest)WebRequest.CreateDefault(new Uri((string)url));
            request.Method = (string)LookupString(1170);
            request.Timeout = 1000;
            result = ((HttpWebResponse)request.GetResponse()).StatusCode == HttpStatusCode.OK;
        }
        catch
        {
            result = false;
        }

        return result;
    }

}
