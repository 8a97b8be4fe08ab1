using System;
using Microsoft.Win32;

namespace Talnelia.Revit;

/// <summary>
/// Registry helpers for the add-in's values under HKEY_CURRENT_USER\SOFTWARE\&lt;product&gt;.
/// </summary>
public static class Utilities
{
	public static bool ReadRegistry(string name, string productName, out string value)
	{
		using RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\" + productName);
		value = key?.GetValue(name)?.ToString();
		return value != null;
	}

	public static bool SaveToRegistry(string name, string value, string productName, ref string errorMsg)
	{
		try
		{
			using RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\" + productName);
			key.SetValue(name, value);
			return true;
		}
		catch (Exception ex)
		{
			errorMsg = ex.Message;
			return false;
		}
	}

	/// <summary>
	/// A registry value written from a bool holds its string form ("True" / "False").
	/// </summary>
	public static bool ParseBooleanObject(object value)
	{
		return bool.TryParse(Convert.ToString(value), out bool result) && result;
	}
}
