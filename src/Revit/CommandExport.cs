/*
 * Revit command that checks the licence, then runs the shared export/import workflow in export
 * mode with the licence's custom data. It first points the shared log writer at the application
 * log and writes the add-in version. It stores the Revit application in a static field exposed
 * through TheApp. A usage event is reported afterwards unless the user saved the grid back into
 * the model.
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

[Regeneration(RegenerationOption.Manual)]
[Journaling(JournalingMode.NoCommandData)]
[Transaction(TransactionMode.Manual)]
public class CommandExport : CommandMgrBase, IExternalCommand
{
	/// <summary>
	/// Set on each run that passes the licence check; stays null until the first licensed run.
	/// </summary>
	private static Autodesk.Revit.ApplicationServices.Application m_TheApplication = null;

	public static Autodesk.Revit.ApplicationServices.Application TheApp => m_TheApplication;

	public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
	{
		string installedPath = "";
		CommandExportImport.m_LogFile = ShanghaiApp.LogFile;
		Assembly executingAssembly = Assembly.GetExecutingAssembly();
		CommandExportImport.m_LogFile.WriteLine("BimConnectTalnelia v" + executingAssembly.GetName().Version);
		installedPath = Path.GetDirectoryName(executingAssembly.Location);
		// A failed licence check returns Cancelled before the application field is set or any work
		// starts.
		if (!CommandMgrBase.License.IsLicenseStatusOK(true, true))
		{
			return Result.Cancelled;
		}
		string customData = CommandMgrBase.License.CustomData;
		m_TheApplication = commandData.Application.Application;
		CommandExportImport commandExportImport = new CommandExportImport(importOnly: false);
		bool savedBackToRevit = false;
		// Export passes the licence custom data and asks for a target file name; usage is reported
		// unless the edit form's grid was saved back to Revit instead.
		Result result = commandExportImport.DoWork(commandData, installedPath, ref message, exporting: true, customData, ref savedBackToRevit);
		if (!savedBackToRevit)
		{
			CommandMgrBase.Usage("ExportToExcel");
		}
		return result;
	}
}
