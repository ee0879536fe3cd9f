/*
 * Checks license data against a key held in shared settings, and leaves install markers in the
 * registry and on disk. ReadLicenseKey reads the shared AppSettings and its KeyHolder key. It
 * creates one registry subkey under LocalMachine, one under CurrentUser and one folder under
 * CommonApplicationData, then returns an encrypted default key. ValidateLicense loads candidate
 * bytes into a new AppSettings and checks its key. Depending on its flags, it also checks a footer
 * string or a hardware report, and on success it replaces currentLicense and licenseBytes.
 */
using System;
using System.ComponentModel;
using System.IO;
using HardwareInventory;
using Resources2;
using AppSettings = HardwareInventory.AdapterHost.AppSettings;
using KeyHolder = HardwareInventory.AdapterHost.KeyHolder;
using ContentWriter = HardwareInventory.AdapterHost.ContentWriter;
using CacheStore = HardwareInventory.AdapterHost.CacheStore;
using ColorCodec = HardwareInventory.AdapterHost.ColorCodec;
using DynamicInvoker = HardwareInventory.AdapterHost.DynamicInvoker;
namespace Licensing
{
    internal partial class AppLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// Runs four independent steps, each in its own try block, so a failure in one (for
        /// example, no write access to LocalMachine) does not stop the later ones. Only the last
        /// step sets the result.
        /// </summary>
        internal static string ReadLicenseKey()
        {
            // Stays empty if the encryption step throws, so callers get an empty string rather
            // than an exception.
            string result = "";
            // Called before any of the marker steps run.
            CacheStore.ReportPolynomial();
            try
            {
                try
                {
                    string path = StringTable.GetString(24820);
                    string name = StringTable.GetString(25246);
                    Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                    // The subkey name is a path, a name and the payload string taken from the
                    // shared key, joined together. SharedState must be an AppSettings whose
                    // ByteData is a KeyHolder, or the cast throws and the catch skips this step.
                    localMachine.CreateSubKey(path + name + AdapterHost.ExtractPayloadString(((KeyHolder)((AppSettings)SharedState).ByteData).Key));
                }
                catch
                {
                }
                try
                {
                    string path2 = StringTable.GetString(24774);
                    string name2 = StringTable.GetString(25246);
                    Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
                    // Uses the same path shape as the LocalMachine step but hex-encodes the
                    // payload string, so the two subkey names differ.
                    currentUser.CreateSubKey(path2 + name2 + CacheStore.ToHexString(AdapterHost.ExtractPayloadString(((KeyHolder)((AppSettings)SharedState).ByteData).Key)));
                }
                catch
                {
                }
                try
                {
                    // The folder name is the hex form of a SHA-256 hex digest of a fixed prefix
                    // plus the payload string. The same key therefore always maps to the same
                    // folder.
                    string folderName = CacheStore.ToHexString(AdapterHost.ComputeSha256Hex(StringTable.GetString(25650) + AdapterHost.ExtractPayloadString(((KeyHolder)((AppSettings)SharedState).ByteData).Key)));
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringTable.GetString(24998) + folderName);
                }
                catch
                {
                }
                try
                {
                    // Builds the default key from the four shared flags, passed in the same order
                    // as in ValidateLicense. It is then encrypted with the shared key bytes and
                    // returned as Base64.
                    string path3 = ColorCodec.GetDefaultKey(((AppSettings)SharedState).HasFooter, ((AppSettings)SharedState).IsExpanded, ((AppSettings)SharedState).HasHeader, ((AppSettings)SharedState).IsCompressed);
                    result = AdapterHost.EncryptStringToBase64(path3, ((KeyHolder)((AppSettings)SharedState).ByteData).Key);
                }
                catch
                {
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Returns true only after the candidate has replaced currentLicense. Every rejection path
        /// calls ClearKeyHolder on the candidate first, and any exception anywhere yields false.
        /// </summary>
        private bool ValidateLicense(AppSettings expected, byte[] data)
        {
            try
            {
                // Loads a fresh instance so a rejected candidate never touches currentLicense.
                AppSettings license = new AppSettings();
                license.Load(data, expected.AllowCaching, expected);
                bool flag = true;
                // Compares every byte over the candidate key's length without stopping early. If
                // the expected key is shorter, indexing throws and the outer catch returns false.
                for (int i = 0; i < ((KeyHolder)license.ByteData).Key.Length; i++)
                {
                    if (((KeyHolder)license.ByteData).Key[i] != ((KeyHolder)expected.ByteData).Key[i])
                    {
                        flag = false;
                    }
                }
                // A 31-byte key is rejected even if every byte matches; 32 bytes is the minimum.
                if (((KeyHolder)license.ByteData).Key.Length < 32)
                {
                    flag = false;
                }
                if (!flag)
                {
                    license.ClearKeyHolder();
                    return false;
                }
                // When IsDirty2 is false, no footer or hardware checks run, and the candidate is
                // accepted at the end of the method.
                if (license.IsDirty2)
                {
                    primaryFingerprint = ColorCodec.ComputeHardwareId();
                    secondaryFingerprint = ColorCodec.BuildSegmentedKeyA(license.HasFooter, license.IsExpanded, license.HasHeader, license.IsCompressed);
                    tertiaryFingerprint = ColorCodec.BuildSegmentedKeyB(license.HasFooter, license.IsExpanded, license.HasHeader, license.IsCompressed);
                    fourthFingerprint = ColorCodec.BuildSegmentedKeyC(license.HasFooter, license.IsExpanded, license.HasHeader, license.IsCompressed);
                    fifthFingerprint = ColorCodec.GetKeyFromFlags(license.HasFooter, license.IsExpanded, license.HasHeader, license.IsCompressed);
                    sixthFingerprint = ColorCodec.BuildSegmentedKeyD(license.HasFooter, license.IsExpanded, license.HasHeader, license.IsCompressed);
                    seventhFingerprint = ColorCodec.GetDefaultKey(license.HasFooter, license.IsExpanded, license.HasHeader, license.IsCompressed);
                    eighthFingerprint = ColorCodec.GetAltKey(license.HasFooter, license.IsExpanded, license.HasHeader, license.IsCompressed);
                    // The nine fingerprint fields are recomputed on every dirty validation, and
                    // each is later compared to the footer text as a string.
                    ninthFingerprint = ColorCodec.GetResourceText();
                    // When the resource text equals this table entry, the ninth fingerprint falls
                    // back to the seventh.
                    if ((string)ninthFingerprint == StringTable.GetString(12750))
                    {
                        ninthFingerprint = seventhFingerprint;
                    }
                    // With no serializer, a non-empty footer is the only way to pass. An empty
                    // footer is rejected.
                    if (license.Serializer == null)
                    {
                        if (((string)license.FooterText).Length > 0)
                        {
                            // Accepts the footer if IsValidKey approves it or if it equals any one
                            // of the nine fingerprints. It is rejected only when all ten tests
                            // fail.
                            if (!ColorCodec.IsValidKey(license.FooterText, license.HasFooter, license.IsExpanded, license.HasHeader, license.IsCompressed) && primaryFingerprint.ToString() != license.FooterText.ToString() && secondaryFingerprint.ToString() != license.FooterText.ToString() && tertiaryFingerprint.ToString() != license.FooterText.ToString() && fourthFingerprint.ToString() != license.FooterText.ToString() && fifthFingerprint.ToString() != license.FooterText.ToString() && sixthFingerprint.ToString() != license.FooterText.ToString() && seventhFingerprint.ToString() != license.FooterText.ToString() && eighthFingerprint.ToString() != license.FooterText.ToString() && ninthFingerprint.ToString() != license.FooterText.ToString())
                            {
                                license.ClearKeyHolder();
                                return false;
                            }
                            // Clears the key holder of the license being replaced before the swap.
                            if (currentLicense != null)
                            {
                                ((AppSettings)currentLicense).ClearKeyHolder();
                            }
                            currentLicense = license;
                            try
                            {
                                licenseBytes = data;
                            }
                            catch
                            {
                            }
                            return true;
                        }
                        // Reached only when the footer text is empty.
                        license.ClearKeyHolder();
                        return false;
                    }
                    // Even with a serializer present, a non-empty footer is checked like above and
                    // decides the result on its own. The report comparison below runs only when
                    // the footer is empty.
                    if (((string)license.FooterText).Length > 0)
                    {
                        if (!ColorCodec.IsValidKey(license.FooterText, license.HasFooter, license.IsExpanded, license.HasHeader, license.IsCompressed) && primaryFingerprint.ToString() != license.FooterText.ToString() && secondaryFingerprint.ToString() != license.FooterText.ToString() && tertiaryFingerprint.ToString() != license.FooterText.ToString() && fourthFingerprint.ToString() != license.FooterText.ToString() && fifthFingerprint.ToString() != license.FooterText.ToString() && sixthFingerprint.ToString() != license.FooterText.ToString() && seventhFingerprint.ToString() != license.FooterText.ToString() && eighthFingerprint.ToString() != license.FooterText.ToString() && ninthFingerprint.ToString() != license.FooterText.ToString())
                        {
                            license.ClearKeyHolder();
                            return false;
                        }
                        if (currentLicense != null)
                        {
                            ((AppSettings)currentLicense).ClearKeyHolder();
                        }
                        currentLicense = license;
                        try
                        {
                            licenseBytes = data;
                        }
                        catch
                        {
                        }
                        return true;
                    }
                    // Collects a fresh report and compares it to the one stored in the license,
                    // position by position, so the record order must match.
                    ContentWriter report = AdapterHost.CollectReport();
                    // Example: 5 current records against 4 stored ones fails here, before any
                    // entry is inspected.
                    if (report.Records().Count != ((ContentWriter)license.Serializer).Records().Count)
                    {
                        license.ClearKeyHolder();
                        return false;
                    }
                    for (int j = 0; j < report.Records().Count; j++)
                    {
                        DynamicInvoker entry = report.Records().GetItem(j);
                        DynamicInvoker entry2 = ((ContentWriter)license.Serializer).Records().GetItem(j);
                        if (entry.GetCount() != entry2.GetCount())
                        {
                            license.ClearKeyHolder();
                            return false;
                        }
                        // Names are compared after trimming, so surrounding spaces do not matter.
                        if (entry.Name.Trim().ToString() != entry2.Name.Trim().ToString())
                        {
                            license.ClearKeyHolder();
                            return false;
                        }
                        for (int k = 0; k < entry.GetCount(); k++)
                        {
                            // A field that is null on either side is skipped. Only two non-null
                            // values that still differ after trimming reject the license.
                            if ((object)entry.GetField(k).GetValue() != null && (object)entry2.GetField(k).GetValue() != null && entry.GetField(k).GetValue().Trim().ToString() != entry2.GetField(k).GetValue().Trim().ToString())
                            {
                                license.ClearKeyHolder();
                                return false;
                            }
                        }
                    }
                }
                // Reached when IsDirty2 is false or every report record matched.
                if (currentLicense != null)
                {
                    ((AppSettings)currentLicense).ClearKeyHolder();
                }
                currentLicense = license;
                try
                {
                    licenseBytes = data;
                }
                catch
                {
                }
                return true;
            }
            catch (Exception)
            {
                // Covers load failures, bad casts and out-of-range key indexing.
                return false;
            }
        }
    }
}
