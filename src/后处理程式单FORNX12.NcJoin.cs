/*
 * Joins several NC programs into one output file and renumbers program lines in a file. For each
 * entry in files, LianChengXu opens a path built from the entry's directory, name and extension
 * plus resource strings. It splits the file into head, body and tail scratch files under the
 * lastFilterText folder, then appends the head and body to the output. After the loop it appends
 * the tail kept from the last file. AddO copies a file to a scratch file, then rewrites the
 * original with each line starting with "O" replaced. UrlResponds probes a URL with a HEAD
 * request.
 */
using NXOpen; using System; using System.Collections.Generic; using System.ComponentModel; using System.Drawing; using System.IO; using System.Net; using System.Reflection; using System.Runtime.InteropServices; using System.Text.RegularExpressions; using System.Windows.Forms; using NXOpen.Utilities; using NXOpen.UF; using NXOpen.BlockStyler; using System.Diagnostics; using System.Collections; using System.Linq; using System.Text;

public partial class 后处理程式单FORNX12
{
	public String LianChengXu(string name,string[] files,string startnc,string endnc)
	{
		if (!string.IsNullOrEmpty(lastFilterText))
		{
			if (!System.IO.Directory.Exists(lastFilterText))
				System.IO.Directory.CreateDirectory(lastFilterText);
		}
		// The markers get the same regex replacement that is applied to each read line before
		// matching, so both sides are compared in the same form.
		startnc = Regex.Replace(startnc, Resources2.StringTable.cCl7oumwfb(9118), Resources2.StringTable.cCl7oumwfb(5654));
		endnc = Regex.Replace(endnc, Resources2.StringTable.cCl7oumwfb(9118), Resources2.StringTable.cCl7oumwfb(5654));
		string outputPath = string.Concat(new string[] { GetPostNcPath(), Resources2.StringTable.cCl7oumwfb(996), name, Resources2.StringTable.cCl7oumwfb(9570), ExtensionText.Value });
		FileStream outputstream = new FileStream(outputPath, FileMode.Create, FileAccess.Write);
		StreamWriter streamWriter1 = new StreamWriter(outputstream);
		string headPath = lastFilterText + Resources2.StringTable.cCl7oumwfb(9024);
		string bodyPath = lastFilterText + Resources2.StringTable.cCl7oumwfb(9062);
		string tailPath = lastFilterText + Resources2.StringTable.cCl7oumwfb(9090);
		string newLine = Resources2.StringTable.cCl7oumwfb(9150);
		try
		{
			int num1 = 0;
			for (int index = 0; index < files.Length; ++index)
			{
				string str1 = files[index];
				// num1 counts files already joined, so a separator string goes between programs
				// but not before the first.
				if (num1 > 0)
					streamWriter1.Write(Resources2.StringTable.cCl7oumwfb(9580));
				string path = string.Concat(new string[] { System.IO.Path.GetDirectoryName(str1), Resources2.StringTable.cCl7oumwfb(996), System.IO.Path.GetFileNameWithoutExtension(str1), Resources2.StringTable.cCl7oumwfb(9016), System.IO.Path.GetExtension(str1) });
				FileStream fileStream2 = new FileStream(path, FileMode.Open, FileAccess.Read);
				StreamReader streamReader1 = new StreamReader(fileStream2);
				// FileMode.Create truncates the scratch files for every input, so after the loop
				// the tail file holds only the last program's tail.
				FileStream headStream = new FileStream(headPath, FileMode.Create, FileAccess.ReadWrite);
				FileStream bodyStream = new FileStream(bodyPath, FileMode.Create, FileAccess.ReadWrite);
				FileStream tailStream = new FileStream(tailPath, FileMode.Create, FileAccess.ReadWrite);
				try
				{
					//程序头：直到开始标记（含）
					string str2 = streamReader1.ReadLine();
					// The head runs through the line matching startnc, and that line is written to
					// the head unnormalized. If the file ends first, an error box is shown and ""
					// is returned; the finally blocks still close every stream.
					while (true)
					{
						if (str2 == null)
						{
							theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(9592), NXOpen.NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(9602));
							return "";
						}
						byte[] bytes = Encoding.UTF8.GetBytes(str2 + newLine);
						headStream.Write(bytes, 0, bytes.Length);
						str2 = Regex.Replace(str2, Resources2.StringTable.cCl7oumwfb(9118), Resources2.StringTable.cCl7oumwfb(5654));
						if (Regex.IsMatch(str2, startnc))
							break;
						str2 = streamReader1.ReadLine();
					}
					//程序主体：直到结束标记
					str2 = streamReader1.ReadLine();
					// The line matching endnc is not part of the body; it becomes the first tail
					// line.
					while (str2 != null && !Regex.IsMatch(Regex.Replace(str2, Resources2.StringTable.cCl7oumwfb(9118), Resources2.StringTable.cCl7oumwfb(5654)), endnc))
					{
						byte[] bytes = Encoding.UTF8.GetBytes(str2 + newLine);
						bodyStream.Write(bytes, 0, bytes.Length);
						str2 = streamReader1.ReadLine();
					}
					if (str2 == null)
					{
						theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(9156), NXOpen.NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(9628));
						return "";
					}
					//程序尾：从结束标记到文件末尾
					while (str2 != null)
					{
						// This check tests the raw line, while the endnc test below tests the
						// normalized next line; a second end marker in the tail aborts the join.
						if (Regex.IsMatch(str2, Resources2.StringTable.cCl7oumwfb(9348)))
						{
							theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(9592), NXOpen.NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(9358));
							return "";
						}
						byte[] bytes = Encoding.UTF8.GetBytes(str2 + newLine);
						tailStream.Write(bytes, 0, bytes.Length);
						str2 = streamReader1.ReadLine();
						if (str2 != null && Regex.IsMatch(Regex.Replace(str2, Resources2.StringTable.cCl7oumwfb(9118), Resources2.StringTable.cCl7oumwfb(5654)), endnc))
						{
							theUI.NXMessageBox.Show(Resources2.StringTable.cCl7oumwfb(9592), NXOpen.NXMessageBox.DialogType.Error, Resources2.StringTable.cCl7oumwfb(9386));
							return "";
						}
					}
				}
				finally
				{
					// The scratch streams must be closed here because they are reopened for
					// reading below.
					headStream.Close();
					bodyStream.Close();
					tailStream.Close();
					streamReader1.Close();
					fileStream2.Close();
				}

