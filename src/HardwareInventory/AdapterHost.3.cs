/*
 * Finds an identifier string for the machine through two WMI queries and caches the first one
 * found for the life of the process. The first query's rows are filtered, and a usable value on
 * any remaining row is returned at once. Rows without one contribute a key, and those keys are
 * then matched against the rows of a second query to find a fallback value.
 */
using System;
using System.Collections;
using System.Management;

namespace HardwareInventory
{
  internal sealed partial class AdapterHost
  {
    private static string ReadDeviceIdentifier()
    {
      // Once the flag is set, later calls return the stored value without querying again. The flag
      // is set before any query runs, so a failed search is not retried.
      if (AdapterHost.cachedDelegate03Ready)
        return (string) AdapterHost.cachedDelegate03;
      AdapterHost.cachedDelegate03Ready = true;
      try
      {
        ArrayList al = new ArrayList();
        ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(LookupString(12158));
        ManagementObjectCollection.ManagementObjectEnumerator enumerator = managementObjectSearcher.Get().GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            ManagementObject managementObject = (ManagementObject) enumerator.Current;
            // Both properties must be present: the first is the key collected for the second
            // query, and the second is the type checked next.
            if (managementObject[StringTable.Entries.GetString(12220)] == null)
              continue;
            if (managementObject[StringTable.Entries.GetString(12106)] == null)
              continue;
            string mediaType = managementObject[LookupString(12106)].ToString();
            if (mediaType == StringTable.Entries.GetString(12136) || mediaType == LookupString(12146))
              continue;
            if (managementObject[StringTable.Entries.GetString(10296)] != null && managementObject[StringTable.Entries.GetString(10296)].ToString() == LookupString(12240))
              continue;
            if (managementObject[StringTable.Entries.GetString(12274)] != null)
            {
              object obj1 = managementObject[LookupString(12274)];
              // A value is accepted only if it is non-blank after trimming and does not begin with
              // character 31. The first such row wins and ends the search.
              if (obj1 != null && obj1.ToString().Trim() != string.Empty && obj1.ToString()[0] != (char) 31)
              {
                AdapterHost.cachedDelegate03 = (object) obj1.ToString().Trim();
                return (string) AdapterHost.cachedDelegate03;
              }
            }
            // Rows with no usable value still contribute their key for the fallback pass.
            al.Add((object) managementObject[StringTable.Entries.GetString(12220)].ToString());
          }
        }
        finally
        {
          if (enumerator != null)
            enumerator.Dispose();
        }

        // This collection is fetched once and enumerated again for each collected key, in the
        // order the keys were added.
        managementObjectSearcher = new ManagementObjectSearcher(LookupString(12302));
        ManagementObjectCollection objectCollection = managementObjectSearcher.Get();
        IEnumerator enumerator1 = al.GetEnumerator();
        try
        {
          while (enumerator1.MoveNext())
          {
            string hdId1 = (string) enumerator1.Current;
            ManagementObjectCollection.ManagementObjectEnumerator objectEnumerator = objectCollection.GetEnumerator();
            try
            {
              while (objectEnumerator.MoveNext())
              {
                ManagementObject moMemory = (ManagementObject) objectEnumerator.Current;
                if (moMemory[LookupString(12372)] == null)
                  continue;
                string strMemory = moMemory[LookupString(12372)].ToString();
                if (strMemory != hdId1)
                  continue;
                if (moMemory[LookupString(12274)] == null)
                  continue;
                object obj2 = moMemory[LookupString(12274)];
                // A matching row with an empty value, or one beginning with character 31, abandons
                // this key and moves on to the next key.
                if (obj2 == null || obj2.ToString() == string.Empty || obj2.ToString()[0] == (char) 31)
                  break;
                // Removes every occurrence of the looked-up substring after trimming.
                AdapterHost.cachedDelegate03 = (object) obj2.ToString().Trim().Replace(LookupString(1780), "");
                return (string) AdapterHost.cachedDelegate03;
              }
            }
            finally
            {
              if (objectEnumerator != null)
                objectEnumerator.Dispose();
            }
          }
        }
        finally
        {
          IDisposable disposable = enumerator1 as IDisposable;
          if (disposable != null)
            disposable.Dispose();
        }
      }
      catch
      {
        // Any WMI failure stores an empty string, and the method then returns empty.
        AdapterHost.cachedDelegate03 = (object) "";
      }
      return "";
    }
  }
}
