using System;
using System.Text;
using static HardwareInventory.AdapterHost;

namespace Licensing
{
    internal partial class AppLicenseProvider : System.ComponentModel.LicenseProvider
    {
        /// <summary>
        /// This is a process-wide static setting. It affects every RSACryptoServiceProvider created
        /// after the call, not only the ones created here.
        /// </summary>
        internal static void SetUseMachineKeyStore(bool flag) { System.Security.Cryptography.RSACryptoServiceProvider.UseMachineKeyStore = flag; }

        internal static bool CheckEnvironment() { return AppBootstrap.LicenseState.GetActivated(); }

        internal static void InitializeEnvironment() { AppBootstrap.LicenseState.RunStartupSequence(); }

        /// <summary>
        /// Returns local time, not UTC.
        /// </summary>
        internal static DateTime GetCurrentTime() { return DateTime.Now; }

        internal static Type ResolveTypeFromHandle(RuntimeTypeHandle a) { return Type.GetTypeFromHandle(a); }

        internal static object GetExecutablePath() { return System.Windows.Forms.Application.ExecutablePath; }

        /// <summary>
        /// Throws InvalidCastException if the argument is not a string.
        /// </summary>
        internal static Int32 GetStringLength(object a) { return ((string)a).Length; }

        internal static void EnsureModuleInitialized() { ConfigurationHost.ModuleInitializer.Initialize(); }

