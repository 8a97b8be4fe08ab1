// Stand-in for Microsoft.Office.Interop.Excel's _Worksheet (Excel over COM is not on this machine):
// the members the add-in calls, some of them late bound (activate() in lower case), over a ClosedXML
// worksheet.
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class _Worksheet
    {
        internal readonly IXLWorksheet Sheet;
        private readonly _Workbook m_Book;

        internal _Worksheet(_Workbook book, IXLWorksheet sheet)
        {
            m_Book = book;
            Sheet = sheet;
        }

        /// <summary>
        /// Set by Protect(UserInterfaceOnly: true): code may still write to locked cells. As in
        /// Excel, this is not saved, so a protected sheet read from a file refuses such writes.
        /// </summary>
        internal bool UserInterfaceOnly { get; private set; }

        public string Name
        {
            get { return Sheet.Name; }
            set { Sheet.Name = value; }
        }

        public XlSheetVisibility Visible
        {
            get { return Sheet.Visibility == XLWorksheetVisibility.Visible ? XlSheetVisibility.xlSheetVisible : XlSheetVisibility.xlSheetHidden; }
            set { Sheet.Visibility = value == XlSheetVisibility.xlSheetVisible ? XLWorksheetVisibility.Visible : XLWorksheetVisibility.Hidden; }
        }

        /// <summary>
        /// Every cell of the sheet; Range[...] on it takes addresses, Cells[row, column] numbers.
        /// </summary>
        public Range Cells
        {
            get { return new Range(this, Sheet.AsRange(), Range.CountOf.Cells); }
        }

        public Range Range
        {
            get { return Cells; }
        }

        /// <summary>
        /// Every row of the sheet: Rows.Count is the sheet's last row number.
        /// </summary>
        public Range Rows
        {
            get { return new Range(this, Sheet.AsRange(), Range.CountOf.Rows); }
        }

        /// <summary>
        /// Inserts a copy of this sheet before the given sheet, named as Excel names copies:
        /// "Template" becomes "Template (2)".
        /// </summary>
        public void Copy(object Before)
        {
            var name = Sheet.Name;
            for (var n = 2; Sheet.Workbook.Worksheets.Contains(name); n++)
            {
                name = $"{Sheet.Name} ({n})";
            }

            Sheet.CopyTo(name, ((_Worksheet) Before).Sheet.Position);
        }

        public void Delete()
        {
            m_Book.Forget(this);
            Sheet.Delete();
        }

        public void activate()
        {
            m_Book.ActiveWorksheet = this;
        }

        /// <summary>
        /// Protects the locked cells with the password. Drawing objects and scenarios are protected
        /// when asked; each Allow... argument lets users do that on the protected sheet. Contents
        /// (true wherever the add-in calls this) protects the cells.
        /// </summary>
        public void Protect(string Password, bool DrawingObjects, bool Contents, bool Scenarios, bool UserInterfaceOnly,
            bool AllowFormattingCells, bool AllowFormattingColumns, bool AllowFormattingRows,
            bool AllowInsertingColumns, bool AllowInsertingRows, bool AllowInsertingHyperlinks,
            bool AllowDeletingColumns, bool AllowDeletingRows)
        {
            var allowed = XLSheetProtectionElements.SelectEverything;
            allowed |= DrawingObjects ? 0 : XLSheetProtectionElements.EditObjects;
            allowed |= Scenarios ? 0 : XLSheetProtectionElements.EditScenarios;
            allowed |= AllowFormattingCells ? XLSheetProtectionElements.FormatCells : 0;
            allowed |= AllowFormattingColumns ? XLSheetProtectionElements.FormatColumns : 0;
            allowed |= AllowFormattingRows ? XLSheetProtectionElements.FormatRows : 0;
            allowed |= AllowInsertingColumns ? XLSheetProtectionElements.InsertColumns : 0;
            allowed |= AllowInsertingRows ? XLSheetProtectionElements.InsertRows : 0;
            allowed |= AllowInsertingHyperlinks ? XLSheetProtectionElements.InsertHyperlinks : 0;
            allowed |= AllowDeletingColumns ? XLSheetProtectionElements.DeleteColumns : 0;
            allowed |= AllowDeletingRows ? XLSheetProtectionElements.DeleteRows : 0;

            Sheet.Protect(Password, XLProtectionAlgorithm.Algorithm.SimpleHash, allowed);
            this.UserInterfaceOnly = UserInterfaceOnly;
        }

        /// <summary>
        /// A wrong password throws, as in Excel.
        /// </summary>
        public void Unprotect(string Password)
        {
            Sheet.Unprotect(Password);
            UserInterfaceOnly = false;
        }
    }
}
