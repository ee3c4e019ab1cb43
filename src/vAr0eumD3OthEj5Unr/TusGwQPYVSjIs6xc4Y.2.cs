/*
 * Derives machine-bound identifier strings. GetHardwareId walks six sources picked by its flags in
 * a fixed order, appending two formatted bytes from a transform of each enabled source, or from a
 * transform of the text built so far when that source is off. GetProtectedHardwareId encrypts a
 * fixed string through EncryptText, optionally prefixed with stored data, and turns the start of
 * the result into grouped text. With overWriteMachineID true, both methods first call other
 * members of the class, and GetProtectedHardwareId also stores its result in the static field
 * Dp3v4e17x0.
 */
#pragma warning disable 1591

namespace vAr0eumD3OthEj5Unr
{
    using System;
    using System.Linq;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Security.Cryptography;
    using System.ComponentModel;

    internal partial class TusGwQPYVSjIs6xc4Y : LicenseProvider
    {
        /// <summary>
        /// A 32-byte key and a 16-byte IV built from ASCII text. Both are fixed, so EncryptText
        /// maps the same input to the same Base64 output on every call, and the protected ID stays
        /// the same across calls.
        /// </summary>
        private static readonly byte[] HardwareIdKey =
            Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_32_BYTES________");
        private static readonly byte[] HardwareIdIv =
            Encoding.ASCII.GetBytes("IV_PLACEHOLDER16");

