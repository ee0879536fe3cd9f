using System;
using System.Collections;
using System.Drawing;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace HardwareInventory
{

    internal sealed partial class AdapterHost
    {
        internal partial class ColorCodec
        {
            /// <summary>
            /// Returns the cached ID when one exists, so the work below runs at most once per
            /// non-empty result. A value stored by the catch block is cached the same way and is
            /// returned later without a retry.
            /// </summary>
            public static string ComputeHardwareId()
            {
                if (GetLength(ga9CUtiof2) > 0)
                {
                    return (string) ga9CUtiof2;
                }
                try
                {
                    string text = AdapterHost.ComposeLeadingFlags(true, true, true, false);
                    byte[] digest = AdapterHost.ComputeUnicodeSha256(text);
                    FlushCache();
                    byte[] textBytes = (byte[]) TransformBytes(text);
                    text = "";
                    // Each byte of the transformed text is formatted with the same format string
                    // as the digest bytes below. The result is the formatted text bytes followed
                    // by the formatted digest bytes.
                    for (int i = 0; i < textBytes.Length; i++)
                    {
                        text = (string) ConcatStrings(text, textBytes[i].ToString(StringTable.Entries.cCl7oumwfb(12018)));
                    }
                    for (int k = 0; k < digest.Length; k++)
                    {
                        text = (string) ConcatStrings(text, digest[k].ToString((string) LookupString(12018)));
                    }
                    // Only the first 20 characters are kept. If the concatenation is shorter,
                    // Substring throws and the fallback below is used.
                    text = text.Substring(0, 20);
                    // The 20 characters form five groups of four joined by four separators, hence
                    // nine parts. Offsets run 0, 4, 8, 12 and 16.
                    string[] parts = new string[9];
                    parts[0] = text.Substring(0, 4);
                    parts[1] = (string) LookupString(1922);
                    parts[2] = (string) SliceText(text, 4, 4);
                    parts[3] = (string) LookupString(1922);
                    parts[4] = (string) SliceText(text, 8, 4);
                    parts[5] = (string) LookupString(1922);
                    parts[6] = (string) SliceText(text, 12, 4);
                    parts[7] = (string) LookupString(1922);
                    parts[8] = (string) SliceText(text, 16, 4);
                    ga9CUtiof2 = string.Concat(parts);
                }
                catch
                {
                    // Any failure while composing, hashing or formatting yields this fixed
                    // fallback instead of an exception.
                    ga9CUtiof2 = StringTable.Entries.cCl7oumwfb(12832);
                }
                return (string) ga9CUtiof2;
            }

            /// <summary>
            /// The helpers below are thin forwarding and cast wrappers. Each casts its object
            /// arguments to the stated type, so a wrong type throws InvalidCastException.
            /// </summary>
            static internal object ComputeWithFlags(bool a, bool b, bool c, bool e)
            {
                return AdapterHost.ComposeLeadingFlags(a, b, c, e);
            }

            static internal object ToByteArray(object a)
            {
                return AdapterHost.ComputeUnicodeSha256(a);
            }

            static internal void FlushCache()
            {
                AdapterHost.CacheStore.ReportPolynomial();
            }

            static internal object LookupString(int a)
            {
                return StringTable.Entries.cCl7oumwfb(a);
            }

            static internal object ConcatStrings(object a, object b)
            {
                return string.Concat((string) a, (string) b);
            }

            static internal object SliceText(object a, int b, int c)
            {
                return ((string) a).Substring(b, c);
            }

            static internal object JoinStrings(object a)
            {
                return string.Concat((string[]) a);
            }

            static internal bool IsInstanceSlotEmpty()
            {
                return InstanceSlot == null;
            }

            static internal AdapterHost.ColorCodec GetInstanceSlot()
            {
                return (AdapterHost.ColorCodec) InstanceSlot;
            }

            static internal object ResolveWithFlags(bool a, bool b, bool c, bool e)
            {
                return AdapterHost.ComposeTrailingFlags(a, b, c, e);
            }

            static internal object TransformBytes(object a)
            {
                return AdapterHost.CacheStore.GetAsciiBytes(a);
            }

            static internal object SelectWithFlags(bool a, bool b, bool c, bool e)
            {
                return AdapterHost.ComposeBracketedFlags(a, b, c, e);
            }

            static internal object ProbeWithFlags(bool a, bool b, bool c, bool e)
            {
                return AdapterHost.ComposeDigestFlags(a, b, c, e);
            }

            static internal object BuildKeyWithFlags(bool a, bool b, bool c, bool e)
            {
                return AdapterHost.BuildProtectedKey(a, b, c, e);
            }

            static internal object FetchWithFlags(bool a, bool b, bool c, bool e)
            {
                return AdapterHost.BuildSecretToken(a, b, c, e);
            }

            static internal void RunDeferredInit()
            {
                ConfigurationHost.ModuleInitializer.igV5nIZzpluND();
            }

            static internal object JoinThree(object a, object b, object c)
            {
                return string.Concat((string) a, (string) b, (string) c);
            }

            static internal byte ParseByte(object a)
            {
                return Convert.ToByte((string) a);
            }

            static internal Color MakeColor(int a, int b, int c)
            {
                return Color.FromArgb(a, b, c);
            }

            static internal void DrawIconAt(object a, object b, int c, int e)
            {
                ((Graphics) a).DrawIcon((Icon) b, c, e);
            }

            static internal object ReplaceText(object a, object b, object c)
            {
                return ((string) a).Replace((string) b, (string) c);
            }

            static internal object TrimText(object a)
            {
                return ((string) a).Trim();
            }

            /// <summary>
            /// A null argument throws NullReferenceException rather than returning zero.
            /// </summary>
            static internal int GetLength(object a)
            {
                return ((string) a).Length;
            }

            static internal bool StringNotEquals(object a, object b)
            {
                return (string) a != (string) b;
            }

            static internal bool ListContains(object a, object b)
            {
                return ((ArrayList) a).Contains(b);
            }

            static internal object GetUnicodeEncoding()
            {
                return Encoding.Unicode;
            }

            static internal object GetEncoder()
            {
                return AdapterHost.ReadFirstWmiValue();
            }

            static internal object EncodeText(object a, object b)
            {
                return ((Encoding) a).GetBytes((string) b);
            }

            static internal object ConvertValue(object a)
            {
                return StringTable.Entries.Vx47LSF3Xq(a);
            }

            static internal object ToUpperText(object a)
            {
                return ((string) a).ToUpper();
            }

            static internal int AddToList(object a, object b)
            {
                return ((ArrayList) a).Add(b);
            }

            static internal object GetCollectionEnumerator(object a)
            {
                return ((ManagementObjectCollection) a).GetEnumerator();
            }

            static internal object GetCurrentItem(object a)
            {
                return ((ManagementObjectCollection.ManagementObjectEnumerator) a).Current;
            }

            static internal object GetPropertyValue(object a, object b)
            {
                return ((ManagementBaseObject) a)[(string) b];
            }

            static internal bool MoveNextItem(object a)
            {
                return ((ManagementObjectCollection.ManagementObjectEnumerator) a).MoveNext();
            }

            static internal void DisposeResource(object a)
            {
                ((IDisposable) a).Dispose();
            }

            static internal object GetPrimarySource()
            {
                return AdapterHost.QueryStoredValue();
            }

            static internal object GetSecondarySource()
            {
                return AdapterHost.ReadFallbackId();
            }

            static internal object GetTertiarySource()
            {
                return AdapterHost.ReadDeviceIdentifier();
            }

            static internal object RunQuery(object a)
            {
                return ((ManagementObjectSearcher) a).Get();
            }

            static internal char GetCharAt(object a, int b)
            {
                return ((string) a)[b];
            }

            static internal char ToChar(int a)
            {
                return Convert.ToChar(a);
            }

            static internal bool StringEquals(object a, object b)
            {
                return (string) a == (string) b;
            }

            static internal void ClearState()
            {
                StringTable.Entries.xy17n3DDMt();
            }

            static internal void InitializeState()
            {
                StringTable.Entries.tmZ7eFaeQH();
            }

            static internal void StartMonitor()
            {
                LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j();
            }
        }

        internal partial class ManagedRsa : RSA
        {
            private static object sharedKey;

            private int blockSize;

            private object modulus;

            private object exponent;

            private object primeP;

            private object primeQ;

            private object exponentP;

            private object exponentQ;

            private object inverseQ;

            private object privateD;

            static internal object SharedCache;

            public ManagedRsa()
            {
                StringTable.Entries.tmZ7eFaeQH();
                Ae4Slubl8e0vdMHuYbaU();
                // The block size is in bytes, so 128 bytes gives a 1024-bit key. Every block
                // operation requires input of exactly this length.
                blockSize = 128;
            }

            /// <summary>
            /// Only the modulus and exponent are always set. A null private component leaves its
            /// field null, so a public-only key imports without error.
            /// </summary>
            public override void ImportParameters(RSAParameters parameters)
            {
                modulus = new BigNumber(parameters.Modulus);
                exponent = new BigNumber(parameters.Exponent);
                primeP = Eia2mCblL4HG1UXquws9(parameters.P, null) ? null : new BigNumber(parameters.P);
                primeQ = object.ReferenceEquals(parameters.Q, null) ? null : new BigNumber(parameters.Q);
                exponentP = (!Eia2mCblL4HG1UXquws9(parameters.DP, null)) ? new BigNumber(parameters.DP) : null;
                exponentQ = Eia2mCblL4HG1UXquws9(parameters.DQ, null) ? null : new BigNumber(parameters.DQ);
                inverseQ = (!object.ReferenceEquals(parameters.InverseQ, null)) ? new BigNumber(parameters.InverseQ) : null;
                privateD = (!Eia2mCblL4HG1UXquws9(parameters.D, null)) ? new BigNumber(parameters.D) : null;
            }

            /// <summary>
            /// Modulus and exponent are always exported. Private fields are read only when
            /// requested, which needs a key imported with its private parts.
            /// </summary>
            public override RSAParameters ExportParameters(bool includePrivateParameters)
            {
                RSAParameters result = default(RSAParameters);
                result.Modulus = (byte[])OMwuZxblzhyiZRE1X2H5(modulus);
                result.Exponent = (byte[])OMwuZxblzhyiZRE1X2H5(exponent);
                if (includePrivateParameters)
                {
                    result.P = ((BigNumber)primeP).tI1CiBGkeF();
                    result.Q = ((BigNumber)primeQ).tI1CiBGkeF();
                    result.DP = ((BigNumber)exponentP).tI1CiBGkeF();
                    result.DQ = (byte[])OMwuZxblzhyiZRE1X2H5(exponentQ);
                    result.InverseQ = ((BigNumber)inverseQ).tI1CiBGkeF();
                    result.D = (byte[])OMwuZxblzhyiZRE1X2H5(privateD);
                }
                return result;
            }

            /// <summary>
            /// Raises the block to the public exponent modulo the modulus. The input must be
            /// exactly blockSize bytes and numerically below the modulus.
            /// </summary>
            public byte[] EncryptBlock(byte[] data)
            {
                if (data.Length != blockSize)
                {
                    throw new ArgumentException((string)JhUZ0qblSC6RXsl8mTKA(12976));
                }
                if (Eia2mCblL4HG1UXquws9(modulus, null))
                {
                    throw new ArgumentException((string)JhUZ0qblSC6RXsl8mTKA(13048));
                }
                BigNumber value = new BigNumber(data);
                if (vWu23KbV5Mk5XLk35M49(value, modulus))
                {
                    throw new ArgumentException((string)JhUZ0qblSC6RXsl8mTKA(13074));
                }
                value = (BigNumber)vlTu5IbVbV1POmIv5s12(value, exponent, modulus);
                byte[] result = (byte[])OMwuZxblzhyiZRE1X2H5(value);
                return soNCpTJ5aK(result, blockSize);
            }

            /// <summary>
            /// Same checks as EncryptBlock but uses the private exponent. It requires a key
            /// imported with D.
            /// </summary>
            public byte[] DecryptBlock(byte[] data)
            {
                if (data.Length != blockSize)
                {
                    throw new ArgumentException((string)JhUZ0qblSC6RXsl8mTKA(12976));
                }
                if (Eia2mCblL4HG1UXquws9(privateD, null))
                {
                    throw new ArgumentException((string)JhUZ0qblSC6RXsl8mTKA(13120));
                }
                BigNumber value = new BigNumber(data);
                if (BigNumber.op_GreaterThanOrEqual(value, modulus))
                {
                    throw new ArgumentException(StringTable.Entries.cCl7oumwfb(13074));
                }
                value = (BigNumber)vlTu5IbVbV1POmIv5s12(value, privateD, modulus);
                byte[] result = (byte[])OMwuZxblzhyiZRE1X2H5(value);
                return soNCpTJ5aK(result, blockSize);
            }

            /// <summary>
            /// Checks a PKCS #1 v1.5 type 1 block recovered with the public key. The layout is 00
            /// 01, a run of FF bytes, a 00 separator, then 34 bytes: 18 compared with sharedKey and
            /// 16 compared with the hash. For a 128-byte block that is 2 + 91 + 1 + 34 = 128, so
            /// the FF run is exactly 91 bytes long.
            /// </summary>
            public bool VerifySignatureBlock(byte[] hash, byte[] signature)
            {
                int signatureLength = signature.Length;
                if (signatureLength != blockSize)
                {
                    return false;
                }
                // The signature is raised to the public exponent to recover the padded block.
                byte[] block = EncryptBlock(signature);
                if (block[0] != 0)
                {
                    return false;
                }
                if (block[1] != 1)
                {
                    return false;
                }
                int blockLength = block.Length;
                int index = 2;
                // Scans the padding. Any byte other than FF or 00 rejects the block. A block with
                // no 00 before its last byte also rejects, so index never runs past the array.
                while (true)
                {
                    if (index >= blockLength - 1)
                    {
                        return false;
                    }
                    byte value = block[index];
                    if (value == 0)
                    {
                        break;
                    }
                    if (value != 255)
                    {
                        return false;
                    }
                    index++;
                }
                // Steps past the 00 separator so index points at the first byte of the trailing
                // data.
                index++;
                int remaining = blockLength - index;
                // Exactly 34 bytes must follow the separator, which is 18 for the fixed prefix
                // plus 16 for the hash.
                if (remaining != 34)
                {
                    return false;
                }
                // The byte at offset 13 of the prefix must be 5. It is cleared before the prefix
                // comparison, so that comparison sees 0 at that position. This mutates the
                // recovered block, not the caller's signature.
                if (block[index + 13] != 5)
                {
                    return false;
                }
                block[index + 13] = 0;
                if (!MatchBytes(block, index, (byte[])sharedKey, 0, 18))
                {
                    return false;
                }
                // Only the first 16 bytes of hash are compared. A hash shorter than 16 bytes
                // throws IndexOutOfRangeException.
                return MatchBytes(block, index + 18, hash, 0, 16);
            }

            /// <summary>
            /// Hashes the data, then checks the signature against that hash. A wrong signature
            /// length returns false rather than throwing.
            /// </summary>
            public bool VerifyHash(byte[] data, byte[] signature)
            {
                byte[] hash = StringTable.Entries.Vx47LSF3Xq(data);
                return VerifySignatureBlock(hash, signature);
            }

            public override byte[] EncryptValue(byte[] rgb)
            {
                return EncryptBlock(rgb);
            }

            public override byte[] DecryptValue(byte[] rgb)
            {
                return DecryptBlock(rgb);
            }

            public override string KeyExchangeAlgorithm
            {
                get
                {
                    return (string)JhUZ0qblSC6RXsl8mTKA(13162);
                }
            }

            public override string SignatureAlgorithm
            {
                get
                {
                    return (string)JhUZ0qblSC6RXsl8mTKA(13196);
                }
            }

            /// <summary>
            /// The key size follows from the fixed block size and cannot be changed. The setter
            /// always throws.
            /// </summary>
            public override int KeySize
            {
                get
                {
                    return blockSize * 8;
                }
                set
                {
                    throw new ArgumentException();
                }
            }

            /// <summary>
            /// Drops every reference to key material, private exponent first. The object holds no
            /// key afterwards, so block operations fail their null checks.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                privateD = null;
                inverseQ = exponentQ = exponentP = primeQ = primeP = exponent = modulus = null;
            }

            /// <summary>
            /// There is no bounds checking, so callers must keep both offset ranges inside their
            /// arrays. The first mismatch returns false.
            /// </summary>
            private bool MatchBytes(byte[] first, int firstOffset, byte[] second, int secondOffset, int count)
            {
                for (int i = 0; i < count; i++)
                {
                    if (first[i + firstOffset] != second[i + secondOffset])
                    {
                        return false;
                    }
                }
                return true;
            }
        }

    }

}
