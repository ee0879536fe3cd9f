using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace HardwareInventory
{
  internal sealed partial class AdapterHost
  {
    internal sealed partial class CacheStore
    {
      public static byte[] ComputeCrc32(object data)
      {
        // The lookup table must be built before any checksum is computed. Calling this first fails
        // instead of silently using an empty table.
        if (!CacheStore.tableReady)
          throw new InvalidOperationException((string) CacheStore.LookupString(13556));
        uint[] table = (uint[]) CacheStore.crcTable;
        uint num1 = (uint) ((Array) data).Length;
        // The running value starts with all bits set and is inverted again on return. An empty
        // input therefore yields 0, because the loop body never runs.
        uint num2 = uint.MaxValue;
        for (uint index = 0; index < num1; ++index)
          num2 = num2 >> 8 ^ table[(int) ((byte[]) data)[index] ^ (int) num2 & (int) byte.MaxValue];
        // The result is four bytes in the machine's byte order as given by BitConverter, which is
        // little-endian on Windows, not a hex string.
        return (byte[]) CacheStore.UIntToBytes(num2 ^ uint.MaxValue);
      }

      public static byte[] GetAsciiBytes(object text)
      {
        return CacheStore.EncodeText(text, CacheStore.GetAsciiEncoding());
      }

      public static string ToHexString(object text)
      {
        string str = "";
        // The bytes formatted here are the four CRC bytes of the text, not the text's own bytes.
        // The result is always eight hex digits when each byte is written as two digits.
        byte[] bytes = (byte[]) CacheStore.EncodeWith(text, (object) Encoding.ASCII);
        int index;
        for (index = 0; index < bytes.Length; ++index)
        {
          str = (string) CacheStore.ConcatStrings((object) str, (object) bytes[index].ToString((string) StringTable.Entries.cCl7oumwfb(12018)));
        }
        return str;
      }

      public static byte[] EncodeText(object text, object encoding)
      {
        byte[] bytes = (byte[]) CacheStore.GetBytesFromEncoding(encoding, text);
        // Text is first encoded to bytes and then checksummed, so the same string can give
        // different CRCs under different encodings.
        return (byte[]) CacheStore.ComputeCrc((object) bytes);
      }

      internal static void InitializeCore()
      {
        StringTable.Entries.tmZ7eFaeQH();
      }

      internal static void InitializeDependencies()
      {
        ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
      }

      internal static bool IsInstanceMissing() => CacheStore.HelperInstance == null;

      internal static AdapterHost.CacheStore GetInstance() => (AdapterHost.CacheStore) CacheStore.HelperInstance;

      internal static void InitializeTables()
      {
        StringTable.Entries.xy17n3DDMt();
      }

      internal static object IntToBytes(int value) => (object) BitConverter.GetBytes(value);

      internal static uint ReadUInt32(object bytes, int startIndex) => BitConverter.ToUInt32((byte[]) bytes, startIndex);

      internal static void ReportValue(uint value) => CacheStore.SetPolynomial(value);

      internal static object LookupString(int id) => StringTable.Entries.cCl7oumwfb(id);

      internal static object UIntToBytes(uint value) => (object) BitConverter.GetBytes(value);

      internal static object GetAsciiEncoding() => (object) Encoding.ASCII;

      internal static object EncodeWith(object text, object encoding) => (object) CacheStore.EncodeText(text, encoding);

      internal static object ConcatStrings(object first, object second) => (object) ((string) first + (string) second);

      internal static object GetBytesFromEncoding(object encoding, object text) => (object) ((Encoding) encoding).GetBytes((string) text);

      internal static object ComputeCrc(object data) => (object) CacheStore.ComputeCrc32(data);
    }

    internal sealed class ParameterMap
    {
      private object entries;
      internal static object MapInstance;

      public ParameterMap(string[] args)
      {
        ParameterMap.InitializeCore();
        ParameterMap.InitializeDependencies();
        this.entries = (object) new Hashtable();
        Regex splitter = new Regex((string) StringTable.Entries.cCl7oumwfb(13726), RegexOptions.Compiled);
        Regex remover = new Regex((string) ParameterMap.LookupString(13758), RegexOptions.Compiled);
        string parameter = (string) null;
        foreach (string text in args)
        {
          // Each argument is split into at most three parts by the splitter pattern. The part
          // count then decides how the argument is handled.
          string[] parts = (string[]) ParameterMap.SplitByRegex((object) splitter, (object) text, 3);
          switch (parts.Length)
          {
            // A single part is a bare value. It belongs to the pending parameter name, if there is
            // one, and is dropped otherwise.
            case 1:
              if (parameter != null)
              {
                // The first value seen for a name wins. Later occurrences of the same name are
                // ignored instead of throwing from Hashtable.Add.
                if (!ParameterMap.ContainsKey(this.entries, (object) parameter))
                {
                  parts[0] = (string) ParameterMap.ReplaceWithRegex((object) remover, (object) parts[0], ParameterMap.LookupString(13796));
                  ParameterMap.AddEntry(this.entries, (object) parameter, (object) parts[0]);
                }
                parameter = (string) null;
              }
              break;
            // Two parts mean a name with no value attached. A still-pending earlier name is closed
            // with the default value before this name becomes pending.
            case 2:
              if (parameter != null && !ParameterMap.ContainsKey(this.entries, (object) parameter))
                ParameterMap.AddEntry(this.entries, (object) parameter, ParameterMap.LookupString(13804));
              parameter = parts[1];
              break;
            // Three parts carry a name and a value in one argument, so nothing is left pending
            // afterwards.
            case 3:
              if (parameter != null && !ParameterMap.ContainsKey(this.entries, (object) parameter))
                ParameterMap.AddEntry(this.entries, (object) parameter, ParameterMap.LookupString(13804));
              parameter = parts[1];
              if (!ParameterMap.ContainsKey(this.entries, (object) parameter))
              {
                parts[2] = (string) ParameterMap.ReplaceWithRegex((object) remover, (object) parts[2], ParameterMap.LookupString(13796));
                ParameterMap.AddEntry(this.entries, (object) parameter, (object) parts[2]);
              }
              parameter = (string) null;
              break;
          }
        }
        // A name at the very end of the list with no following value still gets recorded with the
        // default value.
        if (parameter != null && !ParameterMap.ContainsKey(this.entries, (object) parameter))
          ParameterMap.AddEntry(this.entries, (object) parameter, ParameterMap.LookupString(13804));
      }

      /// <summary>
      /// Lookups of names that were never given return null, since the Hashtable indexer returns
      /// null for absent keys.
      /// </summary>
      public string this[string key] => (string) ParameterMap.GetValue(this.entries, (object) key);

      static ParameterMap()
      {
        ParameterMap.InitializeTables();
        ParameterMap.InitializeCore();
        LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j();
      }

      internal static void InitializeCore()
      {
        StringTable.Entries.tmZ7eFaeQH();
      }

      internal static void InitializeDependencies()
      {
        ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
      }

      internal static object LookupString(int id) => StringTable.Entries.cCl7oumwfb(id);

      internal static object SplitByRegex(object regex, object input, int count) => (object) ((Regex) regex).Split((string) input, count);

      internal static bool ContainsKey(object table, object key) => ((Hashtable) table).Contains(key);

      internal static object ReplaceWithRegex(object regex, object input, object replacement) => (object) ((Regex) regex).Replace((string) input, (string) replacement);

      internal static void AddEntry(object table, object key, object value) => ((Hashtable) table).Add(key, value);

      internal static bool IsInstanceMissing() => ParameterMap.MapInstance == null;

      internal static AdapterHost.ParameterMap GetInstance() => (AdapterHost.ParameterMap) ParameterMap.MapInstance;

      internal static object GetValue(object table, object key) => ((Hashtable) table)[key];

      internal static void InitializeTables()
      {
        StringTable.Entries.xy17n3DDMt();
      }
    }

    internal sealed partial class ContentWriter
    {
      private object recordStore;
      private object sections;
      internal static object DefaultInstance;

      public ContentWriter(TextReader reader)
        : this(reader, AdapterHost.ReadOptions.None)
      {
        PAjgkWbn41RIa07IuqRJ();
        ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
      }

      public ContentWriter(TextReader reader, AdapterHost.ReadOptions options)
      {
        PAjgkWbn41RIa07IuqRJ();
        p72OYUbnf9EZOr2WOrNP();
        this.recordStore = (object) new AdapterHost.ElementList();
        this.sections = (object) new ArrayList();
        // Parsing happens in the constructor, so a malformed reader fails during construction.
        this.AddRecord(xNMYZyieHX(reader, options));
      }

      public ContentWriter(AdapterHost.RecordSource source)
      {
        PAjgkWbn41RIa07IuqRJ();
        p72OYUbnf9EZOr2WOrNP();
        this.recordStore = (object) new AdapterHost.ElementList();
        this.sections = (object) new ArrayList();
        this.AddRecord(source);
      }

      public ContentWriter()
      {
        PAjgkWbn41RIa07IuqRJ();
        p72OYUbnf9EZOr2WOrNP();
        this.recordStore = (object) new AdapterHost.ElementList();
        this.sections = (object) new ArrayList();
      }

      public AdapterHost.ElementList Records() => (AdapterHost.ElementList) this.recordStore;

      public void WriteTo(TextWriter writer)
      {
        AdapterHost.KeyValueWriter output = new AdapterHost.KeyValueWriter(writer);
        // Comments that came before the first section are written first, ahead of every section,
        // so they stay at the top of the output.
        IEnumerator enumerator = (IEnumerator) r6mlDIbnWoC7O3qKhfE0(this.sections);
        try
        {
          while (egy9Phbnex0G5WuwgMwb(enumerator))
          {
            string comment = (string) pGVBtebnTsIXjTdj9NSw(enumerator);
            z2DyI5bn3v0ybEofOKdD(output, comment);
          }
        }
        finally
        {
          IDisposable disposable = (object) enumerator as IDisposable;
          if (disposable != null)
            jmoZCPbn6jt6fQyj9l86(disposable);
        }
        for (int sectionIndex = 0; sectionIndex < PDGvcGbnON4A6Hr2FxvR(this.recordStore); ++sectionIndex)
        {
          AdapterHost.DynamicInvoker section = ((AdapterHost.ElementList) this.recordStore).P7ahfMV7wi(sectionIndex);
          Kgrs0jbns48RNSLDDwC2(output, A4xtPYbnAVJTNUthXgXs(section), dDk0gAbnMoUFWtS07EuS(section));
          int itemIndex = 0;
          while (itemIndex < iYOQ4bbniesbxAim9YsL(section))
          {
            AdapterHost.Section item = (AdapterHost.Section) ho66iNbnIB60lsX4OlIo(section, itemIndex);
            // Only key and comment items are written. Items of any other kind are skipped
            // silently.
            switch (wyfY1ebnN0bTNgixF7RL(item))
            {
              case AdapterHost.ItemKind.Key:
                aiA7OLbnDoleMptnudCU(output, item.Name, hcqmXCbnRnX43TjdS8xe(item), B6K12bbnBljjfjtPsxJK(item));
                break;
              case AdapterHost.ItemKind.Comment:
                output.WriteItem(item.GX08GbLDCb());
                break;
            }
            ++itemIndex;
          }
        }
        // The writer is finished only after all sections have been emitted.
        Kdlnsabnr2rgMM1cgmwk(output);
      }

      public void SaveToFile(string path)
      {
        // The stream is closed only if WriteTo returns normally. An exception during writing
        // leaves the file handle open until finalization.
        StreamWriter writer = new StreamWriter(path);
        this.WriteTo((TextWriter) writer);
        bLt4nabnExKmZbuL9HTF(writer);
      }

      private void AddRecord(AdapterHost.RecordSource source)
      {
        DDDOhybnuA4GYRjjbB9m(source, false);
        // This flag tracks whether any section header has been read yet. Until one has, comments
        // go to the top-level list rather than to a section.
        bool flag = false;
        AdapterHost.DynamicInvoker current = (AdapterHost.DynamicInvoker) null;
        while (K2BaFQbnXWUVCdjyUU8F(source))
        {
          switch (h9vBtGbnpAvqVMWAb0hb(source))
          {
            case AdapterHost.ItemKind.Section:
              flag = true;
              // A section name that repeats replaces the earlier section, so only the last
              // occurrence of a section survives.
              if (AAAS8tbnFOj6BfdtwDRh(this.recordStore, source.Name) != null)
                hT0L4nbnvxx0D92udO46(this.recordStore, source.Name);
              current = new AdapterHost.DynamicInvoker(source.Name, (string) Wi59WGbnqxh1C9Wcn1Pm(source));
              VtpejUbnt2yMGtqJBlr0(this.recordStore, current);
              break;
            case AdapterHost.ItemKind.Key:
              // A key line that appears before any section header finds current still null and
              // throws.
              current.MJuWRqVvO5((string) V1PvZVbnwo2u556TFbva(source), (string) oZIQlLbn9yWyEst3fWdK(source), (string) Wi59WGbnqxh1C9Wcn1Pm(source));
              break;
            case AdapterHost.ItemKind.Comment:
              if (flag)
                current.GQNWHb9ne0((string) Wi59WGbnqxh1C9Wcn1Pm(source));
              else
                nigesibnYsyx2ZETOSXJ(this.sections, Wi59WGbnqxh1C9Wcn1Pm(source));
              break;
          }
        }
        // The source is released after the whole input has been consumed.
        source.lpOYfVySKs();
      }
    }
  }
}
