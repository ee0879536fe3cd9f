/*
 * Builds text that describes the machine from selected sources, hashes text to Base64, and writes
 * a serialized object to disk. Each Compose method takes four flags, and each flag appends one
 * source value, with string-table entry 1922 placed between parts. ComposeDigestFlags instead
 * appends two formatted bytes of a digest for each slot. When a slot's flag is off, it digests the
 * text built so far, so each result depends on every earlier step. HashTextSha256 and
 * SaveTransformedFile stand alone.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace HardwareInventory
{
    internal sealed partial class AdapterHost
    {
        /// <summary>
        /// The argument is cast to string, so any other type throws InvalidCastException. The hash
        /// is taken over the encoded bytes and then converted with ToBase64.
        /// </summary>
        public static string HashTextSha256(object a)
        {
            byte[] buffer;
            HashAlgorithm hashAlgorithm = default(HashAlgorithm);
            // If the provider constructor throws, SHA256.Create supplies another implementation.
            // Both compute the same SHA-256 value, so the result does not depend on which one
            // runs.
            try
            {
                hashAlgorithm = new SHA256CryptoServiceProvider();
            }
            catch
            {
                hashAlgorithm = SHA256.Create();
            }

            buffer = ((Encoding)GetUnicodeEncoding()).GetBytes((string)a);
            byte[] hashBytes = default(byte[]);
            hashBytes = hashAlgorithm.ComputeHash(buffer);
            return (string)ToBase64(hashBytes);
        }

        public static void SaveTransformedFile(object a)
        {
            // Serializes the object returned by GetDefaultKey and writes every byte to path a.
            // FileMode.Create makes a new file or truncates an existing one, so earlier contents
            // are replaced.
            ContentWriter writer = (ContentWriter)GetDefaultKey();
            byte[] memoryRaw = new byte[0];
            memoryRaw = AppSettings.SerializeObject(writer);
            FileStream fs = new FileStream((string)a, FileMode.Create, FileAccess.ReadWrite);
            WriteStream(fs, memoryRaw, 0, memoryRaw.Length);
            CloseStream(fs);
            return;
        }

        /// <summary>
        /// A separator goes in only when f is already non-empty, so no separator leads the result.
        /// For example, a=false, b=true, c=true, e=false gives the auxiliary-one value, then entry
        /// 1922, then the auxiliary-two value. With all flags false the result is "". A source that
        /// returns empty adds no separator before the next part.
        /// </summary>
        internal static string ComposeLeadingFlags(bool a, bool b, bool c, bool e)
        {
          string f="";
          if(a){
              f = ReadFirstWmiValue();
          }
          if(b){
              if((GetStringLength(f)>0)){
                 f = (string)ConcatStrings(f, LookupString(1922));
              }
              f = (string)ConcatStrings(f, GetAuxiliaryOne());
          }
          if(c){
              if((f.Length>0)){
                 f = (string)ConcatStrings(f, LookupString(1922));
              }
              f = (string)ConcatStrings(f, GetAuxiliaryTwo());
          }
          if(e){
              if((GetStringLength(f)>0)){
                 f += StringTable.Entries.GetString(1922);
              }
              f = (string)ConcatStrings(f, GetAuxiliaryThree());
          }
          return f;
        }
        /// <summary>
        /// Uses the same join rule as ComposeLeadingFlags, with a different source per flag. Here c
        /// appends BuildSystemTag.
        /// </summary>
        internal static string ComposeTrailingFlags(bool a, bool b, bool c, bool e)
        {
          string f="";
          if(a){
              f = (string)GetAuxiliaryFour();
          }
          if(b){
              if((f.Length>0)){
                 f = (string)ConcatStrings(f, StringTable.Entries.GetString(1922));
              }
              f = (string)ConcatStrings(f, GetAuxiliaryOne());
          }
          if(c){
              if((GetStringLength(f)>0)){
                 f = (string)ConcatStrings(f, LookupString(1922));
              }
              f = (string)ConcatStrings(f, BuildSystemTag());
          }
          if(e){
              if((GetStringLength(f)>0)){
                 f = (string)ConcatStrings(f, LookupString(1922));
              }
              f = (string)ConcatStrings(f, GetAuxiliaryThree());
          }
          return f;
        }
        /// <summary>
        /// Uses the same join rule. The sources are the WMI value, auxiliary five, auxiliary six
        /// and auxiliary four, in that order.
        /// </summary>
        internal static string ComposeBracketedFlags(bool a, bool b, bool c, bool e)
        {
          string f="";
          if(a){
              f = ReadFirstWmiValue();
          }
          if(b){
              if((GetStringLength(f)>0)){
                 f = (string)ConcatStrings(f, StringTable.Entries.GetString(1922));
              }
              f = (string)ConcatStrings(f, GetAuxiliaryFive());
          }
          if(c){
              if((GetStringLength(f)>0)){
                 f = (string)ConcatStrings(f, LookupString(1922));
              }
              f = (string)ConcatStrings(f, GetAuxiliarySix());
          }
          if(e){
              if((f.Length>0)){
                 f += StringTable.Entries.GetString(1922);
              }
              f = (string)ConcatStrings(f, GetAuxiliaryFour());
          }
          return f;
        }
        /// <summary>
        /// Uses the same join rule. The sources are auxiliary seven, auxiliary five,
        /// BuildJoinedDetails and auxiliary eight.
        /// </summary>
        internal static string ComposeNestedFlags(bool a, bool b, bool c, bool e)
        {
          string f="";
          if(a){
              f = (string)GetAuxiliarySeven();
          }
          if(b){
              if((GetStringLength(f)>0)){
                 f = (string)ConcatStrings(f, LookupString(1922));
              }
              f = (string)ConcatStrings(f, GetAuxiliaryFive());
          }
          if(c){
              if((GetStringLength(f)>0)){
                 f = (string)ConcatStrings(f, LookupString(1922));
              }
              f = (string)ConcatStrings(f, BuildJoinedDetails());
          }
          if(e){
              if((f.Length>0)){
                 f = (string)ConcatStrings(f, LookupString(1922));
              }
              f = (string)ConcatStrings(f, GetAuxiliaryEight());
          }
          return f;
        }
        /// <summary>
        /// A true flag digests its own source and appends bytes 3 and 11. A false flag digests f as
        /// it stands and appends other bytes: 15/7 for b, 2/14 for c, 1/9 for e. Every digest
        /// therefore needs at least 16 bytes. Each pair is formatted with entry 12018 and followed
        /// by entry 1922.
        /// </summary>
        internal static string ComposeDigestFlags(bool a, bool b, bool c, bool e)
        {
          string f="";
          byte[] firstHash, secondHash, thirdHash, fourthHash, finalHash;
          // Set before any digest in this method is computed.
          SetUseMachineKeyStore(true);
          if(a){
              firstHash = (byte[])ResolveProvider(GetEncodedBytes(GetUnicodeEncoding(), ReadFirstWmiValue()));
              f += firstHash[3].ToString((string)LookupString(12018));
              f = (string)ConcatThreeStrings(f, firstHash[11].ToString((string)LookupString(12018)), LookupString(1922));
          }
          else{
              // With a off, f starts as entry 12026 rather than empty, so the fallback digests for
              // b, c and e always have text to work on.
              f = (string)LookupString(12026);
          }
          if(b){
              secondHash = (byte[])ResolveProvider(GetEncodedBytes(GetUnicodeEncoding(), GetAuxiliaryFive()));
              f = (string)ConcatStrings(f, secondHash[3].ToString((string)LookupString(12018)));
              f = (string)ConcatThreeStrings(f, secondHash[11].ToString((string)LookupString(12018)), StringTable.Entries.GetString(1922));
          }
          else{
              // This fallback digests whatever f holds at this point. Changing the order of these
              // steps would change every later byte.
              secondHash = StringTable.Entries.ComputeDigest(GetEncodedBytes(Encoding.Unicode, f));
              f = (string)ConcatStrings(f, secondHash[15].ToString((string)LookupString(12018)));
              f = (string)ConcatThreeStrings(f, secondHash[7].ToString((string)LookupString(12018)), LookupString(1922));
          }
          if(c){
              thirdHash = StringTable.Entries.ComputeDigest(GetEncodedBytes(GetUnicodeEncoding(), GetAuxiliarySix()));
              f += thirdHash[3].ToString((string)LookupString(12018));
              f = (string)ConcatThreeStrings(f, thirdHash[11].ToString((string)LookupString(12018)), StringTable.Entries.GetString(1922));
          }
          else{
              thirdHash = (byte[])ResolveProvider(((Encoding)GetUnicodeEncoding()).GetBytes(f));
              f = (string)ConcatStrings(f, thirdHash[2].ToString((string)LookupString(12018)));
              f = (string)ConcatThreeStrings(f, thirdHash[14].ToString(StringTable.Entries.GetString(12018)), LookupString(1922));
          }
          if(e){
              fourthHash = (byte[])ResolveProvider(GetEncodedBytes(GetUnicodeEncoding(), ReadFallbackId()));
              f = (string)ConcatStrings(f, fourthHash[3].ToString((string)LookupString(12018)));
              f = (string)ConcatThreeStrings(f, fourthHash[11].ToString((string)LookupString(12018)), StringTable.Entries.GetString(1922));
          }
          else{
              fourthHash = (byte[])ResolveProvider(GetEncodedBytes(GetUnicodeEncoding(), f));
              f = (string)ConcatStrings(f, fourthHash[1].ToString((string)LookupString(12018)));
              f = (string)ConcatThreeStrings(f, fourthHash[9].ToString((string)LookupString(12018)), LookupString(1922));
          }
          // The closing digest covers the whole accumulated text. Its bytes 1 and 9 are appended
          // with no separator after them.
          finalHash = StringTable.Entries.ComputeDigest(GetEncodedBytes(Encoding.Unicode, f));
          f = (string)ConcatStrings(f, finalHash[1].ToString((string)LookupString(12018)));
          f = (string)ConcatStrings(f, finalHash[9].ToString((string)LookupString(12018)));
          return f;
        }
    }
}