        /// <summary>
        /// Looks for a licence file, checks its key against settings.ByteData, and then checks the
        /// machine. On success it stores the file in currentLicense and its raw contents in
        /// licenseBytes. Returns true only when a file is accepted.
        /// </summary>
        private bool TryLoadLicense(HardwareInventory.AdapterHost.AppSettings settings)
        {
            // A non-empty Subtitle that does not contain this table entry names one exact licence
            // file. Any other Subtitle is handled as a search pattern further down.
            if (((string)settings.Subtitle).Length > 0 && ((string)settings.Subtitle).IndexOf(Resources2.StringTable.GetString(25732)) < 0)
            {
                string licenseDirectory = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

                string licenseFileName = (string)settings.Subtitle;
                // With this prefix, the leading segment up to the first separator names a member
                // of Environment.SpecialFolder. The rest of the string is a path inside that
                // folder.
                if (licenseFileName.StartsWith(Resources2.StringTable.GetString(25386)))
                {
                    try
                    {
                        // folderEnd is the index just past the first separator. If there is no
                        // separator, IndexOf returns -1 and folderEnd becomes 0.
                        int folderEnd = licenseFileName.IndexOf(Resources2.StringTable.GetString(14378)) + 1;
                        string folderName = licenseFileName.Substring(0, folderEnd).Replace(Resources2.StringTable.GetString(25330), "").Replace(Resources2.StringTable.GetString(14372), "").Replace(Resources2.StringTable.GetString(14378), "");
                        // Parsing ignores case. An unknown name throws, and the catch below leaves
                        // the program directory and the raw Subtitle in use.
                        System.Environment.SpecialFolder folder = (System.Environment.SpecialFolder)Enum.Parse(typeof(System.Environment.SpecialFolder), folderName, true);
                        string fullPath = System.Environment.GetFolderPath(folder).ToString() + licenseFileName.Substring(folderEnd);
                        // The text is split at the last separator into a directory and a file
                        // name. These replace the defaults only when every step in the block
                        // succeeds.
                        licenseDirectory = fullPath.Substring(0, fullPath.LastIndexOf(Resources2.StringTable.GetString(996)));
                        licenseFileName = fullPath.Substring(fullPath.LastIndexOf(Resources2.StringTable.GetString(996)) + 1);
                    }
                    catch { }
                }

                // A missing file returns false right away. Unlike the search path, the named-file
                // form never falls back to searching the directory.
                if (System.IO.File.Exists(licenseDirectory + Resources2.StringTable.GetString(996) + licenseFileName))
                {
                    try
                    {
                        HardwareInventory.AdapterHost.AppSettings candidate = new HardwareInventory.AdapterHost.AppSettings();
                        // Any exception while loading or checking the file is caught below and
                        // turned into false.
                        candidate.Load(licenseDirectory + Resources2.StringTable.GetString(996) + licenseFileName, settings.AllowCaching, settings);
                        bool keysMatch = true;
                        // The candidate's key must equal the expected key byte for byte over the
                        // candidate's whole length. An exception thrown here is caught below and
                        // counts as a rejection.
                        for (int i = 0; i < ((HardwareInventory.AdapterHost.KeyHolder)candidate.ByteData).Key.Length; i++) if (((HardwareInventory.AdapterHost.KeyHolder)settings.ByteData).Key[i] != ((HardwareInventory.AdapterHost.KeyHolder)candidate.ByteData).Key[i]) keysMatch = false;
                        // A key shorter than 32 bytes is always rejected, even when every byte
                        // matched. Without this, a file with an empty key would pass the loop
                        // above with no bytes compared.
                        if (((HardwareInventory.AdapterHost.KeyHolder)candidate.ByteData).Key.Length < 32) keysMatch = false;
                        if (!keysMatch)
                        {
                            // Each rejected candidate has its key holder cleared before returning,
                            // so key material from a failed file is not left behind.
                            candidate.ClearKeyHolder();
                            return false;
                        }

                        // Only a file with IsDirty2 set is tied to a machine. When it is clear,
                        // the hardware checks are skipped and a file with a matching key is
                        // accepted at once.
                        if (candidate.IsDirty2)
                        {
                            primaryFingerprint = ColorCodec.ComputeHardwareId();
                            secondaryFingerprint = ColorCodec.BuildSegmentedKeyA(candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed);
                            tertiaryFingerprint = ColorCodec.BuildSegmentedKeyB(candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed);
                            fourthFingerprint = ColorCodec.BuildSegmentedKeyC(candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed);
                            fifthFingerprint = ColorCodec.GetKeyFromFlags(candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed);
                            sixthFingerprint = ColorCodec.BuildSegmentedKeyD(candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed);
                            seventhFingerprint = ColorCodec.GetDefaultKey(candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed);
                            eighthFingerprint = ColorCodec.GetAltKey(candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed);
                            ninthFingerprint = ColorCodec.GetResourceText();
                            // When the resource text equals this table entry, the default key is
                            // used in its place. This keeps the ninth comparison meaningful.
                            if (((string)ninthFingerprint) == Resources2.StringTable.GetString(12750)) ninthFingerprint = seventhFingerprint;
                            if (candidate.Serializer == null)
                            {
                                if (((string)candidate.FooterText).Length > 0)
                                {
                                    // The footer text is accepted if the codec validates it, or if
                                    // it equals any one of the nine fingerprints. One match is
                                    // enough.
                                    if (ColorCodec.IsValidKey((string)candidate.FooterText, candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed) || primaryFingerprint.ToString() == ((string)candidate.FooterText).ToString() || secondaryFingerprint.ToString() == ((string)candidate.FooterText).ToString() || tertiaryFingerprint.ToString() == ((string)candidate.FooterText).ToString() || fourthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || fifthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || sixthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || seventhFingerprint.ToString() == ((string)candidate.FooterText).ToString() || eighthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || ninthFingerprint.ToString() == ((string)candidate.FooterText).ToString())
                                    {
                                        // The previous licence's key material is cleared before it
                                        // is replaced, so only the accepted candidate keeps a live
                                        // key holder.
                                        if (currentLicense != null) ((AppSettings)currentLicense).ClearKeyHolder();
                                        currentLicense = candidate;
                                        // A failed read leaves licenseBytes as it was. The licence
                                        // is still accepted in that case.
                                        try { licenseBytes = ReadFileBytes(licenseDirectory + Resources2.StringTable.GetString(996) + licenseFileName); } catch { }
                                        return true;
                                    }
                                    else
                                    {
                                        candidate.ClearKeyHolder();
                                        return false;
                                    }
                                }
                                else
                                {
                                    candidate.ClearKeyHolder();
                                    return false;
                                }
                            }
                            else
                            {
                                if (((string)candidate.FooterText).Length > 0)
                                {
                                    // There is a saved hardware list, but a non-empty footer still
                                    // takes the fingerprint path and the list is not consulted.
                                    if (ColorCodec.IsValidKey((string)candidate.FooterText, candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed) || primaryFingerprint.ToString() == ((string)candidate.FooterText).ToString() || secondaryFingerprint.ToString() == ((string)candidate.FooterText).ToString() || tertiaryFingerprint.ToString() == ((string)candidate.FooterText).ToString() || fourthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || fifthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || sixthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || seventhFingerprint.ToString() == ((string)candidate.FooterText).ToString() || eighthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || ninthFingerprint.ToString() == ((string)candidate.FooterText).ToString())
                                    {
                                        if (currentLicense != null) ((AppSettings)currentLicense).ClearKeyHolder();
                                        currentLicense = candidate;
                                        try { licenseBytes = ReadFileBytes(licenseDirectory + Resources2.StringTable.GetString(996) + licenseFileName); } catch { }
                                        return true;
                                    }
                                    else
                                    {
                                        candidate.ClearKeyHolder();
                                        return false;
                                    }
                                }
                                else
                                {
                                    // With an empty footer, the machine's live hardware report is
                                    // compared with the saved list. The number of records must
                                    // match, then each record in the same order must match.
                                    ContentWriter report = CollectReport();
                                    if (report.Records().Count != ((ContentWriter)candidate.Serializer).Records().Count)
                                    {
                                        candidate.ClearKeyHolder();
                                        return false;
                                    }
                                    for (int recordIndex = 0; recordIndex < report.Records().Count; recordIndex++)
                                    {
                                        DynamicInvoker current = report.Records().GetItem(recordIndex);
                                        DynamicInvoker stored = ((ContentWriter)candidate.Serializer).Records().GetItem(recordIndex);
                                        if (current.GetFieldCount() != stored.GetFieldCount())
                                        {
                                            candidate.ClearKeyHolder();
                                            return false;
                                        }
                                        // Names are compared after trimming, so leading and
                                        // trailing whitespace in either list does not cause a
                                        // rejection.
                                        if (current.Name.Trim().ToString() != stored.Name.Trim().ToString())
                                        {
                                            candidate.ClearKeyHolder();
                                            return false;
                                        }
                                        // A field is compared only when both values are non-null.
                                        // A null on either side counts as a match, and values are
                                        // compared after trimming.
                                        for (int fieldIndex = 0; fieldIndex < current.GetFieldCount(); fieldIndex++)
                                            if (current.GetField(fieldIndex).GetValue() != null && stored.GetField(fieldIndex).GetValue() != null && current.GetField(fieldIndex).GetValue().Trim().ToString() != stored.GetField(fieldIndex).GetValue().Trim().ToString())
                                            {
                                                candidate.ClearKeyHolder();
                                                return false;
                                            }
                                    }
                                }
                            }
                        }
                        // This point is reached when IsDirty2 is clear, or when every saved record
                        // matched the live report.
                        if (currentLicense != null) ((AppSettings)currentLicense).ClearKeyHolder();
                        currentLicense = candidate;
                        try { licenseBytes = ReadFileBytes(licenseDirectory + Resources2.StringTable.GetString(996) + licenseFileName); } catch { }
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // Without a Subtitle, the default pattern is used to search the program directory.
            string searchPattern = Resources2.StringTable.GetString(25738);
            if (((string)settings.Subtitle).Length > 0)
                searchPattern = (string)settings.Subtitle;

            string searchDirectory = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

            string patternPath = (string)settings.Subtitle;
            // The same special-folder prefix handling is used here. On success, the file-name part
            // becomes the search pattern inside the resolved folder.
            if (patternPath.StartsWith(Resources2.StringTable.GetString(25386)))
            {
                try
                {
                    int patternFolderEnd = patternPath.IndexOf(Resources2.StringTable.GetString(14378)) + 1;
                    string patternFolderName = patternPath.Substring(0, patternFolderEnd).Replace(Resources2.StringTable.GetString(25330), "").Replace(Resources2.StringTable.GetString(14372), "").Replace(Resources2.StringTable.GetString(14378), "");
                    System.Environment.SpecialFolder patternFolder = (System.Environment.SpecialFolder)Enum.Parse(typeof(System.Environment.SpecialFolder), patternFolderName, true);
                    string patternFullPath = System.Environment.GetFolderPath(patternFolder).ToString() + patternPath.Substring(patternFolderEnd);
                    searchDirectory = patternFullPath.Substring(0, patternFullPath.LastIndexOf(Resources2.StringTable.GetString(996)));
                    patternPath = patternFullPath.Substring(patternFullPath.LastIndexOf(Resources2.StringTable.GetString(996)) + 1);
                    searchPattern = patternPath;
                }
                catch { }
            }

            // Directory.GetFiles gives no guaranteed order. Only the first file that passes is
            // used.
            string[] licenseFiles = System.IO.Directory.GetFiles(searchDirectory, searchPattern);
            for (int fileIndex = 0; fileIndex < licenseFiles.Length; fileIndex++)
            {
                try
                {
                    HardwareInventory.AdapterHost.AppSettings candidate = new HardwareInventory.AdapterHost.AppSettings();
                    candidate.Load(licenseFiles[fileIndex], settings.AllowCaching, settings);
                    bool keysMatch = true;
                    // The candidate's key must equal the expected key byte for byte over the
                    // candidate's whole length. An exception thrown here is caught below, and the
                    // search moves on to the next file.
                    for (int i = 0; i < ((HardwareInventory.AdapterHost.KeyHolder)candidate.ByteData).Key.Length; i++) if (((HardwareInventory.AdapterHost.KeyHolder)settings.ByteData).Key[i] != ((HardwareInventory.AdapterHost.KeyHolder)candidate.ByteData).Key[i]) keysMatch = false;
                    // A key shorter than 32 bytes is always rejected, even when every byte
                    // matched, so a file with an empty key cannot pass the loop above.
                    if (((HardwareInventory.AdapterHost.KeyHolder)candidate.ByteData).Key.Length < 32) keysMatch = false;
                    if (!keysMatch)
                    {
                        candidate.ClearKeyHolder();
                        // Only a key mismatch or an exception moves on to the next file.
                        continue;
                    }

                    // Only a file with IsDirty2 set is tied to a machine. When it is clear, a file
                    // with a matching key is accepted as it is.
                    if (candidate.IsDirty2)
                    {
                        primaryFingerprint = ColorCodec.ComputeHardwareId();
                        secondaryFingerprint = ColorCodec.BuildSegmentedKeyA(candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed);
                        tertiaryFingerprint = ColorCodec.BuildSegmentedKeyB(candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed);
                        fourthFingerprint = ColorCodec.BuildSegmentedKeyC(candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed);
                        fifthFingerprint = ColorCodec.GetKeyFromFlags(candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed);
                        sixthFingerprint = ColorCodec.BuildSegmentedKeyD(candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed);
                        seventhFingerprint = ColorCodec.GetDefaultKey(candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed);
                        eighthFingerprint = ColorCodec.GetAltKey(candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed);
                        ninthFingerprint = ColorCodec.GetResourceText();
                        if (((string)ninthFingerprint) == Resources2.StringTable.GetString(12750)) ninthFingerprint = seventhFingerprint;
                        if (candidate.Serializer == null)
                        {
                            if (((string)candidate.FooterText).Length > 0)
                            {
                                // The footer is accepted if the codec validates it, or if it
                                // equals any one of the nine fingerprints.
                                if (ColorCodec.IsValidKey((string)candidate.FooterText, candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed) || primaryFingerprint.ToString() == ((string)candidate.FooterText).ToString() || secondaryFingerprint.ToString() == ((string)candidate.FooterText).ToString() || tertiaryFingerprint.ToString() == ((string)candidate.FooterText).ToString() || fourthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || fifthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || sixthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || seventhFingerprint.ToString() == ((string)candidate.FooterText).ToString() || eighthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || ninthFingerprint.ToString() == ((string)candidate.FooterText).ToString())
                                {
                                    if (currentLicense != null) ((AppSettings)currentLicense).ClearKeyHolder();
                                    currentLicense = candidate;
                                    try { licenseBytes = ReadFileBytes(licenseFiles[fileIndex]); } catch { }
                                    return true;
                                }
                                else
                                {
                                    candidate.ClearKeyHolder();
                                    // A file whose key matches but whose hardware check fails ends
                                    // the whole search with false. Files later in the list are
                                    // never tried.
                                    return false;
                                }
                            }
                            else
                            {
                                candidate.ClearKeyHolder();
                                return false;
                            }
                        }
                        else
                        {
                            if (((string)candidate.FooterText).Length > 0)
                            {
                                if (ColorCodec.IsValidKey((string)candidate.FooterText, candidate.HasFooter, candidate.IsExpanded, candidate.HasHeader, candidate.IsCompressed) || primaryFingerprint.ToString() == ((string)candidate.FooterText).ToString() || secondaryFingerprint.ToString() == ((string)candidate.FooterText).ToString() || tertiaryFingerprint.ToString() == ((string)candidate.FooterText).ToString() || fourthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || fifthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || sixthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || seventhFingerprint.ToString() == ((string)candidate.FooterText).ToString() || eighthFingerprint.ToString() == ((string)candidate.FooterText).ToString() || ninthFingerprint.ToString() == ((string)candidate.FooterText).ToString())
                                {
                                    if (currentLicense != null) ((AppSettings)currentLicense).ClearKeyHolder();
                                    currentLicense = candidate;
                                    try { licenseBytes = ReadFileBytes(licenseFiles[fileIndex]); } catch { }
                                    return true;
                                }
                                else
                                {
                                    candidate.ClearKeyHolder();
                                    return false;
                                }
                            }
                            else
                            {
                                // With an empty footer, the live hardware report must match the
                                // saved list record by record, in the same order.
                                ContentWriter report = CollectReport();
                                if (report.Records().Count != ((ContentWriter)candidate.Serializer).Records().Count)
                                {
                                    candidate.ClearKeyHolder();
                                    return false;
                                }
                                for (int recordIndex = 0; recordIndex < report.Records().Count; recordIndex++)
                                {
                                    DynamicInvoker current = report.Records().GetItem(recordIndex);
                                    DynamicInvoker stored = ((ContentWriter)candidate.Serializer).Records().GetItem(recordIndex);
                                    if (current.GetFieldCount() != stored.GetFieldCount())
                                    {
                                        candidate.ClearKeyHolder();
                                        return false;
                                    }
                                    if (current.Name.Trim().ToString() != stored.Name.Trim().ToString())
                                    {
                                        candidate.ClearKeyHolder();
                                        return false;
                                    }
                                    // A field is compared only when both values are non-null, and
                                    // the values are compared after trimming.
                                    for (int fieldIndex = 0; fieldIndex < current.GetFieldCount(); fieldIndex++)
                                        if (current.GetField(fieldIndex).GetValue() != null && stored.GetField(fieldIndex).GetValue() != null && current.GetField(fieldIndex).GetValue().Trim().ToString() != stored.GetField(fieldIndex).GetValue().Trim().ToString())
                                        {
                                            candidate.ClearKeyHolder();
                                            return false;
                                        }
                                }
                            }
                        }
                    }
                    // The accepted candidate replaces the current licence, and the key holder of
                    // the old licence is cleared first.
                    if (currentLicense != null) ((AppSettings)currentLicense).ClearKeyHolder();
                    currentLicense = candidate;
                    try { licenseBytes = ReadFileBytes(licenseFiles[fileIndex]); } catch { }
                    return true;
                }
                catch
                {
                    continue;
                }
            }
            // No file in the search matched the key.
            return false;
        }

        internal static object GetResourceStream(object a, object b) { return ((System.Reflection.Assembly)a).GetManifestResourceStream((string)b); }

        internal static object GetBaseStream(object a)
        {
            return ((System.IO.BinaryReader)a).BaseStream;
        }

        internal static void SetStreamPosition(object a, long b)
        {
            ((System.IO.Stream)a).Position = b;
        }
        internal static long GetStreamLength(object a) { return ((System.IO.Stream)a).Length; }

        internal static object ReadBytes(object a, int b)
        {
            return ((System.IO.BinaryReader)a).ReadBytes(b);
        }

        internal static object GetEmbeddedKey()
        {
            return Resources2.StringTable.GetKeyData();
        }

        internal static void SetCipherMode(object a, System.Security.Cryptography.CipherMode b)
        {
            ((System.Security.Cryptography.SymmetricAlgorithm)a).Mode = b;
        }

        internal static object BuildDecryptor(object a, object b, object c)
        {
            return ((System.Security.Cryptography.SymmetricAlgorithm)a).CreateDecryptor((byte[])b, (byte[])c);
        }

        internal static void WriteStreamBytes(object a, object b, int c, int e)
        {
            ((System.IO.Stream)a).Write((byte[])b, c, e);
        }

        internal static void FlushCryptoStream(object a)
        {
            ((System.Security.Cryptography.CryptoStream)a).FlushFinalBlock();
        }

        internal static object ToByteArray(object a)
        {
            return ((System.IO.MemoryStream)a).ToArray();
        }

        internal static void CloseStream(object a)
        {
            ((System.IO.Stream)a).Close();
        }

        internal static void CloseBinaryReader(object a)
        {
            ((System.IO.BinaryReader)a).Close();
        }

        /// <summary>
        /// Throws InvalidCastException unless the first argument is an AppSettings and the second a
        /// byte array.
        /// </summary>
        internal static void ApplyLicenseData(object a, object b)
        {
            ((HardwareInventory.AdapterHost.AppSettings)a).LoadFromBytes((byte[])b);
        }

        internal static Type GetObjectType(object a) { return a.GetType(); }

        internal static Type GetAssemblyType(object a, object b, bool c)
        {
            // The flag decides whether a missing type throws or returns null.
            return ((System.Reflection.Assembly)a).GetType((string)b, c);
        }

        internal static bool TypesEqual(Type a, Type b) { return a == b; }

        internal static object ReadKeyMaterial(object a)
        {
            return ((HardwareInventory.AdapterHost.KeyHolder)a).RsaProvider;
        }

        internal static void ClearAsymmetricAlgorithm(object a)
        {
            ((System.Security.Cryptography.AsymmetricAlgorithm)a).Clear();
        }

        internal static void EnableVisualStyles() { System.Windows.Forms.Application.EnableVisualStyles(); }

        /// <summary>
        /// Runs any pending window messages on the calling thread, so event handlers may run before
        /// this returns.
        /// </summary>
        internal static void ProcessPendingEvents() { System.Windows.Forms.Application.DoEvents(); }

        internal static void ShowControl(object a)
        {
            ((System.Windows.Forms.Control)a).Show();
        }

        internal static void RedrawControl(object a)
        {
            ((System.Windows.Forms.Control)a).Invalidate();
        }

        internal static void HideControl(object a)
        {
            ((System.Windows.Forms.Control)a).Hide();
        }

        internal static System.Windows.Forms.DialogResult ShowFormDialog(object a)
        {
            // Blocks the calling thread until the form is closed.
            return ((System.Windows.Forms.Form)a).ShowDialog();
        }

        internal static object GetSpecialFolderPath(System.Environment.SpecialFolder a) {
            return System.Environment.GetFolderPath(a);
        }

        internal static object CombineStrings(object a, object b)
        {
            return String.Concat((string)a, (string)b);
        }

        internal static bool DirectoryExists(object a)
        {
            return System.IO.Directory.Exists((string)a);
        }

        internal static object EnsureDirectory(object a)
        {
            // Does nothing if the directory already exists, and returns its DirectoryInfo in
            // either case.
            return System.IO.Directory.CreateDirectory((string)a);
        }

        internal static object GetCurrentAppDomain() { return AppDomain.CurrentDomain; }

        internal static object GetAppBaseDirectory(object a) { return ((System.AppDomain)a).BaseDirectory; }

        private byte[] ReadFileBytes(string a)
        {
            // The file is opened read-only. The buffer is sized to the stream length at the time
            // of opening.
            System.IO.FileStream b = new System.IO.FileStream(a, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            byte[] c = new byte[b.Length];
            b.Read(c, 0, c.Length);
            b.Close();
            return c;
        }

        /// <summary>
        /// The module is initialised before any AppSettings is created. currentLicense starts as an
        /// empty settings object, so it is never null after construction.
        /// </summary>
        public AppLicenseProvider()
        {
            ConfigurationHost.ModuleInitializer.Initialize();
            currentLicense = new HardwareInventory.AdapterHost.AppSettings();
        }
    }
}
