// Stand-in for Microsoft.Office.Interop.Excel's Range, Font, Interior and Validation (Excel over COM
// is not on this machine): the members the add-in calls, reading and writing the cells of a ClosedXML
// worksheet.
using System;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        internal enum CountOf
        {
            Cells,
            Rows,
            Columns
        }

        internal readonly IXLRange XLRange;
        private readonly _Worksheet m_Sheet;
        private readonly CountOf m_CountOf;

        internal Range(_Worksheet sheet, IXLRange range, CountOf countOf = CountOf.Cells)
        {
            m_Sheet = sheet;
            XLRange = range;
            m_CountOf = countOf;
        }

        /// <summary>
        /// With addresses ("A1", "C2" or Type.Missing) the range between them, relative to this
        /// range's first cell; with numbers (row, column, from 1) that one cell. Late bound, as in
        /// Excel; setting it sets the cells' value.
        /// </summary>
        public dynamic this[object Cell1, object Cell2]
        {
            get { return Resolve(Cell1, Cell2); }
            set { Resolve(Cell1, Cell2).Value2 = value; }
        }

        private Range Resolve(object cell1, object cell2)
        {
            if (cell1 is string address)
            {
                return new Range(m_Sheet, XLRange.Range(cell2 is string last ? address + ":" + last : address));
            }

            return new Range(m_Sheet, XLRange.Cell(Convert.ToInt32(cell1), Convert.ToInt32(cell2)).AsRange());
        }

        /// <summary>
        /// One cell gives its value (null when empty, string, double or bool); more cells give an
        /// object[,] numbered from 1, as Excel does. Set from an array it fills the range from its
        /// first cell (a flat array fills one row), from anything else every cell; an empty string
        /// empties the cell. A locked cell of a protected sheet refuses the write.
        /// </summary>
        public object Value2
        {
            get
            {
                var rows = XLRange.RowCount();
                var columns = XLRange.ColumnCount();
                if (rows == 1 && columns == 1)
                {
                    return ToValue2(XLRange.FirstCell().Value);
                }

                var values = (object[,]) Array.CreateInstance(typeof(object), new[] {rows, columns}, new[] {1, 1});
                for (var row = 1; row <= rows; row++)
                {
                    for (var column = 1; column <= columns; column++)
                    {
                        values[row, column] = ToValue2(XLRange.Cell(row, column).Value);
                    }
                }

                return values;
            }
            set
            {
                var rows = XLRange.RowCount();
                var columns = XLRange.ColumnCount();
                if (value is Array array && array.Rank == 2)
                {
                    rows = Math.Min(rows, array.GetLength(0));
                    columns = Math.Min(columns, array.GetLength(1));
                }
                else if (value is Array)
                {
                    rows = 1;
                    columns = Math.Min(columns, ((Array) value).Length);
                }

                for (var row = 0; row < rows; row++)
                {
                    for (var column = 0; column < columns; column++)
                    {
                        var item = value;
                        if (value is Array array2)
                        {
                            item = array2.Rank == 2
                                ? array2.GetValue(row + array2.GetLowerBound(0), column + array2.GetLowerBound(1))
                                : array2.GetValue(column + array2.GetLowerBound(0));
                        }

                        SetCell(XLRange.Cell(row + 1, column + 1), item);
                    }
                }
            }
        }

        /// <summary>
        /// Counts cells, or rows for Worksheet.Rows, or columns for Range.Columns.
        /// </summary>
        public int Count
        {
            get
            {
                switch (m_CountOf)
                {
                    case CountOf.Rows:
                        return XLRange.RowCount();
                    case CountOf.Columns:
                        return XLRange.ColumnCount();
                    default:
                        return XLRange.RowCount() * XLRange.ColumnCount();
                }
            }
        }

        public Range Columns
        {
            get { return new Range(m_Sheet, XLRange, CountOf.Columns); }
        }

        public Range EntireColumn
        {
            get
            {
                var first = XLRange.RangeAddress.FirstAddress.ColumnNumber;
                var last = XLRange.RangeAddress.LastAddress.ColumnNumber;
                return new Range(m_Sheet, m_Sheet.Sheet.Range(1, first, XLHelper.MaxRowNumber, last), CountOf.Columns);
            }
        }

        /// <summary>
        /// ClosedXML writes a blank cell only when its style differs from its row's, and takes a row
        /// it holds no row object for as having the default style, which is locked. The range's rows
        /// are given their row objects, so its locked blank cells are written and read back locked.
        /// </summary>
        public bool Locked
        {
            set
            {
                Style.Protection.Locked = value;
                if (!XLRange.RangeAddress.IsEntireSheet())
                {
                    m_Sheet.Sheet.Rows(XLRange.RangeAddress.FirstAddress.RowNumber, XLRange.RangeAddress.LastAddress.RowNumber);
                }
            }
        }

        public Font Font
        {
            get { return new Font(Style); }
        }

        public Interior Interior
        {
            get { return new Interior(Style); }
        }

        public Validation Validation
        {
            get { return new Validation(XLRange); }
        }

        /// <summary>
        /// Fits the width of the range's columns to the contents of the range's rows.
        /// </summary>
        public void AutoFit()
        {
            var address = XLRange.RangeAddress;
            m_Sheet.Sheet.Columns(address.FirstAddress.ColumnNumber, address.LastAddress.ColumnNumber)
                .AdjustToContents(address.FirstAddress.RowNumber, address.LastAddress.RowNumber);
        }

        /// <summary>
        /// The whole sheet's style for a range of every cell, so the cells are not styled one by one.
        /// </summary>
        private IXLStyle Style
        {
            get { return XLRange.RangeAddress.IsEntireSheet() ? m_Sheet.Sheet.Style : XLRange.Style; }
        }

        private void SetCell(IXLCell cell, object value)
        {
            if (m_Sheet.Sheet.IsProtected && !m_Sheet.UserInterfaceOnly && cell.Style.Protection.Locked)
            {
                throw new COMException($"The cell {cell.Address} is on a protected sheet and locked.");
            }

            cell.Value = value is string text && text.Length == 0 ? Blank.Value : XLCellValue.FromObject(value);
        }

        private static object ToValue2(XLCellValue value)
        {
            switch (value.Type)
            {
                case XLDataType.Blank:
                    return null;
                case XLDataType.Boolean:
                    return value.GetBoolean();
                case XLDataType.Text:
                    return value.GetText();
                case XLDataType.Error:
                    return value.ToString();
                default:
                    return value.GetUnifiedNumber();
            }
        }
    }

    public class Font
    {
        private readonly IXLStyle m_Style;

        internal Font(IXLStyle style)
        {
            m_Style = style;
        }

        public System.Drawing.Color Color
        {
            set { m_Style.Font.FontColor = XLColor.FromColor(value); }
        }
    }

    public class Interior
    {
        private readonly IXLStyle m_Style;

        internal Interior(IXLStyle style)
        {
            m_Style = style;
        }

        public System.Drawing.Color Color
        {
            set { m_Style.Fill.BackgroundColor = XLColor.FromColor(value); }
        }
    }

    public class Validation
    {
        private readonly IXLRange m_Range;

        internal Validation(IXLRange range)
        {
            m_Range = range;
        }

        /// <summary>
        /// Adds a drop-down list that refuses other values. A formula with "=" names the list
        /// (a defined name or a range; an unknown name throws, as in Excel); without it the text is
        /// the list itself, comma separated. Operator and Formula2 only bound other kinds of rule.
        /// </summary>
        public void Add(XlDVType Type, XlDVAlertStyle AlertStyle, XlFormatConditionOperator Operator, object Formula1, object Formula2)
        {
            var formula = (string) Formula1;
            if (formula.StartsWith("="))
            {
                formula = formula.Substring(1);
                if (!m_Range.Worksheet.Workbook.DefinedNames.Contains(formula) && !XLHelper.IsValidRangeAddress(formula))
                {
                    throw new COMException($"No list named {formula}.");
                }
            }
            else
            {
                formula = "\"" + formula + "\"";
            }

            var validation = m_Range.CreateDataValidation();
            validation.List(formula, true);
            validation.ErrorStyle = XLErrorStyle.Stop;
        }
    }
}
