using System.ComponentModel;
using vAr0eumD3OthEj5Unr;

namespace IntelliLock.Licensing
{
    /// <summary>
    /// Holds the licence state of the running program, which the evaluation timer updates.
    /// </summary>
    internal static class EvaluationMonitor
    {
        private static License currentLicense;

        /// <summary>
        /// Created on first use; its status is Licensed only when the licence provider grants a
        /// licence, otherwise EvaluationMode.
        /// </summary>
        internal static License CurrentLicense
        {
            get
            {
                lock (LicenseStore.SyncRoot)
                {
                    if (currentLicense == null)
                    {
                        currentLicense = new License();
                        bool licensed = new TusGwQPYVSjIs6xc4Y().GetLicense(LicenseManager.CurrentContext, typeof(License), null, false) != null;
                        currentLicense.LicenseStatus = licensed ? LicenseStatus.Licensed : LicenseStatus.EvaluationMode;
                    }
                    return currentLicense;
                }
            }
        }
    }
}
