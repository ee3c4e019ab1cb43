using System;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace vAr0eumD3OthEj5Unr
{
    // Members of the licence provider that its other parts call and that the project lacks.
    internal partial class TusGwQPYVSjIs6xc4Y : LicenseProvider
    {
        // Key and initialization vector of the stored licence/trial record (placeholders).
        private static readonly byte[] DOo4AqyF6B = new byte[32];
        private static readonly byte[] rN94TQKN4e = new byte[16];

        // Storage name of the record (set by GetProtectedHardwareId(true)) and of its shared copy.
        internal static string Dp3v4e17x0;
        internal static string C2gvvVk4Ou;
        // The stored machine id (GetHardwareId) and the prefix of the protected hardware id.
        internal static string zmO41EQ7xB;
        internal static string IuA4YuZUE2 = "";

        internal static readonly object FIp46Hj9S7 = new object();
        // Whether, and after how many milliseconds, the expired evaluation keeps the main window disabled.
        internal static bool XYt4rXJ0aH;
        internal static int BaF4zlyoWw;

        /// <summary>
        /// Grants a RuntimeLicense only when the stored licence record carries a licence whose
        /// signature p3HyX7ckE1kbpNJpWt.HJIiFnsRX2 accepts; otherwise there is no licence.
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            QhBn6OyVxxTpl54BWq record = null;
            lock (FIp46Hj9S7)
            {
                GetProtectedHardwareId(true);
                acoJlRRgXM(ref record, null, true);
                d1oJ2Sr58Z(ref record, type, null);
                u5WJQFXkrt(ref record, null, Dp3v4e17x0);
            }
            if (record != null && record.LicenseData != null && p3HyX7ckE1kbpNJpWt.HJIiFnsRX2(record.LicenseData))
            {
                return new RuntimeLicense(instance, Convert.ToBase64String(record.LicenseData));
            }
            if (allowExceptions)
            {
                throw new LicenseException(type);
            }
            return null;
        }

        internal static object oKQ43QJalq()
        {
            return FIp46Hj9S7;
        }

        /// <summary>
        /// Replaces the stored machine id by the id this machine now gives for the same traits.
        /// </summary>
        internal static void JDKJYKjqT9(string machineId, bool hashMBMacAddresses, bool hashVolumeSerialNumber, bool hashCPUProcessorID,
            bool hashSystemUUID, bool hashDiskSerialNumber, bool hashBIOS)
        {
            string current = GetHardwareId(hashMBMacAddresses, hashVolumeSerialNumber, hashCPUProcessorID, hashSystemUUID,
                hashDiskSerialNumber, hashBIOS, false);
            if (current != machineId)
            {
                zmO41EQ7xB = current;
            }
        }

        /// <summary>
        /// Sets the prefix of the protected hardware id to this machine's hardware id.
        /// </summary>
        internal static void G47JUHsVtA()
        {
            IuA4YuZUE2 = GetHardwareId(true, true, true, true, true, true, false);
        }

        // Hardware traits; a trait that cannot be read gives "".
        internal static string RDG4HOYXw7() { return ReadWmi("Win32_DiskDrive", "SerialNumber"); }
        internal static string Gx04NIFj4G() { return ReadWmi("Win32_LogicalDisk", "VolumeSerialNumber"); }
        internal static string eGW4iAJ917() { return ReadWmi("Win32_Processor", "ProcessorId"); }
        internal static string vRH4Pm3imW() { return ReadWmi("Win32_ComputerSystemProduct", "UUID"); }
        internal static string KgW4nWUebi() { return ReadWmi("Win32_BIOS", "SerialNumber"); }

        internal static string QCL4v5NcKM()
        {
            try
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && nic.GetPhysicalAddress().GetAddressBytes().Length > 0)
                    {
                        return nic.GetPhysicalAddress().ToString();
                    }
                }
            }
            catch
            {
            }
            return "";
        }

        private static string ReadWmi(string className, string property)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + property + " FROM " + className))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        object value = mo[property];
                        if (value != null && value.ToString().Trim().Length > 0)
                        {
                            return value.ToString().Trim();
                        }
                    }
                }
            }
            catch
            {
            }
            return "";
        }

        internal static byte[] UwWJty0vSI(string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// The text of the file name in folder dir, or null when there is none.
        /// </summary>
        internal static string DwXJGh6iVm(string dir, string name)
        {
            if (name == null || !File.Exists(Path.Combine(dir, name)))
            {
                return null;
            }
            return File.ReadAllText(Path.Combine(dir, name));
        }

        internal static void kgvJ7UsVTv(string dir, string name, string text)
        {
            File.WriteAllText(Path.Combine(dir, name), text);
        }

        /// <summary>
        /// Reads the next field at idx: a 2-byte little-endian length, then that many bytes; idx
        /// moves past it.
        /// </summary>
        internal static byte[] XExixL1Vpy(ref int idx, byte[] buffer)
        {
            int length = buffer[idx] | buffer[idx + 1] << 8;
            idx += 2;
            byte[] field = new byte[length];
            Array.Copy(buffer, idx, field, 0, length);
            idx += length;
            return field;
        }

        /// <summary>
        /// True when sig is a valid RSA/MD5 signature of body under key.
        /// </summary>
        internal static bool aI5J10jPLy(vfsy7Uui0N96g54wr0 key, byte[] body, byte[] sig)
        {
            if (key == null)
            {
                return false;
            }
            return key.VerifyData(body, sig);
        }

        [DllImport("user32.dll")]
        private static extern bool EnableWindow(IntPtr hWnd, bool bEnable);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetCurrentProcess();

        [DllImport("kernel32.dll")]
        private static extern bool TerminateProcess(IntPtr hProcess, uint uExitCode);

        internal static void IP1JKCkuDq(IntPtr hwnd, bool enable)
        {
            EnableWindow(hwnd, enable);
        }

        internal static void ShowMessage(string message)
        {
            MessageBox.Show(message);
        }

        internal static IntPtr tGuJpj7TRm()
        {
            return GetCurrentProcess();
        }

        internal static void HNmJqTZPJ9(IntPtr process, int exitCode)
        {
            TerminateProcess(process, (uint)exitCode);
        }

        /// <summary>
        /// The licence/trial record: evaluation counter, save stamp, custom value and licence. It is
        /// stored as Base64 of its AES-encrypted text.
        /// </summary>
        internal class QhBn6OyVxxTpl54BWq
        {
            // The evaluation counter (global time used so far).
            internal int WdNidfB2ad;
            // The time of the last save; of several stored copies the latest wins.
            internal long iWlim7hqeC;
            internal string CustomValue = "";
            internal byte[] LicenseData;

            public QhBn6OyVxxTpl54BWq()
            {
            }

            internal void qYgiMxqMHC(string text, byte[] key, byte[] iv)
            {
                SymmetricAlgorithm alg = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.M1mZb7qww();
                alg.Mode = CipherMode.CBC;
                byte[] cipher = Convert.FromBase64String(text);
                byte[] plain = alg.CreateDecryptor(key, iv).TransformFinalBlock(cipher, 0, cipher.Length);
                string[] fields = Encoding.Unicode.GetString(plain).Split('\n');
                WdNidfB2ad = int.Parse(fields[0]);
                iWlim7hqeC = long.Parse(fields[1]);
                CustomValue = Encoding.Unicode.GetString(Convert.FromBase64String(fields[2]));
                LicenseData = fields[3].Length > 0 ? Convert.FromBase64String(fields[3]) : null;
            }

            internal string j66i94Ebqh(byte[] key, byte[] iv)
            {
                iWlim7hqeC = DateTime.UtcNow.Ticks;
                string text = WdNidfB2ad + "\n" + iWlim7hqeC + "\n" + Convert.ToBase64String(Encoding.Unicode.GetBytes(CustomValue ?? "")) + "\n"
                    + (LicenseData != null ? Convert.ToBase64String(LicenseData) : "");
                SymmetricAlgorithm alg = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.M1mZb7qww();
                alg.Mode = CipherMode.CBC;
                byte[] plain = Encoding.Unicode.GetBytes(text);
                return Convert.ToBase64String(alg.CreateEncryptor(key, iv).TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// The licence key (ManagedRsa) under the field names the key loader uses.
        /// </summary>
        internal class vfsy7Uui0N96g54wr0 : ManagedRsa
        {
            public vfsy7Uui0N96g54wr0(int keySize) : base(keySize)
            {
            }

            internal m91SZfa9odsmbLill2 XhELgrZQHq { get { return modulus; } set { modulus = value; } }
            internal m91SZfa9odsmbLill2 N3iL1dQPZ9 { get { return exponent; } set { exponent = value; } }
            internal m91SZfa9odsmbLill2 pvBLtEu2QC { get { return p; } set { p = value; } }
            internal m91SZfa9odsmbLill2 cJcLsRJX3i { get { return q; } set { q = value; } }
            internal m91SZfa9odsmbLill2 USbLfXYb2H { get { return dp; } set { dp = value; } }
            internal m91SZfa9odsmbLill2 zjcLS5k8pu { get { return dq; } set { dq = value; } }
            internal m91SZfa9odsmbLill2 ie1LVQ4rwZ { get { return inverseQ; } set { inverseQ = value; } }
            internal m91SZfa9odsmbLill2 nasLr5lAIg { get { return privateExponent; } set { privateExponent = value; } }
        }

        internal partial class p3HyX7ckE1kbpNJpWt
        {
            // The licence key, loaded once by HJIiFnsRX2.
            internal static vfsy7Uui0N96g54wr0 QHo9hJpHQQ;
        }

        /// <summary>
        /// Registry roots, the folder under CommonApplicationData, and the placeholders of the
        /// evaluation message (used so far, limit, remaining).
        /// </summary>
        internal static class ae9EZLOEKSAwQ7LXj4
        {
            internal static string OqtvxSoyQk = @"Software\";
            internal static string TC4v8w7NMB = @"Software\Classes\";
            internal static string SpFvIhrxdO = Path.DirectorySeparatorChar + Application.ProductName + Path.DirectorySeparatorChar;
            internal static string sfBvYMiRYq = "%CURRENT%";
            internal static string i0yvj7pMeE = "%MAXIMUM%";
            internal static string p4avqSrVDp = "%REMAINING%";
        }

        private partial class fsMbTvlwNKkMYAoBqU
        {
            internal QhBn6OyVxxTpl54BWq aS9LHoLenW;
            internal Type hMwLPwkO7X;
            internal EvaluationSettings hhGLZCisY1;
            internal bool UHcLdponvV;
            internal EvaluationCounters towLnNo8GE;
            internal IDisposable DMhLw1mcBv;

            /// <summary>
            /// Global-time limit, expiry behaviour and the message shown at expiry.
            /// </summary>
            internal class EvaluationSettings
            {
                internal int fdl99eQSxl;
                internal bool n4g9Z1aC9l;
                internal bool p9BiYp73Wv;
                internal bool s059CZjq9d;
                internal bool Qua9dKuvcj;
                internal string lq19lZXRoD;
            }

            /// <summary>
            /// How often the limit was reached and how often that is tolerated.
            /// </summary>
            internal class EvaluationCounters
            {
                internal int xMFNRG0yJD;
                internal int D0SNBoCgjG;
            }
        }

        /// <summary>
        /// After the evaluation has expired, keeps the main window disabled every 30 seconds.
        /// </summary>
        internal class IYU8QeomCoj12Z19wx
        {
            internal static System.Threading.Timer yCZNAIqXbS;

            internal void BkANDQG3cs(object state)
            {
                try
                {
                    IP1JKCkuDq(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
                }
                catch
                {
                }
            }
        }

        // The sign of a multi-word integer.
        internal enum W5242kqKJsfBB0xQ7O
        {
            Negative = -1,
            Zero = 0,
            Positive = 1
        }

        /// <summary>
        /// Conversions, comparison and arithmetic of the multi-word unsigned integer (little-endian
        /// 32-bit words), backed by BigInteger.
        /// </summary>
        internal partial class m91SZfa9odsmbLill2
        {
            private BigInteger ToBigInteger()
            {
                byte[] bytes = new byte[dataLength * 4 + 1];
                for (int i = 0; i < dataLength; i++)
                {
                    bytes[i * 4] = (byte)data[i];
                    bytes[i * 4 + 1] = (byte)(data[i] >> 8);
                    bytes[i * 4 + 2] = (byte)(data[i] >> 16);
                    bytes[i * 4 + 3] = (byte)(data[i] >> 24);
                }
                return new BigInteger(bytes);
            }

            private static m91SZfa9odsmbLill2 FromBigInteger(BigInteger value)
            {
                if (value.Sign < 0)
                {
                    throw new ArithmeticException();
                }
                byte[] bytes = value.ToByteArray();
                Array.Reverse(bytes);
                return new m91SZfa9odsmbLill2(bytes);
            }

            /// <summary>
            /// The value as big-endian bytes without leading zeros (one zero byte for 0).
            /// </summary>
            public byte[] ouewJ9ts7X()
            {
                byte[] bytes = ToBigInteger().ToByteArray();
                Array.Reverse(bytes);
                int start = 0;
                while (start < bytes.Length - 1 && bytes[start] == 0)
                {
                    start++;
                }
                byte[] result = new byte[bytes.Length - start];
                Array.Copy(bytes, start, result, 0, result.Length);
                return result;
            }

            /// <summary>
            /// this to the power exp, modulo mod.
            /// </summary>
            public m91SZfa9odsmbLill2 WVEwNbSODx(m91SZfa9odsmbLill2 exp, m91SZfa9odsmbLill2 mod)
            {
                return FromBigInteger(BigInteger.ModPow(ToBigInteger(), exp.ToBigInteger(), mod.ToBigInteger()));
            }

            /// <summary>
            /// Drops leading zero words, keeping at least one.
            /// </summary>
            public void wKNwittj3H()
            {
                while (dataLength > 1 && data[dataLength - 1] == 0)
                {
                    dataLength--;
                }
            }

            public static bool operator ==(m91SZfa9odsmbLill2 left, m91SZfa9odsmbLill2 right)
            {
                if (object.ReferenceEquals(left, right))
                {
                    return true;
                }
                if (object.ReferenceEquals(left, null) || object.ReferenceEquals(right, null))
                {
                    return false;
                }
                return left.ToBigInteger() == right.ToBigInteger();
            }

            public static bool operator !=(m91SZfa9odsmbLill2 left, m91SZfa9odsmbLill2 right)
            {
                return !(left == right);
            }

            public static bool operator >=(m91SZfa9odsmbLill2 left, m91SZfa9odsmbLill2 right)
            {
                return left.ToBigInteger() >= right.ToBigInteger();
            }

            public static bool operator <=(m91SZfa9odsmbLill2 left, m91SZfa9odsmbLill2 right)
            {
                return left.ToBigInteger() <= right.ToBigInteger();
            }

            public override bool Equals(object obj)
            {
                return obj is m91SZfa9odsmbLill2 && this == (m91SZfa9odsmbLill2)obj;
            }

            public override int GetHashCode()
            {
                return ToBigInteger().GetHashCode();
            }

            internal static class KVL3bCb8X6pKnmbQoJ
            {
                internal static m91SZfa9odsmbLill2 rKZwyouLGP(m91SZfa9odsmbLill2 left, m91SZfa9odsmbLill2 right)
                {
                    return FromBigInteger(left.ToBigInteger() + right.ToBigInteger());
                }

                internal static W5242kqKJsfBB0xQ7O Sd0wCbox6m(m91SZfa9odsmbLill2 left, m91SZfa9odsmbLill2 right)
                {
                    return (W5242kqKJsfBB0xQ7O)left.ToBigInteger().CompareTo(right.ToBigInteger());
                }

                internal static m91SZfa9odsmbLill2 QxQwcNmHpX(m91SZfa9odsmbLill2 left, m91SZfa9odsmbLill2 right)
                {
                    return FromBigInteger(left.ToBigInteger() - right.ToBigInteger());
                }

                internal static uint CIFwxTndPp(m91SZfa9odsmbLill2 value, uint divisor)
                {
                    return (uint)(value.ToBigInteger() % divisor);
                }

                internal static m91SZfa9odsmbLill2[] YH8wI8Bsl9(m91SZfa9odsmbLill2 value, m91SZfa9odsmbLill2 divisor)
                {
                    BigInteger remainder;
                    BigInteger quotient = BigInteger.DivRem(value.ToBigInteger(), divisor.ToBigInteger(), out remainder);
                    return new m91SZfa9odsmbLill2[] { FromBigInteger(quotient), FromBigInteger(remainder) };
                }

                internal static m91SZfa9odsmbLill2 vOwwFISU3I(m91SZfa9odsmbLill2 value, uint divisor)
                {
                    return FromBigInteger(value.ToBigInteger() / divisor);
                }

                /// <summary>
                /// Adds the product of a[aOffset..+aLength) and b[bOffset..+bLength) into result
                /// from rOffset (schoolbook, 32-bit words).
                /// </summary>
                internal static void DY6w2Dlf4y(uint[] a, uint aOffset, uint aLength, uint[] b, uint bOffset, uint bLength, uint[] result, uint rOffset)
                {
                    for (uint i = 0; i < aLength; i++)
                    {
                        ulong carry = 0;
                        uint k = rOffset + i;
                        for (uint j = 0; j < bLength; j++, k++)
                        {
                            carry += (ulong)a[aOffset + i] * b[bOffset + j] + result[k];
                            result[k] = (uint)carry;
                            carry >>= 32;
                        }
                        if (carry != 0 && k < result.Length)
                        {
                            result[k] = (uint)carry;
                        }
                    }
                }

                internal static m91SZfa9odsmbLill2 IxuwQV9VPa(m91SZfa9odsmbLill2 value, uint factor)
                {
                    return FromBigInteger(value.ToBigInteger() * factor);
                }
            }
        }
    }
}
