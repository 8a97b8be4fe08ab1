/*
 * Moves Revit model data between the active document and an Excel workbook, table by table,
 * through a table schema; an ODBC database path sits behind a static flag. DoWork (from an
 * external command) and DoAutomationFromCommandLine both lead to DoWork2. DoWork2 creates the
 * MyExcel helper and builds the schema, then takes one of two routes: for export it shows
 * DbEditForm and writes sheets or saves edits back to the model, and for import it loads the
 * workbook and imports the tables the user picks. GenerateExportDataSet fills each table's object
 * list by walking element collectors. The static fields (schema, connection, log writer, database
 * flag) are shared with the static helpers, and each run overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Threading;
using System.Globalization;
using System.Management;

namespace Talnelia.Revit
{

  public class CommandExportImport
  {

    /// <summary>
    /// Pairs a table id and name with the type names that AddType files under that table.
    /// </summary>
    private class TableTypeName
    {
      public string Id;
      public string Name;
      public List<string> Types = new List<string>();

      public TableTypeName(string id, string name)
      {
        Id = id;
        Name = name;
      }
    }

    /// <summary>
    /// AddType searches this list by substring match on Name; a type name that matches no entry
    /// goes to m_NewTypes instead.
    /// </summary>
    List<TableTypeName> m_TableTypeNameMap = new List<TableTypeName>();

    List<string> m_NewTypes = new List<string>();

    /// <summary>
    /// Replaced on each InitializeTableSchemaAndMetaData call and also registered with
    /// APIObjectList, so other classes see the same instance as this run.
    /// </summary>
    public static TableInfoSet m_TableInfoSet;
    /// <summary>
    /// Used by the static helpers TableExists, ExecuteSQL, ColumnExists and RefreshDataTable; the
    /// finally block in DoWork2 closes it and sets it to null.
    /// </summary>
    public static OdbcConnection OdbcConnection;
    UIApplication m_app;
    Document m_doc;

    /// <summary>
    /// Table order that Export walks forward and ClearGarbageRows walks backward.
    /// </summary>
    TableLevelSet m_sortedTables;

    /// <summary>
    /// BeginProgress, Export and Import each replace this with a new form, so it always refers to
    /// the form created most recently.
    /// </summary>
    ProgressForm m_progressForm = null;
    public static LogWriter m_LogFile;
    bool m_Exporting;
    /// <summary>
    /// Chooses between the database path and the in-memory schema path in AddColumn, ColumnExists
    /// and RefreshDataTable; DoWork2 sets it to false at the start of each run.
    /// </summary>
    static bool m_ToDatabase;
    public bool ImportOnly = false;
    /// <summary>
    /// Step size for the single progress advance at the end of ClearGarbageRows.
    /// </summary>
    int tmpRatioForClearGarbage = 200;

    /// <summary>
    /// Refreshed by TraceTime after Export and after each CategorizeElements pass.
    /// </summary>
    DateTime m_now = DateTime.Now;

    /// <summary>
    /// Created at the start of each DoWork2 run and disposed in its finally block.
    /// </summary>
    internal MyExcel m_MyExcel = null;

    //Constructor
    public CommandExportImport(bool importOnly)
    {
      ImportOnly = importOnly;
    }

    public static System.Reflection.Assembly RevitApiAssembly = null;

    /// <summary>
    /// Entry point from a Revit external command. The document comes from the active UI document
    /// and stays unset when no document is open. saveBackToRevit returns whether the user chose to
    /// write the edited data back into the model.
    /// </summary>
    public Result DoWork(ExternalCommandData commandData, string installedPath, ref string message, bool exporting, string customLicenseData, ref bool saveBackToRevit)
    {
      m_app = commandData.Application;
      if (m_app.ActiveUIDocument != null)
      {
        m_doc = m_app.ActiveUIDocument.Document;
      }

      // Must run before DoWork2, which treats a non-empty ExportProfile as an automated run.
      ParseJournalData(commandData);

      return DoWork2(m_app, m_doc, installedPath, ref message, exporting, customLicenseData, false, ref saveBackToRevit);
    }

    Categories m_Categories = null;
    public string ExportProfile = "";
    string ExportDestinationFolder = "";

    /// <summary>
    /// Command-line entry point. There is no UIApplication, so null is passed as the app and
    /// fromCommandLine as true. Profile and destination are set directly on a fresh instance.
    /// Errors reach the caller only through message, because the Result is dropped.
    /// </summary>
    public static void DoAutomationFromCommandLine(Document doc, string installedPath,
      string exportProfile, string exportDestination,
      ref string message, bool exporting, string customLicenseData)
    {
      // Set first because AreWeTesting inside DoWork2 writes to this log.
      m_LogFile = ShanghaiApp.LogFile;

      CommandMgrBase.Usage("CommandExportImport.DoAutomationFromCommandLine:");

      CommandExportImport command = new CommandExportImport(false);
      command.ExportProfile = exportProfile;
      command.ExportDestinationFolder = exportDestination;
      bool saveBackToRevit = false;
      Result result = command.DoWork2(null, doc,
        installedPath, ref message, exporting, customLicenseData, true, ref saveBackToRevit);
    }

    /// <summary>
    /// Copies the export profile and destination folder from journal data when their keys are
    /// present; a missing key leaves the default empty string.
    /// </summary>
    void ParseJournalData(ExternalCommandData commandData)
    {
      IDictionary<string, string> data = commandData.JournalData;

      if (data.ContainsKey(Config.ExportProfile))
      {
        ExportProfile = data[Config.ExportProfile];
      }

      if (data.ContainsKey(Config.ExportDestinationFolder))
      {
        ExportDestinationFolder = data[Config.ExportDestinationFolder];
      }
    }

    public Result DoWork2(UIApplication app, Document doc, string installedPath, ref string message, bool exporting, string customLicenseData, bool fromCommandLine, ref bool saveBackToRevit)
    {
      // A named profile makes the run unattended: the edit dialog is skipped and the finally block
      // forces a Succeeded result.
      bool Automation = !string.IsNullOrEmpty(ExportProfile);

      bool success = true;

      // Failed stays the result when an exception is caught below in a run that is not automated.
      Result result = Result.Failed;  // default is failed

      m_app = app;

      // The command-line path has a null app, so the user name is saved only when called from the
      // UI.
      if (!fromCommandLine)
      {
        ShanghaiApp.SaveUserName(m_app);
      }

      m_doc = doc;
      // APIObjectList needs the active document before the schema is built from it.
      APIObjectList.ActiveDocument = doc;

      Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentCulture;

      m_Exporting = exporting;

      // The category set is captured only for an export with a document open.
      if (m_Exporting && m_doc != null)
      {
        m_Categories = m_doc.Settings.Categories;
      }

      //test for testing flag  
      bool test = AreWeTesting();

      SQLDriver sqlDriver = null;

      // The MyExcel constructor can throw, for example when its configuration file is missing. An
      // export then continues with a null helper, while an import is cancelled.
      try
      {
        m_MyExcel = new MyExcel(ExportProfile, ExportDestinationFolder);
      }
      catch (Exception e)
      {
        m_MyExcel = null;
        MessageBox.Show("UserdataConsolidation.ini was not found...\n" + e.Message);
        if (!exporting)
        {
          success = false;
          result = Result.Cancelled;
        }
      }

      // Because the flag is cleared here, the m_ToDatabase branches later in this method do not
      // run on this path.
      m_ToDatabase = false;

      if (success)
      {
        try
        {
          try
          {
            string connStr = null;
            sqlDriver = null;
            // Database selection: SQLDriver picks a database and a connection string, an Invalid
            // choice cancels the run, and otherwise the connection is opened and DatabaseConfig is
            // set for that database type.
            if (m_ToDatabase)
            {
              sqlDriver = new SQLDriver();
              DatabaseType dbType = sqlDriver.SelectDatabase(ref connStr);
              if (dbType == DatabaseType.Invalid)
              {
                sqlDriver.Terminate();
                result = Result.Cancelled;
                success = false;
              }
              else
              {
                if (connStr != null)
                {
                  OdbcConnection = OpenConnection(connStr);
                  if (OdbcConnection == null) return Result.Failed;

                  OdbcCommand cmd = OdbcConnection.CreateCommand();
                }
                DatabaseConfig.Initialize(dbType);
              }
            }

            if (success)
            {
              // Must come before DbEditForm is built, because the form receives m_TableInfoSet.
              InitializeTableSchemaAndMetaData();

              int progressMax = 0;

              if (exporting)
              {
                int tableCount = m_TableInfoSet.Count;

                using DbEditForm frmDbEdit = new DbEditForm(null, m_TableInfoSet, m_app, m_doc, false, this, customLicenseData);

                bool exportConfirm = true;

                saveBackToRevit = false;
                bool closeButtonClicked = false;

                // Interactive runs show the edit dialog; a profile run confirms the export without
                // asking.
                if (String.IsNullOrEmpty(ExportProfile))
                {
                  DialogResult dialogResult = frmDbEdit.ShowDialog();

                  // Either OK or Yes counts as confirmation; any other dialog result skips both
                  // Export and Import.
                  exportConfirm = dialogResult == DialogResult.OK || dialogResult == DialogResult.Yes;
                  saveBackToRevit = frmDbEdit.SaveBackToRevitClicked;

                  closeButtonClicked = frmDbEdit.CloseButtonClicked;
                }
                else
                {
                  exportConfirm = true;
                  closeButtonClicked = false;
                }

                // Save-back imports the form's DataSet into the model for the selected tables
                // only; otherwise the data is written to the workbook.
                if (exportConfirm)
                {
                  DataSet dataSet = frmDbEdit.GetDataSet();

                  if (saveBackToRevit)
                  {
                    Import(dataSet, frmDbEdit.GetSelectedTables(), false);
                  }
                  else
                  {
                    Export(dataSet, frmDbEdit.GetSelectedTables());
                    if (m_ToDatabase)
                    {
                      OdbcCommandBuilder cmdBuilder = null;
                      ClearGarbageRows(dataSet, cmdBuilder);
                    }
                  }
                }

                // The selection is highlighted after the dialog closes by its close button or
                // after a save-back.
                if (closeButtonClicked || saveBackToRevit)
                {
                  frmDbEdit.HighlightSelected();
                }
              }
              else
              {
                // Import route: checks the database when that path is on, shows a progress form
                // and hands over to TransferData, which loads the workbook.
                if (m_ToDatabase && !IsDatabaseValid(sqlDriver))
                {
                  sqlDriver.Terminate();
                  MessageBox.Show(OurResources.GetString("INFORM_CONFIGURE_DB_BEFORE_IMPORT"), OurResources.GetString("MESSAGEBOX_CAPTION_INFORM"), MessageBoxButtons.OK);
                  return Result.Cancelled;
                }
                if (m_ToDatabase) sqlDriver.Terminate();
                BeginProgress(progressMax);
                m_progressForm.ProgressBarLableTitle = OurResources.GetString("EXPORTING_TO_EXCEL");
                m_progressForm.Update();

                OdbcCommand dbCommand = null;
                if (m_ToDatabase)
                {
                  OdbcConnection = OpenConnection(connStr);
                  if (OdbcConnection == null) return Result.Failed;

                  dbCommand = OdbcConnection.CreateCommand();
                }
                // exporting is false on this branch, so TransferData takes its import route.
                TransferData(dbCommand, exporting, m_ToDatabase);
              }
              result = Result.Succeeded;
            }
            else
            {
              result = Result.Cancelled;
            }

          }
          catch (System.Exception e)
          {
            // The form is closed so it does not stay on screen after a failure. The message and
            // stack trace go back to Revit through the ref message, and the result stays Failed
            // unless the run is automated.
            if (m_progressForm != null) m_progressForm.Close();
            message = e.Message + e.StackTrace;
          }
        }
        finally
        {
          // Runs on every outcome except an early cancel, releasing the Excel helper, the driver
          // and the connection. Nulling the static connection makes TableExists return false until
          // a new one is opened.
          if (m_MyExcel != null)
          {
            m_MyExcel.Dispose();
          }
          m_MyExcel = null;

          if (sqlDriver != null)
          {
            sqlDriver.Terminate();
          }
          CloseConnection(OdbcConnection);

          OdbcConnection = null;

          // Automated runs report success even after an exception or a cancel; any error text is
          // still in message.
          if (Automation) result = Result.Succeeded;
        }
      }
      // Returns from inside the try above still run the finally block but leave before this line.
      ShanghaiApp.CloseLogFile();
      return result;
    }

    /// <summary>
    /// Testing mode is on when the marker file exists in the install folder. The assignment inside
    /// the condition also stores the result in ShanghaiApp.m_Testing.
    /// </summary>
    private bool AreWeTesting()
    {
      if (ShanghaiApp.m_Testing = System.IO.File.Exists(ShanghaiApp.InstalledPath() + "AreWeTesting.txt"))
      {
        m_LogFile.WriteLine("We are in TESTING mode");
        return true;
      }
      return false;
    }

    /// <summary>
    /// Reflection probe over the assembly that defines Element. It counts Element subclasses into a
    /// local, then inspects the custom attributes on an IsObsoleted property of the named type; the
    /// only thing it keeps is RevitApiAssembly.
    /// </summary>
    void TestObsolete()
    {
      RevitApiAssembly = typeof(Element).Assembly;
      Type[] types = RevitApiAssembly.GetTypes();
      Type baseType = typeof(Element);
      int count = 0;
      foreach (Type type in types)
      {
        if (type.IsSubclassOf(baseType))
        {
          count += 1;
        }
      }

      Type parameterUtils = RevitApiAssembly.GetType("Autodesk.Revit.DB.ParaMeterUtils");
      PropertyInfo propertyInfo = parameterUtils.GetProperty("IsObsoleted");
      IEnumerable<CustomAttributeData> customAttributeDataList = propertyInfo.CustomAttributes;
      if (customAttributeDataList != null)
      {
        foreach (CustomAttributeData customAttributeDate in customAttributeDataList)
        {
          Type type = customAttributeDate.AttributeType;
          if (type.Name.Contains("Obsolete"))
          {
          }
        }
      }
    }

    /// <summary>
    /// Files the type name under the first map entry whose Name contains it, so "Wall" would match
    /// an entry named "Walls". Unmatched names go to m_NewTypes, and repeated names are added
    /// again.
    /// </summary>
    private void AddType(string typeName)
    {
      TableTypeName tableTypeName = m_TableTypeNameMap.Find(x => x.Name.Contains(typeName));
      if (tableTypeName != null)
      {
        tableTypeName.Types.Add(typeName);
      }
      else
      {
        m_NewTypes.Add(typeName);
      }
    }

    /// <summary>
    /// Creates a new progress form each call. GenerateExportDataSet uses the value returned from
    /// Init as its element interval between bar steps.
    /// </summary>
    public int BeginProgress(int maxAll)
    {
      m_progressForm = new ProgressForm();

      int tableCount = m_progressForm.Init(maxAll);
      m_progressForm.Show();

      return tableCount;
    }

    /// <summary>
    /// Tables missing from the database are skipped. For each table that exists, every schema
    /// column must exist too. A missing custom column on an instance or symbol table is added with
    /// ALTER TABLE, while any other missing column, or a failed ALTER, returns false. The result is
    /// true only if at least one table was found.
    /// </summary>
    private bool IsDatabaseValid(SQLDriver sqlDriver)
    {
      int nTables = 0;
      foreach (TableInfo tableInfo in m_TableInfoSet.Values)
      {
        string name = tableInfo.TableName;
        if (sqlDriver.TableExist(name))
        {
          nTables++;
          bool bInstanceTable = tableInfo is InstanceTableInfo || tableInfo is SymbolTableInfo;

          foreach (ColumnInfo columnInfo in tableInfo)
          {
            string columnName = columnInfo.Name;
            if (!sqlDriver.ColumnExist(name, columnName))
            {
              if (bInstanceTable && columnInfo is CustomColumnInfo)
              {
                bool success = sqlDriver.ExecuteSQL(String.Format("ALTER TABLE {0} ADD {1} {2};", name, columnInfo.Name, DatabaseConfig.Instance().GetDataType(columnInfo.FormattedDataType)));
                if (!success) return false;
              }
              else return false;
            }
          }
        }
      }

      return nTables > 0;
    }

    /// <summary>
    /// Points the builder's select at the given table and refreshes its schema, so the update and
    /// delete commands it generates match that table; a null builder is ignored.
    /// </summary>
    void RefreshCmdBuilder(OdbcCommandBuilder cmdBuilder, string tableName)
    {
      if (cmdBuilder != null)
      {
        cmdBuilder.DataAdapter.SelectCommand.CommandText = "select * from " + tableName;
        cmdBuilder.RefreshSchema();
      }
    }

    /// <summary>
    /// Reuses one adapter and builder for every table, retargeting them before each Fill. Tables
    /// for which TableExists returns false are skipped, so with no open connection the returned set
    /// is empty.
    /// </summary>
    DataSet BuildDataSet(OdbcCommand dbCommand, out OdbcCommandBuilder outCmdBuilder)
    {
      DataSet dbDataSet = new DataSet("dataSet");
      if (dbCommand == null)
      {
        dbCommand = new OdbcCommand();
      }

      OdbcDataAdapter dataAdapter = new OdbcDataAdapter(dbCommand);
      OdbcCommandBuilder cmdBuilder = new OdbcCommandBuilder(dataAdapter);

      // Generated SQL wraps identifiers in square brackets, so table and column names containing
      // spaces still work.
      cmdBuilder.QuotePrefix = "[";
      cmdBuilder.QuoteSuffix = "]";

      string varName = null;
      foreach (TableInfo tableInfo in m_TableInfoSet.Values)
      {
        if (!TableExists(tableInfo.TableName)) continue;

        varName = tableInfo.TableName;
        RefreshCmdBuilder(cmdBuilder, varName);
        int count = dataAdapter.Fill(dbDataSet, varName);
      }

      outCmdBuilder = cmdBuilder;
      return dbDataSet;
    }

    /// <summary>
    /// Writes one sheet per selected table in m_sortedTables order, then saves the book stamped
    /// with the project's unique id, name, path and Revit version. The progress maximum is the
    /// number of selected tables, with one step per table.
    /// </summary>
    void Export(DataSet dbSet, List<string> selectedTables)
    {
      TableInfo tableInfo = null;
      List<string> validationTables = new List<string>();
      int n = 0;
      m_progressForm = new ProgressForm();
      m_progressForm.ProgressMaximum = selectedTables.Count;
      m_progressForm.ProgressStep = 1;
      m_progressForm.Show();

      m_MyExcel.OpenWorkbookTemplate();
      foreach (TableLevel tableLevel in m_sortedTables)
      {
        if (selectedTables != null && !IsTableSelected(selectedTables, tableLevel.TableId)) continue;

        tableInfo = m_TableInfoSet[tableLevel.TableId];

        m_progressForm.PerformStep(tableInfo.TableName, "");

        DataTable dataTable = dbSet.Tables[tableInfo.TableName];

        AddToValidationTables(tableInfo, ref validationTables);

        m_MyExcel.NewSheet(tableInfo);

        // n is the number of rows written, which SetValidation uses to size the validation range
        // on the sheet.
        n = tableInfo.ObjectList.ExportToExcel(dataTable, m_MyExcel, m_progressForm, 0);

        m_MyExcel.SetValidation(tableInfo, n);

        m_MyExcel.LockColumns(tableInfo);
      }
      m_progressForm.Close();

      m_MyExcel.SaveBook(m_doc.ProjectInformation.UniqueId, m_doc.ProjectInformation.Name, m_doc.PathName, RevitUtilities.GetRevitVersion());

      TraceTime();
    }

    /// <summary>
    /// Adds the referenced table name of each foreign column whose ForeignKey is found by ColumnId;
    /// a table already in the list is not added twice.
    /// </summary>
    void AddToValidationTables(TableInfo dataTable, ref List<string> tableList)
    {
      foreach (ColumnInfo columnInfo in dataTable)
      {
        if (columnInfo.Foreign)
        {
          ForeignKey foreignKey = dataTable.ForeignKeys.Find(x => x.ColumnId == columnInfo.ColumnId);
          if (foreignKey != null)
          {
            if (!tableList.Contains(foreignKey.RefTableName))
            {
              tableList.Add(foreignKey.RefTableName);
            }
          }
        }
      }
    }

    /// <summary>
    /// Reads each listed table's ObjectName list and advances the column letter by one per table,
    /// starting from 'G', so after three tables it holds 'J'.
    /// </summary>
    void CreateValidations(DataSet dataSet, List<string> tableList)
    {
      string[] objects = null;
      char col = 'G';
      foreach (string tableName in tableList)
      {
        objects = GetNameList(dataSet.Tables[tableName]);
        col += (char)1;
      }
    }

    /// <summary>
    /// Projects the ObjectName column as strings. The LINQ query object is never null, so an empty
    /// table yields an empty array rather than null.
    /// </summary>
    string[] GetNameList(DataTable table)
    {
      EnumerableRowCollection<string> objectNames = from myRow in table.AsEnumerable() select myRow.Field<string>("ObjectName");

      if (objectNames != null)
      {
        return objectNames.ToArray();
      }

      return null;
    }

    /// <summary>
    /// Looks up the table name through the ODBC Tables schema with the catalog and schema left
    /// open; without a connection the answer is false.
    /// </summary>
    static public bool TableExists(string tableName)
    {
      if (OdbcConnection != null)
      {
        DataTable dataTable = OdbcConnection.GetSchema("Tables", new string[] { null, null, tableName });
        return dataTable.Rows.Count > 0;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Any exception, including a null connection, becomes false. The affected-row count is not
    /// used.
    /// </summary>
    static public bool ExecuteSQL(string sqlStmt)
    {
      try
      {
        IDbCommand dbCommand = OdbcConnection.CreateCommand();
        dbCommand.CommandText = sqlStmt;
        int retVal = dbCommand.ExecuteNonQuery();
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Database mode asks the ODBC Columns schema; otherwise the TableInfo answers. With no
    /// TableInfo the result is false, which is why DropColumn returns false outside database mode.
    /// </summary>
    static public bool ColumnExists(string tableName, string columnName, TableInfo tableInfo = null)
    {
      if (m_ToDatabase)
      {
        DataTable dataTable = OdbcConnection.GetSchema("Columns", new string[] { null, null, tableName, columnName });
        return dataTable.Rows.Count > 0;
      }
      else
      {
        if (tableInfo != null)
        {
          return tableInfo.ColumnNameExists(columnName);
        }
        else return false;
      }
    }

    /// <summary>
    /// Issues DROP COLUMN only when the table name is set and ColumnExists confirms the column.
    /// </summary>
    static public bool DropColumn(string columnName, string tableName)
    {
      if (tableName != null && ColumnExists(tableName, columnName))
      {
        return ExecuteSQL(string.Format("ALTER TABLE {0} DROP COLUMN {1}", tableName, columnName));
      }
      return false;
    }

    /// <summary>
    /// Database mode runs ALTER TABLE with the mapped SQL type. Otherwise a CustomColumnInfo is
    /// added to the schema and, when a DataTable is supplied, a matching column of the same system
    /// type is added to it.
    /// </summary>
    static public bool AddColumn(string columnName, DataType columnType, string tableName, TableInfo tableInfo, ref DataTable dataTable)
    {
      if (m_ToDatabase)
      {
        return ExecuteSQL(String.Format("ALTER TABLE {0} ADD {1} {2};", tableName, columnName, DatabaseConfig.Instance().GetDataType(columnType)));
      }
      else
      {
        CustomColumnInfo cci = new CustomColumnInfo(columnName, columnType, false);
        tableInfo.Add(cci);
        if (dataTable != null)
        {
          dataTable.Columns.Add(new DataColumn(columnName, cci.SystemType));
        }
        return true;
      }
    }

    /// <summary>
    /// Refills the table from the database by name. Fill merges rows by primary key when the table
    /// has one and appends them otherwise; outside database mode nothing happens.
    /// </summary>
    static public void RefreshDataTable(DataTable dbTable)
    {
      if (m_ToDatabase && dbTable != null)
      {
        OdbcCommand cmd = OdbcConnection.CreateCommand();
        cmd.CommandText = "select * from " + dbTable.TableName;

        OdbcDataAdapter dataAdapter = new OdbcDataAdapter(cmd);
        dataAdapter.Fill(dbTable);
      }

    }

    /// <summary>
    /// Exact, case-sensitive match on the table id.
    /// </summary>
    private bool IsTableSelected(List<string> selectedTables, string tableId)
    {
      return selectedTables.FindIndex(x => x == tableId) >= 0;
    }
    /// <summary>
    /// With importAllTables every table is imported and selectedTables may be null.
    /// </summary>
    public void Import(DataSet dbSet, List<string> selectedTables, bool importAllTables)
    {
      // Walks m_TableInfoSet.Values, not m_sortedTables. A workbook import first loads each
      // non-built-in table's sheet and its referenced tables. Tables absent from dbSet still
      // advance the progress form but add no result. Each ImportResult is collected for the report
      // shown at the end.
      m_progressForm = new ProgressForm();
      m_progressForm.ProgressMaximum = importAllTables ? m_TableInfoSet.Count : selectedTables.Count;
      m_progressForm.ProgressStep = 1;
      m_progressForm.Show();

      List<ImportResult> importResults = new List<ImportResult>();

      // Saved once, before any table writes elements into the document.
      APIObjectList.SaveDefaultPhase(m_doc);

      foreach (TableInfo tableInfo in m_TableInfoSet.Values)
      {
        if (importAllTables || IsTableSelected(selectedTables, tableInfo.TableId))
        {
          m_progressForm.PerformStep(tableInfo.TableName, "Loading");

          // When exporting, the data came from DbEditForm as a save-back, so no sheets are read
          // from the workbook.
          if (!m_Exporting)
          {
            if (!tableInfo.ObjectList.BuiltInList)
            {
              TableInfo sheetTableInfo = tableInfo;
              int count = m_MyExcel.LoadSheet(tableInfo.TableName, ref sheetTableInfo);

              LoadReferenceTable(tableInfo);
            }
          }

          DataTable dbTable = dbSet.Tables[tableInfo.TableName];

          if (dbTable == null)
          {
            continue;
          }

          // The second argument is true only for workbook imports.
          ImportResult importResult = tableInfo.ObjectList.Import(dbTable, !m_Exporting, m_progressForm, m_doc);

          importResults.Add(importResult);
        }
      }
      if (!m_Exporting)
      {
        // Marks the workbook as imported only on the workbook route.
        m_MyExcel.SetImportFlag();
      }
      m_progressForm.Close();

      ShowImportResult(importResults);

    }

    /// <summary>
    /// For each foreign column naming a table, the referenced table is first loaded from the model;
    /// if LoadData reports false, its sheet is read from the workbook instead, so lookups can
    /// resolve against it.
    /// </summary>
    private void LoadReferenceTable(TableInfo tableInfo)
    {
      TableInfo referenceTableinfo = null;
      // When a foreign table obj list is used by down stream, we need to load the list
      foreach (ColumnInfo columnInfo in tableInfo)
      {
        if (columnInfo is ForeignColumn && columnInfo.m_ForeignTableName != null)
        {
          referenceTableinfo = m_TableInfoSet.GetTableInfoByName(columnInfo.m_ForeignTableName);
          if (referenceTableinfo.ObjectList.LoadData())
          {
            referenceTableinfo.SetDataTablePopulated(true);
          }
          else
          {
            // Load Excel, to see whether forein table data is there
            int count = m_MyExcel.LoadSheet(columnInfo.m_ForeignTableName, ref referenceTableinfo);
          }
        }
      }
    }

    /// <summary>
    /// Writes an HTML report and opens it. An empty path from the save dialog means the user
    /// cancelled, and a new folder is remembered for next time. The report has three sections:
    /// tables flagged NotSupportImporting, tables with rows and changes, and a per-row detail table
    /// for each changed table.
    /// </summary>
    void ShowImportResult(List<ImportResult> importResults)
    {
      string lastReportPath = SettingsForm.GetLastReportPath();
      // Open a dialog to choose file name and folder
      string htmlReport = ShanghaiApp.OurSaveAs("Choose destination file name for import data...",
        OurSaveAsConfig.ImportDataEditHtmlFilter,
        System.IO.Path.GetFileNameWithoutExtension(m_doc.PathName) + "_ImportResult",
        lastReportPath);
      // Return if cancel button clicked
      if (htmlReport == "") return;

      string newReportPath = System.IO.Path.GetDirectoryName(htmlReport);
      if (newReportPath != lastReportPath)
      {
        bool saved = SettingsForm.SetLastReportPath(newReportPath);
      }

      // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark; the false argument
      // overwrites any existing file.
      StreamWriter txtLog = new StreamWriter(htmlReport, false, Encoding.Unicode);

      string htmlHeaderText = ReportHeader();

      txtLog.WriteLine("<html>");
      txtLog.WriteLine(htmlHeaderText);
      txtLog.WriteLine("<body>");
      txtLog.WriteLine(StatusLegend());

      txtLog.WriteLine("<table>");
      List<ImportResult> notSupportedList = new List<ImportResult>();
      List<ImportResult> updatedList = new List<ImportResult>();
      foreach (ImportResult importResult in importResults)
      {
        if (importResult != null)
        {
          if (importResult.NotSupportImporting)
          {
            notSupportedList.Add(importResult);
            continue;
          }
          // Tables with no rows or no change are left out of both the imported list and the
          // details below.
          if (importResult.Rows.Count == 0 || !importResult.HasChange) continue;
          updatedList.Add(importResult);
        }
      }

      txtLog.WriteLine("<tr><th>" + OurResources.GetString("IMPORT_RESULT_SKIP_TABLE") + "</th></tr>");
      foreach (ImportResult importResult in notSupportedList)
      {
        txtLog.WriteLine("<tr><td>{0}</td></tr>", importResult.TableName);
      }

      txtLog.WriteLine("<table>");
      txtLog.WriteLine("<tr><th>" + OurResources.GetString("IMPORT_RESULT_IMPORTED_TABLE") + "</th></tr>");
      foreach (ImportResult importResult in updatedList)
      {
        txtLog.WriteLine("<tr><td>{0}</td></tr>", importResult.TableName);
      }

      // Passed by value, so DoEachCellInARow resets and changes only its own copy.
      bool newRowAdded = false;

      txtLog.WriteLine("<table>");
      txtLog.WriteLine("<tr><th>" + OurResources.GetString("IMPORT_RESULT_DETAIL_TABLE") + "</th></tr>");
      foreach (ImportResult importResult in importResults)
      {
        if (importResult != null)
        {
          TableInfo tableInfo = m_TableInfoSet[importResult.TableId];

          if (importResult.Rows.Count == 0 || !importResult.HasChange) continue;

          txtLog.WriteLine("<tr><td><b>{0}</b></td></tr>", importResult.TableName);

          StringBuilder htmlTable = new StringBuilder();

          htmlTable.Append("<table border=1>");
          htmlTable.Append("<tr>");

          // The header lists only columns not marked m_ToSkip, in schema order.
          foreach (ColumnInfo columnInfo in tableInfo)
          {
            if (!columnInfo.m_ToSkip)
            {
              htmlTable.Append(string.Format("<th>{0}</th>", columnInfo.Name));
            }
          }

          htmlTable.Append("</tr>");

          DoEachCellInARow(importResult, tableInfo, newRowAdded, ref htmlTable);

          htmlTable.Append("</tr>");
          htmlTable.Append("</table>");

          txtLog.WriteLine(htmlTable);
        }
      }

      txtLog.WriteLine("</body>");
      txtLog.WriteLine("</html>");
      txtLog.Close();

      // Starts a process on the report path, the last step after the writer is closed.
      Process htmlApp = new Process();
      htmlApp.StartInfo.FileName = htmlReport;
      bool process = htmlApp.Start();
    }

    string ReportHeader()
    {
      // The title carries the app name and the local time when the report was written.
      return "<head><title>" + ShanghaiApp.MyName + " Import Table Report @ " + System.DateTime.Now.ToString() + "</title></head>";
    }

    /// <summary>
    /// Legend rows read from resources, one per status the report can show.
    /// </summary>
    string StatusLegend()
    {
      return "<tr><th>" + OurResources.GetString("IMPORT_RESULT_ROW_STATUS") + "</th></tr>" +
        "<tr><td>" + OurResources.GetString("IMPORT_RESULT_SUCCESS_UPDATING") + "</td></tr>" +
        "<tr><td>" + OurResources.GetString("IMPORT_RESULT_NEW_OBJECT_ADDED_TO_MODEL") + "</td></tr>" +
        "<tr><td>" + OurResources.GetString("IMPORT_RESULT_ROW_NOT_IMPORTED_RESOURCE_READONLY") + "</td></tr>" +
        "<tr><td>" + OurResources.GetString("IMPORT_RESULT_ROW_NOT_IMPORTED_VALIDATION_FAILURE") + "</td></tr>" +
        "<tr><td>" + OurResources.GetString("IMPORT_RESULT_CELL_OBJECT_EXCEPTION") + "</td></tr>" +
        "<tr><td>" + OurResources.GetString("IMPORT_RESULT_CELL_FAILED_ON_UPDATING") + "</td></tr>" +
        "<tr><td>" + OurResources.GetString("IMPORT_RESULT_CELL_ROW_ROLLED_NEW_ITEM_NOT_ADDED") + "</td></tr>" +
        "<tr><td>" + OurResources.GetString("IMPORT_RESULT_CELL_NO_CHANGE_DETECTED") + "</td></tr>" +
        "<tr><td>" + OurResources.GetString("IMPORT_RESULT_CELL_PARAMETER_NULL") + "</td></tr>" +
        "<tr><td>" + OurResources.GetString("IMPORT_RESULT_CELL_FAILED_ON_UPDATING_READONLY_PARAMETERS") + "</td></tr>";
    }

    /// <summary>
    /// Each row's cell format is chosen by its DataRowState: deleted rows are gold and added rows
    /// are cyan. Each schema column found in the result row emits two cells, its status label and
    /// its value. Empty strings show as "--" and DBNull shows as "null". On an added row a Success
    /// cell reads "Row inserted as new element".
    /// </summary>
    private void DoEachCellInARow(ImportResult importResult, TableInfo tableInfo, bool newRowAdded, ref StringBuilder htmlTable)
    {
      int index = 0;

      foreach (UpdateResultRow resultRow in importResult.Rows)
      {
        htmlTable.Append("<tr>");

        newRowAdded = false;

        string rowFormatString;
        switch (resultRow.State)
        {
          case DataRowState.Deleted:
            rowFormatString = "<td bgcolor=#FFD700>{0}</td><td>{1}</td>";   // gold color
            break;
          case DataRowState.Added:
            newRowAdded = true;
            rowFormatString = "<td bgcolor=#00FFFF>{0}</td><td>{1}</td>";   // cyan color
            break;
          case DataRowState.Detached:
          case DataRowState.Unchanged:
          case DataRowState.Modified:
          default:
            rowFormatString = "<td>{0}</td><td>{1}</td>";
            break;
        }

        for (int k = 0; k < tableInfo.Count; k++)
        {
          // A negative index means the column is not in the result row, so it is skipped. The same
          // index is used for both DataRow and Cells.
          index = tableInfo.ObjectList.ValidateColumnExistence(tableInfo[k]);
          if (index < 0) continue;    //db fetched data specified

          object val = resultRow.DataRow[index];
          UpdateResult status;
          // When the Cells list is missing or shorter than the index, the status is Unknown.
          if (resultRow.Cells != null && index < resultRow.Cells.Count)
          {
            status = resultRow.Cells[index].State;
          }
          else
          {
            status = UpdateResult.Unknown;
          }

          // A RolledBack cell keeps that status even on an added row; every other status becomes
          // NewElement there.
          if (status != UpdateResult.RolledBack)
          {
            if (newRowAdded)
            {
              status = UpdateResult.NewElement;
            }
          }

          htmlTable.Append(string.Format(rowFormatString,
            UpdateResultName(status), val != DBNull.Value ? (val.ToString() == string.Empty ? "--" : val) : "null"));
        }
      }
    }

    /// <summary>
    /// Fixed English labels. ReadOnlyFailed and ElementSpecificReadOnly share one label, and any
    /// unlisted value reads "unknown".
    /// </summary>
    private string UpdateResultName(UpdateResult updateResult)
    {
      switch (updateResult)
      {
        case UpdateResult.AssemblyCode:
          return "Assembly code";

        case UpdateResult.Equals:
          return "Cell data same as revit model";

        case UpdateResult.Exception:
          return "Cell with exception";

        case UpdateResult.Failed:
          return "Updating failed";

        case UpdateResult.NewElement:
          return "Row inserted as new element";

        case UpdateResult.ParameterNull:
          return "Parameter not found";

        case UpdateResult.ReadOnlyFailed:
        case UpdateResult.ElementSpecificReadOnly:
          return "Row not imported; Resource Read-Only";

        case UpdateResult.RolledBack:
          return "Row failed validation";

        case UpdateResult.Success:
          return "Success";

        case UpdateResult.Unknown:
        default:
          return "unknown";
      }
    }

    /// <summary>
    /// In database mode the DataSet is built from existing tables first. The export route does
    /// nothing further here. The workbook import route closes the progress form, then
    /// MyExcel.Import fills the DataSet for this project's unique id and Revit version. If data is
    /// found, the user picks tables, and ValidationTables is set up before Import runs.
    /// </summary>
    private void TransferData(OdbcCommand dbCommand, bool export, bool toDatabase)
    {
      OdbcCommandBuilder cmdBuilder = null;

      DataSet dbSet = null;
      if (toDatabase)
      {
        dbSet = BuildDataSet(dbCommand, out cmdBuilder);
      }

      if (export)
      {
      }
      else
      {
        m_progressForm.Close();
        bool foundData = false;
        // On the database import route foundData stays false, so no table picker is shown.
        if (toDatabase)
        {
        }
        else
        {
          dbSet = new DataSet();
          foundData = m_MyExcel.Import(m_doc.ProjectInformation.UniqueId, RevitUtilities.GetRevitVersion(), ref dbSet);
        }

        if (foundData)
        {
          // A null selection means the dialog was not confirmed with save-back, and nothing is
          // imported.
          List<string> selectedTables = DoImportForm(dbSet);

          if (selectedTables != null)
          {
            ValidationTables.Init(m_MyExcel, dbSet, APIObjectList.ActiveDocument);
            CommandMgrBase.Usage("Import Table");
            Import(dbSet, selectedTables, false);
          }
        }
      }
    }

    /// <summary>
    /// Opens DbEditForm in import mode over the loaded data. The selection is returned only when
    /// the dialog ends with OK and save-back was clicked; otherwise the result is null.
    /// </summary>
    private List<string> DoImportForm(DataSet dataSet)
    {
      using DbEditForm frmDbEdit = new DbEditForm(dataSet, m_TableInfoSet, m_app, m_doc, true,
          this, "");

      List<string> selectedTables = null;

      if (frmDbEdit.ShowDialog() == DialogResult.OK && frmDbEdit.SaveBackToRevitClicked)
        selectedTables = frmDbEdit.GetSelectedTables();

      return selectedTables;
    }

    /// <summary>
    /// Empties each table's element list and marks its data table unpopulated, so the next
    /// collection starts from scratch; null entries are skipped.
    /// </summary>
    void ClearAllElements()
    {
      foreach (TableInfo tableInfo in m_TableInfoSet.Values)
      {
        if (tableInfo != null)
        {
          if (tableInfo.ObjectList != null && tableInfo.ObjectList.Elements != null)
          {
            tableInfo.ObjectList.Elements.Clear();
          }
          tableInfo.SetDataTablePopulated(false);
        }
      }
    }

    /// <summary>
    /// Builds one empty DataTable per schema table, shaped by its columns.
    /// </summary>
    private DataSet StandAloneDataSet()
    {
      DataSet dataSet = new DataSet("DataSet");
      foreach (TableInfo tableInfo in m_TableInfoSet.Values)
      {
        dataSet.Tables.Add(StandAloneTable(tableInfo));
      }

      return dataSet;
    }

    /// <summary>
    /// Adds columns in schema order. The first failure, such as a duplicate column name, shows the
    /// table and column in a message box and stops adding columns, so a partial table is returned.
    /// The inner try covers formatting that message.
    /// </summary>
    private DataTable StandAloneTable(TableInfo tableInfo)
    {
      DataTable dataTable = new DataTable(tableInfo.TableName);
      int i = 0;
      try
      {
        for (i = 0; i < tableInfo.Count; i++)
        {
          dataTable.Columns.Add(new DataColumn(tableInfo[i].Name, tableInfo[i].SystemType));
        }
      }
      catch (Exception ex)
      {
        string sError = "";
        try
        {
          sError = string.Format("table: {0}, column: {1}, ex: {2}", tableInfo.TableName, tableInfo[i].Name, ex.Message);
        }
        catch (Exception ex1)
        {
          DialogResult drL = MessageBox.Show(ex1.Message, "Not sure");
        }

        DialogResult dr = MessageBox.Show(sError, "Error");
      }
      return dataTable;
    }

    /// <summary>
    /// Walks m_sortedTables from last to first, the reverse of Export's order. Rows reported by
    /// CollectGarbageRows are marked Deleted and pushed through the builder's adapter inside a
    /// transaction. A failure rolls back that table only, and the loop moves on to the next table.
    /// </summary>
    private void ClearGarbageRows(DataSet dataSet, OdbcCommandBuilder cmdBuilder)
    {
      for (int i = m_sortedTables.Count - 1; i >= 0; i--)
      {
        TableLevel tableLevel = m_sortedTables[i];
        TableInfo tableInfo = m_TableInfoSet[tableLevel.TableId];
        APIObjectList apiList = tableInfo.ObjectList;

        List<DataRow> deletedRows = apiList.CollectGarbageRows();
        if (deletedRows.Count > 0)
        {
          foreach (DataRow deletedRow in deletedRows)
          {
            deletedRow.Delete();
          }
          RefreshCmdBuilder(cmdBuilder, tableInfo.TableName);

          // The transaction comes from the select command's connection, so the builder must be
          // bound to an open connection.
          OdbcTransaction transaction = cmdBuilder.DataAdapter.SelectCommand.Connection.BeginTransaction();
          cmdBuilder.DataAdapter.SelectCommand.Transaction = transaction;

          try
          {
            int count = cmdBuilder.DataAdapter.Update(deletedRows.ToArray());
            transaction.Commit();
          }
          catch (Exception)
          {
            transaction.Rollback();
          }
        }
      }
      // One final step sized by tmpRatioForClearGarbage, taken after all tables.
      m_progressForm.ProgressStep = tmpRatioForClearGarbage;
      m_progressForm.PerformStep("", "");
    }

    void TraceTime()
    {
      m_now = System.DateTime.Now;
    }

    /// <summary>
    /// Clears earlier results and sums the element counts of both collectors to size the progress
    /// bar. Elements from the main collector are categorized before the view-independent one. The
    /// returned DataSet only has the schema's shape; the collected elements live in each table's
    /// object list.
    /// </summary>
    public DataSet GenerateExportDataSet(FilteredElementCollector elementCollector, FilteredElementCollector collectorViewIndependent)
    {
      ClearAllElements();


      int elemCount = CountElements(elementCollector);
      if (collectorViewIndependent != null)
      {
        elemCount += CountElements(collectorViewIndependent);
      }

      FilteredElementIterator elementIterator = elementCollector.GetElementIterator();
      // The value returned here becomes the number of elements between progress bar steps.
      int progressBar = BeginProgress(elemCount);
      m_progressForm.ProgressBarLableTitle = "COLLECTING_ELEMENTS_INFO";

      m_progressForm.HideSecondProgressBar();

      CategorizeElements(elementIterator, progressBar);

      if (collectorViewIndependent != null)
      {
        elementIterator = collectorViewIndependent.GetElementIterator();
        CategorizeElements(elementIterator, progressBar);
      }
      LogTableElementTypes();

      DataSet dataSet = StandAloneDataSet();

      m_progressForm.Close();

      return dataSet;
    }

    internal int CountElements(FilteredElementCollector elementCollector)
    {
      return elementCollector.GetElementCount();
    }
    /// <summary>
    /// Each element's category gives its table ids, and the first table's columns are finalized on
    /// first sight. The element is appended to each listed table in the set and offered to every
    /// custom table. With a step of 3, the bar first advances at the 4th element and then every 3rd
    /// after that.
    /// </summary>
    void CategorizeElements(FilteredElementIterator elementIterator, int progressBarStep)
    {
      // Reset so an iterator that was already advanced starts from the first element.
      elementIterator.Reset();
      int progressStep = 0;
      bool isModel = false;
      Category category = null;
      while (elementIterator.MoveNext())
      {
        Element element = elementIterator.Current;

        category = null;

        // category is filled through the ref argument and decides in FinalizeTableInfo whether the
        // table counts as a model table.
        Autodesk.Revit.DB.BuiltInCategory categoryId = APIObjectList.GetCategoryId(element, ref category, true);

        List<string> tableIds = ElementList.GenerateResourceIdsForTableName(element, categoryId, ref isModel);

        FinalizeTableInfo(tableIds, category);

        if (progressStep >= progressBarStep)
        {
          progressStep = 1;
          m_progressForm.PerformBar1Step();
        }
        else
        {
          progressStep++;
        }

        foreach (string tableId in tableIds)
        {
          if (m_TableInfoSet.ContainsKey(tableId))
          {
            bool success = m_TableInfoSet[tableId].ObjectList.Append(element);
          }
        }

        foreach (string tableId in m_TableInfoSet.CustomTableIds)
        {
          bool success = m_TableInfoSet[tableId].ObjectList.TryAppend(element);
        }
      }
      // The iterator is disposed here, so callers cannot reuse it afterwards.
      elementIterator.Dispose();
      TraceTime();
    }

    /// <summary>
    /// Only the first table id is finalized, and only while its columns are not yet marked
    /// finalized.
    /// </summary>
    private void FinalizeTableInfo(List<string> tableIds, Category category)
    {
      TableInfo finalTableInfo = null;
      if (tableIds != null && tableIds.Count > 0)
      {
        if (m_TableInfoSet.ContainsKey(tableIds[0]))
        {
          finalTableInfo = m_TableInfoSet[tableIds[0]];
          if (!finalTableInfo.m_ColumnFinalized)
          {
            FinalizeTableColumn(ref finalTableInfo, category != null && category.CategoryType == CategoryType.Model);
          }
        }
      }
    }

    /// <summary>
    /// For non-model categories this removes the property-based "Family Name" and "Type Name"
    /// columns, scanning backward so RemoveAt does not shift unvisited indices. The table is marked
    /// finalized either way, so the first element seen decides this once per table.
    /// </summary>
    private void FinalizeTableColumn(ref TableInfo tableInfo, bool isModel)
    {
      if (!isModel && !tableInfo.m_ColumnFinalized)
      {
        int count = tableInfo.Count;

        for (int ii = tableInfo.Count - 1; ii >= 0; ii--)
        {
          if (tableInfo[ii].IsPropertyBased && (tableInfo[ii].Name == "Family Name" || tableInfo[ii].Name == "Type Name"))
          {
            tableInfo.RemoveAt(ii);
          }
        }
      }
      tableInfo.m_ColumnFinalized = true;
    }

    private void LogTableElementTypes()
    {
    }

    /// <summary>
    /// Adds the type only if no case-insensitive match exists, so "wall" is not added when "Wall"
    /// is already present.
    /// </summary>
    private void AddElementType(List<string> elementTypes, string typeToAdd)
    {
      int index = elementTypes.FindIndex(x => string.Compare(x, typeToAdd, true) == 0);
      if (index < 0)
      {
        elementTypes.Add(typeToAdd);
      }
    }
    /// <summary>
    /// Rebuilds the static schema from the document, derives the sorted table levels from it, and
    /// registers the set with APIObjectList; this replaces the previous run's set.
    /// </summary>
    private void InitializeTableSchemaAndMetaData()
    {
      m_TableInfoSet = new TableInfoSet(m_doc);
      m_sortedTables = new TableLevelSet(m_TableInfoSet);

      APIObjectList.SetTableInfoSet(m_TableInfoSet);
    }


    /// <summary>
    /// A null or already closed connection is left untouched.
    /// </summary>
    private void CloseConnection(OdbcConnection odbcConnection)
    {
      if (odbcConnection != null &&
        odbcConnection.State != ConnectionState.Closed)
      {
        odbcConnection.Close();
      }
    }

    /// <summary>
    /// Returns null after closing the connection if Open throws for any reason; DoWork2 treats null
    /// as a failed run.
    /// </summary>
    private OdbcConnection OpenConnection(string connStr)
    {
      OdbcConnection odbcConnection = new OdbcConnection();
      odbcConnection.ConnectionString = connStr;
      try
      {
        odbcConnection.Open();
      }
      catch (Exception)
      {
        CloseConnection(odbcConnection);
        return null;
      }
      return odbcConnection;
    }

    /// <summary>
    /// OR-ing the element-type filter with its inverse passes every element in the document, so
    /// this counts types and instances together.
    /// </summary>
    private int TotalElementCount()
    {
      FilteredElementCollector collector = new FilteredElementCollector(m_doc);
      FilteredElementCollector collectElement = collector.WherePasses(new LogicalOrFilter(new ElementIsElementTypeFilter(false), new ElementIsElementTypeFilter(true)));

      if (collectElement != null)
      {
        ICollection<ElementId> elementIdColl = collectElement.ToElementIds();
        return elementIdColl.Count;
      }

      return 0;
    }

    /// <summary>
    /// Same all-elements filter as TotalElementCount, but returns an iterator instead of a count.
    /// </summary>
    private FilteredElementIterator AllElementIterator()
    {
      FilteredElementCollector collector = new FilteredElementCollector(m_doc);
      FilteredElementCollector collectElement = collector.WherePasses(new LogicalOrFilter(new ElementIsElementTypeFilter(false), new ElementIsElementTypeFilter(true)));

      return collectElement.GetElementIterator();
    }

    /// <summary>
    /// Clearing the journal dictionary also removes the profile and destination keys that
    /// ParseJournalData reads. Three fixed keys are then written for ReadJournalData.
    /// </summary>
    private void WriteJournalData(ExternalCommandData commandData)
    {
      IDictionary<string, string> data = commandData.JournalData;
      data.Clear();

      data.Add("Name", "Hello");
      data.Add("Age", "100");
      data.Add("Birthday", "112901");
    }

    /// <summary>
    /// Reads the three keys written by WriteJournalData; a missing key makes the indexer throw
    /// KeyNotFoundException.
    /// </summary>
    private void ReadJournalData(ExternalCommandData commandData)
    {
      IDictionary<string, string> data = commandData.JournalData;

      string fullInfor = "Name: " + data["Name"];
      fullInfor = fullInfor + "\n" + "Age: " + data["Age"];
      fullInfor = fullInfor + "\n" + "Birthday: " + data["Birthday"];

      TaskDialog.Show("Read from journal", fullInfor);
    }

  }

}
