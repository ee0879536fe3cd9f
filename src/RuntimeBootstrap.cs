/*
 * Runs the string-table setup call once, when the type is first initialized.
 */
using System.ComponentModel;
using Licensing;

[LicenseProvider(typeof(AppLicenseProvider))]
internal class RuntimeBootstrap
{
	static RuntimeBootstrap()
	{
		RuntimeBootstrap.Initialize();
	}

	internal static void Initialize()
	{
		Resources2.StringTable.xy17n3DDMt();
	}
}
