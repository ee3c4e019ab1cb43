using vAr0eumD3OthEj5Unr;

namespace IntelliLock.Licensing
{
    /// <summary>
    /// Licence defaults.
    /// </summary>
    internal static class Settings
    {
        /// <summary>
        /// The hardware id of this machine over all six traits, the hardware id a new License starts
        /// with.
        /// </summary>
        internal static string DefaultHardwareValue
        {
            get { return TusGwQPYVSjIs6xc4Y.GetHardwareId(true, true, true, true, true, true, false); }
        }
    }
}
