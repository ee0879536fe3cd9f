using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Management;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;

// Members of AdapterHost that its other files call but that were defined nowhere, written from
// their callers.
namespace HardwareInventory
{
    internal sealed partial class AdapterHost
    {
        /// <summary>This class's name for the hidden string table (Resources2.StringTable).</summary>
        internal static class StringTable
        {
            internal static readonly EntryTable Entries = new EntryTable();

            internal sealed class EntryTable
            {
                internal string GetString(int key) { return Resources2.StringTable.GetString(key); }
                internal string cCl7oumwfb(int key) { return Resources2.StringTable.GetString(key); }
                internal void tmZ7eFaeQH() { Resources2.StringTable.tmZ7eFaeQH(); }
                internal void xy17n3DDMt() { Resources2.StringTable.xy17n3DDMt(); }
                internal SymmetricAlgorithm fie79NX9Pv() { return Rijndael.Create(); }
                internal byte[] ComputeDigest(byte[] data) { return MD5.Create().ComputeHash(data); }
                internal byte[] Vx47LSF3Xq(object data) { return MD5.Create().ComputeHash((byte[])data); }
            }
        }

        internal enum ItemKind { Section, Key, Comment, Empty }

        internal enum ReadOptions { None }

        internal enum WriteState { Start, Comment, Section, Closed }

        /// <summary>The key bytes a licence carries, with the RSA provider that checks it.</summary>
        internal sealed class KeyHolder
        {
            internal byte[] Key = new byte[0];
            internal object RsaProvider;
        }

        /// <summary>One item of a section: a key with its value, or a comment line.</summary>
        internal sealed class Section
        {
            internal ItemKind Kind;
            internal string Name;
            internal string Value;
            internal string Comment;

            internal Section(ItemKind kind, string name, string value, string comment)
            {
                Kind = kind;
                Name = name;
                Value = value;
                Comment = comment;
            }

            internal string GetValue() { return Value; }
            internal string GX08GbLDCb() { return Comment; }
        }

        /// <summary>A named section: its items in order, keys found by name.</summary>
        internal sealed class DynamicInvoker
        {
            internal string Name;
            internal string Comment;
            private readonly ArrayList items = new ArrayList();

            internal DynamicInvoker(string name, string comment)
            {
                Name = name;
                Comment = comment;
            }

            internal int GetCount() { return items.Count; }
            internal int GetFieldCount() { return items.Count; }
            internal Section GetField(int index) { return (Section)items[index]; }

            /// <summary>The value of the named key, or null when the section has no such key.</summary>
            internal string GetAttribute(string key)
            {
                foreach (Section item in items)
                    if (item.Kind == ItemKind.Key && item.Name == key)
                        return item.Value;
                return null;
            }

            /// <summary>Sets the named key: an existing key keeps its place, a new one is appended.</summary>
            internal void MJuWRqVvO5(string key, string value, string comment)
            {
                foreach (Section item in items)
                    if (item.Kind == ItemKind.Key && item.Name == key)
                    {
                        item.Value = value;
                        item.Comment = comment;
                        return;
                    }
                items.Add(new Section(ItemKind.Key, key, value, comment));
            }

            internal void GQNWHb9ne0(string comment) { items.Add(new Section(ItemKind.Comment, null, null, comment)); }
        }

        /// <summary>The sections of a document in order, found by name.</summary>
        internal sealed class ElementList
        {
            private readonly ArrayList sections = new ArrayList();

            internal int Count { get { return sections.Count; } }
            internal DynamicInvoker GetItem(int index) { return (DynamicInvoker)sections[index]; }
            internal DynamicInvoker P7ahfMV7wi(int index) { return GetItem(index); }

            internal DynamicInvoker GetChild(string name)
            {
                foreach (DynamicInvoker section in sections)
                    if (section.Name == name)
                        return section;
                return null;
            }

            internal void Add(DynamicInvoker section) { sections.Add(section); }
            internal void Remove(string name) { sections.Remove(GetChild(name)); }
        }
        /// <summary>
        /// Reads an INI-style text line by line: "[name]" opens a section, "name = value" is a
        /// key, a line starting with ';' is a comment, a blank line is empty.
        /// </summary>
        internal sealed class RecordSource
        {
            private TextReader reader;
            internal ItemKind Type = ItemKind.Empty;
            internal string Name = "";
            internal string Value = "";
            internal string Comment;
            /// <summary>When set, text after ';' on a key line is its comment, not part of its value.</summary>
            internal bool AcceptCommentAfterKey = true;

