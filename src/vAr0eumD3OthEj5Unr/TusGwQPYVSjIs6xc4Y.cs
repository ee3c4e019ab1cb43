/*
 * Loads and saves one license record across three stores: a current-user registry value, a file
 * beside the owner type's assembly, and a file under the common application data folder. Each
 * loader parses stored text into a candidate using qYgiMxqMHC with DOo4AqyF6B and rN94TQKN4e, then
 * merges it into the ref license, so calling several loaders in turn leaves the best record found.
 * EGNJ3B7iNW turns the license back into text with j66i94Ebqh and writes it to every store. Every
 * store access sits in its own try block that swallows errors, so one failing store does not stop
 * the others.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;

namespace vAr0eumD3OthEj5Unr
{
    [System.ComponentModel.DesignTimeVisible(false)]
    internal partial class TusGwQPYVSjIs6xc4Y : LicenseProvider
    {
        /// <summary>
        /// Reads the license from the current user's registry hive. The key path is the root, then
        /// productName, then the suffix from oLkPKwsry(154048). EGNJ3B7iNW builds its key path the
        /// same way, so a name it saved under can be found here by passing that name as
        /// productName.
        /// </summary>
        internal static void u5WJQFXkrt(ref TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq license, string rootPath, string productName)
        {
            try
            {
                string primaryRoot = TusGwQPYVSjIs6xc4Y.ae9EZLOEKSAwQ7LXj4.OqtvxSoyQk;
                string fallbackRoot = TusGwQPYVSjIs6xc4Y.ae9EZLOEKSAwQ7LXj4.TC4v8w7NMB;
                string keyPath = productName + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(154048);
                RegistryKey currentUser = null;
                currentUser = Registry.CurrentUser;
                RegistryKey licenseKey = null;
                // With no rootPath, the primary root is tried first and the fallback only when
                // that key is missing. With a rootPath, only that root is tried.
                if (rootPath == null)
                {
                    licenseKey = currentUser.OpenSubKey(primaryRoot + keyPath, false);
                    if (licenseKey == null)
                    {
                        licenseKey = currentUser.OpenSubKey(fallbackRoot + keyPath, false);
                    }
                }
                else
                {
                    licenseKey = currentUser.OpenSubKey(rootPath + keyPath, false);
                }
                // A missing key, and any exception from reading or parsing, leaves the ref license
                // unchanged.
                if (licenseKey != null)
                {
                    TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq candidate = new TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq();
                    string valueName = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(24878);
                    candidate.qYgiMxqMHC((string)licenseKey.GetValue(valueName), DOo4AqyF6B, rN94TQKN4e);
                    // The merge rule is shared by every loader: take the candidate if nothing is
                    // loaded yet. Otherwise take it only when its iWlim7hqeC is strictly greater.
                    // For example, with a loaded value of 3, a candidate of 5 replaces it and a
                    // candidate of 3 does not, so on ties the earlier-loaded record stays.
                    if (license == null)
                    {
                        license = candidate;
                    }
                    if (candidate.iWlim7hqeC > license.iWlim7hqeC)
                    {
                        license = candidate;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the license from a file in the directory of the path that k5oeeEd8Q returns for
        /// ownerType's assembly. It uses fileName when that is non-empty and Dp3v4e17x0 otherwise.
        /// </summary>
        internal static void d1oJ2Sr58Z(ref TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq license, Type ownerType, string fileName)
        {
            try
            {
                string name = Dp3v4e17x0;
                if (fileName != null && fileName.Length > 0)
                {
                    name = fileName;
                }
                // The path must be non-empty and an existing file before its directory name is
                // taken.
                if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.k5oeeEd8Q(ownerType.Assembly).ToString().Length > 0 && File.Exists(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.k5oeeEd8Q(ownerType.Assembly).ToString()))
                {
                    TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq candidate = new TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq();
                    string content = DwXJGh6iVm(Path.GetDirectoryName(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.k5oeeEd8Q(ownerType.Assembly).ToString()), name);
                    // Empty or null content is skipped, so qYgiMxqMHC is never called on it and
                    // the current license is kept.
                    if (content != null && content.Length > 0)
                    {
                        candidate.qYgiMxqMHC(content, DOo4AqyF6B, rN94TQKN4e);
                        if (license == null)
                        {
                            license = candidate;
                        }
                        if (candidate.iWlim7hqeC > license.iWlim7hqeC)
                        {
                            license = candidate;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads the default-named file and, if includeShared is set, the C2gvvVk4Ou file from the
        /// same folder. Because of the merge rule, the shared file wins only with a strictly
        /// greater iWlim7hqeC.
        /// </summary>
        internal static void acoJlRRgXM(ref TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq license, string folder, bool includeShared)
        {
            qfUJ6EMHPp(ref license, folder, Dp3v4e17x0);
            if (includeShared)
            {
                qfUJ6EMHPp(ref license, folder, C2gvvVk4Ou);
            }
        }

        /// <summary>
        /// Reads one license file under the common application data folder. The subfolder defaults
        /// to SpFvIhrxdO unless folder is given.
        /// </summary>
        internal static void qfUJ6EMHPp(ref TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq license, string folder, string fileName)
        {
            try
            {
                string subFolder = TusGwQPYVSjIs6xc4Y.ae9EZLOEKSAwQ7LXj4.SpFvIhrxdO;
                if (folder != null)
                {
                    subFolder = folder;
                }
                // The parts are joined by plain concatenation with no separator added, so
                // subFolder must supply its own separators.
                if (File.Exists(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                    subFolder + fileName))
                {
                    TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq candidate = new TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq();
                    // The file bytes are decoded as UTF-16 (Encoding.Unicode), matching how
                    // EGNJ3B7iNW encodes them when writing.
                    candidate.qYgiMxqMHC(
                        System.Text.Encoding.Unicode.GetString(
                                UwWJty0vSI(
                                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                                    subFolder + fileName
                                )
                        ),
                        DOo4AqyF6B,
                        rN94TQKN4e
                    );
                    if (license == null)
                    {
                        license = candidate;
                    }
                    if (candidate.iWlim7hqeC > license.iWlim7hqeC)
                    {
                        license = candidate;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the license to every store. Each write uses text from j66i94Ebqh with the same two
        /// values the loaders pass to qYgiMxqMHC. The name chosen here serves as both the registry
        /// key prefix and the file name.
        /// </summary>
        internal static void EGNJ3B7iNW(ref TusGwQPYVSjIs6xc4Y.QhBn6OyVxxTpl54BWq license, Type ownerType, bool includeShared, string fileName)
        {
            String name = Dp3v4e17x0;
            if (fileName != null && fileName.Length > 0)
            {
                name = fileName;
            }
            // The shared copy goes under the C2gvvVk4Ou name in the primary registry root.
            if (includeShared)
            {
                try
                {
                    string sharedRoot = TusGwQPYVSjIs6xc4Y.ae9EZLOEKSAwQ7LXj4.OqtvxSoyQk;
                    string sharedPath = C2gvvVk4Ou + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(154048);
                    RegistryKey sharedUser = Registry.CurrentUser;
                    RegistryKey sharedKey = sharedUser.OpenSubKey(sharedRoot + sharedPath, false);
                    // The key is opened read-only and created if it is missing. It is then
                    // reopened writable, because SetValue needs a key opened with write access.
                    if (sharedKey == null)
                    {
                        sharedUser = Registry.CurrentUser;
                        sharedKey = sharedUser.CreateSubKey(sharedRoot + sharedPath);
                    }
                    sharedUser = Registry.CurrentUser;
                    sharedKey = sharedUser.OpenSubKey(sharedRoot + sharedPath, true);
                    if (sharedKey != null)
                    {
                        string sharedData = license.j66i94Ebqh(DOo4AqyF6B, rN94TQKN4e);
                        string sharedValueName = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(24878);
                        sharedKey.SetValue(sharedValueName, sharedData);
                        sharedKey.Close();
                    }
                }
                catch
                {
                }
            }
            try
            {
                // Only the primary root is written. The loader's fallback root is only read, never
                // saved to.
                string root = TusGwQPYVSjIs6xc4Y.ae9EZLOEKSAwQ7LXj4.OqtvxSoyQk;
                string keyPath = name + KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(154048);
                RegistryKey currentUser = Registry.CurrentUser;
                RegistryKey licenseKey = currentUser.OpenSubKey(root + keyPath, false);
                if (licenseKey == null)
                {
                    currentUser = Registry.CurrentUser;
                    licenseKey = currentUser.CreateSubKey(root + keyPath);
                }
                currentUser = Registry.CurrentUser;
                licenseKey = currentUser.OpenSubKey(root + keyPath, true);
                if (licenseKey != null)
                {
                    string data = license.j66i94Ebqh(DOo4AqyF6B, rN94TQKN4e);
                    string valueName = KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.oLkPKwsry(24878);
                    licenseKey.SetValue(valueName, data);
                    licenseKey.Close();
                }
            }
            catch
            {
            }
            try
            {
                // The file beside the assembly is written only when that assembly path exists,
                // through kgvJ7UsVTv, which is the write counterpart to DwXJGh6iVm.
                if (KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.k5oeeEd8Q(ownerType.Assembly).ToString().Length > 0 && File.Exists(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.k5oeeEd8Q(ownerType.Assembly).ToString()))
                {
                    kgvJ7UsVTv(Path.GetDirectoryName(KoWh1av00sH1tT6WOM.g5MAsX4E16bjtuUKn3.k5oeeEd8Q(ownerType.Assembly).ToString()), name, license.j66i94Ebqh(DOo4AqyF6B, rN94TQKN4e));
                }
            }
            catch
            {
            }
            try
            {
                // FileMode.Create overwrites any existing file. The path always uses the default
                // SpFvIhrxdO subfolder, so acoJlRRgXM finds this file only when its folder is null
                // or the same value.
                FileStream stream = new FileStream(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                    TusGwQPYVSjIs6xc4Y.ae9EZLOEKSAwQ7LXj4.SpFvIhrxdO + name, FileMode.Create,
	                FileAccess.ReadWrite);
                byte[] bytes = System.Text.Encoding.Unicode.GetBytes(license.j66i94Ebqh(DOo4AqyF6B, rN94TQKN4e));
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();
            }
            catch
            {
            }
        }
    }
}
