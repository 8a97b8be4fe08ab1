namespace Talnelia.Revit
{
    /// <summary>
    /// Column names and ids shared by the lists and the validation tables. The ids are RDBLinkData
    /// keys; "Id", "Name" and "Family Name" are the names the id, name and family columns go by.
    /// </summary>
    public static class StringResources
    {
        public const string IDS_CAPTION_BIMCONNECT = "TALNELIA";
        public const string IDS_RME_COL_ID = "Id";
        public const string IDS_RME_COL_NAME = "Name";
        public const string IDS_RME_COL_FAMILY_NAME = "Family Name";
        public const string IDS_RME_COL_PHASE_CREATED = "ColN_BP_PHASE_CREATED";
        public const string IDS_RME_COL_SHEET_NUMBER = "ColN_BP_SHEET_NUMBER";
    }

    /// <summary>
    /// Column ids of the tables that pair an element with its host, level, phase or room.
    /// </summary>
    public static class CodeElements
    {
        public const string ELEMENTID = "ColN_CST_ElementId";
        public const string ELEMENT_NAME = "ColN_CST_ElementName";
        public const string HOST_ID = "ColN_CST_HostId";
        public const string HOST_TYPE = "ColN_CST_HostName";
        public const string LEVEL_ID = "ColN_CST_LevelId";
        public const string CREATED_PHASE_ID = "ColN_CST_PhaseCreatedId";
        public const string DESIGN_OPTION_ID = "ColN_CST_DesignOptionId";
        public const string ROOM_ID = "ColN_CST_RoomId";
    }

    public static class RoomTags
    {
        public const string ROOM_TAG_STYLE = "ColN_CST_RoomTagType";
        public const string TAG_NUMBER = "ColN_CST_RoomNumber";
        public const string TAG_HOST_VIEW = "ColN_CST_ViewName";
    }

    public static class ElementHost
    {
        public const string ROOM_ID = "ColN_CST_RoomId";
    }

    public static class LineLoadOnBeam
    {
        public const string ELEMENTID = "ColN_CST_LineLoadId";
        public const string HOST_ID = "ColN_CST_BeamId";
    }

    /// <summary>
    /// The room columns of the from/to association table, by which the list fills them.
    /// </summary>
    public static class RoomFromToAssociations
    {
        public static readonly ColumnInfo FromRoomId = new ColumnInfo("ColN_CST_FromRoom", DataType.INTEGER);
        public static readonly ColumnInfo ToRoomId = new ColumnInfo("ColN_CST_ToRoom", DataType.INTEGER);
    }

    /// <summary>
    /// Names that place the name and type mark columns of type tables.
    /// </summary>
    public static class Names
    {
        public const string Name_Label = "Name";
        public const string Type_Mark = "Type Mark";
        public const string Mark_TypeId = "ColN_BP_ALL_MODEL_TYPE_MARK";
    }
}
