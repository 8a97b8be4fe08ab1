/*
 * Exports tables into an Excel workbook through COM interop and reads such a workbook back into a
 * DataSet. On export, OpenWorkbookTemplate opens a template whose last two sheets are the template
 * sheet and the manifest sheet. NewSheet copies the template sheet to the front and makes it
 * current for SetRow, SetValidation and LockColumns, while CreateValidation stores dropdown lists
 * as workbook names on the manifest sheet. SaveBook deletes the template sheet, writes the project
 * GUID, name, date, import flag and file version into the hidden manifest, then saves and
 * disposes. On import, Import opens a chosen book, checks its manifest and adds one empty
 * DataTable per sheet; LoadSheet then fills a table from its sheet, and SetImportFlag records the
 * import in the file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace Talnelia.Revit
{
    internal class MyExcel : IDisposable
    {
        private const int DataRowStartIndex = 3; // Set to the first data row of excel table. 
        /// <summary>
        /// The manifest block sits in column D of the last sheet: GUID in row 1, and the offsets
        /// below place the project name in row 2, export date in row 3, import flag in row 4 and
        /// file version in row 5.
        /// </summary>
        private const int ProjectGuidRow = 1;
        private const int ProjectGuidCol = 4;
        private const int ProjectNameRowOffset = 1;
        private const int ExportedDateRowOffset = 2;
        private const int ImportFlagRowOffset = 3;
        private const int RevitFileVersionRowOffset = 4;

        /// <summary>
        /// Used by every Protect and Unprotect call in this class, so a sheet protected at export
        /// can be unprotected again by SetImportFlag.
        /// </summary>
        private const string MyPassword = "TALNELIA";

        /// <summary>
        /// Suffix of the second workbook name CreateValidation adds for each list; SetValidation
        /// appends it when a column shows family-prefixed values.
        /// </summary>
        private const string WithFamilyPrefix = "WithFamilyPrefix";

        private Excel.Application officeApplication;
        /// <summary>
        /// Cleared by the WorkbookBeforeClose handler, so Dispose only closes a book that is still
        /// open.
        /// </summary>
        private Excel._Workbook officeBook;
        private Excel.Sheets allSheets;
        /// <summary>
        /// The sheet NewSheet added last; SetRow, SetValidation and LockColumns all write to it.
        /// </summary>
        private Excel._Worksheet currentSheet;

        private bool m_IsFirstSheet;

        /// <summary>
        /// Zero-based index of the last data row SetRow wrote on the current sheet, or -1 when
        /// none; LockColumns locks data rows up to it.
        /// </summary>
        private int m_LastDataRowIndex;

        /// <summary>
        /// Set by Import and read by LoadSheet, which looks up its table by sheet name.
        /// </summary>
        private DataSet m_DataSet;
        /// <summary>
        /// Path picked in OpenABook; SetImportFlag replaces this file with the flagged copy.
        /// </summary>
        private string m_WorkBookFileName;
        private bool IsJournalPlay;
        private string profileName;
        private string m_ExportFolder;

        /// <summary>
        /// A non-empty profile means an unattended export: the book is saved into exportFolder
        /// without a dialog and is not opened afterwards.
        /// </summary>
        public MyExcel(string profile, string exportFolder)
        {
            profileName = profile;
            m_ExportFolder = exportFolder;
            IsJournalPlay = !string.IsNullOrEmpty(profile);
            officeApplication = new Excel.Application();
            // Lets the handler below null officeBook when Excel closes the workbook, such as on
            // the Close calls in OpenABook after a failed check.
            officeApplication.WorkbookBeforeClose += officeApplication_WorkbookBeforeClose;
        }

        public void Dispose()
        {
            if (officeBook != null)
            {
                officeBook.Close();
                officeBook = null;
            }

            if (officeApplication != null)
            {
                officeApplication.Quit();
                // Releases this object's COM reference on the application after Quit.
                var releaseCount = Marshal.IsComObject(officeApplication) ? Marshal.ReleaseComObject(officeApplication) : 0;
                officeApplication = null;
            }
        }

        private void officeApplication_WorkbookBeforeClose(Excel.Workbook Wb, ref bool Cancel)
        {
            // Keeps Dispose from calling Close on a workbook Excel has already closed.
            officeBook = null;
        }

        public void OpenWorkbookTemplate()
        {
            officeApplication.Visible = false;
            object misValue = Type.Missing;

            // Every optional Open argument is passed as Type.Missing so Excel uses its defaults.
            officeBook = officeApplication.Workbooks.Open(
                ShanghaiApp.WorkbookTemplateName(),
                misValue,
                misValue, misValue, misValue,
                misValue, misValue, misValue,
                misValue, misValue, misValue, misValue, misValue, misValue, misValue);

            // The template and manifest sheet indices are computed from Sheets.Count, so sheets
            // inserted in front do not move them.
            allSheets = officeBook.Sheets;
            m_IsFirstSheet = true;
            m_LastDataRowIndex = -1;

            // Unlocks every cell first, so that once a sheet is protected only the cells locked on
            // purpose stay read-only: the grey header rows, the read-only columns' data rows
            // (LockColumns) and the manifest block.
            officeApplication.Cells.Locked = false;
        }

        public void NewSheet(TableInfo tableInfo)
        {
            if (m_IsFirstSheet)
            {
                m_IsFirstSheet = false;
            }

            // Copy with a Before argument inserts the copy ahead of sheet 1, so the new sheet is
            // always sheet 1 and tables added earlier shift right; sheets end up in reverse order
            // of creation, with the template and manifest still last.
            allSheets[TemplateSheetIndex()].Copy(allSheets[1]);

            allSheets[1].Name = tableInfo.TableName;
            currentSheet = allSheets[1];

            // Visibility uses the same test as SetValidation and LockColumns: a column shows when
            // marked ToDisplay or when the column selection was never edited, so the j-th visible
            // column lands in column letter j in all three.
            var visibleColumnCount = VisibleColumnCount(tableInfo);
            var columnNames = new string[visibleColumnCount];
            var typeNames = new string[visibleColumnCount];
            
            for (int i = 0, j = 0; i < tableInfo.Count; i++)
            {
                if (tableInfo[i].ToDisplay || !tableInfo.ColumnSelectionEdited)
                {
                    columnNames[j] = tableInfo[i].Name;
                    typeNames[j] = tableInfo[i].StorageTypeName;
                    j++;
                }
            }

            // Row 1 gets the column names and row 2 the storage type names; data starts at
            // DataRowStartIndex below them.
            SetRowInternal(1, columnNames);
            SetRowInternal(2, typeNames);

            // Example: 5 visible columns give the header range A1:E2.
            Excel.Range headerRange = currentSheet.Range[$"A1", $"{ToExcelColumnName(visibleColumnCount)}2"];
            headerRange.Columns.AutoFit();

            // The grey cells are locked, which only takes effect once LockColumns protects the
            // sheet.
            GreyTheRange(ref headerRange);

            // Resets the tracker so LockColumns on this sheet only sees rows written after this
            // call.
            m_LastDataRowIndex = -1;
        }

        /// <summary>
        /// Counts the columns that pass the visibility test used in NewSheet, so the header arrays
        /// are sized exactly.
        /// </summary>
        private int VisibleColumnCount(TableInfo tableInfo)
        {
            var count = 0;
            for (int i = 0; i < tableInfo.Count; i++)
            {
                if (tableInfo[i].ToDisplay || !tableInfo.ColumnSelectionEdited)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Adds list dropdowns to visible boolean columns and to visible columns tied to a foreign
        /// table. Editable columns get the dropdown from the first data row; read-only columns that
        /// are EditableAtNew get it only from the first row below the exported data; other
        /// read-only columns get none.
        /// </summary>
        public void SetValidation(TableInfo tableInfo, int rowCount)
        {
            string columnLetter = ""; //Column Name
            // With no exported rows no dropdowns are added at all, even for tables that allow new
            // objects.
            if (rowCount <= 0)
            {
                return;
            }

            var supportCreate = tableInfo.ObjectList.SupportCreate;

            var lastRow = 0;
            // When the object list supports creation the dropdown runs to the sheet's last row, so
            // rows typed below the data get it too; otherwise it stops at the last data row, e.g.
            // 10 rows occupy rows 3 to 12, so lastRow is 12.
            if (supportCreate)
            {
                lastRow = currentSheet.Rows.Count;
            }
            else
            {
                lastRow = rowCount + 2;
            }

            bool bHasDropdown = false;
            string markedRows = "";
            string listNameInFormulae = "";
            for (int i = 0, j = 0; i < tableInfo.Count; i++)
            {
                if (tableInfo[i].ToDisplay || !tableInfo.ColumnSelectionEdited)
                {
                    bHasDropdown = false;
                    j++;
                    // j is the 1-based visible column number, so the third visible column becomes
                    // C.
                    columnLetter = ToExcelColumnName(j);

                    // The formula text has no leading "=", so Excel reads it as a literal list of
                    // the two values a boolean column is written and read back with.
                    if (tableInfo[i].IsBoolean)
                    {
                        listNameInFormulae = @"NA_True,NA_False";
                        if (!tableInfo[i].ReadonlyFinal)
                        {
                            bHasDropdown = true;
                            markedRows = $"{columnLetter}{DataRowStartIndex}";
                        }
                        else
                        {
                            if (tableInfo[i].EditableAtNew)
                            {
                                bHasDropdown = true;
                                // Starts below the exported rows: with rowCount 10 the data fills
                                // rows 3 to 12 and the dropdown begins at row 13, leaving existing
                                // values without one.
                                markedRows = $"{columnLetter}{rowCount + DataRowStartIndex}";
                            }
                        }
                    }
                    else
                    {
                        // Refers to the workbook name CreateValidation created for the foreign
                        // table, after the same space removal, plus the family-prefix suffix when
                        // the column shows family-prefixed values.
                        listNameInFormulae = $"={RegulateExcelName(tableInfo[i].m_ForeignTableName)}" +
                                             (tableInfo[i].CombineFamilyNameInDisplay ? WithFamilyPrefix : "");

                        // Columns with no foreign table get no dropdown, though the formula text
                        // is still built.
                        if (!string.IsNullOrEmpty(tableInfo[i].m_ForeignTableName))
                        {
                            if (!tableInfo[i].ReadonlyFinal)
                            {
                                bHasDropdown = true;
                                markedRows = $"{columnLetter}{DataRowStartIndex}";
                            }
                            else
                            {
                                if (tableInfo[i].EditableAtNew)
                                {
                                    bHasDropdown = true;
                                    markedRows = $"{columnLetter}{rowCount + DataRowStartIndex}";
                                }
                            }
                        }
                    }

                    if (bHasDropdown)
                    {
                        try
                        {
                            // The stop alert style rejects any typed value that is not in the
                            // list.
                            currentSheet.Range[markedRows, $"{columnLetter}{lastRow}"].Validation.Add(
                                Excel.XlDVType.xlValidateList,
                                Excel.XlDVAlertStyle.xlValidAlertStop,
                                Excel.XlFormatConditionOperator.xlBetween, listNameInFormulae, Type.Missing);
                        }
                        catch (Exception ex)
                        {
                            var err1 = ex.Message;

                            // A failed Validation.Add is logged and the loop moves on to the next
                            // column.
                            ShanghaiApp.LogInfo(
                                "Exception in MyExcel.SetValidation. Was trying Validation.Add({0},{1},{2}, {3}, )",
                                ex.Message,
                                listNameInFormulae,
                                tableInfo[i].Name, tableInfo.TableName, lastRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Second-to-last sheet; it points at the template sheet only while that sheet exists,
        /// since SaveBook deletes it.
        /// </summary>
        private int TemplateSheetIndex()
        {
            return allSheets.Count - 1;
        }

        /// <summary>
        /// Last sheet, which holds the manifest block and the dropdown lists.
        /// </summary>
        private int ManifestSheetIndex()
        {
            return allSheets.Count;
        }

        private void GreyTheRange(ref Excel.Range range1)
        {
            if (range1 != null)
            {
                range1.Font.Color = System.Drawing.Color.DimGray;
                range1.Interior.Color = System.Drawing.Color.LightGray;
                range1.Locked = true;
            }
        }

        private void AutoFitColumns(TableInfo tableInfo)
        {
            Excel.Range range1 = currentSheet.Range[$"A1", $"{ToExcelColumnName(tableInfo.Count)}2"];
            range1.EntireColumn.AutoFit();
        }

        /// <summary>
        /// Locks the written data rows of each visible read-only column, the cells SetValidation
        /// leaves without a dropdown, then protects the sheet so that they and the grey header rows
        /// stay read-only. The rows below the data stay open for new objects.
        /// </summary>
        public void LockColumns(TableInfo tableInfo)
        {
            for (int i = 0, j = 0; i < tableInfo.Count; i++)
            {
                if (tableInfo[i].ToDisplay || !tableInfo.ColumnSelectionEdited)
                {
                    j++;
                    if (tableInfo[i].ReadonlyFinal && m_LastDataRowIndex >= 0)
                    {
                        var columnLetter = ToExcelColumnName(j);
                        // Example: with rows 0 to 9 written, a read-only column in visible
                        // position 2 locks B3:B12.
                        currentSheet.Range[$"{columnLetter}{DataRowStartIndex}", $"{columnLetter}{m_LastDataRowIndex + DataRowStartIndex}"].Locked = true;
                    }
                }
            }

            // Protect arguments after the password: drawing objects, contents, scenarios,
            // user-interface-only, then allow formatting cells, columns and rows, inserting
            // columns, inserting rows, inserting hyperlinks, deleting columns, deleting rows; so
            // users may insert and delete rows but not format cells or insert or delete columns.
            currentSheet.Protect(MyPassword, true, true, true,
                true, false, false,
                false, false, true,
                false, false, true);
        }

        public void LockEmptyRows()
        {
        }

        public void SetRow(int rowIndex, object[] values)
        {
            // rowIndex is zero-based: row 0 goes to sheet row 3. A null values array writes
            // nothing and leaves the last-row tracker unchanged.
            int realIndex = rowIndex + DataRowStartIndex;
            if (values != null)
            {
                // Nulls become empty strings so every cell of the row is written.
                string[] str = ArrayObjToStr(values);
                SetRowInternal(realIndex, str);
                m_LastDataRowIndex = rowIndex;
            }
        }

        // Set the row directly, don't add the offset
        private void SetRowInternal(int rowIndex, string[] valueStrings)
        {
            // A one-dimensional array assigned to a one-row range fills it left to right; the
            // range spans one column per value, e.g. 4 values on row 3 give A3:D3.
            if (valueStrings != null)
            {
                string cell1 = "A" + rowIndex;
                string lastColumnName = ToExcelColumnName(valueStrings.GetLength(0));
                string cell2 = lastColumnName + rowIndex;
                currentSheet.Range[cell1, cell2].Value2 = valueStrings;
            }
        }

        private void SetManifestCell(int row, int col, string value1)
        {
            if (allSheets != null && allSheets.Count > 0)
            {
                // Writes into the last sheet, which is the manifest sheet both before and after
                // SaveBook removes the template sheet.
                allSheets[allSheets.Count].Cells[row, col].Value2 = value1;
            }
        }

        private string GetManifestCellString(int row, int col)
        {
            if (allSheets != null && allSheets.Count > 0)
            {
                // An empty cell reads as "". Callers trim the trailing spaces.
                return (string) (allSheets[allSheets.Count].Cells[row, col].Value2?.ToString() ?? "");
            }

            return "";
        }

        private string GetProjectGuid()
        {
            // Trailing spaces are trimmed before the exact comparison in MatchProjectGuid.
            return GetManifestCellString(ProjectGuidRow, ProjectGuidCol).TrimEnd();
        }

        private string GetRevitFileVersion()
        {
            return GetManifestCellString(ProjectGuidRow + RevitFileVersionRowOffset, ProjectGuidCol).TrimEnd();
        }

        public void SaveProjectInfo(string guid, string projectName, string revitFileVersion)
        {
            // Fills column D of manifest rows 1 to 5 and then locks and protects the block; the
            // import flag starts as the text False, which IsImported compares against True.
            SetManifestCell(ProjectGuidRow, ProjectGuidCol, guid);
            SetManifestCell(ProjectGuidRow + ProjectNameRowOffset, ProjectGuidCol, projectName);
            // Uses the current culture's default date and time format.
            SetManifestCell(ProjectGuidRow + ExportedDateRowOffset, ProjectGuidCol, DateTime.Now.ToString());
            SetManifestCell(ProjectGuidRow + ImportFlagRowOffset, ProjectGuidCol, "False");
            SetManifestCell(ProjectGuidRow + RevitFileVersionRowOffset, ProjectGuidCol, revitFileVersion);

            ProtectManifestSheet();
        }

        private void ProtectManifestSheet()
        {
            if (allSheets != null && allSheets.Count > 0)
            {
                Excel._Worksheet sheet1 = allSheets[allSheets.Count];

                // The range covers the five manifest rows up to column D.
                Excel.Range objRange1 = sheet1.Range["A1", "D5"];

                objRange1.Locked = true;

                // Same protection settings as LockColumns.
                sheet1.Protect(MyPassword, true, true, true,
                    true, false, false,
                    false, false, true,
                    false, false, true);
            }
        }

        /// <summary>
        /// View Help for creating Application.Names : use 以编程方式将 Visual Basic 宏添加到 Excel
        /// https://support.medialab.ucf.edu/support/solutions/articles/1000229814-how-to-add-a-new-name-using-a-visual-basic-for-applications-vba-macro
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="theName"></param>
        /// <param name="validationList"></param>
        /// <param name="validationListWithFamilyPrefix"></param>
        public void CreateValidation(int columnIndex, string theName, string[] validationList,
            string[] validationListWithFamilyPrefix)
        {
            //this will append to the end of the workbook.
            if (allSheets != null && allSheets.Count > 0 && validationList != null && validationList.Length > 0)
            {
                // Lists go on the last sheet, the manifest sheet, which SaveBook later hides.
                Excel._Worksheet validationSheet = allSheets[allSheets.Count];
                string listColumn = ToExcelColumnName(columnIndex * 2 - 1 + 6);
                string listRow1 = listColumn + "1";
                string listEnd = listColumn + validationList.Length;
                string prefixedColumn = ToExcelColumnName(columnIndex * 2 + 6);
                string valueListRow1 = prefixedColumn + "1";
                string rangeEnd = prefixedColumn + validationListWithFamilyPrefix.Length;

                Excel.Range objRange = validationSheet.Range[listRow1, listEnd];
                // Converted to an n-by-1 array so the values run down the column; a list of 3
                // values fills G1:G3 for columnIndex 1.
                objRange.Value2 = ToVerticalStringArray(validationList);

                Excel.Range objRange2 =
                    validationSheet.Range[valueListRow1, rangeEnd];
                objRange2.Value2 = ToVerticalStringArray(validationListWithFamilyPrefix);

                if (!string.IsNullOrEmpty(theName))
                {
                    // Two workbook-wide names are created, one per column, which SetValidation
                    // references as =Name and =NameWithFamilyPrefix.
                    var nameText = RegulateExcelName(theName);
                    Excel.Name name = officeBook.Names.Add(nameText, objRange);
                    Excel.Name name2 =
                        officeBook.Names.Add(nameText + WithFamilyPrefix, objRange2);
                }
            }
            else
            {
                // An empty or null plain list, or a book without sheets, only produces a warning.
                ShanghaiApp.LogWarn("Null enum range object attempt to be added. Table Name:" + theName);
            }
        }

        /// <summary>
        /// Delete special charcters that can't be used in Excel as Names
        /// </summary>
        /// <param name="name0"></param>
        /// <returns></returns>
        private string RegulateExcelName(string name0)
        {
            // Null or empty names map to a fixed placeholder name.
            if (string.IsNullOrEmpty(name0))
            {
                return @"Error_CheckLog";
            }

            // Only spaces are removed, e.g. Wall Types becomes WallTypes.
            return name0.Replace(" ", null);
        }

        private string[,] ToVerticalStringArray(string[] array1)
        {
            // Returns null for a null or empty input.
            if (array1 != null && array1.Length > 0)
            {
                string[,] array2 = new string[array1.Length, 1];
                for (int i = 0; i < array1.Length; i++)
                {
                    array2[i, 0] = array1[i];
                }

                return array2;
            }

            return null;
        }

        public void SetImportFlag()
        {
            try
            {
                // The manifest sheet is hidden in an exported book; it is made visible and
                // activated so ActiveSheet refers to it for the unprotect, edit and protect steps.
                var flagSheetIndex = ManifestSheetIndex();
                allSheets[flagSheetIndex].Visible = Excel.XlSheetVisibility.xlSheetVisible;
                allSheets[flagSheetIndex].activate();

                // Alerts are off so the steps below, including the save, run without prompts.
                officeApplication.DisplayAlerts = false;
                officeBook.ActiveSheet.Unprotect(MyPassword);


                object misValue = Type.Missing;
                // Writes True, the text IsImported looks for.
                officeBook.ActiveSheet.Cells[ProjectGuidRow + ImportFlagRowOffset, ProjectGuidCol] =
                    true.ToString();
                officeBook.ActiveSheet.Protect(MyPassword, true, true,
                    true, true, false,
                    false, false, false,
                    true,
                    false, false, true);
                // Hidden again so the saved book keeps the exported layout.
                officeBook.ActiveSheet.Visible = Excel.XlSheetVisibility.xlSheetHidden;

                // GetTempFileName creates an empty file; deleting it leaves a unique free path for
                // SaveAs.
                string filename = Path.GetTempFileName();
                File.Delete(filename);

                officeBook.SaveAs(filename,
                    misValue, misValue, misValue, misValue, misValue,
                    Excel.XlSaveAsAccessMode.xlNoChange, misValue,
                    misValue,
                    misValue, misValue, misValue);

                // Closing the book and quitting Excel releases the opened file before it is
                // overwritten; the Excel instance is gone after this call.
                Dispose();

                // Without a recorded file name the flagged copy stays at the temporary path.
                if (!string.IsNullOrEmpty(m_WorkBookFileName))
                {
                    File.Delete(m_WorkBookFileName);
                    File.Move(filename, m_WorkBookFileName);
                }
            }
            catch (Exception ex)
            {
                // Any failure along the way, such as the target file being open elsewhere, ends in
                // a message box; nothing is rethrown.
                DialogResult dialog1 = MessageBox.Show(string.Format(
                        "MyExcel.cs: SetImportFlag(), " +
                        "save the file failed! If the file is open, please close it and try again。\n{0}"
                        , ex.Message),
                    "Exception", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private bool MatchProjectGuid(string expectedProjectGuid)
        {
            return GetProjectGuid() == expectedProjectGuid;
        }

        private bool MatchRevitVersion(string revitVersion, ref string savedFileVersion)
        {
            // Passes back the saved version for the warning text; the match is a substring test,
            // so a saved value of 23.1 matches 23.
            savedFileVersion = GetRevitFileVersion();
            return savedFileVersion.Contains(revitVersion);
        }

        public bool IsImported()
        {
            // Trailing spaces are trimmed; any value other than the exact text True, including an
            // empty cell, counts as not imported.
            return GetManifestCellString(
                    ProjectGuidRow + ImportFlagRowOffset, ProjectGuidCol)
                       .TrimEnd() ==
                   "True";
        }

        private string ToExcelColumnName(int index)
        {
            // Recurses on the quotient of the zero-based index: 28 becomes 27, 27 / 26 = 1 gives
            // the prefix A and 27 % 26 = 1 gives B, so AB; 26 gives Z and 53 gives BA.
            index--;

            return index / 26 > 0
                ? ToExcelColumnName(index / 26) + ((char) (index % 26 + 'A')).ToString()
                : ((char) (index % 26 + 'A')).ToString();
        }

        private string[] ArrayObjToStr(object[] values)
        {
            if (values == null)
                return null;

            // The result has one string per value, with null entries turned into empty strings.
            int len = values.GetLength(0);
            string[] strs = new string[len];

            for (int i = 0; i < len; i++)
            {
                if (values[i] != null)
                {
                    strs[i] = values[i].ToString();
                }
                else
                {
                    strs[i] = "";
                }
            }

            return strs;
        }

        private string DefaultSaveAsFile(string projectPath)
        {
            // Example: project path Tower.rvt gives Tower.xlsx; in unattended mode with profile
            // Arch.xml it gives the export folder followed by Tower.Arch.xlsx.
            var fullName = Path.GetFileNameWithoutExtension(projectPath);
            if (IsJournalPlay)
            {
                return m_ExportFolder + "\\" + fullName + "." + Path.GetFileNameWithoutExtension(profileName) + ".xlsx";
            }
            else
            {
                return fullName + ".xlsx";
            }
        }

        public void SaveBook(
            string projectGuid,
            string projectName,
            string projectPath,
            string revitFileVersion)
        {
            officeApplication.UserControl = false;
            officeApplication.Visible = false;
            string filename = "";
            // Unattended mode writes straight to the export folder; otherwise the user picks a
            // file, and an empty name skips saving and only disposes.
            if (IsJournalPlay)
            {
                filename = DefaultSaveAsFile(projectPath);
            }
            else
            {
                filename = GetExportFile(DefaultSaveAsFile(projectPath));
            }

            if (filename != "")
            {
                bool bOpenTheFile = false;


                // A book with one sheet has no template sheet to delete. Alerts are off so
                // deleting the sheet does not prompt for confirmation.
                if (allSheets.Count > 1)
                {
                    var originalShowAlert = officeApplication.DisplayAlerts;
                    officeApplication.DisplayAlerts = false;
                    allSheets[ManifestSheetIndex()].Visible = Excel.XlSheetVisibility.xlSheetHidden;
                    allSheets[TemplateSheetIndex()].Delete();
                    officeApplication.DisplayAlerts = originalShowAlert;
                }

                // Runs after the template sheet is gone; the manifest is still the last sheet.
                SaveProjectInfo(projectGuid, projectName, revitFileVersion);

                try
                {
                    // Suppresses the overwrite prompt when the target file already exists.
                    officeBook.Application.DisplayAlerts = false;

                    officeBook.SaveAs(filename);
                    bOpenTheFile = true;
                }
                catch (Exception ex)
                {
                    DialogResult dialog1 = MessageBox.Show("Error in MyExcel.SaveBook()，by doing officeBook.SaveAs(). \n" +
                                                           ex.Message,
                        "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


                officeApplication.DisplayAlerts = true;

                // The book is closed and Excel quit before the saved file is opened, so this
                // instance no longer holds it.
                Dispose();
                if (bOpenTheFile && !IsJournalPlay)
                    OpenTheFile(filename);
            }
            else
            {
                officeApplication.DisplayAlerts = false;

                Dispose();
            }
        }

        private string GetExportFile(string defaultFileName)
        {
            string defaultDirectory = SettingsForm.GetLastExportPath();
            var fileName = ShanghaiApp.OurSaveAs("文件导出", "(Excel 能打开的所有文件)|*.xlsx;*.xlsm;*.xls;*.xlsb;*.xlsx;*.xltx;*.xltm;*.xlt;*.xlam;*.xla", 
                defaultFileName, defaultDirectory);

            if (fileName != "")
            {
                var folder = Path.GetDirectoryName(fileName);
                // Only a changed folder is written back to the settings as the next default.
                if (folder != defaultDirectory)
                {
                    var ok1 = SettingsForm.SetLastExportPath(folder);
                }
            }

            return fileName;
        }

        private void OpenTheFile(string fileName)
        {
            Process myProcess = new Process();
            myProcess.StartInfo.FileName = fileName;
            myProcess.Start();
        }

        private bool IsControlSheet(string sheetName)
        {
            return sheetName == "控制表";
        }

        public bool Import(
            string activeProjectGuid,
            string revitVersion,
            ref DataSet dataSet)
        {
            m_DataSet = dataSet;
            // allSheets is checked as well, since OpenABook reports success for a book that is
            // already open.
            var opened = OpenABook(activeProjectGuid, revitVersion) && allSheets != null;

            if (opened)
            {
                var count = allSheets.Count;
                DataTable dataTable = null;
                string sheetName = "";
                for (var index = 1;
                     index <= count;
                     index++)
                {
                    sheetName = allSheets[index].Name;

                    // Every sheet becomes a table except a last sheet carrying the control-sheet
                    // name.
                    if (index < count || !IsControlSheet(sheetName))
                    {
                        // Tables start empty; LoadSheet adds columns and rows later.
                        dataTable = SheetToDataTable(sheetName);
                        dataSet.Tables.Add(dataTable);
                    }
                }
            }

            return opened;
        }

        private Excel._Worksheet SafeNamedSheet(string sheetName)
        {
            // Only worksheets are searched; returns null when no sheet has the name.
            return officeBook.Sheets.OfType<Excel._Worksheet>()
                .FirstOrDefault(sheet => sheet.Name == sheetName);
        }

        /// <summary>
        /// After opening workbook and get the dataset, read the selected worksheet into the data table
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="tableInfo"></param>
        /// <returns></returns>
        public int LoadSheet(string sheetName, ref TableInfo tableInfo)
        {
            var dataTable = m_DataSet.Tables[sheetName];

            var theSheet = SafeNamedSheet(sheetName);

            // CreateColumns returns 0 when the table already has columns, so loading the same
            // sheet twice returns 0 and adds no duplicate rows.
            if (theSheet != null && CreateColumns(ref dataTable, theSheet, ref tableInfo) > 0)
            {
                return PopulateTable(theSheet, ref dataTable);
            }

            return 0;
        }

        private DataTable SheetToDataTable(string sheetName)
        {
            return new DataTable(sheetName);
        }

        private int PopulateTable(Excel._Worksheet theSheet, ref DataTable theTable)
        {
            object[] thisRow = null;
            int index = DataRowStartIndex;
            string lastColumnName = ToExcelColumnName(theTable.Columns.Count);
            // Reads from row 3 downward, the post-increment moving one row per pass, until the
            // first fully blank row; with 4 table columns each read covers A to D.
            while (GetNextRow(theSheet, ref thisRow, index++, lastColumnName))
            {
                theTable.Rows.Add(thisRow);
            }

            return theTable.Rows.Count;
        }

        // Get the next row from the sheet. 
        private bool GetNextRow(Excel._Worksheet theSheet, ref object[] row1, int rowIndex, string lastColumnName)
        {
            var range2 = $"A{rowIndex}";
            var range3 = $"{lastColumnName}{rowIndex}";
            // A one-cell range gives a single value, a wider range a 1-based two-dimensional
            // array.
            var value1 = theSheet.Range[range2, range3].Value2;
            object[,] data1 = null;
            try
            {
                // Single-column sheets take the scalar directly; a row counts only when that cell
                // is not blank.
                if (lastColumnName == "A")
                {
                    row1 = new object[1];
                    row1[0] = value1;
                    return !IsEmpty(row1[0]);
                    
                }
                else
                {
                    // The cast throws if the range did not return an array; that is logged and
                    // ends the read.
                    data1 = (object[,]) value1;
                }
            }
            catch (Exception e)
            {
                ShanghaiApp.LogInfo("Exception in Excel.GetNextRow(), this Excel file maybe modified by other. ", theSheet.Name,
                    e.Message);
                return false;
            }
            


            if (data1 != null)
            {
                if (data1.GetLength(0) > 0)
                {
                    int columnCount = data1.GetLength(1);
                    if (columnCount > 0)
                    {
                        row1 = new object[columnCount];
                        var hasNonEmptyColumns = false;
                        for (var index = 1; index <= columnCount; index++)
                        {
                            // only one row => data1 is a 1-based 2-dimensional array....
                            row1[index - 1] = data1[1, index];
                            if (!hasNonEmptyColumns)
                            {
                                if (!IsEmpty(row1[index - 1]))
                                {
                                    hasNonEmptyColumns = true;
                                }
                            }
                        }

                        // A row with content but a blank first cell gets -1 there; fully blank
                        // rows are not added anyway.
                        if (IsEmpty(row1[0]))
                        {
                            row1[0] = -1;
                        }

                        // False ends PopulateTable's loop.
                        return hasNonEmptyColumns;
                    }
                }
            }

            return false;
        }

        private bool IsEmpty(object object1)
        {
            // Whitespace-only text counts as empty.
            return object1 == null || object1.ToString().Trim().Length == 0;
        }


        private int CreateColumns(ref DataTable dataTable,
            Excel._Worksheet theSheet, ref TableInfo tableInfo)
        {
            var count = 0;
            // Columns are built only once per table; a later call returns 0.
            if (dataTable.Columns.Count == 0)
            {
                var columnNames = new List<string>();
                count = GetColumnNames(ref columnNames, theSheet);

                // Every known column is hidden first and shown again only if its name is a header
                // in the sheet, so columns missing from the sheet stay hidden.
                foreach (ColumnInfo columnInfo in tableInfo)
                {
                    columnInfo.Hidden = true;
                }

                foreach (var columnName in columnNames)
                {
                    // Header names that match no ColumnInfo still become table columns.
                    dataTable.Columns.Add(columnName);
                    var columnInfo = tableInfo.Find(x => x.Name == columnName);
                    if (columnInfo != null)
                    {
                        columnInfo.Hidden = false;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Reads header row 1 from column A until the first empty or blank cell. The return value
        /// is the number of names found: 3 headers give 3, and no headers give 0.
        /// </summary>
        private int GetColumnNames(
            ref List<string> columnNames, Excel._Worksheet theSheet)
        {
            int result = -1;
            var bEnd = false;
            for (int i = 0; !bEnd; i++)
            {
                // Reads one header cell per pass: A1, B1, C1 and so on.
                var value = theSheet.Range[ToExcelColumnName(i + 1) + "1", Type.Missing].Value2;
                if (value != null)
                {
                    var name = value.ToString().Trim();
                    if ((name).Length > 0)
                    {
                        columnNames.Add(name);
                        continue;
                    }
                }

                bEnd = true;
                result = i;
            }

            if (result == -1)
            {
                result = 0;
            }

            return result;
        }

        private bool OpenABook(string activeProjectGuid, string revitVersion)
        {
            // With a book already open no dialog is shown and the call reports success.
            if (officeBook == null)
            {
                OpenFileDialog theDialog = new OpenFileDialog();
                theDialog.Filter =
                    "(Excel 能打开的所有文件)|*.xlsx;*.xlsm;*.xls;*.xlsb;*.xlsx;*.xltx;*.xltm;*.xlt;*.xlam;*.xla";
                theDialog.InitialDirectory = SettingsForm.GetLastExportPath();
                if (theDialog.ShowDialog() == DialogResult.OK)
                {
                    if (officeApplication.Visible)
                    {
                        officeApplication.Visible = false;
                    }

                    m_WorkBookFileName = theDialog.FileName;
                    // On failure a message has already been shown and the import stops.
                    if (!SafeReadWriteOpen(m_WorkBookFileName, ref officeBook))
                        return false;
                    allSheets = officeBook.Sheets;
                    // A GUID or version mismatch and an earlier import each ask the user; a No
                    // answer closes the book and fails the open.
                    if (!ValidateProject(activeProjectGuid, revitVersion))
                    {
                        officeBook.Close();
                        return false;
                    }

                    if (!ValidateIsImported())
                    {
                        officeBook.Close();
                        return false;
                    }

                    return true;
                }
            }

            // A cancelled dialog leaves officeBook null, giving false.
            return officeBook != null;
        }

        private bool SafeReadWriteOpen(string fileName,
            ref Excel._Workbook workBook)
        {
            try
            {
                // The third Open argument is ReadOnly, set to false so the flag can later be saved
                // into this file.
                workBook = officeApplication.Workbooks.Open(fileName,
                    Type.Missing, false);
                return true;
            }
            catch (Exception ex)
            {
                DialogResult dialog1 = MessageBox.Show(string.Format(
                    "你正在试图打开已经导出过的、无需再次打开的Excel文件 {0}，表示Excel正在使用的文件忽略该指令:\n\n{1}",
                    fileName, ex.Message), "Exception",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        private bool ValidateProject(string activeProjectGuid,
            string revitVersion)
        {
            string fileVersion = "";
            var matchVersion = MatchRevitVersion(revitVersion, ref fileVersion);
            // Either mismatch shows one warning naming the project from the manifest and the saved
            // version; Yes accepts the book anyway.
            if (!MatchProjectGuid(activeProjectGuid) || !matchVersion)
            {
                var answer1 = MessageBox.Show(
                    string.Format("欲导入ASTI Shanghai的模型 {0} 与表格左上角信息不匹配，\n\n" +
                                  "表格模型文件的RevitBuild版本信息为 {1}。\n\n、" +
                                  "您仍要打开表格离线修改后导入Revit吗？",
                        GetManifestCellString(ProjectGuidRow + ProjectNameRowOffset, ProjectGuidCol), fileVersion),
                    "请注意",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (answer1 == DialogResult.Yes)
                    return true;
                return false;
            }
            else
            {
                return true;
            }
        }

        private bool ValidateIsImported()
        {
            // Only asks when the manifest flag reads True; otherwise the book passes.
            if (IsImported())
            {
                var answer1 = MessageBox.Show(
                    "Exception: 本表格已经导入Revit中。二次导入是非必要操作，\n\n" +
                    "也可能导致意外后果。如确有必要，！请慎重操作，可能导致Revit模型的对象ID发生变化。\n\n" +
                    "继续导入吗？",
                    "请注意",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (answer1 == DialogResult.Yes)
                {
                    return true;
                }

                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
