/*
 * Holds the application's licensing state and a few pieces around it: a license object that
 * reports a stored key, a one-shot timer that calls into AppLicenseProvider about ninety seconds
 * after it is created, a static state holder, and a small progress window. LicenseState keeps its
 * flags and counters in static fields shared across the process. Paired get and set methods expose
 * them, and validation and comparison calls are forwarded to AppLicenseProvider. License file
 * bytes go from LoadLicenseFile to CopyPayload and then to a new AppLicenseProvider instance.
 * RunStartupSequence puts most of the shared state back to its starting values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using HardwareInventory;
using Licensing;

namespace Licensing
{
    internal partial class AppLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// License object handed out by the provider; LicenseKey returns the key string given to
        /// the constructor, unchanged.
        /// </summary>
        private class ProviderLicense : License
        {
            private readonly object owner;

            private readonly string keyText;

            public ProviderLicense(object licenseOwner, string licenseKey)
            {
                owner = licenseOwner;
                keyText = licenseKey;
            }

            public override string LicenseKey
            {
                get
                {
                    return keyText;
                }
            }

            public override void Dispose()
            {
            }
        }

        private class HeartbeatTimer
        {
            /// <summary>
            /// Static, so creating a second HeartbeatTimer overwrites the first one's handle; each
            /// callback disposes whatever handle is stored when it runs.
            /// </summary>
            internal static System.Threading.Timer timerHandle;

            public HeartbeatTimer()
            {
                // The first tick comes after 90000 ms (90 seconds), then the timer is set to
                // repeat every 30000 ms, but the callback disposes it on its first run.
                timerHandle = new System.Threading.Timer(new System.Threading.TimerCallback(OnHeartbeat), null, 90000, 30000);
            }

            internal void OnHeartbeat(object state)
            {
                // Disposing before the work stops more periodic ticks from being scheduled, both
                // while the call below runs and if it throws.
                timerHandle.Dispose();
                // Every exception is swallowed; an unhandled exception on the timer's thread-pool
                // thread would otherwise end the process.
                try
                {
                    AppLicenseProvider.WIcUJkooHl(AppLicenseProvider.IRuU4pnuR2(), 1);
                }
                catch
                {
                }
            }
        }
    }
}
namespace AppBootstrap
{
    internal partial class LicenseState
    {
        private static bool activated = false;

        private static bool checksPassed = false;

        private static bool hasLicense = false;

        private static bool licenseExpired = false;

        private static bool isRegistered = false;

        private static bool isTampered = false;

        private static int failureCount = 0;

        private static int retryCount = 0;

        /// <summary>
        /// productName and configPath start from the same string table entry, but only configPath
        /// is restored by RunStartupSequence.
        /// </summary>
        private static object productName = Resources2.StringTable.cCl7oumwfb(16880);

        private static object configPath = Resources2.StringTable.cCl7oumwfb(16880);

        private static int loadStage = 1;

        private static int pendingCount = 0;

        private static int graceDays = 1;

        private static LicenseLimits.HostMode trialPeriod = LicenseLimits.HostMode.Trial_Days;

        /// <summary>
        /// Captured once, in local time, when the type initializes. RunStartupSequence leaves it
        /// alone; only SetStartedAt changes it.
        /// </summary>
        private static DateTime startedAt = DateTime.Now;

        /// <summary>
        /// Stored as object so the setters accept any value. The typed getters cast back, so
        /// storing any other type makes the getter throw InvalidCastException.
        /// </summary>
        private static object entries = new SortedList();

        private static object payloadBytes = new byte[0];

        /// <summary>
        /// Called by ProcessChunk; while it is null, chunks are ignored.
        /// </summary>
        private static ChunkHandler chunkHandler;

        /// <summary>
        /// The private constructor keeps outside code from creating instances; callers use the
        /// static members.
        /// </summary>
        private LicenseState()
        {
        }

        /// <summary>
        /// Resets the shared flags, counters, config path, trial mode, entries and payload to the
        /// same values as their field initializers. productName, startedAt and chunkHandler keep
        /// their current values, so a reset does not restart the elapsed-time base.
        /// </summary>
        internal static void RunStartupSequence()
        {
            activated = false;
            checksPassed = false;
            hasLicense = false;
            licenseExpired = false;
            isRegistered = false;
            isTampered = false;
            failureCount = 0;
            retryCount = 0;
            configPath = Resources2.StringTable.cCl7oumwfb(16880);
            loadStage = 1;
            pendingCount = 0;
            graceDays = 1;
            trialPeriod = LicenseLimits.HostMode.Trial_Days;
            entries = new SortedList();
            payloadBytes = new byte[0];
        }

        /// <summary>
        /// This wrapper and the ObjectsEqual and IsValidLicense wrappers add no logic; their
        /// results come straight from AppLicenseProvider.
        /// </summary>
        public static string GetLicenseText()
        {
            return AppLicenseProvider.j83s23qa60();
        }

        public static bool ObjectsEqual(object first, object second)
        {
            return AppLicenseProvider.lSnsIEVckF(first, second);
        }

        internal void ProcessChunk(byte[] chunk)
        {
            if (chunkHandler != null)
            {
                chunkHandler(chunk);
            }
        }

        /// <summary>
        /// A null or zero-length payload is replaced with a one-element array, so
        /// AppLicenseProvider always receives at least one byte. A non-null argument that is not a
        /// byte[] fails at the cast with InvalidCastException.
        /// </summary>
        public static void CopyPayload(object payload)
        {
            byte[] bytes = (byte[])payload;
            if (payload == null || ((Array)payload).Length == 0)
            {
                bytes = new byte[1];
            }
            new AppLicenseProvider().HQvsG6rmd7(bytes);
        }

        public static bool IsValidLicense(object license)
        {
            return AppLicenseProvider.IP9scgcvYH(license);
        }

        /// <summary>
        /// Reads the file into a buffer sized to the stream length and passes it to CopyPayload, so
        /// an empty file becomes a one-byte payload; a missing file throws from the FileStream
        /// constructor.
        /// </summary>
        public static void LoadLicenseFile(object path)
        {
            FileStream stream = new FileStream((string)path, FileMode.Open, FileAccess.Read);
            byte[] buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
            stream.Close();
            CopyPayload(buffer);
        }

        public static bool GetActivated()
        {
            return activated;
        }

        public static void SetActivated(bool value)
        {
            activated = value;
        }

        /// <summary>
        /// The cast happens on read, so a non-string stored by SetProductName only fails here, not
        /// in the setter.
        /// </summary>
        public static string GetProductName()
        {
            return (string)productName;
        }

        public static void SetProductName(object value)
        {
            productName = value;
        }

        public static string GetConfigPath()
        {
            return (string)configPath;
        }

        public static void SetConfigPath(object value)
        {
            configPath = value;
        }

        public static bool GetChecksPassed()
        {
            return checksPassed;
        }

        public static void SetChecksPassed(bool value)
        {
            checksPassed = value;
        }

        public static bool GetHasLicense()
        {
            return hasLicense;
        }

        public static void SetHasLicense(bool value)
        {
            hasLicense = value;
        }

        public static bool GetLicenseExpired()
        {
            return licenseExpired;
        }

        public static void SetLicenseExpired(bool value)
        {
            licenseExpired = value;
        }

        public static bool GetIsRegistered()
        {
            return isRegistered;
        }

        public static void SetIsRegistered(bool value)
        {
            isRegistered = value;
        }

        public static bool GetIsTampered()
        {
            return isTampered;
        }

        public static void SetIsTampered(bool value)
        {
            isTampered = value;
        }

        public static int GetFailureCount()
        {
            return failureCount;
        }

        public static void SetFailureCount(int value)
        {
            failureCount = value;
        }

        public static int GetRetryCount()
        {
            return retryCount;
        }

        public static void SetRetryCount(int value)
        {
            retryCount = value;
        }

        public static int GetGraceDays()
        {
            return graceDays;
        }

        public static void SetGraceDays(int value)
        {
            graceDays = value;
        }

        public static int GetLoadStage()
        {
            return loadStage;
        }

        public static void SetLoadStage(int value)
        {
            loadStage = value;
        }

        public static int GetPendingCount()
        {
            return pendingCount;
        }

        public static void SetPendingCount(int value)
        {
            pendingCount = value;
        }

        public static LicenseLimits.HostMode GetTrialPeriod()
        {
            return trialPeriod;
        }

        public static void SetTrialPeriod(LicenseLimits.HostMode value)
        {
            trialPeriod = value;
        }

        public static byte[] GetPayloadBytes()
        {
            return (byte[])payloadBytes;
        }

        public static void SetPayloadBytes(object value)
        {
            payloadBytes = value;
        }

        public static DateTime GetStartedAt()
        {
            return startedAt;
        }

        public static void SetStartedAt(DateTime value)
        {
            startedAt = value;
        }

        public static SortedList GetEntries()
        {
            return (SortedList)entries;
        }

        public static void SetEntries(object value)
        {
            entries = value;
        }

        /// <summary>
        /// The arguments are passed on in a different order: ComposeKey(a, b, c, d) calls
        /// BuildEncodedKey(b, d, a, c), so swapping parameters here changes the key produced.
        /// </summary>
        public static string ComposeKey(bool first, bool second, bool third, bool fourth)
        {
            return (string)AdapterHost.BuildEncodedKey(second, fourth, first, third);
        }
    }
}
namespace ProgressDialogs
{
    /// <summary>
    /// Small always-on-top tool window whose only content is a progress bar filling the client
    /// area.
    /// </summary>
    internal class ProgressForm : Form
    {
        private Container components = null;

        public ProgressBar progressBar1;

        public ProgressForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Standard designer dispose: components stays null unless something assigns it; if it is
        /// set, its contained components are released along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form in code. The progress bar fills the 123 by 10 client area and starts at
        /// 65 on the default 0 to 100 scale. The icon, control name, form name and caption come
        /// from the resource manager and string table, and layout stays suspended until every
        /// property is set.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resourceManager = new ResourceManager(Type.GetTypeFromHandle(Constants.TokenResolver.BOH5nICkW3Rhd(33554789)));
            progressBar1 = new ProgressBar();
            SuspendLayout();
            progressBar1.Dock = DockStyle.Fill;
            progressBar1.Location = new Point(0, 0);
            progressBar1.Name = (string)Resources2.StringTable.cCl7oumwfb(25898);
            progressBar1.Size = new Size(123, 10);
            progressBar1.TabIndex = 0;
            progressBar1.Value = 65;
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(123, 10);
            Controls.Add(progressBar1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (Icon)resourceManager.GetObject((string)Resources2.StringTable.cCl7oumwfb(25926));
            Name = (string)Resources2.StringTable.cCl7oumwfb(25950);
            StartPosition = FormStartPosition.CenterScreen;
            Text = (string)Resources2.StringTable.cCl7oumwfb(25976);
            TopMost = true;
            ResumeLayout(false);
        }
    }
}
