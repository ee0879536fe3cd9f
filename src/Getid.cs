/*
 * Serves as an NX Open entry point that checks license state, then runs one of several tool
 * classes chosen by the first command-line argument and, for most tools, by the NX release string
 * the session reports. Main builds a Getid, whose constructor fills the static session, UF session
 * and listing-window fields that Print relies on. Main then either prints a message block and
 * returns, or dispatches through a hash-then-string match on args[0]. The other instance methods
 * are thin wrappers over LicenseState queries and license loading, and GetUnloadOption tells NX
 * when to unload the library.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using NXOpen;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.Annotations;
using AppBootstrap;
using Licensing;
using StringTable = Resources2.StringTable;

/// <summary>
/// LicenseProviderAttribute is the standard System.ComponentModel hook that LicenseManager reads to
/// find the provider, here AppLicenseProvider, when licensing for this type is validated.
/// </summary>
[LicenseProvider(typeof(AppLicenseProvider))]
public class Getid
{
    /// <summary>
    /// These fields are static and shared by every Getid, so each constructor call overwrites them
    /// and the last instance built decides where Print writes.
    /// </summary>
    private static UFSession theUFSession;
    private static Session theSession;
    /// <summary>
    /// Main assigns this on both of its paths before any Print or dispatch call.
    /// </summary>
    public static Getid theProgram;
    public static bool isDisposeCalled;
    private static ListingWindow lw;
    /// <summary>
    /// Filled once per instance from UF.GetRelease; Main compares it with string-table entries to
    /// pick a version-specific class.
    /// </summary>
    public string release;

    public Getid()
    {
        // Must run before Print, because Print dereferences lw, which stays null until a
        // constructor has run.
        theSession = Session.GetSession();
        theUFSession = UFSession.GetUFSession();
        lw = theSession.ListingWindow;
        theUFSession.UF.GetRelease(out release);
    }

    public void Print(string msg)
    {
        // Print to listing window.
        bool open = !lw.IsOpen;
        // open is true only when the window is closed, so the window is opened once and later
        // calls just append a line.
        if (open)
        {
            lw.Open();
        }
        lw.WriteLine(msg);
    }

    public static int Main(string[] args)
    {
        int retValue = 0;

        // Only an unactivated license reaches this check; an activated one goes straight to
        // dispatch.
        if (!LicenseState.GetActivated())
        {
            int uses = LicenseState.GetUseCount();
            int limit = LicenseState.GetRetryCount();
            DateTime expireDate = LicenseState.GetStartedAt();

            // Example: with uses 3 and limit 5, four lines (three table strings and the product
            // name) are printed and Main returns 0 without running any tool; with uses 6 and limit
            // 5, execution falls through to the dispatch below.
            if (uses <= limit)
            {
                theProgram = new Getid();
                theProgram.Print(StringTable.GetString(0));
                theProgram.Print((string)LicenseState.GetProductName());
                theProgram.Print(StringTable.GetString(18));
                theProgram.Print(StringTable.GetString(82));
                return 0;
            }
        }

        theProgram = new Getid();
        try
        {
            // With no arguments no tool runs; Main still calls Dispose and returns 0.
            if (args.Length != 0)
            {
                string suiteName = args[0];

                // The hash only narrows the candidates; each branch then compares the full string
                // with a table entry, because two different names can share a hash. A name whose
                // hash matches none of the constants runs nothing.
                uint stringHash = LicenseGuard.ComputeStringHash(suiteName);

                if (stringHash == 3324446467u)
                {
                    if (suiteName == StringTable.GetString(448))
                        SET.Main();
                }
                else if (stringHash == 2629379770u)
                {
                    if (suiteName == StringTable.GetString(268))
                    {
                        // Release matching is an exact string comparison, tried in order; an
                        // unlisted release takes the final else, which calls the same class as the
                        // last explicit branch.
                        if (theProgram.release == StringTable.GetString(472))
                            工件摆正FORNX11.Main();

                        else if (theProgram.release == StringTable.GetString(492))
                            工件摆正FORNX12.Main();

                        else if (theProgram.release == StringTable.GetString(512))
                            工件摆正FORNX1872.Main();

                        else if (theProgram.release == StringTable.GetString(532))
                            工件摆正FORNX1953.Main();

                        else
                            工件摆正FORNX1953.Main();
                    }
                }
                else if (stringHash == 1719309717u)
                {
                    if (suiteName == StringTable.GetString(344))
                    {
                        if (theProgram.release == StringTable.GetString(472))
                            后处理程式单FORNX11.Main();

                        else if (theProgram.release == StringTable.GetString(492))
                            后处理程式单FORNX12.Main();

                        else if (theProgram.release == StringTable.GetString(512))
                            后处理程式单FORNX1872.Main();

                        else if (theProgram.release == StringTable.GetString(532))
                            后处理程式单FORNX1926.Main();

                        else if (theProgram.release == StringTable.GetString(584))
                            后处理程式单FORNX1953.Main();

                        else if (theProgram.release == StringTable.GetString(604))
                            后处理程式单FORNX1980.Main();

                        else
                            后处理程式单FORNX1980.Main();
                    }
                }
                else if (stringHash == 1331602558u)
                {
                    //修改刀号
                    if (suiteName == StringTable.GetString(330))
                    {
                        // Two releases share one class here: entries 472 and 492 both call the
                        // FORNX12 variant, and this suite tests entries 552 and 568 rather than
                        // 512 and 532.
                        if (theProgram.release == StringTable.GetString(472))
                            改刀号FORNX12.Main();

                        else if (theProgram.release == StringTable.GetString(492))
                            改刀号FORNX12.Main();

                        else if (theProgram.release == StringTable.GetString(552))
                            改刀号FORNX1953.Main();

                        else if (theProgram.release == StringTable.GetString(568))
                            改刀号FORNX1980.Main();

                        else
                            改刀号FORNX1980.Main();
                    }
                }
                else if (stringHash == 3413935594u)
                {
                    if (suiteName == StringTable.GetString(362))
                    {
                        if (theProgram.release == StringTable.GetString(472))
                            刀轨编缉FORNX11.Main();

                        else if (theProgram.release == StringTable.GetString(492))
                            刀轨编缉FORNX12.Main();

                        else if (theProgram.release == StringTable.GetString(512))
                            刀轨编缉FORNX1872.Main();

                        else if (theProgram.release == StringTable.GetString(532))
                            刀轨编缉FORNX1872.Main();

                        else if (theProgram.release == StringTable.GetString(552))
                            刀轨编缉FORNX1953.Main();

                        else if (theProgram.release == StringTable.GetString(568))
                            刀轨编缉FORNX1980.Main();

                        else
                            刀轨编缉FORNX1980.Main();
                    }
                }
                else if (stringHash == 2733992617u)
                {
                    if (suiteName == StringTable.GetString(312))
                    {
                        // Entries 472 and 492 share the FORNX11 variant, while 512, 532 and any
                        // other release all use FORNX1926.
                        if (theProgram.release == StringTable.GetString(472))
                            程序组FORNX11.Main();

                        else if (theProgram.release == StringTable.GetString(492))
                            程序组FORNX11.Main();

                        else if (theProgram.release == StringTable.GetString(512))
                            程序组FORNX1926.Main();

                        else if (theProgram.release == StringTable.GetString(532))
                            程序组FORNX1926.Main();

                        else
                            程序组FORNX1926.Main();
                    }
                }
                else if (stringHash == 372738696u)
                {
                    //PDF打印
                    if (suiteName == StringTable.GetString(458))
                        PRINTPDF.Main();
                }
                else if (stringHash == 3527179063u)
                {
                    if (suiteName == StringTable.GetString(422))
                        打开部件文件夹.Main();
                }
                else if (stringHash == 1237148121u)
                {
                    if (suiteName == StringTable.GetString(400))
                        打开NC文件夹.Main();
                }
                else if (stringHash == 863154886u)
                {
                    // A name matching this entry leads to no call, so Main goes directly on to
                    // Dispose.
                    if (suiteName == StringTable.GetString(378))
                    {
                    }
                }
            }

            // Skipped when a tool throws NXException; the empty catch below swallows it, so Main
            // returns 0 either way. Other exception types are not caught here.
            theProgram.Dispose();
        }
        catch (NXException)
        {
        }
        // retValue is never reassigned, so every path that returns normally returns 0.
        return retValue;
    }

    /// <summary>
    /// Reads the additional locks that the third party provides.
    /// </summary>
    public void ReadAdditonalLicenseInformation()
    {
        if (LicenseState.GetActivated())
        {
            int i = 0;
            // GetAllLocks is called again for the loop test and for each key and value read, and
            // entries are taken by index from 0 up to Count minus one.
            while (i < LicenseState.GetAllLocks().Count)
            {
                string type = LicenseState.GetAllLocks().GetKey(i).ToString();
                string value = LicenseState.GetAllLocks().GetByIndex(i).ToString();

                i++;
            }
        }
    }

    /// <summary>
    /// Reads the state of the Evaluation Lock and the Activation Lock
    /// </summary>
    public void CheckEvaluationLock()
    {
        // Each value is read straight from LicenseState on every call; nothing is cached in the
        // instance.
        bool locked = LicenseState.GetChecksPassed();

        LicenseLimits.HostMode lo = LicenseState.GetTrialPeriod();

        int uses = LicenseState.GetUseCount();
        int limit = LicenseState.GetRetryCount();
    }

    /// <summary>
    /// Reads the state of the Expiration Date Lock
    /// </summary>
    public void CheckExpirationDateLock()
    {
        bool hasLicense = LicenseState.GetHasLicense();

        DateTime expireDate = LicenseState.GetStartedAt();
    }

    /// <summary>
    /// Reads the state of the Number Of Uses Lock
    /// </summary>
    public void CheckNumberOfUsesLock()
    {
        bool expired = LicenseState.GetLicenseExpired();

        int stage = LicenseState.GetLoadStage();

        int uses = LicenseState.GetUsesRemaining();
    }

    /// <summary>
    /// Reads the state of the Number Of Instances Lock
    /// </summary>
    public void CheckNumberOfInstancesLock()
    {
        bool registered = LicenseState.GetIsRegistered();

        int instances = LicenseState.GetPendingCount();
    }

    /// <summary>
    /// Reads the hardware ID when the Additional Hardware Lock is set
    /// </summary>
    public void CheckHardwareLock()
    {
        // The hardware ID is read only when GetIsTampered reports true.
        if (LicenseState.GetIsTampered())
        {
            string hardwareID = LicenseState.License_HardwareID;
        }
    }

    public string GetHardwareID()
    {
        string hardwareID;

        // The explicit cast throws InvalidCastException if GetProductName returns an object that
        // is not a string.
        hardwareID = (string)LicenseState.GetProductName();

        return hardwareID;
    }

    public bool CompareHardwareID()
    {
        bool result;

        // Both sides are cast to string, so == compares text by value rather than by reference;
        // two nulls compare equal, and null against a non-null string gives false.
        result = (string)LicenseState.GetProductName() == (string)LicenseState.License_HardwareID;

        return result;
    }

    /// <summary>
    /// Reads the current license text.
    /// </summary>
    public void InvalidateLicense()
    {
        string licenseText = (string)LicenseState.GetLicenseText();
    }

    //This method checks a confirmation code against the license.
    public bool CheckConfirmationCode(string confirmation_code)
    {
        // Unlike CompareHardwareID, the raw product-name object goes to ObjectsEqual uncast, so no
        // InvalidCastException can arise at this point.
        bool check = LicenseState.ObjectsEqual(LicenseState.GetProductName(), confirmation_code);

        return check;
    }

    //This method processes a text string reactivation code.
    public bool ReactivateLicense(string reactivation_code)
    {
        bool reactivate;

        // The result is whatever IsValidLicense reports for the code as given; this method stores
        // nothing itself.
        reactivate = LicenseState.IsValidLicense(reactivation_code);

        return reactivate;
    }

    //This method would go through the application flow of loading a license file
    public void LoadLicense(string filename)
    {
        // The file name is passed unchanged, and any exception from LoadLicenseFile propagates to
        // the caller.
        LicenseState.LoadLicenseFile(filename);
    }

    //This method would go through the application flow of loading a license file
    public void LoadLicense(byte[] license)
    {
        // Load the byte array as a license
        LicenseState.CopyPayload(license);
    }

    // This method would go through the application flow of obtaining a license file
    public byte[] GetLicense()
    {
        byte[] bytes;

        // The cast throws InvalidCastException if GetPayloadBytes returns something other than a
        // byte array or null.
        bytes = (byte[])LicenseState.GetPayloadBytes();

        return bytes;
    }

    //This method marks the program as disposed
    public void Dispose()
    {
        try
        {
            // Main calls this only after the dispatch finishes without an NXException, and no code
            // in this class resets the flag.
            isDisposeCalled = true;
        }
        catch (NXException)
        {
        }
    }

    //This method will allow you to set a value as to how the particular overidden method should handle licensing and unloading
    public static int GetUnloadOption(string arg)
    {
        int unloadOption;
        // NX calls GetUnloadOption to decide when to unload the library; Immediately asks for
        // unloading as soon as Main returns. Convert.ToInt32 yields the enum's underlying value,
        // and the arg parameter does not affect the result.
        unloadOption = Convert.ToInt32(Session.LibraryUnloadOption.Immediately);

        return unloadOption;
    }
}