            internal RecordSource(TextReader reader) { this.reader = reader; }

            /// <summary>Moves to the next line; false at the end of the text.</summary>
            internal bool Read()
            {
                string line = reader.ReadLine();
                if (line == null)
                    return false;
                Name = "";
                Value = "";
                Comment = null;
                line = line.Trim();
                if (line.Length == 0)
                {
                    Type = ItemKind.Empty;
                }
                else if (line[0] == ';')
                {
                    Type = ItemKind.Comment;
                    Comment = line.Substring(1).Trim();
                }
                else if (line[0] == '[' && line.IndexOf(']') > 0)
                {
                    Type = ItemKind.Section;
                    int end = line.IndexOf(']');
                    Name = line.Substring(1, end - 1).Trim();
                    int mark = line.IndexOf(';', end);
                    if (mark >= 0)
                        Comment = line.Substring(mark + 1).Trim();
                }
                else
                {
                    Type = ItemKind.Key;
                    int eq = line.IndexOf('=');
                    if (eq < 0)
                        throw new InvalidDataException(line);
                    Name = line.Substring(0, eq).Trim();
                    Value = line.Substring(eq + 1).Trim();
                    int mark = AcceptCommentAfterKey ? Value.IndexOf(';') : -1;
                    if (mark >= 0)
                    {
                        Comment = Value.Substring(mark + 1).Trim();
                        Value = Value.Substring(0, mark).Trim();
                    }
                    if (Value.Length > 1 && Value[0] == '"' && Value[Value.Length - 1] == '"')
                        Value = Value.Substring(1, Value.Length - 2);
                }
                return true;
            }

            internal void lpOYfVySKs() { reader.Close(); }
        }

        internal sealed partial class AppSettings
        {
            internal bool UseDefaultLayout, AllowCaching, UseSecureMode, ShowPreview, EnableLogging,
                ShowHiddenFiles, AllowMultiSelect, ShowPreviewPane, IsDirty, ShowStatusBar, ShowToolbar,
                AutoSave, EnableSounds, CompressOutput, ConfirmOverwrite, ValidateInput, TrackChanges,
                ShowSplash, IsSearchCaseSensitive, UseRegex, ReadOnlyMode, WrapText, ShowLineNumbers,
                HighlightSyntax, ExpandAll, RememberPosition, UseDarkTheme, AnimateTransitions, ShowTooltips,
                ConfirmExit, AllowDrop, ShowGrid, SnapToGrid, ReloadOnChange, ShowRuler, ShowScrollbars,
                FocusOnOpen, MinimizeToTray, StartMaximized, ShowHints, UseAntialiasing, FollowLinks,
                IsLoaded, UseBackups, IsVisible, IsInteractive, UseCompactMode, CheckForUpdates, AutoIndent,
                ShowWelcome, IsConnected, ShowFooter, IsFrozen, ShowIcons, IsWrapped, IsTrusted, IsNumbered,
                IsAnimated, IsSortedAscending, IsEnabledByDefault, AllowEmpty, IsFiltered, IsLocked,
                IsDirty2, IsRunning, IsDeleted, IsDragging, IsCompressed, IsExpanded, HasHeader, HasFooter,
                IsSelected, IsHighlighted, IsLocked2, IsReadOnly2, ShowSummary;
            internal int MaxRecentItems, FontSize, Revision, PageSize, ZoomLevel, SelectedIndex, TabWidth,
                Height;
            internal object StatusText = "", TempPath = "", Domain = "", ProxyHost = "", ProxyUser = "",
                LastError = "", Subtitle = "", Header = "", Tooltip = "", Footer = "", Caption = "",
                DefaultPath = "", HelpUrl = "", CachePath = "", ConfigPath = "", ThemeName = "", Title = "",
                Notes = "", DefaultTitle = "", FooterText = "", Separator = "", WelcomeMessage = "",
                ExitMessage = "", ErrorTitle = "", WarningMessage = "", InfoMessage = "", HelpText = "",
                YdoSELW5J0 = "";
            internal DateTime CreatedAt, ModifiedAt;
            internal Licensing2.LicenseKind CurrentLayout, WindowBounds;
            internal Color HighlightColor, BackgroundColor;
            internal ArrayList LoadedFiles = new ArrayList();
            internal object OptionsTable = new Hashtable();
            internal object ByteData = new KeyHolder();
            /// <summary>The hardware report a machine-bound licence carries (a ContentWriter), if any.</summary>
            internal object Serializer;
            /// <summary>The document the settings were last read from.</summary>
            private object document;

