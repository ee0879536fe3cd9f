/*
 * Splits each NC program into a header up to its start code, a body up to its end code and a
 * trailer from the end code on, staging them as temp files in outputDirectory. It then joins every
 * header and body, plus one trailer, into a single program. A second routine rewrites a program's
 * first line to carry a channel number, copying the file to a scratch file before overwriting it.
 * A third tests whether a URL answers with HTTP 200 within one second.
 */
using System;
using System.Windows.Forms;
using NXOpen;
using NXOpen.BlockStyler;

using NXOpen.Annotations;
using System.Text;
using System.IO;
using NXOpen.Utilities;
using NXOpen.UF;
using System.IO.Compression;
using System.Net;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Management;

public partial class 后处理程式单FORNX1953
{
   ///<summary>
   ///程序文件处理
   ///</summary>
   public string LianChengXu(string name, string[] files, string startnc, string endnc)
   {
      string result = "";
      if (!string.IsNullOrEmpty(outputDirectory))
      {
         if (!Directory.Exists(outputDirectory))
         {
            Directory.CreateDirectory(outputDirectory);
         }
      }
      // The codes are used as regular expressions, so characters such as a dot or a bracket keep
      // their regex meaning when matched against each line.
      startnc = Regex.Replace(startnc, "%", "");
      endnc = Regex.Replace(endnc, "%", "");
      // For name "A" and a text block value "x.nc", the program is written to GetPostNcPath()
      // followed by a backslash and "A_x.nc".
      string outputPath = string.Concat(new string[] { GetPostNcPath(), @"\", name, "_", SecondaryTextBlock.Value });
      FileStream output = new FileStream(outputPath, FileMode.Create, FileAccess.Write);
      StreamWriter writer = new StreamWriter(output);
      int count = 0;
      string str;

      foreach (var item in files)
      {
         // A separator goes before every file except the first, so it never leads the output.
         if (count > 0)
         {
            writer.Write(Resources2.StringTable.cCl7oumwfb(9580));
         }
         string currnet = Path.GetFileNameWithoutExtension(item);
         string extension = Path.GetExtension(item);
         // The file actually read is a sibling of the listed one: its base name plus the suffix
         // from GetString(9016), with the original extension kept.
         string sourcePath = string.Concat(new string[] { Path.GetDirectoryName(item), @"\", currnet, (string)GetString(9016), extension });
         FileStream sourceStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
         StreamReader reader = new StreamReader(sourceStream);
         FileStream fileStream = new FileStream(outputDirectory + "temp.txt", FileMode.Create, FileAccess.ReadWrite);
         FileStream fileStream1 = new FileStream(outputDirectory + "temp1.txt", FileMode.Create, FileAccess.ReadWrite);
         FileStream fileStream2 = new FileStream(outputDirectory + "temp2.txt", FileMode.Create, FileAccess.ReadWrite);

         // 开始码之前(含开始码)的内容
         str = reader.ReadLine();
         // Header lines are staged with their % marks intact, and the start-code line itself is
         // included. Reaching end of file first shows an error and returns an empty string,
         // leaving the partly written output file in place.
         while (true)
         {
            if (str == null)
            {
               nxUi.NXMessageBox.Show((string)GetString(9592), NXMessageBox.DialogType.Error, (string)GetString(9602));
               fileStream.Close(); fileStream1.Close(); fileStream2.Close(); reader.Close(); writer.Close();
               return result;
            }
            byte[] data = Encoding.UTF8.GetBytes(str + "\n");
            fileStream.Write(data, 0, data.Length);
            str = Regex.Replace(str, "%", "");
            if (Regex.IsMatch(str, startnc)) break;
            str = reader.ReadLine();
         }

         // 开始码与结束码之间的内容
         str = reader.ReadLine();
         // The first line matching the end code is left out of the body and carries over as the
         // first line of the trailer loop.
         while (true)
         {
            if (str == null)
            {
               nxUi.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(9156), NXMessageBox.DialogType.Error, (string)GetString(9628));
               fileStream.Close(); fileStream1.Close(); fileStream2.Close(); reader.Close(); writer.Close();
               return result;
            }
            if (Regex.IsMatch(str, endnc)) break;
            byte[] data = Encoding.UTF8.GetBytes(str + "\n");
            fileStream1.Write(data, 0, data.Length);
            str = reader.ReadLine();
         }

         // 结束码之后(含结束码)的内容
         while (str != null)
         {
            // A line matching this resource pattern anywhere in the trailer aborts the whole merge
            // with an error.
            if (Regex.IsMatch(str, Resources2.StringTable.cCl7oumwfb(9348)))
            {
               nxUi.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(9592), NXMessageBox.DialogType.Error, (string)GetString(9358));
               fileStream.Close(); fileStream1.Close(); fileStream2.Close(); reader.Close(); writer.Close();
               return result;
            }
            byte[] data = Encoding.UTF8.GetBytes(str + "\n");
            fileStream2.Write(data, 0, data.Length);
            str = reader.ReadLine();
            // The end code must appear only once after the start code; a second match aborts the
            // merge.
            if (str != null && Regex.IsMatch(str, endnc))
            {
               nxUi.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(9592), NXMessageBox.DialogType.Error, (string)GetString(9386));
               fileStream.Close(); fileStream1.Close(); fileStream2.Close(); reader.Close(); writer.Close();
               return result;
            }
         }
         fileStream.Close();
         fileStream1.Close();
         fileStream2.Close();
         reader.Close();
         sourceStream.Close();

         //写入标题
         StreamReader reader1 = new StreamReader(outputDirectory + "temp.txt");
         while ((str = reader1.ReadLine()) != null)
         {
            // For every file after the first, quoted title lines such as "*ROUGH*" are dropped, so
            // only the first file's titles survive.
            if (count > 0 && Regex.IsMatch(str, "\"\\*.+\\*\"")) continue;
            writer.WriteLine(str);
         }
         reader1.Close();
         count++;

         StreamReader reader2 = new StreamReader(outputDirectory + "temp1.txt");
         while ((str = reader2.ReadLine()) != null)
         {
            writer.WriteLine(str);
         }
         reader2.Close();
      }

      // temp2.txt is recreated on each pass, so only the last file's trailer reaches the output.
      StreamReader readerend = new StreamReader(outputDirectory + "temp2.txt");
      while ((str = readerend.ReadLine()) != null)
      {
         writer.WriteLine(str);
      }
      readerend.Close();
      writer.Close();
      output.Close();
      // Every abort path returns the empty string, so a non-empty result means the merge finished.
      result = outputPath;
      return result;
   }

   ///<summary>
   ///追加文件
   ///</summary>
   ///<param name="path" >文件路径</param>
   ///<param name="num" >通道数</param>
   public int AddO(string path, int num)
   {
      int count = 0;
      string str;
      FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
      StreamReader reader = new StreamReader(fileStream);
      // The program is copied to a scratch file first because it is then reopened with
      // FileMode.Create, which truncates it before rewriting.
      FileStream output1 = new FileStream(outputDirectory + (string)GetString(9662), FileMode.Create, FileAccess.ReadWrite);
      StreamWriter writer1 = new StreamWriter(output1);
      while ((str = reader.ReadLine()) != null)
      {
         writer1.WriteLine(str);
      }
      reader.Close();
      fileStream.Close();
      writer1.Close();
      output1.Close();
      FileStream output = new FileStream(outputDirectory + (string)GetString(9662), FileMode.Open, FileAccess.Read);
      StreamReader reader1 = new StreamReader(output);
      output1 = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
      writer1 = new StreamWriter(output1);
      string str1 = reader1.ReadLine();
      // Only a first line holding a quoted *...* title gets the separator and the formatted
      // channel number appended; other lines are copied unchanged.
      if (str1 != null && Regex.IsMatch(str1, "\"\\*.+\\*\""))
      {
         str1 = string.Concat(str1, Resources2.StringTable.cCl7oumwfb(9684), string.Format((string)GetString(9690), num));
      }
      // For an empty source file, str1 is null and WriteLine writes a single blank line.
      writer1.WriteLine(str1);
      while ((str = reader1.ReadLine()) != null)
      {
         writer1.WriteLine(str);
      }
      reader1.Close();
      output.Close();
      writer1.Close();
      output1.Close();

      // count is never changed, so this returns 0.
      return count;
   }

   private static bool IsUrlAvailable(object url)
   {
      bool result;
      try
      {
         // A non-string url or a malformed URI throws here and is caught, giving false.
         HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.CreateDefault(new Uri((string)url));
         httpWebRequest.Method = Resources2.StringTable.cCl7oumwfb(1170);
         httpWebRequest.Timeout = 1000;
         // HttpWebRequest raises WebException for error statuses and for the 1000 ms timeout, so
         // those cases end in the catch and return false.
         result = ((HttpWebResponse)httpWebRequest.GetResponse()).StatusCode == HttpStatusCode.OK;
      }
      catch
      {
         result = false;
      }

      return result;
   }
}
