/*
 * Symmetric CBC encryption and decryption helpers for AdapterHost. Each method turns stored key
 * and IV text into byte arrays, one char per byte, and builds a SymmetricAlgorithm in CBC mode. It
 * then writes the input through a CryptoStream into a MemoryStream and collects the output bytes.
 * Where a boolean flag is present, it swaps in the alternate key and/or IV fields, and byte[] key
 * parameters let callers supply the key while the IV still comes from the fields. Every method
 * wraps its work in a catch-all, so failure shows up as a one-element byte array, or null for
 * DecryptToStream, instead of an exception.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace HardwareInventory
{
    // 加密/解密（CBC 模式）工具
    internal sealed partial class AdapterHost
    {
        /// <summary>
        /// CBC 模式解密（返回字节数组）
        /// </summary>
        public byte[] DecryptToBytes(MemoryStream a, bool b)
        {
            // Failure result returned from the catch, so this method never returns null.
            byte[] array = new byte[1];
            try
            {
                // The field is cast to string; a non-string value throws InvalidCastException,
                // which the catch turns into the failure result.
                string text = (string)this.keyText;
                if (b)
                {
                    text = (string)this.altKeyText;
                }
                byte[] array2 = new byte[text.Length];
                int num = 0;
                // Each char becomes one byte, so a 16-char key text yields a 16-byte key;
                // Convert.ToByte throws OverflowException for any char above 255, which also lands
                // in the catch.
                while (num < text.Length)
                {
                    array2[num] = Convert.ToByte(text[num]);
                    num++;
                }
                string text2 = (string)this.ivText;
                if (b)
                {
                    text2 = (string)this.altIvText;
                }
                byte[] array3 = new byte[text2.Length];
                int num2 = 0;
                while (num2 < text2.Length)
                {
                    // The IV goes through GetCharAt and CharToByte instead of Convert.ToByte, but
                    // its byte length still equals the text's char count.
                    array3[num2] = CharToByte(GetCharAt(text2, num2));
                    num2++;
                }
                SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)CreateProviderInstance();
                // Mode is set before CreateDecryptor because the transform takes the algorithm's
                // mode at the moment it is created.
                symmetricAlgorithm.Mode = CipherMode.CBC;
                // Key and IV lengths must be ones the algorithm accepts; otherwise CreateDecryptor
                // throws and the method returns the failure result.
                ICryptoTransform cryptoTransform = symmetricAlgorithm.CreateDecryptor(array2, array3);
                MemoryStream memoryStream = new MemoryStream();
                // The CryptoStream writes output into memoryStream as blocks are processed, so the
                // result is read from memoryStream, not from the CryptoStream.
                CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);
                byte[] array4 = (byte[])ToByteArray(a);
                cryptoStream.Write(array4, 0, array4.Length);
                FlushCryptoStream(cryptoStream);
                byte[] array5 = (byte[])ToByteArray(memoryStream);
                memoryStream.Close();
                CloseStream(cryptoStream);
                return array5;
            }
            catch
            {
                return array;
            }
        }

        /// <summary>
        /// CBC 模式解密（返回字节数组，使用传入的 Key）
        /// </summary>
        public byte[] DecryptWithKey(MemoryStream a, byte[] b, bool c)
        {
            byte[] array = new byte[1];
            try
            {
                string text = (string)this.ivText;
                // Here the flag swaps only the IV; the key always comes from parameter b.
                if (c)
                {
                    text = (string)this.altIvText;
                }
                byte[] array2 = new byte[text.Length];
                int num = 0;
                while (num < text.Length)
                {
                    array2[num] = CharToByte(GetCharAt(text, num));
                    num++;
                }
                SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)CreateProviderInstance();
                symmetricAlgorithm.Mode = CipherMode.CBC;
                byte[] array3 = b;
                // The caller's key array goes straight to the decryptor, so its length must be
                // valid for the algorithm.
                ICryptoTransform cryptoTransform = symmetricAlgorithm.CreateDecryptor(array3, array2);
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);
                byte[] array4 = (byte[])ToByteArray(a);
                cryptoStream.Write(array4, 0, array4.Length);
                // FlushFinalBlock processes the last buffered block and removes padding; a wrong
                // key or IV usually fails here with a CryptographicException, which yields the
                // failure result.
                cryptoStream.FlushFinalBlock();
                // ToArray copies only the bytes written, not the stream's unused capacity.
                byte[] array5 = memoryStream.ToArray();
                CloseStream(memoryStream);
                cryptoStream.Close();
                return array5;
            }
            catch
            {
            }
            return array;
        }

        /// <summary>
        /// CBC 模式加密（使用传入的 Key）
        /// </summary>
        public byte[] EncryptBytes(byte[] a, byte[] b)
        {
            byte[] array = new byte[1];
            try
            {
                // Always uses the default IV field, because this method has no flag for the
                // alternate pair.
                string text = (string)this.ivText;
                byte[] array2 = new byte[text.Length];
                int num = 0;
                while (num < text.Length)
                {
                    // Indexes the string directly rather than through GetCharAt.
                    array2[num] = CharToByte(text[num]);
                    num++;
                }
                SymmetricAlgorithm symmetricAlgorithm = StringTable.Entries.fie79NX9Pv();
                symmetricAlgorithm.Mode = CipherMode.CBC;
                // b is the key; the whole plaintext a is written in one call, so a null a throws
                // at a.Length and returns the failure result.
                ICryptoTransform cryptoTransform = symmetricAlgorithm.CreateEncryptor(b, array2);
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);
                cryptoStream.Write(a, 0, a.Length);
                FlushCryptoStream(cryptoStream);
                byte[] array3 = (byte[])ToByteArray(memoryStream);
                CloseStream(memoryStream);
                cryptoStream.Close();
                return array3;
            }
            catch
            {
            }
            return array;
        }

        /// <summary>
        /// 使用传入的 Key 转换流数据（返回字节数组）
        /// </summary>
        public byte[] EncryptStream(MemoryStream a, byte[] b)
        {
            byte[] array = new byte[1];
            try
            {
                string text = (string)this.ivText;
                byte[] array2 = new byte[text.Length];
                int num = 0;
                while (num < text.Length)
                {
                    array2[num] = CharToByte(GetCharAt(text, num));
                    num++;
                }
                SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)CreateProviderInstance();
                symmetricAlgorithm.Mode = CipherMode.CBC;
                // The transform comes from CreateDecryptor2 with the caller's key b and the
                // default IV, the same argument order DecryptToStream uses.
                ICryptoTransform cryptoTransform = (ICryptoTransform)CreateDecryptor2(symmetricAlgorithm, b, array2);
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);
                byte[] array3 = (byte[])ToByteArray(a);
                cryptoStream.Write(array3, 0, array3.Length);
                FlushCryptoStream(cryptoStream);
                byte[] array4 = (byte[])ToByteArray(memoryStream);
                CloseStream(memoryStream);
                CloseStream(cryptoStream);
                return array4;
            }
            catch
            {
            }
            return array;
        }

        /// <summary>
        /// CBC 模式解密（返回 MemoryStream）
        /// </summary>
        public MemoryStream DecryptToStream(MemoryStream a, bool b)
        {
            // Unlike the other methods, failure here yields null rather than a one-element array.
            MemoryStream result;
            try
            {
                string text = (string)this.keyText;
                if (b)
                {
                    text = (string)this.altKeyText;
                }
                byte[] array = new byte[text.Length];
                int num = 0;
                while (num < text.Length)
                {
                    // Key chars go through CharToByte while IV chars go through Convert.ToByte,
                    // the reverse of DecryptToBytes.
                    array[num] = CharToByte(text[num]);
                    num++;
                }
                string text2 = (string)this.ivText;
                if (b)
                {
                    text2 = (string)this.altIvText;
                }
                byte[] array2 = new byte[text2.Length];
                int num2 = 0;
                while (num2 < text2.Length)
                {
                    array2[num2] = Convert.ToByte(GetCharAt(text2, num2));
                    num2++;
                }
                SymmetricAlgorithm symmetricAlgorithm = StringTable.Entries.fie79NX9Pv();
                symmetricAlgorithm.Mode = CipherMode.CBC;
                ICryptoTransform cryptoTransform = (ICryptoTransform)CreateDecryptor2(symmetricAlgorithm, array, array2);
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);
                // ToArray reads the whole buffer of a regardless of its current Position.
                byte[] array3 = a.ToArray();
                cryptoStream.Write(array3, 0, array3.Length);
                FlushCryptoStream(cryptoStream);
                CloseStream(memoryStream);
                cryptoStream.Close();
                result = memoryStream;
            }
            catch
            {
                result = null;
            }
            return result;
        }
    }
}
