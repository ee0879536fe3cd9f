using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

using AppBootstrap;
using HardwareInventory;

namespace Licensing
{
    internal partial class AppLicenseProvider : System.ComponentModel.LicenseProvider
    {
        /// <summary>
        /// Each helper casts its object arguments to the concrete type and forwards the call
        /// unchanged. A wrong runtime type throws InvalidCastException at the cast.
        /// </summary>
        internal static int AddToList(object list, object item) => ((ArrayList)list).Add(item);
        internal static object GetDomainSetupInfo(object domain) => ((AppDomain)domain).SetupInformation;
        internal static object GetPrivateBinPath(object setup) => ((AppDomainSetup)setup).PrivateBinPath;
        internal static object GetDomainData(object domain, object name) => ((AppDomain)domain).GetData((string)name);
        internal static object GetListItem(object list, int index) => ((ArrayList)list)[index];
        internal static int GetListCount(object list) => ((ArrayList)list).Count;
        internal static object GetDirectoryName(object path)
        {
            return System.IO.Path.GetDirectoryName((string)path);
        }
        internal static object GetAssemblyLocation(object assembly) => ((Assembly)assembly).Location;
        internal static bool StringStartsWith(object text, object value) => ((string)text).StartsWith((string)value);
        internal static int StringIndexOf(object text, object value) => ((string)text).IndexOf((string)value);
        internal static object SubstringRange(object text, int start, int length) => ((string)text).Substring(start, length);
        internal static object ReplaceString(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);
        /// <summary>
        /// The value must name a member of enumType. Enum.Parse throws for null, empty or unknown
        /// names.
        /// </summary>
        internal static object ParseEnum(Type enumType, object value, bool ignoreCase)
        {
            return Enum.Parse(enumType, (string)value, ignoreCase);
        }
        internal static object SubstringFrom(object text, int start) => ((string)text).Substring(start);
        internal static int StringLastIndexOf(object text, object value) => ((string)text).LastIndexOf((string)value);
        internal static void DisposeTimer(object timer) => ((System.Threading.Timer)timer).Dispose();
        internal static void InvokeHostSetup()
        {
            AdapterHost.CacheStore.ReportPolynomial();
        }
        internal static object GetHostValue(object holder) => ((AdapterHost.KeyHolder)holder).Key;
        internal static object ResolveHostObject(object value)
        {
            return AdapterHost.ExtractPayloadString(value);
        }
        internal static object ConcatStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }
        internal static object OpenRegistrySubKeyWritable(object key, object name, bool writable) => ((RegistryKey)key).OpenSubKey((string)name, writable);
        internal static object GetHostResource(object value)
        {
            return AdapterHost.CacheStore.ToHexString(value);
        }
        internal static object ToBase64String(object bytes)
        {
            return Convert.ToBase64String((byte[])bytes);
        }
        internal static void SetKey(object holder, object key) => ((AdapterHost.KeyHolder)holder).Key = (byte[])key;
        /// <summary>
        /// The random argument must be an XorShiftRandom. The result is in 0..maxValue-1, or 0 when
        /// maxValue is 0.
        /// </summary>
        internal static int GetRandomInt(object random, int maxValue) => ((AppLicenseProvider.XorShiftRandom)random).NextIntBelow(maxValue);
        internal static object GetRegistrySubKeyNames(object key) => ((RegistryKey)key).GetSubKeyNames();
        internal static object GetHostDefault()
        {
            return AdapterHost.ColorCodec.ComputeHardwareId();
        }
        internal static object ConcatAll(object parts)
        {
            return string.Concat((string[])parts);
        }
        internal static bool FileExists(object path)
        {
            return System.IO.File.Exists((string)path);
        }
        internal static object GetHostInfo(object value)
        {
            return AdapterHost.ComputeSha256Hex(value);
        }
        internal static object GetRegistryValue(object key, object name) => ((RegistryKey)key).GetValue((string)name);
        internal static object GetHostValueOf(object value)
        {
            return AdapterHost.StringToBytes(value);
        }
        internal static void SetRegistryValue(object key, object name, object value) => ((RegistryKey)key).SetValue((string)name, value);
        internal static DateTime GetHostTime(object value)
        {
            return AdapterHost.DecodeDate(value);
        }
        internal static object GetHostCopy(object value)
        {
            return AdapterHost.DecryptToHexString(value);
        }
        /// <summary>
        /// Convert.ToInt32 returns 0 for a null string and throws FormatException or
        /// OverflowException for text that is not a valid int.
        /// </summary>
        internal static int ToInt(object text)
        {
            return Convert.ToInt32((string)text);
        }
        internal static int AbsoluteValue(int value)
        {
            // Math.Abs throws OverflowException for int.MinValue.
            return Math.Abs(value);
        }
        internal static decimal IntToDecimal(int value)
        {
            return (decimal)value;
        }
        internal static int DecimalToInt(decimal value)
        {
            // The cast truncates toward zero and throws OverflowException when the value is
            // outside the int range.
            return (int)value;
        }
        internal static bool DecimalGreaterThan(decimal left, decimal right)
        {
            return left > right;
        }
        internal static object ToHostDate(DateTime date)
        {
            return AdapterHost.EncodeDate(date);
        }
        internal static object CreateRegistrySubKey(object key, object name) => ((RegistryKey)key).CreateSubKey((string)name);
        internal static object OpenRegistrySubKey(object key, object name) => ((RegistryKey)key).OpenSubKey((string)name);
        internal static int GetRegistryValueCount(object key) => ((RegistryKey)key).ValueCount;
        internal static object GetRegistryValueNames(object key) => ((RegistryKey)key).GetValueNames();
        internal static void CloseRegistryKey(object key) => ((RegistryKey)key).Close();
        internal static int CompareDates(DateTime first, DateTime second)
        {
            return DateTime.Compare(first, second);
        }
        internal static object GetCurrentProcess()
        {
            return Process.GetCurrentProcess();
        }
        internal static object GetProcessName(object process) => ((Process)process).ProcessName;
        internal static object GetProcessesByName(object name)
        {
            return Process.GetProcessesByName((string)name);
        }
        internal static object FromBase64String(object text)
        {
            return Convert.FromBase64String((string)text);
        }
        internal static void CloseForm(object form) => ((Form)form).Close();
        internal static object InvokeConstructor(object constructor, object arguments) => ((ConstructorInfo)constructor).Invoke((object[])arguments);
        internal static void SetHostFlag(bool value)
        {
            LicenseState.SetActivated(value);
        }
        internal static object BuildHostState(bool first, bool second, bool third, bool fourth)
        {
            return AdapterHost.ColorCodec.GetDefaultKey(first, second, third, fourth);
        }
        internal static void RegisterHostObject(object value)
        {
            LicenseState.SetProductName(value);
        }
        internal static void SetHardwareId(object value)
        {
            LicenseState.License_HardwareID = (string)value;
        }
        internal static object GetHardwareId()
        {
            return LicenseState.GetHardwareId();
        }
        internal static void ClearSortedList(object list) => ((SortedList)list).Clear();
        internal static object GetHashtableEnumerator(object table) => ((Hashtable)table).GetEnumerator();
        internal static object GetEnumeratorKey(object enumerator) => ((IDictionaryEnumerator)enumerator).Key;
        internal static object GetEnumeratorValue(object enumerator) => ((IDictionaryEnumerator)enumerator).Value;
        internal static bool MoveNextEnumerator(object enumerator) => ((IEnumerator)enumerator).MoveNext();
        /// <summary>
        /// The caller must hold the lock on lockObject. Otherwise Monitor.Exit throws
        /// SynchronizationLockException.
        /// </summary>
        internal static void ExitMonitor(object lockObject)
        {
            Monitor.Exit(lockObject);
        }
        internal static void SetHostOption(bool value)
        {
            LicenseState.SetChecksPassed(value);
        }
        internal static void SetHostInt(int value)
        {
            LicenseState.SetFailureCount(value);
        }
        internal static void SetHostMode(LicenseLimits.HostMode mode)
        {
            LicenseState.SetTrialPeriod(mode);
        }
        internal static void SetHostLevel(int value)
        {
            LicenseState.SetRetryCount(value);
        }
        internal static void SetHostActive(bool value)
        {
            LicenseState.SetIsTampered(value);
        }
        internal static void SetHostVisible(bool value)
        {
            LicenseState.SetHasLicense(value);
        }
        internal static void SetHostDate(DateTime date)
        {
            LicenseState.SetStartedAt(date);
        }
        internal static void SetHostReady(bool value)
        {
            LicenseState.SetLicenseExpired(value);
        }
        internal static void SetHostCount(int value)
        {
            LicenseState.SetLoadStage(value);
        }
        internal static void SetHostTimeout(int value)
        {
            LicenseState.SetGraceDays(value);
        }
        internal static void SetHostLogging(bool value)
        {
            LicenseState.SetIsRegistered(value);
        }
        internal static void SetHostRetries(int value)
        {
            LicenseState.SetPendingCount(value);
        }
        internal static void SetHostItem(object value)
        {
            LicenseState.SetPayloadBytes(value);
        }
        internal static object TrimString(object text) => ((string)text).Trim();
        internal static object ToUpperString(object text) => ((string)text).ToUpper();
        internal static object GetFullPath(object path)
        {
            return System.IO.Path.GetFullPath((string)path);
        }
        internal static object GetFileNameOnly(object path)
        {
            return System.IO.Path.GetFileName((string)path);
        }
        internal static object StartProcess(object fileName)
        {
            return Process.Start((string)fileName);
        }
        internal static object StartProcessWithArgs(object fileName, object arguments)
        {
            return Process.Start((string)fileName, (string)arguments);
        }
        internal static bool ReturnTrue() => true;
        internal static object ReturnNull() => null;

