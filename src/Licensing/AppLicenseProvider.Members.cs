using System;
using System.Collections;
using System.ComponentModel;
using HardwareInventory;
using AppSettings = HardwareInventory.AdapterHost.AppSettings;
using KeyHolder = HardwareInventory.AdapterHost.KeyHolder;
using ColorCodec = HardwareInventory.AdapterHost.ColorCodec;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

// Members of the licence layer that its files call but that were defined nowhere, written from
// their callers.
namespace AppBootstrap
{
    /// <summary>Receives a chunk of licence payload (LicenseState.ProcessChunk).</summary>
    internal delegate void ChunkHandler(byte[] chunk);

    internal static class LicenseLimits
    {
        /// <summary>How an evaluation period is counted.</summary>
        internal enum HostMode { Trial_Days, Runtime_Minutes }
    }

    internal static class LicenseGuard
    {
        /// <summary>The FNV-1a hash of the text's UTF-16 code units, as a string switch uses.</summary>
        internal static uint ComputeStringHash(string text)
        {
            uint hash = 2166136261u;
            if (text != null)
                for (int i = 0; i < text.Length; i++)
                    hash = (text[i] ^ hash) * 16777619u;
            return hash;
        }
    }

    internal partial class LicenseState
    {
        private static object hardwareId = Resources2.StringTable.cCl7oumwfb(16880);

        /// <summary>The hardware id the loaded licence is bound to.</summary>
        public static string License_HardwareID
        {
            get { return (string)hardwareId; }
            set { hardwareId = value; }
        }

        public static string GetHardwareId() { return License_HardwareID; }

        /// <summary>The evaluation count used so far (compared with GetRetryCount, the limit).</summary>
        public static int GetUseCount() { return failureCount; }

        /// <summary>The uses counted against the number-of-uses limit (GetLoadStage).</summary>
        public static int GetUsesRemaining() { return graceDays; }

        /// <summary>The additional locks, by name.</summary>
        public static SortedList GetAllLocks() { return GetEntries(); }
    }
}

namespace HardwareInventory
{
    internal static class Licensing2
    {
        /// <summary>How a licence's evaluation period is counted.</summary>
        internal enum LicenseKind { Trial_Days, Runtime_Minutes }
    }
}

namespace Licensing
{
    internal partial class AppLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// Registers this machine's id with the licence state, reads the product's own settings
        /// (the embedded key data) as the expected licence, then checks the given payload, else a
        /// licence file found as those settings say. Returns null, a refusal, unless one passes.
        /// </summary>
        private License LoadLicense(byte[] data)
        {
            try
            {
                RegisterHostObject(GetHostDefault());
                AppSettings settings = new AppSettings();
                ApplyLicenseData(settings, GetEmbeddedKey());
                SharedState = settings;
                if ((data.Length > 0 && ValidateLicense(settings, data)) || TryLoadLicense(settings))
                    return new ProviderLicense(this, AdapterHost.ExtractPayloadString(((KeyHolder)settings.ByteData).Key));
            }
            catch
            {
            }
            return null;
        }

        internal static bool WIcUJkooHl(IntPtr processHandle, int exitCode) { return TerminateProcess(processHandle, exitCode); }

        internal static IntPtr IRuU4pnuR2() { return GetCurrentProcess2(); }

        internal static string j83s23qa60() { return ReadLicenseKey(); }

        internal static bool lSnsIEVckF(object first, object second) { return object.Equals(first, second); }

        /// <summary>Checks a licence given as bytes, as a licence file is checked.</summary>
        internal void HQvsG6rmd7(byte[] payload) { LoadLicense(payload); }

        /// <summary>A code is valid when it is the key of this machine in the product's settings' form.</summary>
        internal static bool IP9scgcvYH(object code)
        {
            try
            {
                AppSettings settings = (AppSettings)SharedState;
                return ColorCodec.IsValidKey(code, settings.HasFooter, settings.IsExpanded, settings.HasHeader, settings.IsCompressed);
            }
            catch
            {
                return false;
            }
        }
    }
}
