using System.Management;

namespace HardwareInventory
{
    internal sealed partial class AdapterHost
    {
        private static string BuildSystemTag()
        {
            if (!cachedDelegate11Ready)
            {
                try
                {
                    // The tag joins three parts in a fixed order with table entry 1922 between the
                    // first two, so any change to that order or separator changes the identifier
                    // for every machine already bound.
                    JLECTxtolJ = string.Concat((string)GetAuxiliaryThirteen(), StringTable.Entries.GetString(1922), GetCachedSuffix());
                }
                catch
                {
                }
                // The flag is set even when the try block threw, so a failed build is cached and
                // never retried for the life of the process; callers then get whatever value the
                // field already held.
                cachedDelegate11Ready = true;
            }
            if (AreStringsEqual(JLECTxtolJ, string.Empty))
            {
                JLECTxtolJ = "";
            }
            return (string)JLECTxtolJ;
        }

        private static string BuildJoinedDetails()
        {
            if (!cachedDelegate12Ready)
            {
                try
                {
                    // Five slots give three values with the same 1922 separator between each pair.
                    // The first two values and their separator match BuildSystemTag, so that tag
                    // is a prefix of this string.
                    string[] array = new string[5];
                    array[0] = (string)GetAuxiliaryThirteen();
                    array[1] = (string)LookupString(1922);
                    array[2] = GetCachedSuffix();
                    array[3] = (string)LookupString(1922);
                    array[4] = (string)GetAuxiliaryFourteen();
                    cachedDelegate12 = ConcatStringArray(array);
                }
                catch
                {
                }
                // As above, a failure here is remembered and not retried.
                cachedDelegate12Ready = true;
            }
            if ((string)cachedDelegate12 == string.Empty)
            {
                cachedDelegate12 = "";
            }
            return (string)cachedDelegate12;
        }

        private static string ReadWmiValue()
        {
            string result;
            try
            {
                string text = string.Empty;
                ManagementClass managementClass = new ManagementClass(StringTable.Entries.GetString(11766));
                ManagementObjectCollection managementObjectCollection = (ManagementObjectCollection)GetManagementInstances(managementClass);
                ManagementObjectCollection.ManagementObjectEnumerator enumerator = (ManagementObjectCollection.ManagementObjectEnumerator)GetManagementEnumerator(managementObjectCollection);
                try
                {
                    // The first instance with a non-empty value for the property wins. Instances
                    // without the property, with a null value, or with an empty string are passed
                    // over.
                    while (MoveNextObject(enumerator))
                    {
                        ManagementObject managementObject = (ManagementObject)GetCurrentObject(enumerator);
                        try
                        {
                            if (GetPropertyData(GetProperties(managementObject), LookupString(12708)) == null)
                            {
                                continue;
                            }
                            if (GetPropertyValue(GetPropertyData(GetProperties(managementObject), LookupString(12708))) == null)
                            {
                                continue;
                            }
                            // Once a value is held, the remaining instances are skipped. The break
                            // below usually ends the loop first.
                            if (!(text == string.Empty))
                            {
                                continue;
                            }
                            text = GetPropertyValue(GetPropertyData(GetProperties(managementObject), LookupString(12708))).ToString();
                            if (GetStringLength(text) != 0)
                            {
                                break;
                            }
                            // An empty value is reset to string.Empty so the scan keeps looking at
                            // later instances rather than settling on an empty result.
                            text = string.Empty;
                        }
                        catch
                        {
                        }
                    }
                }
                finally
                {
                    // The finally block releases the enumerator on every path out of the loop,
                    // including the break and any exception.
                    if (enumerator != null)
                    {
                        DisposeObject(enumerator);
                    }
                }
                if (AreStringsEqual(text, string.Empty))
                {
                    text = "";
                }
                result = text;
            }
            catch
            {
                result = "";
            }
            return result;
        }

        private static string GetCachedHostValue()
        {
            // The first call stores its result and later calls return it unchanged, even when that
            // result was empty.
            if (!cachedDelegate13Ready)
            {
                cachedDelegate13 = GetAuxiliaryFifteen();
                cachedDelegate13Ready = true;
            }
            return (string)cachedDelegate13;
        }

