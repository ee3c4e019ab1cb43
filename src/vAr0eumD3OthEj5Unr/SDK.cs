namespace IntelliLock.Licensing
{
    /// <summary>
    /// Prepares the licence store before a License object uses it.
    /// </summary>
    internal static class SDK
    {
        private static bool initialized;

        internal static void Init()
        {
            lock (LicenseStore.SyncRoot)
            {
                if (!initialized)
                {
                    LicenseStore.Initialize(true);
                    initialized = true;
                }
            }
        }
    }
}
