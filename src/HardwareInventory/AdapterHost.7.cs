/*
 * Formats configuration-style text lines onto a TextWriter and also provides an insertion-ordered
 * dictionary. KeyValueWriter tracks a WriteState: blank lines and item lines move it from Start to
 * Comment, and section headers move it to Section. Key/value lines are accepted only once a
 * section header has been written, and CloseWriter moves it to Closed, after which every
 * line-writing method throws. Each output line passes through WriteLine, which appends the
 * Uv0SLiudng terminator, and then WriteRaw, which prefixes the buffer contents.
 * ArrayListDictionary pairs a Hashtable for lookup with an ArrayList of DictionaryEntry for order,
 * and each of its mutators updates both.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace HardwareInventory
{
    internal sealed partial class AdapterHost
    {
        internal partial class KeyValueWriter : IDisposable
        {
            /// <summary>
            /// Changes only how FormatValue renders values; headers and items built through
            /// FormatItem are never quoted.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            public void SetQuoteStrings(bool value)
            {
                quoteStrings = value;
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            public WriteState GetState()
            {
                return state;
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            public char GetPairSeparator()
            {
                return pairSeparator;
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            public void SetPairSeparator(char value)
            {
                pairSeparator = value;
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            public char GetKeyValueSeparator()
            {
                return keyValueSeparator;
            }

            [global::System.Runtime.CompilerServices.SpecialName]
            public void SetKeyValueSeparator(char value)
            {
                keyValueSeparator = value;
            }

            /// <summary>
            /// baseStream is assigned only in the constructor when the writer is a StreamWriter, so
            /// for any other writer this returns whatever the field otherwise holds.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            public Stream GetBaseStream()
            {
                return (Stream)baseStream;
            }

            /// <summary>
            /// pairSeparator and keyValueSeparator default to ';' and '='. Setting them later
            /// affects only lines written after the change. When the writer is a StreamWriter, its
            /// underlying stream is captured so Dispose can close it too.
            /// </summary>
            public KeyValueWriter(TextWriter textWriter)
            {
                StringTable.Entries.tmZ7eFaeQH();
                InitBootstrap();
                pairSeparator = ';';
                keyValueSeparator = '=';
                // WriteLine appends this value after every line, so it acts as the line terminator
                // for all output.
                Uv0SLiudng = GetString2(14364);
                buffer = new StringBuilder();
                writer = textWriter;
                StreamWriter streamWriter = textWriter as StreamWriter;
                if (streamWriter != null)
                {
                    baseStream = GetStreamBase(streamWriter);
                }
            }

            /// <summary>
            /// Closes only the text writer and sets Closed, so each later write fails in
            /// EnsureNotClosed; baseStream and the disposed flag are not touched here.
            /// </summary>
            public void CloseWriter()
            {
                CloseTextWriter(writer);
                state = WriteState.Closed;
            }

            public void FlushWriter()
            {
                FlushTextWriter(writer);
            }

            /// <summary>
            /// For a StringWriter this yields the text written so far; other writers return
            /// whatever their own ToString gives.
            /// </summary>
            public override string ToString()
            {
                return writer.ToString();
            }

            /// <summary>
            /// Wraps the name between the table strings at 14372 and 14378 and switches to Section,
            /// which is what lets WriteKeyValue and WriteKeyValueComment succeed afterwards.
            /// </summary>
            public void WriteBracketed(string name)
            {
                EnsureNotClosed();
                state = WriteState.Section;
                WriteLine(string.Concat((string)GetString2(14372), name, (string)GetString2(14378)));
            }

            /// <summary>
            /// Writes the same header as WriteBracketed, followed by FormatItem(rawValue); a null
            /// rawValue adds nothing, so the line then matches WriteBracketed's output.
            /// </summary>
            public void WriteSection(string name, string rawValue)
            {
                EnsureNotClosed();
                state = WriteState.Section;
                WriteLine((string)ConcatFour(GetString2(14372), name, GetString2(14378), FormatItem(rawValue)));
            }

            /// <summary>
            /// The line is the header, the table string at 1780, keyValueSeparator, the same table
            /// string again, and the formatted value. With the default '=' and quoteStrings on, a
            /// value abc appears after the separator as abc in double quotes. It throws unless a
            /// section header came first.
            /// </summary>
            public void WriteKeyValue(string lineHeader, string value)
            {
                EnsureWritable();
                object[] array = new object[5];
                array[0] = lineHeader;
                array[1] = GetString2(1780);
                array[2] = keyValueSeparator;
                array[3] = GetString2(1780);
                array[4] = FormatValue(value);
                WriteLine((string)ConcatArray(array));
            }

            /// <summary>
            /// Like WriteKeyValue, but after the separator comes FormatValue(aName) and then
            /// FormatItem(aValue), so aValue follows pairSeparator unquoted; a null aValue leaves
            /// just the name.
            /// </summary>
            public void WriteKeyValueComment(string lineHeader, string aName, string aValue)
            {
                EnsureWritable();
                object[] array = new object[6];
                array[0] = lineHeader;
                array[1] = GetString2(1780);
                array[2] = keyValueSeparator;
                array[3] = StringTable.Entries.cCl7oumwfb(1780);
                array[4] = FormatValue(aName);
                array[5] = FormatItem(aValue);
                WriteLine((string)ConcatArray(array));
            }

            /// <summary>
            /// Allowed in any open state; it promotes Start to Comment but never moves Section
            /// back, so key/value writes stay permitted after a blank line inside a section.
            /// </summary>
            public void WriteBlankLine()
            {
                EnsureNotClosed();
                if (state == WriteState.Start)
                {
                    state = WriteState.Comment;
                }

                WriteLine("");
            }

            /// <summary>
            /// A null value yields an empty line; otherwise pairSeparator, the table string at 1780
            /// and rawValue are written with no quoting or stripping.
            /// </summary>
            public void WriteItem(string rawValue)
            {
                EnsureNotClosed();
                if (state == WriteState.Start)
                {
                    state = WriteState.Comment;
                }

                if (rawValue == null)
                {
                    WriteLine("");
                    return;
                }

                WriteLine(string.Concat(pairSeparator, GetString2(1780), rawValue));
            }

            /// <summary>
            /// Passes true so the finalizer is suppressed once resources are released.
            /// </summary>
            public void Dispose()
            {
                DisposeWriter(this, true);
            }

            /// <summary>
            /// The disposed flag makes repeat calls no-ops. The text writer is closed first, then
            /// the captured base stream if there is one.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (disposed)
                {
                    return;
                }

                CloseTextWriter(writer);
                if (baseStream != null)
                {
                    CloseStream(baseStream);
                }

                disposed = true;
                if (disposing)
                {
                    SuppressFinalize(this);
                }
            }

            /// <summary>
            /// Quotes are added before stripping, so every occurrence of the table string at 9150
            /// is removed from the value while the quotes remain. With quoting on, a null value
            /// becomes just two quote characters, because string.Concat treats null as empty; with
            /// quoting off, a null reaches string.Replace and throws NullReferenceException.
            /// </summary>
            private string FormatValue(string value)
            {
                if (!quoteStrings)
                {
                    return StripNewlines(value);
                }

                return StripNewlines((string)ConcatThree('"', value, '"'));
            }

            /// <summary>
            /// Only Section passes: Start and Comment mean no section header has been written yet.
            /// Closed is already rejected by EnsureNotClosed before the switch.
            /// </summary>
            private void EnsureWritable()
            {
                EnsureNotClosed();
                switch (state)
                {
                    case WriteState.Start:
                    case WriteState.Comment:
                        throw new InvalidOperationException((string)GetString2(14384));
                    case WriteState.Section:
                        return;
                    case WriteState.Closed:
                        throw new InvalidOperationException(StringTable.Entries.cCl7oumwfb(14446));
                }
            }

            private void EnsureNotClosed()
            {
                if (state == WriteState.Closed)
                {
                    throw new InvalidOperationException((string)GetString2(14446));
                }
            }

            /// <summary>
            /// A null value gives an empty string, so callers add nothing. Otherwise, with the
            /// default ';', a value x becomes the 1780 table string, ';', the same string again,
            /// then x.
            /// </summary>
            private string FormatItem(string value)
            {
                if (value == null)
                {
                    return "";
                }

                object[] array = new object[4];
                array[0] = GetString2(1780);
                array[1] = pairSeparator;
                array[2] = GetString2(1780);
                array[3] = value;
                return (string)ConcatArray(array);
            }

            /// <summary>
            /// Whatever buffer currently holds is written ahead of every output line, and nothing
            /// here clears it.
            /// </summary>
            private void WriteRaw(string output)
            {
                WriteText(writer, ConcatTwo(buffer.ToString(), output));
            }

            private void WriteLine(string line)
            {
                WriteRaw((string)ConcatTwo(line, Uv0SLiudng));
            }

            private string StripNewlines(string value)
            {
                return (string)ReplaceText(value, GetString2(9150), "");
            }

            /// <summary>
            /// The runtime runs these three setup calls once, before the type's first use.
            /// </summary>
            static KeyValueWriter()
            {
                InitSettings();
                InitStringTable();
                InitDiagnostics();
            }

            /// <summary>
            /// All writer table lookups resolve through cCl7oumwfb, either here or directly with
            /// the same index, so equal indexes give equal text.
            /// </summary>
            internal static object GetString2(int index)
            {
                return StringTable.Entries.cCl7oumwfb(index);
            }

            internal static int GetBuilderLength(object builder)
            {
                return ((StringBuilder)builder).Length;
            }

            internal static object RemoveFromBuilder(object builder, int startIndex, int length)
            {
                return ((StringBuilder)builder).Remove(startIndex, length);
            }

            internal static object AppendChar(object builder, char value)
            {
                return ((StringBuilder)builder).Append(value);
            }

            internal static void InitStringTable()
            {
                StringTable.Entries.tmZ7eFaeQH();
            }

            internal static void InitBootstrap()
            {
                ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
            }

            /// <summary>
            /// The cast throws for any other writer, which is why the constructor calls this only
            /// after its as-check succeeds.
            /// </summary>
            internal static object GetStreamBase(object streamWriter)
            {
                return ((StreamWriter)streamWriter).BaseStream;
            }

            internal static void CloseTextWriter(object textWriter)
            {
                ((TextWriter)textWriter).Close();
            }

            internal static void FlushTextWriter(object textWriter)
            {
                ((TextWriter)textWriter).Flush();
            }

            internal static object ConcatFour(object first, object second, object third, object fourth)
            {
                return string.Concat((string)first, (string)second, (string)third, (string)fourth);
            }

            internal static object ConcatArray(object values)
            {
                return string.Concat((object[])values);
            }

            /// <summary>
            /// Routes through the virtual Dispose(bool), so an override in a subclass is the one
            /// that runs.
            /// </summary>
            internal static void DisposeWriter(object target, bool disposing)
            {
                ((KeyValueWriter)target).Dispose(disposing);
            }

            internal static void CloseStream(object stream)
            {
                ((Stream)stream).Close();
            }

            internal static void SuppressFinalize(object target)
            {
                GC.SuppressFinalize(target);
            }

            internal static object ConcatThree(object first, object second, object third)
            {
                return string.Concat(first, second, third);
            }

            internal static object ConcatTwo(object first, object second)
            {
                return string.Concat((string)first, (string)second);
            }

            internal static void WriteText(object textWriter, object text)
            {
                ((TextWriter)textWriter).Write((string)text);
            }

            internal static object ReplaceText(object text, object oldValue, object newValue)
            {
                return ((string)text).Replace((string)oldValue, (string)newValue);
            }

            internal static void InitSettings()
            {
                StringTable.Entries.xy17n3DDMt();
            }

            internal static void InitDiagnostics()
            {
                LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j();
            }
        }

        internal sealed partial class ArrayListDictionary : IDictionary, ICollection, IEnumerable
        {
            /// <summary>
            /// Holds a Hashtable used for key lookups by the indexer getter, Contains and the
            /// setter's existence check.
            /// </summary>
            private object hashtable = default;
            /// <summary>
            /// Holds an ArrayList of DictionaryEntry in insertion order; Count, Keys, Values and
            /// the index-based accessors all follow this order.
            /// </summary>
            private object entries = default;
            internal static object InstanceCache;

            /// <summary>
            /// Reads by position from the list; unlike SetEntryValue, this method does no bounds
            /// check of its own.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            public object GetEntryValue(int index)
            {
                DictionaryEntry dictionaryEntry = (DictionaryEntry)GetListItem(entries, index);
                return dictionaryEntry.Value;
            }

            /// <summary>
            /// The index is checked against the list length, then the existing key is reused so the
            /// entry keeps its position while both stores get the new value. With three entries,
            /// index 3 throws and index 1 is updated in place.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            public void SetEntryValue(int index, object value)
            {
                if (index < 0 || index >= Count)
                {
                    throw new ArgumentOutOfRangeException((string)GetResourceString(14490));
                }

                DictionaryEntry dictionaryEntry = (DictionaryEntry)GetListItem(entries, index);
                object key = dictionaryEntry.Key;
                SetListItem(entries, index, (object)new DictionaryEntry(key, value));
                SetTableItem(hashtable, key, value);
            }

            /// <summary>
            /// Reads consult only the hashtable. Writes to an existing key update both stores and
            /// keep the entry's position, while a new key is appended through Add.
            /// </summary>
            public object this[object key]
            {
                get
                {
                    return GetTableItem(hashtable, key);
                }
                set
                {
                    if (((Hashtable)hashtable).Contains(key))
                    {
                        SetTableItem(hashtable, key, value);
                        SetListItem(entries, IndexOfKey(key), (object)new DictionaryEntry(key, value));
                        return;
                    }

                    Add(key, value);
                }
            }

            /// <summary>
            /// Builds a new ArrayList on each call, so the returned collection is a snapshot that
            /// later changes to the dictionary do not alter.
            /// </summary>
            public ICollection Keys
            {
                get
                {
                    ArrayList arrayList = new ArrayList();
                    for (int num = 0; num < ((ArrayList)entries).Count; num++)
                    {
                        DictionaryEntry dictionaryEntry = (DictionaryEntry)GetListItem(entries, num);
                        AddToList(arrayList, dictionaryEntry.Key);
                    }

                    return arrayList;
                }
            }

            /// <summary>
            /// Like Keys, this returns a fresh snapshot, taken in insertion order.
            /// </summary>
            public ICollection Values
            {
                get
                {
                    ArrayList arrayList = new ArrayList();
                    for (int num = 0; num < GetListCount(entries); num++)
                    {
                        DictionaryEntry dictionaryEntry = (DictionaryEntry)GetListItem(entries, num);
                        AddToList(arrayList, dictionaryEntry.Value);
                    }

                    return arrayList;
                }
            }

            public int Count
            {
                get
                {
                    return ((ArrayList)entries).Count;
                }
            }

            public bool IsFixedSize
            {
                get
                {
                    return false;
                }
            }

            public bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }

            public bool IsSynchronized
            {
                get
                {
                    return false;
                }
            }

            /// <summary>
            /// Returns the dictionary itself; since IsSynchronized is false, callers that share an
            /// instance must lock on it themselves.
            /// </summary>
            public object SyncRoot
            {
                get
                {
                    return this;
                }
            }

            /// <summary>
            /// The table insert runs before the list append, so if it throws, the list is not
            /// extended and both stores stay consistent.
            /// </summary>
            public void Add(object key, object value)
            {
                AddToTable(hashtable, key, value);
                ((ArrayList)entries).Add((object)new DictionaryEntry(key, value));
            }

            /// <summary>
            /// Both stores are cleared, so Count, which reads the list, drops to zero along with
            /// the lookups.
            /// </summary>
            public void Clear()
            {
                ClearTable(hashtable);
                ClearList(entries);
            }

            /// <summary>
            /// Answers from the hashtable alone, without scanning the ordered list.
            /// </summary>
            public bool Contains(object key)
            {
                return TableContains(hashtable, key);
            }
        }
    }
}
