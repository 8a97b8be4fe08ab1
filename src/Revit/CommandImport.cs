/*
 * Revit command that follows the same steps as the export command but runs the shared workflow in
 * import-only mode. It passes empty custom data and reports no usage event.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Talnelia.Licensing.Client;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Talnelia.Revit;

[Transaction(TransactionMode.Manual)]
public class CommandImport : CommandMgrBase, IExternalCommand
{
	private static Autodesk.Revit.ApplicationServices.Application m_TheApplication = null;

	public static Autodesk.Revit.ApplicationServices.Application TheApp => m_TheApplication;

	public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
	{
		string installedPath = "";
		// The log writer must be assigned first, because the version line is written through this
		// shared static field.
		CommandExportImport.m_LogFile = ShanghaiApp.LogFile;
		Assembly executingAssembly = Assembly.GetExecutingAssembly();
		CommandExportImport.m_LogFile.WriteLine("BimConnectTalnelia v" + executingAssembly.GetName().Version);
		installedPath = Path.GetDirectoryName(executingAssembly.Location);
		if (!CommandMgrBase.License.IsLicenseStatusOK(true, true))
		{
			return Result.Cancelled;
		}
		m_TheApplication = commandData.Application.Application;
		CommandExportImport commandExportImport = new CommandExportImport(importOnly: true);
		bool savedBackToRevit = false;
		// savedBackToRevit is passed because the shared method takes it by reference, but its
		// value is not read afterwards.
		return commandExportImport.DoWork(commandData, installedPath, ref message, exporting: false, "", ref savedBackToRevit);
	}
}