				StreamReader headReader = new StreamReader(headPath);
				string str3;
				while ((str3 = headReader.ReadLine()) != null)
				{
					// The head lines are copied before num1 is incremented, so the first program
					// keeps its lines starting with "O". Later heads drop them, leaving one
					// program-number line.
					if (num1 > 0 && Regex.IsMatch(str3, "^O.*"))
						continue;
					streamWriter1.WriteLine(str3);
				}
				headReader.Close();
				num1++;

				StreamReader bodyReader = new StreamReader(bodyPath);
				while ((str3 = bodyReader.ReadLine()) != null)
				{
					streamWriter1.WriteLine(str3);
				}
				bodyReader.Close();
			}

			StreamReader tailReader = new StreamReader(tailPath);
			string str4;
			while ((str4 = tailReader.ReadLine()) != null)
			{
				streamWriter1.WriteLine(str4);
			}
			tailReader.Close();
		}
		finally
		{
			streamWriter1.Close();
			outputstream.Close();
		}
		return outputPath;
	}

	/// <summary>
	/// Returns true only if a HEAD request gets 200 OK within 1000 ms. An invalid URL, a non-string
	/// argument, a timeout or an error status all end in the catch and give false.
	/// </summary>
	private static bool UrlResponds(object url)
	{
		bool flag;
		try
		{
			HttpWebRequest WRequest = (HttpWebRequest)WebRequest.CreateDefault(new Uri((string)url));
			WRequest.Method = "HEAD";
			WRequest.Timeout = 1000;
			using (HttpWebResponse response = (HttpWebResponse)WRequest.GetResponse())
			{
				flag = response.StatusCode == HttpStatusCode.OK;
			}
		}
		catch
		{
			flag = false;
		}
		return flag;
	}

	/// <summary>
	/// Works in two passes through output.dat in the scratch folder, because the original path is
	/// truncated by FileMode.Create before it is rewritten.
	/// </summary>
	public int AddO(string path,int num)
	{

		int lineNum = 0;
		FileStream fsr = new FileStream(path, FileMode.Open, FileAccess.Read);
		StreamReader sr = new StreamReader(fsr);
		FileStream fsw = new FileStream(lastFilterText + @"/output.dat", FileMode.Create, FileAccess.ReadWrite);
		StreamWriter sw = new StreamWriter(fsw);

		string s;


		while ((s = sr.ReadLine()) != null)
		{
			sw.WriteLine(s);
		}

		fsr.Close();
		sr.Close();
		sw.Close();
		fsw.Close();
		// The copy is closed and reopened for reading before path is recreated, so the rewrite
		// reads intact content.
		fsr = new FileStream(lastFilterText + @"/output.dat", FileMode.Open, FileAccess.Read);
		sr = new StreamReader(fsr);
		FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
		sw = new StreamWriter(fs);

		bool flag;
		while ((s = sr.ReadLine()) != null)
		{
			
			if (flag = Regex.IsMatch(s, "^O.*"))
			{
				// Because ^O.* matches to the end of the line, the whole line is replaced. For
				// example, "O0012(PART)" with num 5 becomes "O5".
				s = Regex.Replace(s, "^O.*", "O" + num);
				
			}
			sw.WriteLine(s);
		}

		sr.Close();
		fsr.Close();
		sw.Close();
		fs.Close();

		return lineNum;
	}
}
