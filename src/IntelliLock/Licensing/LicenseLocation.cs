namespace IntelliLock.Licensing
{
    /// <summary>
    /// Where a license is kept: on the disk or in another assembly.
    /// </summary>
    public enum LicenseLocation
    {
        HDD,
        ExternalAssembly
    }
}
