// Stand-in for Microsoft.Office.Interop.Excel's _Workbook, Workbook, Sheets, Names and Name (Excel
// over COM is not on this machine): the members the add-in calls, over a ClosedXML workbook held in
// memory and saved as a real .xlsx file.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class _Workbook
    {
        internal readonly XLWorkbook Book;
        private readonly Dictionary<IXLWorksheet, _Worksheet> m_Sheets = new Dictionary<IXLWorksheet, _Worksheet>();
        private _Worksheet m_ActiveSheet;

        internal _Workbook(Application application, XLWorkbook book)
        {
            Application = application;
            Book = book;
        }

        public Application Application { get; }

        public Sheets Sheets
        {
            get { return new Sheets(this); }
        }

        public Names Names
        {
            get { return new Names(Book); }
        }

        /// <summary>
        /// Late bound, as in Excel: callers reach the sheet's members through dynamic.
        /// </summary>
        public dynamic ActiveSheet
        {
            get { return ActiveWorksheet; }
        }

        /// <summary>
        /// The sheet last activated, else the one the file was saved with as active.
        /// </summary>
        internal _Worksheet ActiveWorksheet
        {
            get { return m_ActiveSheet ?? Wrap(Book.Worksheets.FirstOrDefault(x => x.TabActive) ?? Book.Worksheet(1)); }
            set { m_ActiveSheet = value; }
        }

        /// <summary>
        /// Writes the book as .xlsx whatever the file's extension; the other arguments of Excel's
        /// SaveAs (format, passwords, access mode, ...) change nothing here.
        /// </summary>
        public void SaveAs(string Filename, params object[] options)
        {
            using (var stream = File.Create(Filename))
            {
                Book.SaveAs(stream);
            }
        }

        /// <summary>
        /// Raises the application's WorkbookBeforeClose, then drops the book without saving it.
        /// </summary>
        public void Close()
        {
            if (!Application.CancelClose((Workbook) this))
            {
                Application.OpenBooks.Remove((Workbook) this);
                Book.Dispose();
            }
        }

        internal _Worksheet Wrap(IXLWorksheet sheet)
        {
            if (!m_Sheets.TryGetValue(sheet, out var result))
            {
                result = new _Worksheet(this, sheet);
                m_Sheets.Add(sheet, result);
            }

            return result;
        }

        internal void Forget(_Worksheet sheet)
        {
            m_Sheets.Remove(sheet.Sheet);
            if (m_ActiveSheet == sheet)
            {
                m_ActiveSheet = null;
            }
        }
    }

    public class Workbook : _Workbook
    {
        internal Workbook(Application application, XLWorkbook book) : base(application, book)
        {
        }
    }

    /// <summary>
    /// The book's sheets in tab order, numbered from 1 as in Excel; always reads the book as it is now.
    /// </summary>
    public class Sheets : IEnumerable
    {
        private readonly _Workbook m_Book;

        internal Sheets(_Workbook book)
        {
            m_Book = book;
        }

        public int Count
        {
            get { return m_Book.Book.Worksheets.Count; }
        }

        /// <summary>
        /// Late bound, as in Excel: callers reach the sheet's members through dynamic.
        /// </summary>
        public dynamic this[int Index]
        {
            get { return m_Book.Wrap(m_Book.Book.Worksheet(Index)); }
        }

        public IEnumerator GetEnumerator()
        {
            return m_Book.Book.Worksheets.OrderBy(x => x.Position).Select(m_Book.Wrap).GetEnumerator();
        }
    }

    public class Names
    {
        private readonly XLWorkbook m_Book;

        internal Names(XLWorkbook book)
        {
            m_Book = book;
        }

        /// <summary>
        /// Adds a workbook-level name for the range; an existing name is defined anew, as in Excel.
        /// </summary>
        public Name Add(string Name, object RefersTo)
        {
            if (m_Book.DefinedNames.Contains(Name))
            {
                m_Book.DefinedNames.Delete(Name);
            }

            m_Book.DefinedNames.Add(Name, ((Range) RefersTo).XLRange);
            return new Name();
        }
    }

    /// <summary>
    /// A defined name, as Names.Add returns it; the add-in reads nothing from it.
    /// </summary>
    public class Name
    {
        internal Name()
        {
        }
    }
}
