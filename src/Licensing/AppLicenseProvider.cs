/*
 * Supplies licenses through the ComponentModel LicenseProvider mechanism and moves registry values
 * under HKEY_CURRENT_USER between keys and encrypted files. A registry subtree can be copied
 * recursively to a new path. A key's direct values can also be flattened into one delimited
 * string, encrypted to a file, and later decrypted and written back as name/value pairs. Static
 * fields hold licensing state shared by all instances, such as fingerprints, attempt counters,
 * times and flags.
 */
using System;
using System.Text;
using System.Windows.Forms;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Licensing
{
    partial class AppLicenseProvider : System.ComponentModel.LicenseProvider
    {
        /// <summary>
        /// These imports let the process end itself by passing the handle from GetCurrentProcess to
        /// TerminateProcess, which skips managed shutdown.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "TerminateProcess", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool TerminateProcess(IntPtr processHandle, int exitCode);
        [DllImport("Kernel32.dll", EntryPoint = "GetCurrentProcess", CharSet = CharSet.Ansi, SetLastError = true)]
        internal static extern IntPtr GetCurrentProcess2();

        internal static Object SharedState;

        /// <summary>
        /// Creates or opens the path under HKEY_CURRENT_USER, copies the whole source tree into it
        /// and closes it. It returns true whenever no exception escapes.
        /// </summary>
        bool CopyKeyToPath(RegistryKey source, String path)
        {
            RegistryKey target = Registry.CurrentUser.CreateSubKey(path);
            CopyKeyContents(source, target);
            target.Close();
            return true;
        }

        /// <summary>
        /// Copies depth-first: the current key's values first, then each subkey is opened
        /// read-only, created under the target and filled recursively, so a tree A\B\C is rebuilt
        /// in the same shape. Target values with the same names are overwritten.
        /// </summary>
        void CopyKeyContents(RegistryKey source, RegistryKey target)
        {
            foreach (string valueName in source.GetValueNames())
            {
                Object value = source.GetValue(valueName);
                target.SetValue(valueName, value);
            }
            foreach (string subKeyName in source.GetSubKeyNames())
            {
                RegistryKey sourceSubKey = source.OpenSubKey(subKeyName, false);
                RegistryKey targetSubKey = target.CreateSubKey(subKeyName);
                CopyKeyContents(sourceSubKey, targetSubKey);
            }
        }
        /// <summary>
        /// Builds the text as name, separator, value, with the separator also between pairs. Values
        /// x=1 and y=2 give x, sep, 1, sep, y, sep, 2. Each value passes through ToString, so its
        /// registry kind is lost. A key with no values still encrypts an empty string.
        /// </summary>
        void SaveValuesToStorage(RegistryKey source, String path)
        {
            string text = "";
            foreach (string valueName in source.GetValueNames())
            {
                string value = source.GetValue(valueName).ToString();
                if (text.Length > 0)
                    text += Resources2.StringTable.GetString(13540);
                text += valueName + Resources2.StringTable.GetString(13540) + value;
            }

            HardwareInventory.AdapterHost kc = new HardwareInventory.AdapterHost();
            kc.EncryptTextToFile(text, path);
        }
        /// <summary>
        /// Splits the decrypted text on '|' and reads the items as alternating names and values.
        /// With five items, pairs 0-1 and 2-3 are written, and integer division drops the last
        /// item. Every value is stored as a string.
        /// </summary>
        void RestoreValuesToRegistry(String filePath, String keyPath)
        {
            HardwareInventory.AdapterHost kc = new HardwareInventory.AdapterHost();
            string Aes_str = kc.DecryptFileToText(filePath);

            string[] strs = Aes_str.Split(new char[] { '|' });
            RegistryKey strs_rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyPath);

            for (int i = 0; i < strs.Length / 2; i++)
                strs_rk.SetValue(strs[i * 2], strs[i * 2 + 1]);
            strs_rk.Close();
        }
        private object cachedLicense;

        private object cachedContext;

        /// <summary>
        /// Ignores context, type, instance and allowExceptions, and returns whatever LoadLicense
        /// gives for an empty byte array.
        /// </summary>
        public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions)
        {
            return LoadLicense(new byte[] { });
        }

        static int lastErrorCode;

        private Type licensedType;

        private object currentLicense;

        static int versionMajor;

        static int versionMinor;

        static int versionBuild;

        private static Object primaryFingerprint;

        private static Object secondaryFingerprint;

        private static Object tertiaryFingerprint;

        private static Object fourthFingerprint;

        private static Object fifthFingerprint;

        private static Object sixthFingerprint;

        private static Object seventhFingerprint;

        private static Object eighthFingerprint;

        private static Object ninthFingerprint;

        private static int remainingAttempts;

        private static int attemptCount;

        private static Object placeholderText;

        static DateTime startTime;

        static DateTime lastCheckTime;

        private static bool isLicensed;

        private static bool isExpired;

        private static bool isLocked;

        private static Object syncRoot;

        static Object cacheLock;

        private static Object pendingCallback;

        private static Object licenseBytes;
    }
}