        /// <summary>
        /// Call this method to generate a hardware-based ID.
        /// </summary>
        internal static string GetHardwareId(bool hashMBMacAddresses, bool
                                          hashVolumeSerialNumber,
                                          bool hashCPUProcessorID,
                                          bool hashSystemUUID, bool
                                           hashDiskSerialNumber, bool
                                          hashBIOS, bool overWriteMachineID)
        {
            // The whole build runs under the lock object returned by oKQ43QJalq, so the optional
            // JDKJYKjqT9 call and the reads that follow happen while one lock is held.
            lock (TusGwQPYVSjIs6xc4Y.oKQ43QJalq())
            {


                // JDKJYKjqT9 runs only when overwriting is requested and zmO41EQ7xB is non-null
                // with a Length of at least 29; otherwise it is skipped without any error.
                if (overWriteMachineID == true) if (zmO41EQ7xB != null) if (zmO41EQ7xB.Length >= 29)
                    JDKJYKjqT9(zmO41EQ7xB, hashMBMacAddresses, hashVolumeSerialNumber,
                        hashCPUProcessorID, hashSystemUUID, hashDiskSerialNumber, hashBIOS);
                string b = "";
                {
                    // Disk segment: bytes 3 and 11 of the WUxH8x2mf transform are formatted and
                    // followed by the separator. When the flag is off, b starts as a fixed string
                    // instead, and no separator is added after it.
                    if (hashDiskSerialNumber == true)
                    {
                        byte[] ba1 = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.WUxH8x2mf(Encoding.Unicode.GetBytes
                        (RDG4HOYXw7()));
                        b = ba1[3].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678));
                        b += ba1[11].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678)) + KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(33252);
                    }
                    else b = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(
                    464686);
                    // Every enabled source below follows the same pattern: the source text is
                    // encoded as UTF-16, transformed, and bytes 3 and 11 are kept, so the
                    // transform's output must hold at least 12 bytes.
                    if (hashMBMacAddresses == true)
                    {
                        byte[] ba2 = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.WUxH8x2mf(Encoding.Unicode.GetBytes
                        (QCL4v5NcKM()));
                        b += ba2[3].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678));
                        b += ba2[11].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678)) + KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(33252);
                    }
                    else
                    {
                        // A disabled source still adds a segment, taken from a transform of b as
                        // it stands. Example: with disk and MAC both off, this segment depends
                        // only on the fixed starting string, so it comes out the same on every
                        // machine.
                        byte[] ba3 = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.WUxH8x2mf(Encoding.Unicode.GetBytes(b));
                        b += ba3[6].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678));
                        b += ba3[7].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678)) + KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(33252);
                    }
                    if (hashVolumeSerialNumber == true)
                    {
                        byte[] ba4 = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.WUxH8x2mf(Encoding.Unicode.GetBytes
                        (Gx04NIFj4G()));
                        b += ba4[3].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678));
                        b += ba4[11].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678)) + KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(33252);
                    }
                    else
                    {
                        // Index 15 here means the transform of b must return at least 16 bytes.
                        // Each disabled source reads a different pair of indexes, so two disabled
                        // sources produce different segments.
                        byte[] ba5 = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.WUxH8x2mf(Encoding.Unicode.GetBytes(b));
                        b += ba5[15].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678));
                        b += ba5[7].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678)) + KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(33252);
                    }
                    if (hashCPUProcessorID == true)
                    {
                        byte[] ba6 = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.WUxH8x2mf(Encoding.Unicode.GetBytes
                        (eGW4iAJ917()));
                        b += ba6[3].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678));
                        b += ba6[11].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678)) + KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(33252);
                    }
                    else
                    {
                        byte[] ba7 = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.WUxH8x2mf(Encoding.Unicode.GetBytes(b));
                        b += ba7[2].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678));
                        b += ba7[14].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678)) + KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(33252);
                    }
                    if (hashSystemUUID == true)
                    {
                        byte[] ba8 = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.WUxH8x2mf(Encoding.Unicode.GetBytes
                        (vRH4Pm3imW()));
                        b += ba8[3].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678));
                        b += ba8[11].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678)) + KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(33252);
                    }
                    else
                    {
                        byte[] ba9 = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.WUxH8x2mf(Encoding.Unicode.GetBytes(b));
                        b += ba9[1].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678));
                        b += ba9[9].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678)) + KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(33252);
                    }
                    // BIOS is the last segment, so neither branch adds a trailing separator.
                    if (hashBIOS == true)
                    {
                        byte[] ba10 = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.WUxH8x2mf(Encoding.Unicode.GetBytes
                        (KgW4nWUebi()));
                        b += ba10[3].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678));
                        b += ba10[11].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678));
                    }
                    else
                    {
                        byte[] ba11 = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.WUxH8x2mf(Encoding.Unicode.GetBytes(b));
                        b += ba11[6].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678));
                        b += ba11[8].ToString(KoWh1av00sH1tT6WOM.
                        g5MAsX4E16bjtuUKn3.oLkPKwsry(464678));
                    }
                }
                // Changing any index, the order of the sources or the separator changes every ID
                // this method produces, so existing IDs would no longer match.
                return b;
            }
        }

        /// <summary>
        /// Encrypts the text passed to it and returns the result as Base64.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl
        (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string EncryptText(string InText)
        {
            byte[] kArr = HardwareIdKey;
            byte[] ivArr = HardwareIdIv;
            byte[] encryptArr;

            {

                // The algorithm comes from M1mZb7qww; only the mode is set here. CreateEncryptor
                // throws if the key or IV size does not suit that algorithm.
                SymmetricAlgorithm alg = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.M1mZb7qww();
                alg.Mode = CipherMode.CBC;
                ICryptoTransform encryptor = alg.CreateEncryptor(kArr, ivArr);
                MemoryStream mStream = new MemoryStream();
                CryptoStream encryptStream =
                new CryptoStream(mStream, encryptor, CryptoStreamMode.Write);
                // The input is encoded as UTF-16 before encryption, so each character adds two
                // bytes of plaintext.
                byte[] toEncryptArr = Encoding.Unicode.GetBytes(InText);
                encryptStream.Write(toEncryptArr, 0, toEncryptArr.Length);
                // FlushFinalBlock writes the final padded block. Without it, ToArray would miss
                // the last block of ciphertext.
                encryptStream.FlushFinalBlock();
                // The bytes are copied out before either stream is closed.
                encryptArr = mStream.ToArray();
                mStream.Close();
                encryptStream.Close();
            }

            return (Convert.ToBase64String(encryptArr));
        }

        /// <summary>
        /// This routine generates a usage-protected hardware ID.
        /// </summary>
        internal static string GetProtectedHardwareId(bool overWriteMachineID)
        {
            // With overwriting, G47JUHsVtA runs first, before IuA4YuZUE2 is read a few lines
            // below.
            if (overWriteMachineID == true) G47JUHsVtA();
            string outString = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry
            (464708);

            // When overwriting and IuA4YuZUE2 is non-empty, it is prefixed to the fixed string.
            // Otherwise the fixed string is encrypted alone, and the result does not depend on the
            // machine.
            if (overWriteMachineID == true)
            if (IuA4YuZUE2.Length > 0) outString = IuA4YuZUE2 + outString;

            outString = EncryptText(outString);

            // The Base64 text is ASCII, so its UTF-16 bytes alternate between a character code and
            // 0. The 16 bytes read below therefore cover the first 8 characters, with every odd
            // byte being zero. The text must be at least 8 characters long, or ba[i] throws.
            byte[] ba = Encoding.Unicode.GetBytes(outString);
            outString = "";

            for (int i = 0; i < 16; i++)
            {
                outString += ba[i].ToString(KoWh1av00sH1tT6WOM.
                g5MAsX4E16bjtuUKn3.oLkPKwsry(464678));
            }

            // A fixed prefix and suffix wrap the formatted bytes before the separators are
            // inserted.
            outString = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry
            (464792)+outString+KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.
            oLkPKwsry(464798);
            // Each insertion index is counted on the string after the earlier insertions. The
            // positions 9, 14, 19 and 24 therefore depend on the lengths of the prefix and the
            // separator, and Insert throws if an index passes the end of the string.
            outString = outString.Insert(9, KoWh1av00sH1tT6WOM.
            g5MAsX4E16bjtuUKn3.oLkPKwsry(33252));
            outString = outString.Insert(14, KoWh1av00sH1tT6WOM.
            g5MAsX4E16bjtuUKn3.oLkPKwsry(33252));
            outString = outString.Insert(19, KoWh1av00sH1tT6WOM.
            g5MAsX4E16bjtuUKn3.oLkPKwsry(33252));
            outString = outString.Insert(24, KoWh1av00sH1tT6WOM.
            g5MAsX4E16bjtuUKn3.oLkPKwsry(33252));

            // Only the overwriting path stores the result in Dp3v4e17x0; otherwise the value is
            // just returned.
            if (overWriteMachineID == true)
            Dp3v4e17x0 = outString;

            return outString;
        }
    }

}