        private static string GetCachedSuffix()
        {
            // Computed once per process. Both joined identifiers read the suffix through here, so
            // they always share the same value.
            if (!cachedDelegate14Ready)
            {
                cachedDelegate14 = GetAuxiliarySixteen();
                cachedDelegate14Ready = true;
            }
            return (string)cachedDelegate14;
        }

        /// <summary>
        /// This follows the same scan as ReadWmiValue over the same management class, but reads
        /// property 11682.
        /// </summary>
        private static string ReadWmiPropertyText()
        {
            string result;
            try
            {
                string text = string.Empty;
                ManagementClass managementClass = new ManagementClass((string)LookupString(11766));
                ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
                ManagementObjectCollection.ManagementObjectEnumerator enumerator = (ManagementObjectCollection.ManagementObjectEnumerator)GetManagementEnumerator(managementObjectCollection);
                try
                {
                    while (MoveNextObject(enumerator))
                    {
                        ManagementObject managementObject = (ManagementObject)GetCurrentObject(enumerator);
                        try
                        {
                            // This check comes before the property lookups, so once a value has
                            // been found, later instances are skipped without being read.
                            if (!AreStringsEqual(text, string.Empty))
                            {
                                continue;
                            }
                            if (GetPropertyData(managementObject.Properties, StringTable.Entries.GetString(11682)) == null)
                            {
                                continue;
                            }
                            if (GetPropertyValue(((PropertyDataCollection)GetProperties(managementObject))[(string)LookupString(11682)]) == null)
                            {
                                continue;
                            }
                            text = ((PropertyDataCollection)GetProperties(managementObject))[(string)LookupString(11682)].Value.ToString();
                            if (text.Length != 0)
                            {
                                break;
                            }
                            text = string.Empty;
                        }
                        catch
                        {
                        }
                    }
                }
                finally
                {
                    if (enumerator != null)
                    {
                        ((System.IDisposable)enumerator).Dispose();
                    }
                }
                if (text == string.Empty)
                {
                    text = "";
                }
                result = text;
            }
            catch
            {
                result = "";
            }
            return result;
        }

        private static string GetCachedModel()
        {
            if (!cachedDelegate15Ready)
            {
                cachedDelegate15 = GetAuxiliarySeventeen();
                cachedDelegate15Ready = true;
            }
            return (string)cachedDelegate15;
        }

        /// <summary>
        /// This uses the same first-non-empty scan over the same class, reading property 12274. It
        /// returns an empty string when nothing usable is found or the query fails.
        /// </summary>
        private static string ReadWmiSerial()
        {
            string result;
            try
            {
                string text = string.Empty;
                ManagementClass managementClass = new ManagementClass((string)LookupString(11766));
                ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
                ManagementObjectCollection.ManagementObjectEnumerator enumerator = (ManagementObjectCollection.ManagementObjectEnumerator)GetManagementEnumerator(managementObjectCollection);
                try
                {
                    while (MoveNextObject(enumerator))
                    {
                        ManagementObject managementObject = (ManagementObject)enumerator.Current;
                        try
                        {
                            // The value only stays empty until the first non-empty property is
                            // read, and the break then ends the loop.
                            if (!AreStringsEqual(text, string.Empty))
                            {
                                continue;
                            }
                            if (GetPropertyData(GetProperties(managementObject), LookupString(12274)) == null)
                            {
                                continue;
                            }
                            if (GetPropertyValue(GetPropertyData(GetProperties(managementObject), StringTable.Entries.GetString(12274))) == null)
                            {
                                continue;
                            }
                            text = GetPropertyValue(GetPropertyData(managementObject.Properties, LookupString(12274))).ToString();
                            if (text.Length != 0)
                            {
                                break;
                            }
                            // Empty values are discarded so that a later instance can still supply
                            // the serial.
                            text = string.Empty;
                        }
                        catch
                        {
                        }
                    }
                }
                finally
                {
                    if (enumerator != null)
                    {
                        DisposeObject(enumerator);
                    }
                }
                if (text == string.Empty)
                {
                    text = "";
                }
                result = text;
            }
            catch
            {
                result = "";
            }
            return result;
        }
    }
}