            /// <summary>Reads a licence file: see Load(byte[], ...).</summary>
            public void Load(string path, bool allowCaching, AppSettings expected)
            {
                Load(File.ReadAllBytes(path), allowCaching, expected);
            }

            /// <summary>
            /// A licence is the settings document encrypted under the product's key (the expected
            /// settings' key); a text that does not decrypt or parse throws.
            /// </summary>
            public void Load(byte[] data, bool allowCaching, AppSettings expected)
            {
                byte[] text = new AdapterHost().DecryptWithKey(new MemoryStream(data), ((KeyHolder)expected.ByteData).Key, allowCaching);
                LoadFromBytes(text);
            }

            /// <summary>Reads the settings from the document's text (UTF-8).</summary>
            public void LoadFromBytes(byte[] data)
            {
                ContentWriter writer = new ContentWriter(new StringReader(Encoding.UTF8.GetString(data)));
                document = writer;
                Load(writer);
            }

            /// <summary>Wipes the key bytes this licence holds.</summary>
            public void ClearKeyHolder()
            {
                KeyHolder holder = (KeyHolder)ByteData;
                Array.Clear(holder.Key, 0, holder.Key.Length);
                if (holder.RsaProvider != null)
                    ((AsymmetricAlgorithm)holder.RsaProvider).Clear();
            }

            public ContentWriter BuildReport(bool a, bool b)
            {
                return document != null ? (ContentWriter)document : new ContentWriter();
            }

            public byte[] ToByteArray() { return SerializeObject(BuildReport(false, false)); }

            public static byte[] SerializeObject(ContentWriter writer)
            {
                StringWriter text = new StringWriter();
                writer.WriteTo(text);
                return Encoding.UTF8.GetBytes(text.ToString());
            }

            /// <summary>The path relative to the folder of filePath when it lies inside it.</summary>
            internal static object ResolveRelativePath(string filePath, string path)
            {
                string folder = Path.GetDirectoryName(filePath) + Path.DirectorySeparatorChar;
                return path.StartsWith(folder) ? path.Substring(folder.Length) : path;
            }

            internal static object GetText(int a) { return StringTable.Entries.cCl7oumwfb(a); }
            internal static object LookupByName(object node, object name) { return ((DynamicInvoker)node).GetAttribute((string)name); }
            internal static bool ParseBool(object a) { return Convert.ToBoolean((string)a); }
            internal static int ParseInt(object a) { return Convert.ToInt32((string)a); }
            internal static object ReplaceText(object a, object b, object c) { return ((string)a).Replace((string)b, (string)c); }
            internal static object SplitText(object a, char[] b) { return ((string)a).Split(b); }
            internal static object SplitWithOptions(object a, char[] b, StringSplitOptions c) { return ((string)a).Split(b, c); }
            internal static bool ContainsText(object a, object b) { return ((string)a).Contains((string)b); }
            internal static bool IsSameText(object a, object b) { return (string)a == (string)b; }
            internal static void ClearList(object a) { ((ArrayList)a).Clear(); }
            internal static object ExpandPath(object a) { return Environment.ExpandEnvironmentVariables((string)a); }
            internal static object SubstringRange(object a, int b, int c) { return ((string)a).Substring(b, c); }
            internal static int GetTextLength(object a) { return ((string)a).Length; }
            internal static object NormalizeText(object a) { return ((string)a).Trim(); }
            internal static Color ConvertValueToColor(object a) { return ColorTranslator.FromHtml((string)a); }
            internal static object EvaluateOperation(object a) { return ((ContentWriter)a).Records(); }
            internal static void RegisterName(object holder, object text) { ((KeyHolder)holder).Key = (byte[])StringToBytes(text); }
        }

