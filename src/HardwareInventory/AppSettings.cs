/*
 * Saves the settings to a file with six path-like properties temporarily rewritten against the
 * target file path, then puts the earlier values back. Each property is snapshotted first, and
 * each non-empty one is replaced by ResolveRelativePath(filePath, value). The settings are then
 * written as raw bytes or as a built report, and the snapshots are reassigned.
 */
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using System.Windows.Forms;
using System;
using System.IO;

namespace HardwareInventory
{
    internal sealed partial class AdapterHost
    {
        internal sealed partial class AppSettings
        {
            public void SaveToFile(string filePath, bool writeBinary)
            {
                string header = (string)this.Header;
                string workPath = (string)this.YdoSELW5J0;
                string tempPath = (string)this.TempPath;
                string domain = (string)this.Domain;
                string cachePath = (string)this.CachePath;

                // ConfigPath is normalized before its snapshot is taken, so after saving it keeps
                // the normalized value, while the other five return to exactly what they were.
                this.ConfigPath = NormalizeText(this.ConfigPath);
                string configPath = (string)this.ConfigPath;

                // Empty values are left untouched; Header and YdoSELW5J0 are tested as stored,
                // while the others are tested on their NormalizeText or trimmed form.
                if (((string)this.Header).Length > 0)
                {
                    this.Header = ResolveRelativePath(filePath, (string)this.Header);
                }
                if (((string)this.YdoSELW5J0).Length > 0)
                {
                    this.YdoSELW5J0 = ResolveRelativePath(filePath, (string)this.YdoSELW5J0);
                }
                if (((string)NormalizeText(this.TempPath)).Length > 0)
                {
                    this.TempPath = ResolveRelativePath(filePath, (string)NormalizeText(this.TempPath));
                }
                if (GetTextLength(((string)this.Domain).Trim()) > 0)
                {
                    this.Domain = ResolveRelativePath(filePath, (string)NormalizeText(this.Domain));
                }
                if (GetTextLength(this.ConfigPath) > 0)
                {
                    this.ConfigPath = ResolveRelativePath(filePath, (string)this.ConfigPath);
                }
                if (GetTextLength(NormalizeText(this.CachePath)) > 0)
                {
                    this.CachePath = ResolveRelativePath(filePath, (string)NormalizeText(this.CachePath));
                }

                if (writeBinary)
                {
                    byte[] buffer = ToByteArray();
                    // FileMode.Create makes a new file or truncates an existing one, so old
                    // content never survives past the new buffer length.
                    FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
                    stream.Write(buffer, 0, buffer.Length);
                    CloseStream(stream);
                }
                else
                {
                    BuildReport(false, false).SaveToFile(filePath);
                }

                // Restoring the snapshots keeps the in-memory settings free of the rewritten paths
                // used only for this write.
                this.Header = header;
                this.YdoSELW5J0 = workPath;
                this.CachePath = cachePath;
                this.ConfigPath = configPath;
                this.TempPath = tempPath;
                this.Domain = domain;
            }
        }
    }
}