        /// <summary>
        /// This is a fast, non-cryptographic generator with 128 bits of state. Its sequence is
        /// fully determined by the seed.
        /// </summary>
        internal sealed class XorShiftRandom
        {
            private uint stateA;
            private uint stateB;
            private uint stateC;
            private uint stateD;
            private uint stateE;
            private int bitsRemaining;

            /// <summary>
            /// Without a seed, the generator is seeded from Environment.TickCount. Instances
            /// created within the same tick produce identical sequences.
            /// </summary>
            public XorShiftRandom()
            {
                ConfigurationHost.ModuleInitializer.Initialize();
                // Setting bitsRemaining to 32 forces the first NextBool call to draw a new output,
                // because stateE has not been filled yet.
                bitsRemaining = 32;
                Reseed(GetTickCount());
            }

            public XorShiftRandom(int seed)
            {
                EnsureLoaded();
                bitsRemaining = 32;
                Reseed(seed);
            }

            /// <summary>
            /// Only stateA takes the seed, and the other three words are fixed, so equal seeds give
            /// equal sequences. Reseeding does not reset bitsRemaining, so buffered NextBool bits
            /// from before the reseed are still returned.
            /// </summary>
            public void Reseed(int seed)
            {
                stateA = (uint)seed;
                stateB = 842502087u;
                stateC = 3579807591u;
                stateD = 273326509u;
            }