        internal sealed partial class ContentWriter
        {
            internal static void PAjgkWbn41RIa07IuqRJ() { StringTable.Entries.tmZ7eFaeQH(); }
            internal static void p72OYUbnf9EZOr2WOrNP() { ConfigurationHost.ModuleInitializer.igV5nIZzpluND(); }
            internal static RecordSource xNMYZyieHX(TextReader a, ReadOptions b) { return new RecordSource(a); }
            internal static object r6mlDIbnWoC7O3qKhfE0(object a) { return ((ArrayList)a).GetEnumerator(); }
            internal static bool egy9Phbnex0G5WuwgMwb(object a) { return ((IEnumerator)a).MoveNext(); }
            internal static object pGVBtebnTsIXjTdj9NSw(object a) { return ((IEnumerator)a).Current; }
            internal static void z2DyI5bn3v0ybEofOKdD(object a, string b) { ((KeyValueWriter)a).WriteItem(b); }
            internal static void jmoZCPbn6jt6fQyj9l86(object a) { ((IDisposable)a).Dispose(); }
            internal static int PDGvcGbnON4A6Hr2FxvR(object a) { return ((ElementList)a).Count; }
            internal static void Kgrs0jbns48RNSLDDwC2(object a, object b, object c) { ((KeyValueWriter)a).WriteSection((string)b, (string)c); }
            internal static object A4xtPYbnAVJTNUthXgXs(object a) { return ((DynamicInvoker)a).Name; }
            internal static object dDk0gAbnMoUFWtS07EuS(object a) { return ((DynamicInvoker)a).Comment; }
            internal static int iYOQ4bbniesbxAim9YsL(object a) { return ((DynamicInvoker)a).GetCount(); }
            internal static object ho66iNbnIB60lsX4OlIo(object a, int b) { return ((DynamicInvoker)a).GetField(b); }
            internal static ItemKind wyfY1ebnN0bTNgixF7RL(object a) { return ((Section)a).Kind; }
            internal static void aiA7OLbnDoleMptnudCU(object a, string b, object c, object d) { ((KeyValueWriter)a).WriteKeyValueComment(b, (string)c, (string)d); }
            internal static object hcqmXCbnRnX43TjdS8xe(object a) { return ((Section)a).Value; }
            internal static object B6K12bbnBljjfjtPsxJK(object a) { return ((Section)a).Comment; }
            internal static void Kdlnsabnr2rgMM1cgmwk(object a) { ((KeyValueWriter)a).FlushWriter(); }
            internal static void bLt4nabnExKmZbuL9HTF(object a) { ((TextWriter)a).Close(); }
            internal static void DDDOhybnuA4GYRjjbB9m(object a, bool b) { ((RecordSource)a).AcceptCommentAfterKey = b; }
            internal static bool K2BaFQbnXWUVCdjyUU8F(object a) { return ((RecordSource)a).Read(); }
            internal static ItemKind h9vBtGbnpAvqVMWAb0hb(object a) { return ((RecordSource)a).Type; }
            internal static object Wi59WGbnqxh1C9Wcn1Pm(object a) { return ((RecordSource)a).Comment; }
            internal static object V1PvZVbnwo2u556TFbva(object a) { return ((RecordSource)a).Name; }
            internal static object oZIQlLbn9yWyEst3fWdK(object a) { return ((RecordSource)a).Value; }
            internal static object AAAS8tbnFOj6BfdtwDRh(object a, string b) { return ((ElementList)a).GetChild(b); }
            internal static void hT0L4nbnvxx0D92udO46(object a, string b) { ((ElementList)a).Remove(b); }
            internal static void VtpejUbnt2yMGtqJBlr0(object a, object b) { ((ElementList)a).Add((DynamicInvoker)b); }
            internal static void nigesibnYsyx2ZETOSXJ(object a, object b) { ((ArrayList)a).Add(b); }
        }

        internal partial class KeyValueWriter
        {
            private bool quoteStrings;
            private WriteState state = WriteState.Start;
            private char pairSeparator;
            private char keyValueSeparator;
            private object baseStream;
            private object Uv0SLiudng;
            private StringBuilder buffer;
            private TextWriter writer;
            private bool disposed;
        }

