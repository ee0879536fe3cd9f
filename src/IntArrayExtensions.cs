/*
 * Joins an int array into one string with a separator between elements. Before first use, the
 * static constructor runs setup calls on a string table and a module loader, then validates the
 * license of a type resolved from a numeric token.
 */
using System;
using System.ComponentModel;
using System.Resources;
using Licensing;

[LicenseProvider(typeof(AppLicenseProvider))]
public static class IntArrayExtensions
{
	static IntArrayExtensions()
	{
		PrepareRuntime();
		ShutdownRuntime();
		ConfigureHost();
		// LicenseManager.Validate throws when no license is granted, which fails type
		// initialization and blocks every member.
		ValidateLicense(ToType(ResolveTypeHandle(33554441)));
	}

	public static string ToString1(this int[] str)
	{
		string text = "";
		int num = 0;
		int[] array = str;
		for (int i = 0; i < array.Length; i++)
		{
			int num2 = array[i];
			num++;
			// The separator goes only before the second and later elements, so {1, 2, 3} gives 1,
			// sep, 2, sep, 3, and an empty array returns an empty string.
			bool flag = num > 1;
			if (flag)
			{
				text = (string)IntArrayExtensions.ConcatStrings(text, Resources2.StringTable.cCl7oumwfb(1780));
			}
			text += num2.ToString();
		}
		return text;
	}

	internal static object ConcatStrings(object a, object b)
	{
		return string.Concat((string)a, (string)b);
	}

	internal static void PrepareRuntime()
	{
		Resources2.StringTable.xy17n3DDMt();
	}

	internal static void ShutdownRuntime()
	{
		Resources2.StringTable.tmZ7eFaeQH();
	}

	internal static void ConfigureHost()
	{
		LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j();
	}

	internal static RuntimeTypeHandle ResolveTypeHandle(int token)
	{
		return Constants.TokenResolver.BOH5nICkW3Rhd(token);
	}

	internal static Type ToType(RuntimeTypeHandle handle)
	{
		return Type.GetTypeFromHandle(handle);
	}

	internal static void ValidateLicense(Type type)
	{
		LicenseManager.Validate(type);
	}
}