            public uint NextUInt()
            {
                // This is the xorshift128 step. The oldest word is mixed and the words shift down
                // one place, and the new stateD is both the stored state and the output.
                uint t = stateA ^ stateA << 11;
                stateA = stateB;
                stateB = stateC;
                stateC = stateD;
                return stateD = stateD ^ stateD >> 19 ^ (t ^ t >> 8);
            }

            public int NextInt()
            {
                uint t = stateA ^ stateA << 11;
                stateA = stateB;
                stateB = stateC;
                stateC = stateD;
                // The sign bit is masked off, so the result is always in 0..int.MaxValue.
                return int.MaxValue & (int)(stateD = stateD ^ stateD >> 19 ^ (t ^ t >> 8));
            }

            public int NextIntBelow(int upperBound)
            {
                // A negative bound is rejected. A zero bound is allowed and always yields 0.
                if (upperBound < 0)
                {
                    throw new ArgumentOutOfRangeException((string)GetString(25760), upperBound, (string)GetString(25784));
                }
                uint t = stateA ^ stateA << 11;
                stateA = stateB;
                stateB = stateC;
                stateC = stateD;
                // The mask clears the sign bit, leaving 0..2^31-1, and 4.656612873077393e-10 is
                // 1/2^31, so the product lies in [0, 1). Scaling by upperBound and truncating
                // gives 0..upperBound-1, and zero when upperBound is 0. Example: a masked value of
                // 2^30 with upperBound 10 gives 0.5 * 10 = 5.
                return (int)(4.656612873077393e-10 * (int.MaxValue & (int)(stateD = stateD ^ stateD >> 19 ^ (t ^ t >> 8))) * upperBound);
            }

            public int NextIntInRange(int lowerBound, int upperBound)
            {
                // Equal bounds are allowed and return lowerBound.
                if (lowerBound > upperBound)
                {
                    throw new ArgumentOutOfRangeException((string)GetString(25760), upperBound, (string)GetString(25832));
                }
                uint t = stateA ^ stateA << 11;
                stateA = stateB;
                stateB = stateC;
                stateC = stateD;
                // This subtraction wraps negative only when the true span exceeds int.MaxValue.
                // Since lowerBound <= upperBound has already been checked, range >= 0 means the
                // 31-bit path below is exact enough.
                int range = upperBound - lowerBound;
                if (range >= 0)
                {
                    uint value = stateD = stateD ^ stateD >> 19 ^ (t ^ t >> 8);
                    return lowerBound + (int)(4.656612873077393e-10 * (int.MaxValue & (int)value) * range);
                }
                uint wide = stateD = stateD ^ stateD >> 19 ^ (t ^ t >> 8);
                // When upperBound - lowerBound overflows int, the difference is taken in long, and
                // the full unsigned 32-bit output is scaled by 1/2^32 (2.3283064365386963e-10) so
                // the result stays below upperBound. Example: lowerBound -2^31 and upperBound
                // 2^31-1 span 2^32-1.
                return lowerBound + (int)(2.3283064365386963e-10 * wide * ((long)upperBound - (long)lowerBound));
            }

