/// <summary>
/// Start of the licensing at module load (ILLicenseModule): prepares the licence store.
/// </summary>
internal static class LicenseRuntime
{
    internal static void Initialize()
    {
        IntelliLock.Licensing.SDK.Init();
    }
}
