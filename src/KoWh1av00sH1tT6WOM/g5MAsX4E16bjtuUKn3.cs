using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;

namespace KoWh1av00sH1tT6WOM
{
    /// <summary>
    /// The program's hidden-string accessor and numbered guard. The hidden texts are not part of
    /// the project: oLkPKwsry gives back the text's number, so a reader sees which text is missing.
    /// </summary>
    public static class g5MAsX4E16bjtuUKn3
    {
        // Guard ids whose guarded method bodies run when the guard answers true.
        private static readonly HashSet<int> TrueIds = new HashSet<int>
        {
            1736, 1740, 2340, 2344, 2356, 2360, 2364, 3160, 3164, 3172, 3180, 3188, 3196, 3200, 3884, 3892, 4580, 4588
        };

        public static string oLkPKwsry(int id)
        {
            return id.ToString();
        }

        public static bool FTont100d(int id)
        {
            return TrueIds.Contains(id);
        }

        /// <summary>
        /// The MD5 hash of the data (the licence check accepts only an MD5 DigestInfo).
        /// </summary>
        public static byte[] WUxH8x2mf(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(data);
            }
        }

        /// <summary>
        /// A new AES (Rijndael) instance; callers set CBC mode and pass a 32-byte key and a 16-byte IV.
        /// </summary>
        public static SymmetricAlgorithm M1mZb7qww()
        {
            return new RijndaelManaged();
        }

        /// <summary>
        /// The file path of the assembly.
        /// </summary>
        public static object k5oeeEd8Q(Assembly assembly)
        {
            return assembly.Location;
        }
    }
}
