/*
 * Base class that lazily creates one licence client shared by all derived commands and forwards
 * usage events to it.
 */
using Talnelia.Licensing;
using Talnelia.Licensing.Client;
using DebugGuard;
using System;


namespace Talnelia.Revit;

public class CommandMgrBase
{

	private static string MyProductString = "BimConnectTalnelia";
	private static ILicenseClient _licenseClient = null;


	protected static ILicenseClient License
	{
		get
		{
			try
			{
				// Created on first access only; if creation throws, the getter returns null and
				// the next access tries again.
				if (_licenseClient == null)
				{
					_licenseClient = Startup.CreateLicenseClient(MyProductString, StringTable.Get(8473), 2);
				}
				return _licenseClient;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}

	public static void Usage(string featureId)
	{
		License.SendUsageData(featureId);
	}
}