        internal sealed partial class ArrayListDictionary
        {
            public ArrayListDictionary()
            {
                hashtable = new Hashtable();
                entries = new ArrayList();
            }

            public IDictionaryEnumerator GetEnumerator() { return new EntryEnumerator((ArrayList)entries); }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

            public void Remove(object key)
            {
                int index = IndexOfKey(key);
                if (index < 0)
                    return;
                ((Hashtable)hashtable).Remove(key);
                ((ArrayList)entries).RemoveAt(index);
            }

            public void CopyTo(Array array, int index) { ((ArrayList)entries).CopyTo(array, index); }

            internal static object GetListItem(object a, int b) { return ((ArrayList)a)[b]; }
            internal static void SetListItem(object a, int b, object c) { ((ArrayList)a)[b] = c; }
            internal static int AddToList(object a, object b) { return ((ArrayList)a).Add(b); }
            internal static int GetListCount(object a) { return ((ArrayList)a).Count; }
            internal static void ClearList(object a) { ((ArrayList)a).Clear(); }
            internal static object GetTableItem(object a, object b) { return ((Hashtable)a)[b]; }
            internal static void SetTableItem(object a, object b, object c) { ((Hashtable)a)[b] = c; }
            internal static void AddToTable(object a, object b, object c) { ((Hashtable)a).Add(b, c); }
            internal static void ClearTable(object a) { ((Hashtable)a).Clear(); }
            internal static bool TableContains(object a, object b) { return ((Hashtable)a).Contains(b); }
            internal static object GetResourceString(int a) { return StringTable.Entries.cCl7oumwfb(a); }

            /// <summary>The position of the key in insertion order, or -1.</summary>
            private int IndexOfKey(object key)
            {
                for (int i = 0; i < ((ArrayList)entries).Count; i++)
                    if (((DictionaryEntry)((ArrayList)entries)[i]).Key.Equals(key))
                        return i;
                return -1;
            }

            /// <summary>Walks the entries in insertion order.</summary>
            private sealed class EntryEnumerator : IDictionaryEnumerator
            {
                private readonly ArrayList list;
                private int position = -1;

                internal EntryEnumerator(ArrayList list) { this.list = list; }

                public DictionaryEntry Entry { get { return (DictionaryEntry)list[position]; } }
                public object Key { get { return Entry.Key; } }
                public object Value { get { return Entry.Value; } }
                public object Current { get { return Entry; } }
                public bool MoveNext() { return ++position < list.Count; }
                public void Reset() { position = -1; }
            }
        }
        // The key and IV texts come with the embedded key data, which is not part of this source:
        // they stay unset, and each cipher call ends at its own catch.
        private object keyText;
        private object ivText;
        private object altKeyText;
        private object altIvText;

        private static object cachedDelegate03 = "";
        private static bool cachedDelegate03Ready;
        private static object JLECTxtolJ = "";
        private static bool cachedDelegate11Ready;
        private static object cachedDelegate12 = "";
        private static bool cachedDelegate12Ready;
        private static object cachedDelegate13 = "";
        private static bool cachedDelegate13Ready;
        private static object cachedDelegate14 = "";
        private static bool cachedDelegate14Ready;
        private static object cachedDelegate15 = "";
        private static bool cachedDelegate15Ready;

        /// <summary>Encrypts the text under this instance's key and writes it to the file.</summary>
        public void EncryptTextToFile(string text, string path)
        {
            byte[] data = EncryptBytes(Encoding.Unicode.GetBytes(text), TextToBytes(keyText));
            File.WriteAllBytes(path, data);
        }

        public string DecryptFileToText(string path)
        {
            return Encoding.Unicode.GetString(DecryptToBytes(new MemoryStream(File.ReadAllBytes(path)), false));
        }

        private static byte[] TextToBytes(object text)
        {
            byte[] bytes = new byte[((string)text).Length];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = CharToByte(((string)text)[i]);
            return bytes;
        }