            public double NextDouble()
            {
                uint t = stateA ^ stateA << 11;
                stateA = stateB;
                stateB = stateC;
                stateC = stateD;
                // The result is in [0, 1), built from 31 bits of the output scaled by 1/2^31.
                return 4.656612873077393e-10 * (int.MaxValue & (int)(stateD = stateD ^ stateD >> 19 ^ (t ^ t >> 8)));
            }

            public void NextBytes(byte[] buffer)
            {
                uint x = stateA;
                uint y = stateB;
                uint z = stateC;
                uint w = stateD;
                uint t;
                int i = 0;
                // Works on local copies of the state and writes four bytes per step while at least
                // four remain. Every byte of each 32-bit output is used, low byte first.
                while (i < buffer.Length - 3)
                {
                    t = x ^ x << 11;
                    x = y;
                    y = z;
                    z = w;
                    w = w ^ w >> 19 ^ (t ^ t >> 8);
                    buffer[i++] = (byte)(w & 255u);
                    buffer[i++] = (byte)((w & 65280u) >> 8);
                    buffer[i++] = (byte)((w & 16711680u) >> 16);
                    buffer[i++] = (byte)((w & 4278190080u) >> 24);
                }
                // A tail of 1 to 3 bytes takes one more full step and uses only its low bytes, so
                // the state still advances exactly once per started group of four. An empty buffer
                // leaves the state unchanged.
                if (i < buffer.Length)
                {
                    t = x ^ x << 11;
                    x = y;
                    y = z;
                    z = w;
                    w = w ^ w >> 19 ^ (t ^ t >> 8);
                    buffer[i++] = (byte)(w & 255u);
                    if (i < buffer.Length)
                    {
                        buffer[i++] = (byte)((w & 65280u) >> 8);
                        if (i < buffer.Length)
                        {
                            buffer[i++] = (byte)((w & 16711680u) >> 16);
                            if (i < buffer.Length)
                            {
                                buffer[i] = (byte)((w & 4278190080u) >> 24);
                            }
                        }
                    }
                }
                // The state is written back only at the end. The next call then continues the same
                // sequence as if the steps had run on the fields directly.
                stateA = x;
                stateB = y;
                stateC = z;
                stateD = w;
            }

            /// <summary>
            /// One 32-bit output is spent on 32 calls. stateE holds the output and is shifted right
            /// once per call, and bitsRemaining counts how many bits have been used.
            /// </summary>
            public bool NextBool()
            {
                if (bitsRemaining == 32)
                {
                    uint t = stateA ^ stateA << 11;
                    stateA = stateB;
                    stateB = stateC;
                    stateC = stateD;
                    stateD = stateD ^ stateD >> 19 ^ (t ^ t >> 8);
                    stateE = stateD;
                    // The first bit, bit 0, is returned from this call, so the count starts at 1.
                    // A fresh output is drawn when the count reaches 32 again.
                    bitsRemaining = 1;
                    return (stateE & 1u) == 1u;
                }
                bitsRemaining++;
                stateE = stateE >> 1;
                return (stateE & 1u) == 1u;
            }

            static XorShiftRandom() => InitializeStatics();

            internal static int GetTickCount()
            {
                return Environment.TickCount;
            }

            internal static void EnsureLoaded()
            {
                ConfigurationHost.ModuleInitializer.Initialize();
            }

            internal static object GetString(int id)
            {
                return Resources2.StringTable.GetString(id);
            }

            internal static void InitializeStatics()
            {
                LicenseRuntime.ModuleLoader.Load();
            }
        }

        /// <summary>
        /// The attribute makes LicenseManager.Validate consult AppLicenseProvider for this type.
        /// Validate throws LicenseException when no valid license is returned.
        /// </summary>
        [LicenseProvider(typeof(AppLicenseProvider))]
        private class LicenseCheck
        {
            private void ValidateLicense()
            {
                ValidateType(GetTypeFromHandle(Constants.TokenResolver.ResolveTypeHandle(33554778)));
            }

            public LicenseCheck()
            {
                InitializeLicenseHost();
            }

            static LicenseCheck() => InitializeLicenseStatics();

            internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
            {
                return Type.GetTypeFromHandle(handle);
            }

            internal static void ValidateType(Type type)
            {
                LicenseManager.Validate(type);
            }

            internal static void InitializeLicenseHost()
            {
                ConfigurationHost.ModuleInitializer.Initialize();
            }

            internal static void InitializeLicenseStatics()
            {
                LicenseRuntime.ModuleLoader.Load();
            }
        }
    }
}
