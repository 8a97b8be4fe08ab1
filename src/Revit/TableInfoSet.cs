/*
 * Builds the catalogue of export/import tables for one Revit document: which tables exist, what
 * kind each is and which columns each holds. The constructor gathers every table id from the
 * resource keys and a fixed list, AddTable turns each into a type, instance, custom or hosted
 * table, and then the name lists are added. Only then are columns added per table, because Foreign
 * and Level add a column only when the table it refers to is already present. LinkForeignKeys runs
 * last and copies each referenced table's id, name and column into the referring column.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Autodesk.Revit.DB;
using DebugGuard;

namespace Talnelia.Revit
{
    /// <summary>
    /// The catalogue of tables, keyed by table id. The ids are the table keys of the RDBLinkData
    /// resources without their "TabN_" prefix, and a few more for the lists whose keys the
    /// resources lack:
    /// "OST_Doors_INSTANCE" and "OST_Doors_SYMBOL" list a category's elements and types,
    /// "OST_Doors_OST_Walls" pairs hosted elements with their hosts, "CST_Categories" and the
    /// other custom tables are filled by their own lists, and the name lists are the fixed choices
    /// some columns refer to.
    /// </summary>
    public partial class TableInfoSet
    {
        /// <summary>
        /// Cut from resource property names to give table ids; a property named
        /// TabN_OST_Rooms_INSTANCE would give OST_Rooms_INSTANCE.
        /// </summary>
        const string TableKeyPrefix = "TabN_";
        /// <summary>
        /// Id of the column NameColumn builds, and the column that foreign keys to level, phase and
        /// type tables point at, which is why AddTypeColumns and the level and phase cases add one.
        /// </summary>
        const string NameColumnId = "ColN_Net_Name";
        /// <summary>
        /// Ids of the name lists that roof and top-rail columns refer to; the constructor and the
        /// Foreign calls use the same constants, so the lookups match.
        /// </summary>
        const string RafterCutTableId = "RafterCut";
        const string TopRailingJointTableId = "TopRailingJoint";

        /// <summary>
        /// Appended after the resource ids; AddTable skips an id it has already added, so an id
        /// that also comes from the resources yields a single table.
        /// </summary>
        static readonly string[] s_TableIdsWithoutKey = {
            "OST_Walls_INSTANCE", "OST_Walls_SYMBOL", "OST_Windows_INSTANCE", "OST_Windows_SYMBOL",
            "OST_Windows_OST_Walls", "OST_Views_INSTANCE", "OST_Stairs_INSTANCE", "OST_Stairs_SYMBOL",
            "OST_StructuralColumns_INSTANCE", "OST_StructuralColumns_SYMBOL",
            "OST_StructuralFraming_INSTANCE", "OST_StructuralFraming_SYMBOL",
            "OST_SWallRectOpening_OST_Walls", "OST_FloorOpening_OST_Floors",
        };

        /// <summary>
        /// Ids of the CST_ tables and hosted pairs, in the order AddTable met them; AddColumns
        /// checks membership here to send a table to AddCustomColumns.
        /// </summary>
        private List<string> m_CustomTableIds = new List<string>();
        /// <summary>
        /// Read by AddInstanceColumns to find each category's Category object in this document.
        /// </summary>
        private Document m_Document;

        public TableInfoSet(Document document)
        {
            m_Document = document;
            List<string> tableIds = new List<string>();
            // NonPublic finds the internal static properties of the resource class; only names
            // with the prefix count as table keys, and every other property is ignored.
            foreach (PropertyInfo key in typeof(Res.RDBLinkData).GetProperties(BindingFlags.Static | BindingFlags.NonPublic))
            {
                if (key.Name.StartsWith(TableKeyPrefix))
                {
                    tableIds.Add(key.Name.Substring(TableKeyPrefix.Length));
                }
            }
            // The list order is the order in which tables are added.
            tableIds.AddRange(s_TableIdsWithoutKey);
            foreach (string tableId in tableIds)
            {
                AddTable(tableId);
            }
            // Name lists go in after the regular tables and get no columns, because AddColumns
            // returns at once for IdNameTableInfo; their ids must equal the ones the Foreign calls
            // pass.
            AddNameList(new IdNameTableInfo(StringTable.Get(7900), new NameList()));
            AddNameList(new IdNameTableInfo(StringTable.Get(7967), new NameList()));
            AddNameList(new IdNameTableInfo(StringTable.Get(8046), new NameList()));
            AddNameList(new IdNameTableInfo(RafterCutTableId, new RafterCutList()));
            AddNameList(new IdNameTableInfo(TopRailingJointTableId, new TopRailingJointList()));

            // Columns come once every table is known, so foreign keys refer only to tables there are.
            foreach (TableInfo tableInfo in Values)
            {
                AddColumns(tableInfo);
                // Runs once all of the table's columns are added, so it sees the finished column
                // list.
                tableInfo.SetRequiredColumns();
            }
            // Runs last, because each link needs both the referring column and the referenced
            // table's name.
            LinkForeignKeys();
        }

        /// <summary>
        /// The tables that every collected element is offered to: the custom tables and the
        /// tables of hosted elements.
        /// </summary>
        public List<string> CustomTableIds
        {
            get { return m_CustomTableIds; }
        }

        /// <summary>
        /// Matches on TableName, not on the TableId key, so it walks the tables and returns the
        /// first match in Values order, or null; the parameter form passes DataTable names here.
        /// </summary>
        public TableInfo GetTableInfoByName(string tableName)
        {
            foreach (TableInfo tableInfo in Values)
            {
                if (tableInfo.TableName == tableName)
                {
                    return tableInfo;
                }
            }
            return null;
        }

        private void AddTable(string tableId)
        {
            // The first table added under an id wins, and later duplicates are dropped without
            // notice.
            if (ContainsKey(tableId))
            {
                return;
            }
            TableInfo tableInfo = null;
            // The tests run in this order: CST_ prefix, type suffix, instance suffix, and anything
            // else counts as a hosted pair, so OST_Doors_OST_Walls, which ends with neither
            // suffix, reaches the last branch.
            if (tableId.StartsWith("CST_"))
            {
                tableInfo = new TableInfo(tableId, CustomList(tableId));
                m_CustomTableIds.Add(tableId);
            }
            else if (tableId.EndsWith(InstanceVsSymbol.SYMBOL))
            {
                BuiltInCategory category;
                // When the part before the suffix parses as a BuiltInCategory, the type table is
                // built from that category; otherwise it is built from the raw id.
                tableInfo = TryGetCategory(tableId, InstanceVsSymbol.SYMBOL, out category)
                    ? new SymbolTableInfo(category) : new SymbolTableInfo(tableId);
            }
            else if (tableId.EndsWith(InstanceVsSymbol.INSTANCE))
            {
                // InstanceTable chooses the class; the category is set only when the id parses,
                // and otherwise keeps what the constructor gave it.
                tableInfo = InstanceTable(tableId);
                BuiltInCategory category;
                if (TryGetCategory(tableId, InstanceVsSymbol.INSTANCE, out category))
                {
                    tableInfo.Category = category;
                }
            }
            else
            {
                // Hosted pairs are recorded as custom tables too, so AddColumns gives them the
                // columns from AddCustomColumns.
                tableInfo = new TableInfo(tableId, HostedList(tableId));
                m_CustomTableIds.Add(tableId);
            }
            Add(tableInfo.TableId, tableInfo);
        }

        private void AddNameList(TableInfo tableInfo)
        {
            Add(tableInfo.TableId, tableInfo);
        }

        private static bool TryGetCategory(string tableId, string suffix, out BuiltInCategory category)
        {
            // Callers test EndsWith first, so the suffix always fits inside the id. Enum.TryParse
            // matches names case-sensitively and also accepts a numeric string.
            return Enum.TryParse(tableId.Substring(0, tableId.Length - suffix.Length), out category);
        }

        private static InstanceTableInfo InstanceTable(string tableId)
        {
            // Ids not listed get a plain InstanceTableInfo; the ViewTableInfo returned for the
            // views table is what AddInstanceColumns later recognises.
            switch (tableId)
            {
                case "OST_Rooms_INSTANCE":
                    return new InstanceTableInfo(tableId, new RoomList());
                case "OST_Sheets_INSTANCE":
                    return new SheetTableInfo(tableId);
                case "OST_Views_INSTANCE":
                    return new ViewTableInfo(tableId);
                case "OST_Materials_INSTANCE":
                    return new MaterialTableInfo(tableId);
                case "OST_AreaSchemes_INSTANCE":
                    return new AreaSchemeTable(tableId);
                case "OST_RoomTags_INSTANCE":
                    return new InstanceTableInfo(tableId, new RoomTagsList());
                case "OST_SiteProperty_INSTANCE":
                    return new InstanceTableInfo(tableId, new PropertyLineList());
                case "OST_IOS_GeoLocations_INSTANCE":
                    return new InstanceTableInfo(tableId, new ProjectLocationList());
                default:
                    return new InstanceTableInfo(tableId);
            }
        }

        private static APIObjectList CustomList(string tableId)
        {
            // Any CST_ id not named here, CST_AssemblyCodes among them, gets the assembly-code
            // list.
            switch (tableId)
            {
                case "CST_Categories": return new CategoriesList();
                case "CST_ElementLevel": return new ElementLevelList();
                case "CST_ElementPhase": return new ElementPhaseList();
                case "CST_MaterialQuantities": return new MaterialQuantitiesList();
                case "CST_RoomAssociations": return new RoomAssociationsList();
                case "CST_RoomFromToAssociations": return new RoomFromToAssociationsList();
                default: return new AssemblyCodesList();
            }
        }

        private static APIObjectList HostedList(string tableId)
        {
            // Any hosted id not named here gets the floor-opening list; among the fixed ids, that
            // is OST_FloorOpening_OST_Floors.
            switch (tableId)
            {
                case "OST_AreaLoads_OST_Floors": return new AreaLoadOnSlabList();
                case "OST_Casework_OST_Walls": return new CaseworkOnWallList();
                case "OST_CurtainWallPanels_OST_Roofs": return new CurtainWallPanelOnRoofList();
                case "OST_CurtainWallPanels_OST_Walls": return new CurtainWallPanelOnWallList();
                case "OST_Doors_OST_Walls": return new DoorWallList();
                case "OST_Windows_OST_Walls": return new WindowWallList();
                case "OST_GenericModel_OST_Roofs": return new GenericModelOnRoofList();
                case "OST_GenericModel_OST_Walls": return new GenericModelOnWallList();
                case "OST_LightingFixtures_OST_Ceilings": return new LightingFixtureOnCeilingList();
                case "OST_LightingFixtures_OST_Walls": return new LightingFixtureOnWallList();
                case "OST_LineLoads_OST_StructuralFraming": return new LineLoadOnBeamList();
                case "OST_MechanicalEquipment_OST_Walls": return new MechanicalEquipmentOnWallList();
                case "OST_PlumbingFixtures_OST_Walls": return new PlumbingFixtureOnWallList();
                case "OST_Rebar_OST_Floors": return new RebarOnFloorList();
                case "OST_Rebar_OST_StructuralColumns": return new RebarOnColumnList();
                case "OST_SWallRectOpening_OST_Walls": return new OpeningOnWallList();
                default: return new OpeningOnFloorList();
            }
        }

        private void AddColumns(TableInfo tableInfo)
        {
            string tableId = tableInfo.TableId;
            if (tableInfo is IdNameTableInfo)
            {
                return;
            }
            // Type tables are tested before instance tables, and a table that matches none of the
            // branches gets no columns.
            if (tableInfo is SymbolTableInfo)
            {
                AddTypeColumns(tableInfo);
            }
            else if (tableInfo is InstanceTableInfo)
            {
                AddInstanceColumns((InstanceTableInfo)tableInfo);
            }
            else if (m_CustomTableIds.Contains(tableId))
            {
                AddCustomColumns(tableInfo);
            }
        }

        /// <summary>
        /// Id, name, family and the identity data of a type, its category's own type parameters,
        /// then what reflecting on ElementType adds.
        /// </summary>
        private void AddTypeColumns(TableInfo tableInfo)
        {
            // The integer element id is the key of each type table.
            Key(tableInfo, new ColumnInfo(BuiltInParameter.ID_PARAM, DataType.INTEGER));
            tableInfo.Add(NameColumn());
            // Family name is forced read-only, as is wall width below; the other identity columns
            // are not forced.
            Text(tableInfo, BuiltInParameter.ALL_MODEL_FAMILY_NAME, true);
            Text(tableInfo, BuiltInParameter.ALL_MODEL_TYPE_MARK);
            Text(tableInfo, BuiltInParameter.ALL_MODEL_DESCRIPTION);
            Text(tableInfo, BuiltInParameter.ALL_MODEL_MANUFACTURER);
            Text(tableInfo, BuiltInParameter.ALL_MODEL_MODEL);
            Number(tableInfo, BuiltInParameter.ALL_MODEL_COST);
            Text(tableInfo, BuiltInParameter.ALL_MODEL_URL);
            Text(tableInfo, BuiltInParameter.ALL_MODEL_TYPE_COMMENTS);
            // Each Foreign in these cases points at a name list the constructor has already added,
            // so none of them is skipped.
            switch (tableInfo.Category)
            {
                case BuiltInCategory.OST_Walls:
                    Number(tableInfo, BuiltInParameter.WALL_ATTR_WIDTH_PARAM, true);
                    break;
                case BuiltInCategory.OST_Doors:
                    Number(tableInfo, BuiltInParameter.DOOR_HEIGHT);
                    Number(tableInfo, BuiltInParameter.DOOR_WIDTH);
                    Text(tableInfo, BuiltInParameter.DOOR_FIRE_RATING);
                    break;
                case BuiltInCategory.OST_Windows:
                    Number(tableInfo, BuiltInParameter.WINDOW_HEIGHT);
                    Number(tableInfo, BuiltInParameter.WINDOW_WIDTH);
                    break;
                case BuiltInCategory.OST_Roofs:
                    Foreign(tableInfo, BuiltInParameter.ROOF_EAVE_CUT_PARAM, RafterCutTableId, "Name");
                    break;
                case BuiltInCategory.OST_RailingTopRail:
                    Foreign(tableInfo, BuiltInParameter.CONTINUOUSRAIL_DEFAULT_JOIN_TYPE_PARAM, TopRailingJointTableId, "Name");
                    break;
                case BuiltInCategory.OST_Cornices:
                    Foreign(tableInfo, BuiltInParameter.WALL_SWEEP_WALL_SUBCATEGORY_ID, StringTable.Get(7967), "Name");
                    break;
                case BuiltInCategory.OST_Rebar:
                    Foreign(tableInfo, BuiltInParameter.REBAR_ELEM_HOOK_STYLE, StringTable.Get(8046), "Name");
                    break;
            }
            // Reflection runs last, so its columns follow the parameter columns.
            tableInfo.ReflectType("ElementType");
        }

        /// <summary>
        /// Id and type of an element, its category's own parameters, what reflecting on its class
        /// adds, then mark, comments and phases last.
        /// </summary>
        private void AddInstanceColumns(InstanceTableInfo tableInfo)
        {
            // This is the class reflected on after the category columns; the switch replaces it
            // for walls, doors, windows, levels, phases, materials and sheets.
            string className = "Element";
            // Views take a separate path and return early, so they get none of the type, mark,
            // comment or phase columns.
            if (tableInfo is ViewTableInfo)
            {
                // Views keep their id second, in the place reflecting on View reserves for it.
                tableInfo.Add(NameColumn());
                tableInfo.ReflectType("View");
                Key(tableInfo, new ColumnInfo(BuiltInParameter.ID_PARAM, DataType.INTEGER));
                // Discipline refers to a name list added in the constructor.
                Foreign(tableInfo, BuiltInParameter.VIEW_DISCIPLINE, StringTable.Get(7900), "Name");
                return;
            }
            Key(tableInfo, new ColumnInfo(BuiltInParameter.ID_PARAM, DataType.INTEGER));
            // The type table of the same category, built from the category name plus the type
            // suffix; when no such table was added, the type column is left out.
            string typeTableId = tableInfo.Category.ToString() + InstanceVsSymbol.SYMBOL;
            if (ContainsKey(typeTableId))
            {
                // Points at the type table's name column; this is the one parameter for which
                // Foreign sets the flag in its third argument.
                Foreign(tableInfo, BuiltInParameter.ELEM_TYPE_PARAM, typeTableId, NameColumnId);
            }
            switch (tableInfo.Category)
            {
                case BuiltInCategory.OST_Walls:
                    className = "Wall";
                    // Level columns appear only when the set holds a levels table.
                    Level(tableInfo, BuiltInParameter.WALL_BASE_CONSTRAINT);
                    Number(tableInfo, BuiltInParameter.WALL_BASE_OFFSET);
                    Number(tableInfo, BuiltInParameter.WALL_USER_HEIGHT_PARAM);
                    Number(tableInfo, BuiltInParameter.WALL_TOP_OFFSET);
                    break;
                case BuiltInCategory.OST_Floors:
                    Level(tableInfo, BuiltInParameter.LEVEL_PARAM);
                    Number(tableInfo, BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM);
                    break;
                case BuiltInCategory.OST_Roofs:
                    Level(tableInfo, BuiltInParameter.ROOF_BASE_LEVEL_PARAM);
                    Foreign(tableInfo, BuiltInParameter.ROOF_EAVE_CUT_PARAM, RafterCutTableId, "Name");
                    break;
                case BuiltInCategory.OST_Ceilings:
                    Level(tableInfo, BuiltInParameter.LEVEL_PARAM);
                    Number(tableInfo, BuiltInParameter.CEILING_HEIGHTABOVELEVEL_PARAM);
                    break;
                case BuiltInCategory.OST_Doors:
                // Doors and windows share one case and reflect on FamilyInstance.
                case BuiltInCategory.OST_Windows:
                    className = "FamilyInstance";
                    Level(tableInfo, BuiltInParameter.FAMILY_LEVEL_PARAM);
                    Number(tableInfo, BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM);
                    Number(tableInfo, BuiltInParameter.INSTANCE_HEAD_HEIGHT_PARAM);
                    break;
                case BuiltInCategory.OST_Rooms:
                    Text(tableInfo, BuiltInParameter.ROOM_NUMBER);
                    Text(tableInfo, BuiltInParameter.ROOM_NAME);
                    Level(tableInfo, BuiltInParameter.ROOM_LEVEL_ID);
                    Number(tableInfo, BuiltInParameter.ROOM_AREA, true);
                    Text(tableInfo, BuiltInParameter.ROOM_DEPARTMENT);
                    Text(tableInfo, BuiltInParameter.ROOM_FINISH_FLOOR);
                    break;
                case BuiltInCategory.OST_RoomTags:
                    // Room tags use column ids of their own instead of built-in parameters.
                    tableInfo.Add(new ColumnInfo(RoomTags.ROOM_TAG_STYLE, DataType.TEXT));
                    tableInfo.Add(new ColumnInfo(ElementHost.ROOM_ID, DataType.INTEGER));
                    tableInfo.Add(new ColumnInfo(RoomTags.TAG_NUMBER, DataType.TEXT));
                    tableInfo.Add(new ColumnInfo(RoomTags.TAG_HOST_VIEW, DataType.TEXT));
                    break;
                case BuiltInCategory.OST_Levels:
                    className = "Level";
                    tableInfo.Add(NameColumn());
                    Number(tableInfo, BuiltInParameter.LEVEL_ELEV);
                    break;
                case BuiltInCategory.OST_Phases:
                    className = "Phase";
                    tableInfo.Add(NameColumn());
                    break;
                case BuiltInCategory.OST_Materials:
                    className = "Material";
                    tableInfo.Add(NameColumn());
                    break;
                case BuiltInCategory.OST_Sheets:
                    className = "ViewSheet";
                    tableInfo.Add(NameColumn());
                    Text(tableInfo, BuiltInParameter.SHEET_NUMBER);
                    break;
                case BuiltInCategory.OST_ProjectInformation:
                    Text(tableInfo, BuiltInParameter.PROJECT_NAME);
                    Text(tableInfo, BuiltInParameter.PROJECT_NUMBER);
                    Text(tableInfo, BuiltInParameter.CLIENT_NAME);
                    Text(tableInfo, BuiltInParameter.PROJECT_ADDRESS);
                    Text(tableInfo, BuiltInParameter.PROJECT_STATUS);
                    break;
                case BuiltInCategory.OST_SiteProperty:
                case BuiltInCategory.OST_IOS_GeoLocations:
                    // A text column under a custom id rather than a built-in parameter.
                    tableInfo.Add(new ColumnInfo("TalneLia_ELEMENT_NAME", DataType.TEXT));
                    break;
            }
            tableInfo.ReflectType(className);
            // Mark, comments and phases are those of model elements; the levels, phases and other
            // tables that model elements refer to refer to none themselves.
            Category category = m_Document.Settings.Categories.get_Item(tableInfo.Category);
            // A null Category also ends here, so such tables get no mark, comment or phase
            // columns.
            if (category == null || category.CategoryType != CategoryType.Model)
            {
                return;
            }
            Text(tableInfo, BuiltInParameter.ALL_MODEL_MARK);
            Text(tableInfo, BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);
            // Phase columns need the phases table and point at its name column.
            if (ContainsKey("OST_Phases_INSTANCE"))
            {
                Foreign(tableInfo, BuiltInParameter.PHASE_CREATED, "OST_Phases_INSTANCE", NameColumnId);
                Foreign(tableInfo, BuiltInParameter.PHASE_DEMOLISHED, "OST_Phases_INSTANCE", NameColumnId);
            }
        }

        /// <summary>
        /// The columns each custom or hosted list fills, by the ids the list writes them under.
        /// </summary>
        private void AddCustomColumns(TableInfo tableInfo)
        {
            // The named cases fix each layout; the default covers every other hosted pair, so
            // OST_Casework_OST_Walls gets element id as key, element name, host id and host type.
            switch (tableInfo.TableId)
            {
                case "CST_Categories":
                    Key(tableInfo, new ColumnInfo(OurResources.Id, DataType.INTEGER));
                    tableInfo.Add(new ColumnInfo(OurResources.Category, DataType.TEXT));
                    tableInfo.Add(new ColumnInfo(OurResources.Material, DataType.INTEGER));
                    break;
                case "CST_AssemblyCodes":
                    // This table is keyed by a text code, not an integer id.
                    Key(tableInfo, new ColumnInfo("ColN_CST_AssemblyCode", DataType.TEXT));
                    tableInfo.Add(new ColumnInfo("ColN_CST_AssemblyDescription", DataType.TEXT));
                    break;
                case "CST_MaterialQuantities":
                    Key(tableInfo, new ColumnInfo(CodeElements.ELEMENTID, DataType.INTEGER));
                    tableInfo.Add(new ColumnInfo(OurResources.Material, DataType.INTEGER));
                    tableInfo.Add(new ColumnInfo("ColN_CST_Area", DataType.DOUBLE));
                    tableInfo.Add(new ColumnInfo("ColN_CST_Volume", DataType.DOUBLE));
                    break;
                case "CST_ElementLevel":
                    // IdAndName keys the first id column and adds the second one as a plain
                    // column.
                    IdAndName(tableInfo, StringTable.Get(21425), StringTable.Get(21462));
                    IdAndName(tableInfo, StringTable.Get(20828), StringTable.Get(21503));
                    break;
                case "CST_ElementPhase":
                    IdAndName(tableInfo, StringTable.Get(21425), StringTable.Get(21462));
                    IdAndName(tableInfo, StringTable.Get(21540), StringTable.Get(21587));
                    break;
                case "CST_RoomAssociations":
                case "CST_RoomFromToAssociations":
                    Key(tableInfo, new ColumnInfo(CodeElements.ELEMENTID, DataType.INTEGER));
                    tableInfo.Add(new ColumnInfo(CodeElements.CREATED_PHASE_ID, DataType.INTEGER));
                    tableInfo.Add(new ColumnInfo(CodeElements.DESIGN_OPTION_ID, DataType.INTEGER));
                    // The two room tables share their first three columns and differ only in the
                    // room columns that follow.
                    if (tableInfo.TableId == "CST_RoomAssociations")
                    {
                        tableInfo.Add(new ColumnInfo(CodeElements.ROOM_ID, DataType.INTEGER));
                    }
                    else
                    {
                        // These add ColumnInfo objects that already exist instead of building new
                        // ones.
                        tableInfo.Add(RoomFromToAssociations.FromRoomId);
                        tableInfo.Add(RoomFromToAssociations.ToRoomId);
                    }
                    break;
                case "OST_AreaLoads_OST_Floors":
                    Key(tableInfo, new ColumnInfo(StringTable.Get(21223), DataType.INTEGER));
                    tableInfo.Add(new ColumnInfo(StringTable.Get(21262), DataType.INTEGER));
                    break;
                case "OST_Doors_OST_Walls":
                    // The first pair becomes the key; the second pair, shared with the windows
                    // case, is added as plain columns.
                    IdAndName(tableInfo, StringTable.Get(21293), StringTable.Get(21324));
                    IdAndName(tableInfo, StringTable.Get(21359), StringTable.Get(21390));
                    break;
                case "OST_Windows_OST_Walls":
                    IdAndName(tableInfo, StringTable.Get(21624), StringTable.Get(21659));
                    IdAndName(tableInfo, StringTable.Get(21359), StringTable.Get(21390));
                    break;
                case "OST_LineLoads_OST_StructuralFraming":
                    Key(tableInfo, new ColumnInfo(LineLoadOnBeam.ELEMENTID, DataType.INTEGER));
                    tableInfo.Add(new ColumnInfo(LineLoadOnBeam.HOST_ID, DataType.INTEGER));
                    break;
                default:
                    IdAndName(tableInfo, CodeElements.ELEMENTID, CodeElements.ELEMENT_NAME);
                    IdAndName(tableInfo, CodeElements.HOST_ID, CodeElements.HOST_TYPE);
                    break;
            }
        }

        /// <summary>
        /// The first id column added is the table's key.
        /// </summary>
        private static void IdAndName(TableInfo tableInfo, string idColumnId, string nameColumnId)
        {
            // For OST_Doors_OST_Walls the first call finds no key yet and keys its id column; the
            // second call finds one and adds its id as a plain column. Both calls add the name as
            // text.
            if (tableInfo.PrimaryKeys.Count == 0)
            {
                Key(tableInfo, new ColumnInfo(idColumnId, DataType.INTEGER));
            }
            else
            {
                tableInfo.Add(new ColumnInfo(idColumnId, DataType.INTEGER));
            }
            tableInfo.Add(new ColumnInfo(nameColumnId, DataType.TEXT));
        }

        private static void Key(TableInfo tableInfo, ColumnInfo columnInfo)
        {
            // The column is added, then its id recorded in PrimaryKeys, so keys are listed in call
            // order.
            tableInfo.Add(columnInfo);
            tableInfo.PrimaryKeys.Add(columnInfo.ColumnId);
        }

        /// <summary>
        /// The element's Name property.
        /// </summary>
        private static ColumnInfo NameColumn()
        {
            // Builds a new ColumnInfo on each call, so no two tables share one; it reads
            // Element.Name through reflection.
            return new ColumnInfo(typeof(Element).GetProperty("Name"), NameColumnId, false);
        }

        private static void Text(TableInfo tableInfo, BuiltInParameter parameter, bool forcedReadOnly = false)
        {
            // The third argument is always false here; only callers that pass true force the
            // column read-only.
            tableInfo.Add(new ColumnInfo(parameter, DataType.TEXT, false, forcedReadOnly));
        }

        private static void Number(TableInfo tableInfo, BuiltInParameter parameter, bool forcedReadOnly = false)
        {
            tableInfo.Add(new ColumnInfo(parameter, DataType.DOUBLE, false, forcedReadOnly));
        }

        private void Level(TableInfo tableInfo, BuiltInParameter parameter)
        {
            // Without a levels table the column is left out without notice.
            if (ContainsKey("OST_Levels_INSTANCE"))
            {
                Foreign(tableInfo, parameter, "OST_Levels_INSTANCE", NameColumnId);
            }
        }

        /// <summary>
        /// A column showing the name of what the parameter refers to in another table, chosen from
        /// that table's names.
        /// </summary>
        private void Foreign(TableInfo tableInfo, BuiltInParameter parameter, string refTableId, string refColumnId)
        {
            // A missing reference table drops the column quietly, and no foreign key is recorded.
            if (!ContainsKey(refTableId))
            {
                return;
            }
            // The column is TEXT because it holds the referenced name, not an id.
            ForeignColumn column = new ForeignColumn(parameter, DataType.TEXT, parameter == BuiltInParameter.ELEM_TYPE_PARAM);
            tableInfo.Add(column);
            // The key records the column id that LinkForeignKeys resolves later.
            tableInfo.ForeignKeys.Add(new ForeignKey(column.ColumnId, refTableId, refColumnId));
        }

        private void LinkForeignKeys()
        {
            foreach (TableInfo tableInfo in Values)
            {
                foreach (ForeignKey foreignKey in tableInfo.ForeignKeys)
                {
                    // Foreign adds each key together with its column and only after checking the
                    // referenced table, so neither this lookup nor the one below misses.
                    ColumnInfo columnInfo = tableInfo[foreignKey.ColumnId];
                    columnInfo.m_ForeignTableId = foreignKey.RefTableId;
                    // The referenced table's name, read now that every table exists.
                    columnInfo.m_ForeignTableName = this[foreignKey.RefTableId].TableName;
                    columnInfo.m_ForeignNameFieldId = foreignKey.RefColumnId;
                }
            }
        }
    }
}