        // Hardware sources. The WMI readers name their classes and properties by hidden strings.
        internal static string ReadFirstWmiValue() { return ReadWmiValue(); }
        private static object GetAuxiliaryOne() { return GetCachedHostValue(); }
        private static object GetAuxiliaryTwo() { return GetCachedModel(); }
        private static object GetAuxiliaryThree() { return ReadDeviceIdentifier(); }
        private static object GetAuxiliaryFour() { return GetCachedSuffix(); }
        private static object GetAuxiliaryFive() { return ReadWmiSerial(); }
        private static object GetAuxiliarySix() { return ReadWmiPropertyText(); }
        private static object GetAuxiliarySeven() { return Environment.OSVersion.VersionString; }
        private static object GetAuxiliaryEight() { return Environment.ProcessorCount.ToString(); }
        private static object GetAuxiliaryThirteen() { return Environment.MachineName; }
        private static object GetAuxiliaryFourteen() { return Environment.ProcessorCount.ToString(); }
        private static string GetAuxiliaryFifteen() { return ReadWmiPropertyText(); }
        private static string GetAuxiliarySixteen() { return ReadWmiSerial(); }
        private static string GetAuxiliarySeventeen() { return ReadDeviceIdentifier(); }
        internal static string ReadFallbackId() { return Environment.MachineName; }
        internal static string QueryStoredValue() { return Environment.UserName; }

        /// <summary>The live hardware report that a machine-bound licence's stored list is compared with.</summary>
        internal static ContentWriter CollectReport()
        {
            ContentWriter report = new ContentWriter();
            DynamicInvoker record = new DynamicInvoker((string)LookupString(11766), null);
            record.MJuWRqVvO5((string)LookupString(12708), ReadWmiValue(), null);
            record.MJuWRqVvO5((string)LookupString(11682), ReadWmiPropertyText(), null);
            record.MJuWRqVvO5((string)LookupString(12274), ReadWmiSerial(), null);
            report.Records().Add(record);
            return report;
        }

        internal static object GetDefaultKey() { return CollectReport(); }

        internal static string BuildProtectedKey(bool a, bool b, bool c, bool e) { return HashTextSha256(ComposeBracketedFlags(a, b, c, e)); }
        internal static string BuildSecretToken(bool a, bool b, bool c, bool e) { return HashTextSha256(ComposeNestedFlags(a, b, c, e)); }
        internal static object BuildEncodedKey(bool a, bool b, bool c, bool e) { return ColorCodec.GetDefaultKey(a, b, c, e); }

        internal static byte[] ComputeUnicodeSha256(object text) { return SHA256.Create().ComputeHash(Encoding.Unicode.GetBytes((string)text)); }

        internal static string ComputeSha256Hex(object text)
        {
            StringBuilder hex = new StringBuilder();
            foreach (byte b in ComputeUnicodeSha256(text))
                hex.Append(b.ToString(LookupString(12018)));
            return hex.ToString();
        }

        internal static string ExtractPayloadString(object key) { return Convert.ToBase64String((byte[])key); }
        internal static object StringToBytes(object text) { return Convert.FromBase64String((string)text); }
        internal static string EncryptStringToBase64(string text, byte[] key) { return Convert.ToBase64String(new AdapterHost().EncryptBytes(Encoding.Unicode.GetBytes(text), key)); }

        internal static object DecryptToHexString(object text)
        {
            byte[] data = new AdapterHost().DecryptToBytes(new MemoryStream(Convert.FromBase64String((string)text)), false);
            StringBuilder hex = new StringBuilder();
            foreach (byte b in data)
                hex.Append(b.ToString(LookupString(12018)));
            return hex.ToString();
        }

        /// <summary>A date as the digits yyyyMMdd, the layout AppSettings.Load reads.</summary>
        internal static object EncodeDate(DateTime date) { return (date.Year * 10000 + date.Month * 100 + date.Day).ToString(); }

        internal static DateTime DecodeDate(object text)
        {
            string digits = (string)text;
            return new DateTime(Convert.ToInt32(digits.Substring(0, 4)), Convert.ToInt32(digits.Substring(4, 2)), Convert.ToInt32(digits.Substring(6, 2)));
        }

