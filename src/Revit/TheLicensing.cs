/*
 * Exposes the shared licence client's custom data, and reports a Pro licence when the status check
 * passes and that data contains "Pro".
 */
using System;
using Talnelia.Licensing.Client;
using Autodesk.Revit.DB;

namespace Talnelia.Revit;

public class TheLicensing : CommandMgrBase
{
	public bool ValidProLicense()
	{
		if (CommandMgrBase.License.IsLicenseStatusOK(true, true))
		{
			return CommandMgrBase.License.CustomData.Contains("Pro");
		}
		return false;
	}

	public string CustomData => CommandMgrBase.License.CustomData;
}
