/*
 * Implements the evaluation-expiry check that a timer tick runs under a shared lock, and a license
 * provider's nested license types. It also provides an RSA implementation used for signature
 * checking, built on an arbitrary-size unsigned integer class. On each tick, the counter advances,
 * is copied into EvaluationMonitor.CurrentLicense, and is compared with a limit; once the limit is
 * reached, the license status is set to expired, a message built from a template may be shown, and
 * further calls run. ManagedRsa stores every key part as m91SZfa9odsmbLill2 and routes its
 * transforms through that class's arithmetic.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;
using IntelliLock.Licensing;

namespace vAr0eumD3OthEj5Unr
{
    internal partial class TusGwQPYVSjIs6xc4Y : LicenseProvider
    {
        private partial class fsMbTvlwNKkMYAoBqU
        {
            /// <summary>
            /// Runs under a lock on TusGwQPYVSjIs6xc4Y.FIp46Hj9S7, released in the finally block,
            /// so only one tick at a time touches the counter and the license state. All later
            /// steps, including ShowMessage, also run while the lock is held, so anything else that
            /// locks the same object waits until they return.
            /// </summary>
            internal void OnEvaluationTimerTick(object state)
            {
                int remaining;

                string message;

                object lockObject;

                Monitor.Enter(lockObject = TusGwQPYVSjIs6xc4Y.FIp46Hj9S7);
                try
                {
                    // The counter is raised before the limit test, so the tick that makes it equal
                    // to fdl99eQSxl already counts as expired. For example, with a limit of 60,
                    // the 60th tick passes the test.
                    aS9LHoLenW.WdNidfB2ad++;
                    EvaluationMonitor.CurrentLicense.GlobalTime_Current = aS9LHoLenW.WdNidfB2ad;
                    // The counter is passed by ref, so EGNJ3B7iNW may change it before the
                    // comparison below reads it.
                    TusGwQPYVSjIs6xc4Y.EGNJ3B7iNW(ref aS9LHoLenW, hMwLPwkO7X, true, null);
                    if (aS9LHoLenW.WdNidfB2ad >= hhGLZCisY1.fdl99eQSxl)
                    {
                        // UHcLdponvV latches after the first expired tick, so
                        // towLnNo8GE.xMFNRG0yJD goes up by at most one for each instance, however
                        // many ticks follow.
                        if (!UHcLdponvV)
                        {
                            towLnNo8GE.xMFNRG0yJD++;
                            UHcLdponvV = true;
                        }

                        // When n4g9Z1aC9l is set, expiry needs xMFNRG0yJD to have reached
                        // D0SNBoCgjG. For example, with D0SNBoCgjG = 3, the third counted overrun
                        // is the first that applies it. When n4g9Z1aC9l is clear, any single
                        // counted overrun is enough.
                        if ((hhGLZCisY1.n4g9Z1aC9l && towLnNo8GE.D0SNBoCgjG <= towLnNo8GE.xMFNRG0yJD) || (!hhGLZCisY1.n4g9Z1aC9l && towLnNo8GE.xMFNRG0yJD > 0))
                        {
                            // p9BiYp73Wv chooses which expired status is recorded. The status is
                            // then copied into the field for the current LicenseLocation, and only
                            // the HDD and ExternalAssembly locations have such a field.
                            if (hhGLZCisY1 != null && hhGLZCisY1.p9BiYp73Wv)
                            {
                                EvaluationMonitor.CurrentLicense.LicenseStatus = LicenseStatus.FullVersionExpired;
                            }
                            else
                            {
                                EvaluationMonitor.CurrentLicense.LicenseStatus = LicenseStatus.EvaluationExpired;
                            }

                            if (EvaluationMonitor.CurrentLicense.LicenseLocation == LicenseLocation.HDD)
                            {
                                EvaluationMonitor.CurrentLicense.LicenseStatus_HDD = EvaluationMonitor.CurrentLicense.LicenseStatus;
                            }

                            if (EvaluationMonitor.CurrentLicense.LicenseLocation == LicenseLocation.ExternalAssembly)
                            {
                                EvaluationMonitor.CurrentLicense.LicenseStatus_ExternalAssembly = EvaluationMonitor.CurrentLicense.LicenseStatus;
                            }

                            DMhLw1mcBv.Dispose();
                            if (hhGLZCisY1.s059CZjq9d)
                            {
                                // The amount left can be negative when the counter has gone past
                                // the limit. For example, a limit of 60 with a counter of 62 gives
                                // -2, which is clamped to 0 before it is put into the text.
                                remaining = hhGLZCisY1.fdl99eQSxl - aS9LHoLenW.WdNidfB2ad;
                                if (remaining < 0)
                                {
                                    remaining = 0;
                                }

                                // The lq19lZXRoD template gets three replacements: one placeholder
                                // becomes the counter, one becomes the limit and one becomes the
                                // clamped remainder.
                                message = hhGLZCisY1.lq19lZXRoD;
                                message = message.Replace(ae9EZLOEKSAwQ7LXj4.sfBvYMiRYq, aS9LHoLenW.WdNidfB2ad.ToString());
                                message = message.Replace(ae9EZLOEKSAwQ7LXj4.i0yvj7pMeE, hhGLZCisY1.fdl99eQSxl.ToString());
                                message = message.Replace(ae9EZLOEKSAwQ7LXj4.p4avqSrVDp, remaining.ToString());
                                if (hhGLZCisY1.Qua9dKuvcj)
                                {
                                    // When XYt4rXJ0aH is set, a new timer is stored in
                                    // IYU8QeomCoj12Z19wx.yCZNAIqXbS that first fires after
                                    // BaF4zlyoWw ms and then every 30000 ms. The stored reference
                                    // keeps it alive.
                                    if (TusGwQPYVSjIs6xc4Y.XYt4rXJ0aH)
                                    {
                                        IYU8QeomCoj12Z19wx.yCZNAIqXbS = new System.Threading.Timer(new System.Threading.TimerCallback(new IYU8QeomCoj12Z19wx().BkANDQG3cs) , null, TusGwQPYVSjIs6xc4Y.BaF4zlyoWw, 30000);
                                    }

                                    // Any exception from IP1JKCkuDq is swallowed, so a failure on
                                    // the main window handle does not stop the message from being
                                    // shown.
                                    try
                                    {
                                        TusGwQPYVSjIs6xc4Y.IP1JKCkuDq(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
                                    }
                                    catch
                                    {
                                    }
                                }

                                TusGwQPYVSjIs6xc4Y.ShowMessage(message);
                            }

                            // Runs whether or not the message was shown. As above, its exceptions
                            // are swallowed, so the lock is still released in the finally block.
                            if (hhGLZCisY1.Qua9dKuvcj)
                            {
                                try
                                {
                                    TusGwQPYVSjIs6xc4Y.HNmJqTZPJ9(TusGwQPYVSjIs6xc4Y.tGuJpj7TRm(), 1);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(lockObject);
                }
            }
        }

        /// <summary>
        /// The attribute makes the framework's LicenseManager use TusGwQPYVSjIs6xc4Y as the
        /// provider for this class.
        /// </summary>
        [LicenseProvider(typeof (TusGwQPYVSjIs6xc4Y))]
        private class LicensedComponent
        {
            private void ValidateLicense()
            {
                // The type to validate is resolved from a numeric handle at run time.
                // LicenseManager.Validate throws a LicenseException when the provider grants no
                // valid license.
                LicenseManager.Validate(Type.GetTypeFromHandle(QDG2dPHm8kZlcvRmUF.aW0nO9Zvgd5oeEd8Qa.e53w34m968awCm9P85taUZe(33554876)));
            }

            public LicensedComponent() : base()
            {
                z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
            }
        }

        /// <summary>
        /// A framework License that holds the owner object and the key string it was created with.
        /// LicenseKey returns that key unchanged, and Dispose has nothing to release.
        /// </summary>
        private class RuntimeLicense : System.ComponentModel.License
        {
            private object owner;

            private string licenseKey;

            public RuntimeLicense(object owner, string licenseKey) : base()
            {
                z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
                this.owner = owner;
                this.licenseKey = licenseKey;
            }

            public override string LicenseKey
            {
                get
                {
                    return licenseKey;
                }
            }

            public override void Dispose()
            {
            }
        }

        /// <summary>
        /// RSA whose key parts are kept as m91SZfa9odsmbLill2 values. Parts are loaded through
        /// FromXmlString or ImportParameters before any transform, and keyLength is measured in
        /// bytes, not bits.
        /// </summary>
        internal class ManagedRsa : RSA
        {
            private const int KeyTypePublic = 1;

            private const int KeyTypePrivate = 2;

            internal static byte[] Md5DigestInfoPrefix;

            internal int keyLength;

            internal m91SZfa9odsmbLill2 modulus;

            internal m91SZfa9odsmbLill2 exponent;

            internal m91SZfa9odsmbLill2 p;

            internal m91SZfa9odsmbLill2 q;

            internal m91SZfa9odsmbLill2 dp;

            internal m91SZfa9odsmbLill2 dq;

            internal m91SZfa9odsmbLill2 inverseQ;

            internal m91SZfa9odsmbLill2 privateExponent;

            public ManagedRsa() : base()
            {
                z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
                // The default is 256 bytes, so KeySize reports 2048 bits.
                keyLength = 256;
            }

            public ManagedRsa(int keySize) : base()
            {
                z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
                // Converts bits to bytes with integer division. For example, 1024 gives 128, and
                // 1030 would also give 128, losing the extra bits.
                keyLength = keySize / 8;
            }

            public override void FromXmlString(string xmlString)
            {
                StringReader stringReader;

                XmlTextReader reader;

                XmlNodeType nodeType;

                string name;

                // Every key part is reset first, so elements missing from the XML leave their
                // parts null rather than keeping values from an earlier load.
                stringReader = new StringReader(xmlString);
                reader = new XmlTextReader(stringReader);
                // With no resolver, the reader does not fetch external entities or DTDs named in
                // the input.
                reader.XmlResolver = null;
                privateExponent = null;
                modulus = exponent = p = q = dp = dq = inverseQ = null;
                while (true)
                {
                    // MoveToContent skips whitespace, comments and processing instructions. It
                    // returns None at the end of the input, which is the only normal way out of
                    // the loop.
                    nodeType = reader.MoveToContent();
                    switch (nodeType)
                    {
                    case XmlNodeType.None:
                        return;

                    case XmlNodeType.Element:
                        name = reader.Name;
                        // Each element name is checked against the expected parameter names in
                        // turn. The first match decodes the element's text into that field and
                        // moves on to the next node.
                        if (TryReadParameter(reader, name, KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(471944), ref modulus))
                        {
                            continue;
                        }

                        if (TryReadParameter(reader, name, KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(471962), ref exponent))
                        {
                            continue;
                        }

                        if (TryReadParameter(reader, name, KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(471982), ref p))
                        {
                            continue;
                        }

                        if (TryReadParameter(reader, name, KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(471988), ref q))
                        {
                            continue;
                        }

                        if (TryReadParameter(reader, name, KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(471994), ref dp))
                        {
                            continue;
                        }

                        if (TryReadParameter(reader, name, KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(472002), ref dq))
                        {
                            continue;
                        }

                        if (TryReadParameter(reader, name, KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(472010), ref inverseQ))
                        {
                            continue;
                        }

                        if (TryReadParameter(reader, name, KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(186490), ref privateExponent))
                        {
                            continue;
                        }

                        // Elements that match no parameter name have their text read and dropped,
                        // so unknown elements are skipped.
                        reader.ReadString();
                        continue;

                    case XmlNodeType.EndElement:
                        reader.ReadEndElement();
                        continue;

                    // Any other node type that MoveToContent can stop on, such as text outside an
                    // element, ends the parse with an ArgumentException.
                    default:
                        throw new ArgumentException();
                    }
                }
            }

            /// <summary>
            /// Modulus and Exponent are always converted. The private parts stay null when absent,
            /// so a key loaded this way can be public-only.
            /// </summary>
            public override void ImportParameters(RSAParameters parameters)
            {
                modulus = new m91SZfa9odsmbLill2(parameters.Modulus);
                exponent = new m91SZfa9odsmbLill2(parameters.Exponent);
                p = !object.ReferenceEquals(parameters.P , null) ? new m91SZfa9odsmbLill2(parameters.P) : null;
                q = !object.ReferenceEquals(parameters.Q , null) ? new m91SZfa9odsmbLill2(parameters.Q) : null;
                dp = !object.ReferenceEquals(parameters.DP , null) ? new m91SZfa9odsmbLill2(parameters.DP) : null;
                dq = !object.ReferenceEquals(parameters.DQ , null) ? new m91SZfa9odsmbLill2(parameters.DQ) : null;
                inverseQ = !object.ReferenceEquals(parameters.InverseQ , null) ? new m91SZfa9odsmbLill2(parameters.InverseQ) : null;
                privateExponent = !object.ReferenceEquals(parameters.D , null) ? new m91SZfa9odsmbLill2(parameters.D) : null;
            }

            public override RSAParameters ExportParameters(bool includePrivateParameters)
            {
                RSAParameters parameters;

                parameters = new RSAParameters();
                parameters.Modulus = modulus.ouewJ9ts7X();
                parameters.Exponent = exponent.ouewJ9ts7X();
                // With includePrivateParameters true, every private part must have been loaded, or
                // the first null one throws a NullReferenceException.
                if (includePrivateParameters)
                {
                    parameters.P = p.ouewJ9ts7X();
                    parameters.Q = q.ouewJ9ts7X();
                    parameters.DP = dp.ouewJ9ts7X();
                    parameters.DQ = dq.ouewJ9ts7X();
                    parameters.InverseQ = inverseQ.ouewJ9ts7X();
                    parameters.D = privateExponent.ouewJ9ts7X();
                }

                return parameters;
            }

            /// <summary>
            /// The input must be exactly keyLength bytes and numerically smaller than the modulus.
            /// It is combined with the public exponent and modulus through WVEwNbSODx, then
            /// left-padded back to keyLength bytes.
            /// </summary>
            public byte[] PublicTransform(byte[] input)
            {
                m91SZfa9odsmbLill2 value;

                if (input.Length != keyLength)
                {
                    throw new ArgumentException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(472030));
                }

                if (object.ReferenceEquals(modulus, null))
                {
                    throw new ArgumentException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(472102));
                }

                value = new m91SZfa9odsmbLill2(input);
                if (value >= modulus)
                {
                    throw new ArgumentException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(472128));
                }

                value = value.WVEwNbSODx(exponent, modulus);
                byte[] result = value.ouewJ9ts7X();
                // The integer's bytes can be shorter than the key. For example, with a 128-byte
                // key and a 127-byte result, one zero byte is put in front.
                return PadLeft(result, keyLength);
            }

            /// <summary>
            /// Works like PublicTransform but uses privateExponent. It checks that the private
            /// exponent was loaded instead of the modulus.
            /// </summary>
            public byte[] PrivateTransform(byte[] input)
            {
                m91SZfa9odsmbLill2 value;

                if (input.Length != keyLength)
                {
                    throw new ArgumentException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(472030));
                }

                if (object.ReferenceEquals(privateExponent, null))
                {
                    throw new ArgumentException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(472174));
                }

                value = new m91SZfa9odsmbLill2(input);
                if (value >= modulus)
                {
                    throw new ArgumentException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(472128));
                }

                value = value.WVEwNbSODx(privateExponent, modulus);
                byte[] result = value.ouewJ9ts7X();
                return PadLeft(result, keyLength);
            }

            /// <summary>
            /// Checks a signature block laid out as 0x00, 0x01, then 0xFF padding, a 0x00
            /// separator, an 18-byte prefix and a 16-byte hash. A wrong length gives false, but
            /// errors from PublicTransform, such as a value not below the modulus, are thrown, not
            /// turned into false.
            /// </summary>
            public bool VerifyHash(byte[] hash, byte[] signature)
            {
                int signatureLength;

                byte[] block;

                int blockLength;

                byte value;

                int remaining;

                signatureLength = signature.Length;
                if (signatureLength != keyLength)
                {
                    return false;
                }

                block = PublicTransform(signature);
                if (block[0] != 0 || block[1] != 1)
                {
                    return false;
                }

                blockLength = block.Length;
                // Scans from index 2: each 0xFF is skipped, the first 0x00 ends the padding, and
                // any other byte breaks out and returns false. A zero at index 2 is accepted, so
                // the code requires no minimum amount of padding.
                for (int index = 2; index < blockLength - 1; index++)
                {
                    value = block[index];
                    if (value == 0)
                    {
                        index++;
                        remaining = blockLength - index;
                        // 34 is the 18-byte prefix plus the 16-byte hash. For example, with a
                        // 128-byte block the separator must sit at index 93, so that index becomes
                        // 94 and 128 - 94 = 34.
                        if (remaining == 34)
                        {
                            // The byte 13 places past the separator must be 5. It is then set to 0
                            // in the local block before the 18-byte comparison with
                            // Md5DigestInfoPrefix.
                            if (block[index + 13] != 5)
                            {
                                return false;
                            }

                            block[index + 13] = 0;
                            if (!BytesEqual(block, index, Md5DigestInfoPrefix, 0, 18))
                            {
                                return false;
                            }

                            // The hash array must hold at least 16 bytes, since BytesEqual does
                            // not check bounds.
                            return BytesEqual(block, index + 18, hash, 0, 16);
                        }

                        return false;
                    }

                    if (value != 255)
                    {
                        break;
                    }
                }

                return false;
            }

            public bool VerifyData(byte[] data, byte[] signature)
            {
                // The digest comes from KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.WUxH8x2mf.
                // VerifyHash compares only its first 16 bytes.
                byte[] hash = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.WUxH8x2mf(data);
                return VerifyHash(hash, signature);
            }

            /// <summary>
            /// These map straight to the raw transforms, with no padding added or removed, so
            /// callers must supply exactly keyLength bytes.
            /// </summary>
            public override byte[] EncryptValue(byte[] rgb)
            {
                return PublicTransform(rgb);
            }

            public override byte[] DecryptValue(byte[] rgb)
            {
                return PrivateTransform(rgb);
            }

            public override string KeyExchangeAlgorithm
            {
                get
                {
                    return KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(472216);
                }
            }

            public override string SignatureAlgorithm
            {
                get
                {
                    return KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(472250);
                }
            }

            public override int KeySize
            {
                get
                {
                    return keyLength * 8;
                }

                // The key size is set only through the constructors; assigning it later always
                // throws.
                set
                {
                    throw new ArgumentException();
                }
            }

            /// <summary>
            /// All key parts are set to null, so later transforms fail at their null checks with an
            /// ArgumentException.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                m91SZfa9odsmbLill2 empty;

                empty = null;
                privateExponent = empty;
                modulus = exponent = p = q = dp = dq = inverseQ = empty;
            }

            /// <summary>
            /// No bounds checks are done. Callers must make sure both ranges hold count bytes.
            /// </summary>
            private bool BytesEqual(byte[] left, int leftOffset, byte[] right, int rightOffset, int count)
            {
                for (int index = 0; index < count; index++)
                {
                    if (left[index + leftOffset] != right[index + rightOffset])
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Inputs at least as long as length are returned as the same array, without truncation
            /// or copying. Shorter inputs are copied right-aligned into a new array of exactly
            /// length bytes.
            /// </summary>
            internal byte[] PadLeft(byte[] source, int length)
            {
                int sourceLength;

                byte[] result;

                int padding;

                sourceLength = source.Length;
                if (sourceLength >= length)
                {
                    return source;
                }

                result = new byte[length];
                padding = length - sourceLength;
                for (int index = 0; index < padding; index++)
                {
                    result[index] = 0;
                }

                Array.Copy(source, 0, result, padding, sourceLength);
                return result;
            }

            private bool TryReadParameter(XmlReader reader, string elementName, string parameterName, ref m91SZfa9odsmbLill2 parameter)
            {
                string text;

                byte[] bytes;

                m91SZfa9odsmbLill2 value;

                // The name comparison ignores case. On a match, the element's text must be valid
                // Base64, or Convert.FromBase64String throws a FormatException.
                if (string.Compare(elementName, parameterName, true) != 0)
                {
                    return false;
                }

                text = reader.ReadString();
                bytes = Convert.FromBase64String(text);
                value = new m91SZfa9odsmbLill2(bytes);
                parameter = value;
                return true;
            }

            static ManagedRsa()
            {
                z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
                // These are the 18 bytes that VerifyHash compares after the separator, once the
                // byte at offset 13 has been zeroed there.
                Md5DigestInfoPrefix = new byte[]
                {
                48, 
                32, 
                48, 
                12, 
                6, 
                8, 
                42, 
                134, 
                72, 
                134, 
                247, 
                13, 
                2, 
                0, 
                5, 
                0, 
                4, 
                16
                };
            }
        }

        internal partial class m91SZfa9odsmbLill2
        {
            /// <summary>
            /// The number of words in data that are in use. It can be smaller than data.Length when
            /// the array was allocated with extra capacity.
            /// </summary>
            private uint dataLength;

            /// <summary>
            /// 32-bit words with the least significant word first, as the byte-array constructor
            /// fills them.
            /// </summary>
            private uint[] data;

            /// <summary>
            /// Allocates length zeroed words and counts all of them as used. The sign argument is
            /// not stored.
            /// </summary>
            public m91SZfa9odsmbLill2(W5242kqKJsfBB0xQ7O sign, uint length)
            {
                z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
                dataLength = 1u;
                data = new uint[length];
                dataLength = length;
            }

            public m91SZfa9odsmbLill2(m91SZfa9odsmbLill2 source)
            {
                z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
                dataLength = 1u;
                data = (uint[])source.data.Clone();
                dataLength = source.dataLength;
            }

            /// <summary>
            /// capacity must be at least source.dataLength, or the copy loop goes out of range.
            /// Words beyond the copied ones stay zero.
            /// </summary>
            public m91SZfa9odsmbLill2(m91SZfa9odsmbLill2 source, uint capacity)
            {
                z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
                dataLength = 1u;
                data = new uint[capacity];
                for (uint index = 0u; index < source.dataLength; index++)
                {
                    data[index] = source.data[index];
                }

                dataLength = source.dataLength;
            }

            /// <summary>
            /// The bytes are read most significant first. Full 4-byte groups are taken from the end
            /// of the array, and a leftover of 1 to 3 leading bytes becomes the top word. For
            /// example, 6 bytes b0..b5 give data[0] = b2b3b4b5 and data[1] = b0b1.
            /// </summary>
            public m91SZfa9odsmbLill2(byte[] bytes)
            {
                int leftover;

                int byteIndex;

                int wordIndex;

                z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
                dataLength = 1u;
                dataLength = (uint)(bytes.Length >> 2);
                leftover = bytes.Length & 3;
                if (leftover != 0)
                {
                    dataLength++;
                }

                data = new uint[dataLength];
                byteIndex = bytes.Length - 1;
                wordIndex = 0;
                while (byteIndex >= 3)
                {
                    data[wordIndex] = (uint)(bytes[byteIndex - 3] << 24 | bytes[byteIndex - 2] << 16 | bytes[byteIndex - 1] << 8) | bytes[byteIndex];
                    byteIndex -= 4;
                    wordIndex++;
                }

                switch (leftover)
                {
                case 1:
                    data[dataLength - 1u] = bytes[0];
                    break;

                case 2:
                    data[dataLength - 1u] = (uint)(bytes[0] << 8 | bytes[1]);
                    break;

                case 3:
                    data[dataLength - 1u] = (uint)(bytes[0] << 16 | bytes[1] << 8 | bytes[2]);
                    break;
                }

                wKNwittj3H();
            }

            /// <summary>
            /// Always holds exactly one word, and unlike the byte and ulong constructors it does
            /// not call wKNwittj3H.
            /// </summary>
            public m91SZfa9odsmbLill2(uint value)
            {
                z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
                dataLength = 1u;
                data = new uint[] {
                value
                };
            }

            public m91SZfa9odsmbLill2(ulong value)
            {
                z8eIqhwlhGd8T1kqvt.YyfcvaLl3CtsLZruqw.SLV0fFIsptsZtjvFft17();
                dataLength = 1u;
                // The low 32 bits go into word 0 and the high 32 bits into word 1, before
                // wKNwittj3H runs.
                data = new uint[]
                {
                (uint)value, 
                (uint)(value >> 32)
                };
                dataLength = 2u;
                wKNwittj3H();
            }

            public static implicit operator m91SZfa9odsmbLill2(uint value)
            {
                return new m91SZfa9odsmbLill2(value);
            }

            public static implicit operator m91SZfa9odsmbLill2(int value)
            {
                // Negative ints cannot be stored in this unsigned type, so they are rejected, not
                // wrapped.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(472338));
                }

                return new m91SZfa9odsmbLill2((uint)value);
            }

            public static implicit operator m91SZfa9odsmbLill2(ulong value)
            {
                return new m91SZfa9odsmbLill2(value);
            }

            public static m91SZfa9odsmbLill2 operator +(m91SZfa9odsmbLill2 left, m91SZfa9odsmbLill2 right)
            {
                // When either operand is zero, a new copy of the other is returned, so the result
                // never shares an array with an input.
                if (left == 0u)
                {
                    return new m91SZfa9odsmbLill2(right);
                }

                if (right == 0u)
                {
                    return new m91SZfa9odsmbLill2(left);
                }

                return KVL3bCb8X6pKnmbQoJ.rKZwyouLGP(left, right);
            }

            public static m91SZfa9odsmbLill2 operator -(m91SZfa9odsmbLill2 left, m91SZfa9odsmbLill2 right)
            {
                // A nonzero value taken from zero would be negative, which this type cannot hold.
                // After that case, the comparison result decides the outcome: equal values give
                // zero, a larger left value is subtracted, and a smaller one throws.
                if (right == 0u)
                {
                    return new m91SZfa9odsmbLill2(left);
                }

                if (left == 0u)
                {
                    throw new ArithmeticException();
                }

                switch (KVL3bCb8X6pKnmbQoJ.Sd0wCbox6m(left, right))
                {
                case (W5242kqKJsfBB0xQ7O)0:
                    return 0u;

                case (W5242kqKJsfBB0xQ7O)1:
                    return KVL3bCb8X6pKnmbQoJ.QxQwcNmHpX(left, right);

                case (W5242kqKJsfBB0xQ7O)(-1):
                    throw new ArithmeticException();

                default:
                    throw new Exception();
                }
            }

            public static int operator %(m91SZfa9odsmbLill2 value, int divisor)
            {
                // For a negative divisor, the remainder is computed by its absolute value and then
                // negated. For example, -3 takes the remainder by 3 and returns its negation. For
                // int.MinValue, the negation wraps, and the cast gives 2147483648.
                if (divisor > 0)
                {
                    return (int)KVL3bCb8X6pKnmbQoJ.CIFwxTndPp(value, (uint)divisor);
                }

                return -((int)KVL3bCb8X6pKnmbQoJ.CIFwxTndPp(value, (uint)( - divisor)));
            }

            public static uint operator %(m91SZfa9odsmbLill2 value, uint divisor)
            {
                return KVL3bCb8X6pKnmbQoJ.CIFwxTndPp(value, divisor);
            }

            public static m91SZfa9odsmbLill2 operator %(m91SZfa9odsmbLill2 value, m91SZfa9odsmbLill2 divisor)
            {
                // YH8wI8Bsl9 returns a pair: the division operator takes element 0, and this
                // operator takes element 1.
                return KVL3bCb8X6pKnmbQoJ.YH8wI8Bsl9(value, divisor)[1];
            }

            public static m91SZfa9odsmbLill2 operator /(m91SZfa9odsmbLill2 value, int divisor)
            {
                // Only positive divisors are passed on. Zero and negative divisors throw an
                // ArithmeticException.
                if (divisor > 0)
                {
                    return KVL3bCb8X6pKnmbQoJ.vOwwFISU3I(value, (uint)divisor);
                }

                throw new ArithmeticException();
            }

            public static m91SZfa9odsmbLill2 operator /(m91SZfa9odsmbLill2 value, m91SZfa9odsmbLill2 divisor)
            {
                return KVL3bCb8X6pKnmbQoJ.YH8wI8Bsl9(value, divisor)[0];
            }

            public static m91SZfa9odsmbLill2 operator *(m91SZfa9odsmbLill2 left, m91SZfa9odsmbLill2 right)
            {
                m91SZfa9odsmbLill2 product;

                if (left == 0u || right == 0u)
                {
                    return 0u;
                }

                // Both operands must have at least dataLength words allocated before their arrays
                // are handed to the word-level multiply.
                if (left.data.Length < left.dataLength)
                {
                    throw new IndexOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(472352));
                }

                if (right.data.Length < right.dataLength)
                {
                    throw new IndexOutOfRangeException(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(472388));
                }

                // The product is given left.dataLength + right.dataLength words, which is the most
                // it can need. For example, 3 words times 2 words gets 5, and wKNwittj3H runs once
                // the words are filled.
                product = new m91SZfa9odsmbLill2((W5242kqKJsfBB0xQ7O)1, left.dataLength + right.dataLength);
                KVL3bCb8X6pKnmbQoJ.DY6w2Dlf4y(left.data, 0u, left.dataLength, right.data, 0u, right.dataLength, product.data, 0u);
                product.wKNwittj3H();
                return product;
            }

            public static m91SZfa9odsmbLill2 operator *(m91SZfa9odsmbLill2 value, int factor)
            {
                // Negative factors throw. Factors of 0 and 1 are answered directly with zero and a
                // copy, and only larger factors go to IxuwQV9VPa.
                if (factor < 0)
                {
                    throw new ArithmeticException();
                }

                if (factor == 0)
                {
                    return 0u;
                }

                if (factor == 1)
                {
                    return new m91SZfa9odsmbLill2(value);
                }

                return KVL3bCb8X6pKnmbQoJ.IxuwQV9VPa(value, (uint)factor);
            }
        }
    }
}