        internal static string LookupString(int a) { return StringTable.Entries.cCl7oumwfb(a); }
        internal static object ConcatStrings(object a, object b) { return string.Concat((string)a, (string)b); }
        internal static object ConcatThreeStrings(object a, object b, object c) { return string.Concat((string)a, (string)b, (string)c); }
        internal static object ConcatStringArray(object a) { return string.Concat((string[])a); }
        internal static int GetStringLength(object a) { return ((string)a).Length; }
        internal static bool AreStringsEqual(object a, object b) { return (string)a == (string)b; }
        internal static object GetUnicodeEncoding() { return Encoding.Unicode; }
        internal static byte[] GetEncodedBytes(object a, object b) { return ((Encoding)a).GetBytes((string)b); }
        internal static object ResolveProvider(object a) { return MD5.Create().ComputeHash((byte[])a); }
        internal static void SetUseMachineKeyStore(bool a) { RSACryptoServiceProvider.UseMachineKeyStore = a; }
        internal static object ToBase64(object a) { return Convert.ToBase64String((byte[])a); }
        internal static void WriteStream(object a, object b, int c, int e) { ((Stream)a).Write((byte[])b, c, e); }
        internal static void CloseStream(object a) { ((Stream)a).Close(); }
        internal static object ToByteArray(object a) { return ((MemoryStream)a).ToArray(); }
        internal static void FlushCryptoStream(object a) { ((CryptoStream)a).FlushFinalBlock(); }
        internal static byte CharToByte(char a) { return Convert.ToByte(a); }
        internal static char GetCharAt(object a, int b) { return ((string)a)[b]; }
        internal static object CreateProviderInstance() { return StringTable.Entries.fie79NX9Pv(); }
        internal static object CreateDecryptor2(object a, object b, object c) { return ((SymmetricAlgorithm)a).CreateDecryptor((byte[])b, (byte[])c); }
        internal static object GetManagementInstances(object a) { return ((ManagementClass)a).GetInstances(); }
        internal static object GetManagementEnumerator(object a) { return ((ManagementObjectCollection)a).GetEnumerator(); }
        internal static bool MoveNextObject(object a) { return ((ManagementObjectCollection.ManagementObjectEnumerator)a).MoveNext(); }
        internal static object GetCurrentObject(object a) { return ((ManagementObjectCollection.ManagementObjectEnumerator)a).Current; }
        internal static object GetProperties(object a) { return ((ManagementBaseObject)a).Properties; }
        internal static object GetPropertyData(object a, object b) { return ((PropertyDataCollection)a)[(string)b]; }
        internal static object GetPropertyValue(object a) { return ((PropertyData)a).Value; }
        internal static void DisposeObject(object a) { ((IDisposable)a).Dispose(); }

        internal partial class ColorCodec
        {
            private static object ga9CUtiof2 = "";
            internal static object InstanceSlot;

            /// <summary>
            /// The same form as ComputeHardwareId: the hex of the text's CRC and SHA-256, cut to
            /// 20 characters in five groups of four.
            /// </summary>
            private static string Segmented(object source)
            {
                byte[] digest = AdapterHost.ComputeUnicodeSha256(source);
                byte[] textBytes = (byte[])TransformBytes(source);
                string text = "";
                for (int i = 0; i < textBytes.Length; i++)
                    text = (string)ConcatStrings(text, textBytes[i].ToString(StringTable.Entries.cCl7oumwfb(12018)));
                for (int k = 0; k < digest.Length; k++)
                    text = (string)ConcatStrings(text, digest[k].ToString((string)LookupString(12018)));
                text = text.Substring(0, 20);
                string separator = (string)LookupString(1922);
                return string.Join(separator, new string[] { text.Substring(0, 4), text.Substring(4, 4), text.Substring(8, 4), text.Substring(12, 4), text.Substring(16, 4) });
            }

            internal static string BuildSegmentedKeyA(bool a, bool b, bool c, bool e) { return Segmented(ComputeWithFlags(a, b, c, e)); }
            internal static string BuildSegmentedKeyB(bool a, bool b, bool c, bool e) { return Segmented(ResolveWithFlags(a, b, c, e)); }
            internal static string BuildSegmentedKeyC(bool a, bool b, bool c, bool e) { return Segmented(SelectWithFlags(a, b, c, e)); }
            internal static string BuildSegmentedKeyD(bool a, bool b, bool c, bool e) { return Segmented(ProbeWithFlags(a, b, c, e)); }
            internal static string GetKeyFromFlags(bool a, bool b, bool c, bool e) { return Segmented(BuildKeyWithFlags(a, b, c, e)); }
            internal static string GetDefaultKey(bool a, bool b, bool c, bool e) { return Segmented(FetchWithFlags(a, b, c, e)); }
            internal static string GetAltKey(bool a, bool b, bool c, bool e) { return Segmented(AdapterHost.ComposeNestedFlags(a, b, c, e)); }

