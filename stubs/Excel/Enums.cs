// Stand-in for the Microsoft.Office.Interop.Excel enumerations the add-in names (Excel over COM is
// not on this machine), with Excel's values.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlDVType
    {
        xlValidateList = 3
    }

    public enum XlDVAlertStyle
    {
        xlValidAlertStop = 1
    }

    public enum XlFormatConditionOperator
    {
        xlBetween = 1
    }

    public enum XlSheetVisibility
    {
        xlSheetHidden = 0,
        xlSheetVisible = -1
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }
}
