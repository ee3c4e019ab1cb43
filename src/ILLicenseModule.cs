/// <summary>
/// Creating an instance initializes LicenseRuntime.
/// </summary>
internal class ILLicenseModule
{
	public ILLicenseModule()
	{
		LicenseRuntime.Initialize();
	}
}