            /// <summary>The text kept with the assembly's resources: not part of this source, so the table's entry.</summary>
            internal static string GetResourceText() { return StringTable.Entries.cCl7oumwfb(12750); }

            /// <summary>A key given in the digest form of the same flags is valid.</summary>
            internal static bool IsValidKey(object key, bool a, bool b, bool c, bool e) { return StringEquals(key, ProbeWithFlags(a, b, c, e)); }
        }

        internal sealed partial class CacheStore
        {
            internal static object HelperInstance;
            private static object crcTable;
            private static bool tableReady;

            /// <summary>Builds the table for the reflected CRC-32 polynomial (0xEDB88320).</summary>
            internal static void ReportPolynomial() { ReportValue(0xEDB88320u); }

            internal static void SetPolynomial(uint polynomial)
            {
                uint[] table = new uint[256];
                for (uint i = 0; i < 256; i++)
                {
                    uint c = i;
                    for (int k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? polynomial ^ (c >> 1) : c >> 1;
                    table[i] = c;
                }
                crcTable = table;
                tableReady = true;
            }
        }

        /// <summary>An unsigned big-endian integer over BigInteger, for ManagedRsa.</summary>
        internal sealed class BigNumber
        {
            private readonly BigInteger value;

            internal BigNumber(byte[] bigEndian)
            {
                byte[] little = new byte[bigEndian.Length + 1];
                for (int i = 0; i < bigEndian.Length; i++)
                    little[i] = bigEndian[bigEndian.Length - 1 - i];
                value = new BigInteger(little);
            }

            private BigNumber(BigInteger value) { this.value = value; }

            /// <summary>The big-endian bytes without leading zeros.</summary>
            internal byte[] tI1CiBGkeF()
            {
                byte[] little = value.ToByteArray();
                int length = little.Length;
                while (length > 1 && little[length - 1] == 0)
                    length--;
                byte[] big = new byte[length];
                for (int i = 0; i < length; i++)
                    big[i] = little[length - 1 - i];
                return big;
            }

            internal static bool op_GreaterThanOrEqual(BigNumber a, object b) { return a.value >= ((BigNumber)b).value; }

            internal static BigNumber ModPow(BigNumber a, object exponent, object modulus)
            {
                return new BigNumber(BigInteger.ModPow(a.value, ((BigNumber)exponent).value, ((BigNumber)modulus).value));
            }
        }

        internal partial class ManagedRsa
        {
            /// <summary>The DER prefix of an MD5 DigestInfo with the algorithm byte (13) zeroed.</summary>
            static ManagedRsa()
            {
                sharedKey = new byte[] { 0x30, 0x20, 0x30, 0x0c, 0x06, 0x08, 0x2a, 0x86, 0x48, 0x86, 0xf7, 0x0d, 0x02, 0x00, 0x05, 0x00, 0x04, 0x10 };
            }

            internal static void Ae4Slubl8e0vdMHuYbaU() { ConfigurationHost.ModuleInitializer.igV5nIZzpluND(); }
            internal static bool Eia2mCblL4HG1UXquws9(object a, object b) { return object.ReferenceEquals(a, b); }
            internal static object JhUZ0qblSC6RXsl8mTKA(int a) { return StringTable.Entries.cCl7oumwfb(a); }
            internal static object OMwuZxblzhyiZRE1X2H5(object a) { return ((BigNumber)a).tI1CiBGkeF(); }
            internal static bool vWu23KbV5Mk5XLk35M49(object a, object b) { return BigNumber.op_GreaterThanOrEqual((BigNumber)a, b); }
            internal static object vlTu5IbVbV1POmIv5s12(object a, object b, object c) { return BigNumber.ModPow((BigNumber)a, b, c); }

            /// <summary>Left-pads the value with zeros to the block size.</summary>
            private static byte[] soNCpTJ5aK(byte[] value, int size)
            {
                if (value.Length >= size)
                    return value;
                byte[] padded = new byte[size];
                Buffer.BlockCopy(value, 0, padded, size - value.Length, value.Length);
                return padded;
            }
        }
    }
}
