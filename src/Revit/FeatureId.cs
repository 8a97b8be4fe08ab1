/*
 * String constants naming the usage features reported to the licence client, such as the export
 * command's "ExportToExcel".
 */
namespace Talnelia.Revit;

public class FeatureId
{
	public const string ProfileCreated = "ProfileCreated";

	public const string LoadProfile = "LoadProfile";

	public const string ExportToExcel = "ExportToExcel";

	public const string ImportInApp = "ImportInApp";

	public const string ImportFromExcel = "ImportFromExcel";

	public const string AutoExport = "AutoExport";
}
