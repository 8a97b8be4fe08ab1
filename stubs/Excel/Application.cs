// Stand-in for Microsoft.Office.Interop.Excel's Application and Workbooks (Excel over COM is not on
// this machine): the members the add-in calls. Workbooks are read from real .xlsx files into memory
// with ClosedXML; nothing is shown, so Visible, DisplayAlerts and UserControl only hold their value.
using System.Collections.Generic;
using System.IO;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public delegate void AppEvents_WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);

    public class Application
    {
        internal readonly List<Workbook> OpenBooks = new List<Workbook>();

        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;

        public bool Visible { get; set; }

        public bool DisplayAlerts { get; set; } = true;

        public bool UserControl { get; set; }

        public Workbooks Workbooks { get; }

        /// <summary>
        /// The cells of the active sheet of the workbook opened last.
        /// </summary>
        public Range Cells
        {
            get { return OpenBooks[OpenBooks.Count - 1].ActiveWorksheet.Cells; }
        }

        /// <summary>
        /// Closes every open workbook without saving it, as Excel does with alerts off.
        /// </summary>
        public void Quit()
        {
            while (OpenBooks.Count > 0)
            {
                OpenBooks[OpenBooks.Count - 1].Close();
            }
        }

        /// <summary>
        /// Raises WorkbookBeforeClose; true when a handler cancelled the close.
        /// </summary>
        internal bool CancelClose(Workbook book)
        {
            var cancel = false;
            WorkbookBeforeClose?.Invoke(book, ref cancel);
            return cancel;
        }
    }

    public class Workbooks
    {
        private readonly Application m_Application;

        internal Workbooks(Application application)
        {
            m_Application = application;
        }

        /// <summary>
        /// Reads the whole file into memory, so the file is not held open and may be replaced while
        /// the book is open. Excel's other arguments (update links, read-only, format, passwords,
        /// ...) change nothing for a book held in memory.
        /// </summary>
        public Workbook Open(string Filename, params object[] options)
        {
            var book = new Workbook(m_Application, new XLWorkbook(new MemoryStream(File.ReadAllBytes(Filename))));
            m_Application.OpenBooks.Add(book);
            return book;
        }
    }
}
