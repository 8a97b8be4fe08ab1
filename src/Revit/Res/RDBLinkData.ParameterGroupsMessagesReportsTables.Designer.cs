namespace Talnelia.Revit.Res {
    internal partial class RDBLinkData {

        internal static string IDS_PG_PATTERN_GRID_HORIZ {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(89998), resourceCulture);
            }
        }
        
        internal static string IDS_PG_PATTERN_GRID_VERT {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90049), resourceCulture);
            }
        }

        internal static string IDS_PG_PATTERN_MULLION_1 {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90098), resourceCulture);
            }
        }
        
        internal static string IDS_PG_PATTERN_MULLION_2 {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90147), resourceCulture);
            }
        }
        

        internal static string IDS_PG_PATTERN_MULLION_HORIZ {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90196), resourceCulture);
            }
        }
        

        internal static string IDS_PG_PATTERN_MULLION_VERT {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90253), resourceCulture);
            }
        }
        
        internal static string IDS_PG_PHASING {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90308), resourceCulture);
            }
        }
        
        internal static string IDS_PG_PLUMBING {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90337), resourceCulture);
            }
        }
        
        internal static string IDS_PG_PROFILE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90368), resourceCulture);
            }
        }
        
        internal static string IDS_PG_PROFILE_1 {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90397), resourceCulture);
            }
        }
        
        internal static string IDS_PG_PROFILE_2 {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90430), resourceCulture);
            }
        }
        
        internal static string IDS_PG_RAILING_SYSTEM_SEGMENT_U_GRID {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90463), resourceCulture);
            }
        }
        
        internal static string IDS_PG_RAILING_SYSTEM_SEGMENT_V_GRID {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90536), resourceCulture);
            }
        }
        
        internal static string IDS_PG_REBAR_ARRAY {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90609), resourceCulture);
            }
        }
        
        internal static string IDS_PG_REBAR_SYSTEM_LAYERS {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90646), resourceCulture);
            }
        }
        
        internal static string IDS_PG_ROTATION_ABOUT {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90699), resourceCulture);
            }
        }
        
        internal static string IDS_PG_SLAB_SHAPE_EDIT {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90742), resourceCulture);
            }
        }
        
        internal static string IDS_PG_STAIR_RISERS {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90787), resourceCulture);
            }
        }
        
        internal static string IDS_PG_STAIR_STRINGERS {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90826), resourceCulture);
            }
        }
        
        internal static string IDS_PG_STAIR_TREADS {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90871), resourceCulture);
            }
        }
        
        internal static string IDS_PG_STAIRS_SUPPORTS {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90910), resourceCulture);
            }
        }
        
        internal static string IDS_PG_STRUCTURAL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90955), resourceCulture);
            }
        }
        
        internal static string IDS_PG_STRUCTURAL_ANALYSIS {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(90990), resourceCulture);
            }
        }
        
        internal static string IDS_PG_TEXT {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91043), resourceCulture);
            }
        }
        
        internal static string IDS_PG_TITLE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91066), resourceCulture);
            }
        }
        
        internal static string IDS_PG_TRANSLATION_IN {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91091), resourceCulture);
            }
        }
        
        internal static string IDS_PG_TRUSS_FAMILY_BOTTOM_CHORD {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91134), resourceCulture);
            }
        }
        
        internal static string IDS_PG_TRUSS_FAMILY_DIAG_WEB {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91199), resourceCulture);
            }
        }
        
        internal static string IDS_PG_TRUSS_FAMILY_TOP_CHORD {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91256), resourceCulture);
            }
        }
        
        internal static string IDS_PG_TRUSS_FAMILY_VERT_WEB {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91315), resourceCulture);
            }
        }
        
        internal static string IDS_PG_VIEW_CAMERA {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91372), resourceCulture);
            }
        }
        
        internal static string IDS_PG_VIEW_EXTENTS {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91409), resourceCulture);
            }
        }
        

        internal static string MessageBox_Import_CreateParameterFailed {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(7173), resourceCulture);
            }
        }
        
        internal static string MessageBox_Import_DatabaseInvalid {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(9332), resourceCulture);
            }
        }
        
        internal static string MessageBox_Import_Failed_Caption {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(9399), resourceCulture);
            }
        }
        
        internal static string MessageBox_Name_Contains_Illegal_Characters {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(6413), resourceCulture);
            }
        }
        
        internal static string MessageBox_Name_Shoud_Not_Be_Empty {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(6263), resourceCulture);
            }
        }
        
        internal static string MessageBox_Name_Should_Start_With_Letter {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(6332), resourceCulture);
            }
        }
        
        internal static string MessageBox_Parameter_File_Not_Attached {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91448), resourceCulture);
            }
        }
        
        internal static string MessageBox_Select_One_Category {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(6500), resourceCulture);
            }
        }
        

        internal static string Progress_ExportData {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91525), resourceCulture);
            }
        }
        
        internal static string Progress_ImportData {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91564), resourceCulture);
            }
        }
        
        internal static string Progress_PrepareData {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(9464), resourceCulture);
            }
        }
        

        internal static string Report_Added_Row {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(13681), resourceCulture);
            }
        }
        
        internal static string Report_Appearance {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91603), resourceCulture);
            }
        }
        
        internal static string Report_AssemblyCode {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91638), resourceCulture);
            }
        }
        
        internal static string Report_Blue {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91677), resourceCulture);
            }
        }
        
        internal static string Report_DarkOrchid {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91700), resourceCulture);
            }
        }
        
        internal static string Report_Deleted_Row {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(13551), resourceCulture);
            }
        }
        
        internal static string Report_Equals {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(13273), resourceCulture);
            }
        }
        
        internal static string Report_Exception {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(13373), resourceCulture);
            }
        }
        
        internal static string Report_Failed {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(12825), resourceCulture);
            }
        }
        
        internal static string Report_Fuchsia {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91735), resourceCulture);
            }
        }
        
        internal static string Report_Gray {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91764), resourceCulture);
            }
        }
        
        internal static string Report_Indexes_of_changed_tables {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(10270), resourceCulture);
            }
        }
        
        internal static string Report_Legend {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(12601), resourceCulture);
            }
        }
        
        internal static string Report_Meaning {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91787), resourceCulture);
            }
        }
        
        internal static string Report_Orange {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91816), resourceCulture);
            }
        }
        
        internal static string Report_ParameterNull {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(13059), resourceCulture);
            }
        }
        
        internal static string Report_ReadOnlyFailed {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(12935), resourceCulture);
            }
        }
        
        internal static string Report_Red {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91843), resourceCulture);
            }
        }
        
        internal static string Report_Rolled_Back {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(13803), resourceCulture);
            }
        }
        
        internal static string Report_Success {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(12729), resourceCulture);
            }
        }
        
        internal static string Report_Tables {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(10390), resourceCulture);
            }
        }
        
        internal static string Report_Tables_that_does_not_support_importing {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(10145), resourceCulture);
            }
        }
        
        internal static string Report_UnKnown {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(13475), resourceCulture);
            }
        }
        
        internal static string Report_ValueNull {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(13173), resourceCulture);
            }
        }
        
        internal static string Report_Violet {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91864), resourceCulture);
            }
        }
        
        internal static string Report_Yellow {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(91891), resourceCulture);
            }
        }

        internal static string TabN_CST_AssemblyCodes {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(22552), resourceCulture);
            }
        }
        
        internal static string TabN_CST_Categories {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(35852), resourceCulture);
            }
        }
        
        internal static string TabN_CST_ElementLevel {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(186), resourceCulture);
            }
        }
        
        internal static string TabN_CST_ElementPhase {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(229), resourceCulture);
            }
        }
        
        internal static string TabN_CST_MaterialQuantities {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(35494), resourceCulture);
            }
        }
        
        internal static string TabN_CST_RoomAssociations {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(35380), resourceCulture);
            }
        }
        
        internal static string TabN_CST_RoomFromToAssociations {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(35431), resourceCulture);
            }
        }
        
        internal static string TabN_OST_AreaLoads_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(22640), resourceCulture);
            }
        }
        
        internal static string TabN_OST_AreaLoads_OST_Floors {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(36055), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Areas_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(28985), resourceCulture);
            }
        }
        
        internal static string TabN_OST_AreaSchemes_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(21908), resourceCulture);
            }
        }
        
        internal static string TabN_OST_BuildingPad_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(39961), resourceCulture);
            }
        }
        
        internal static string TabN_OST_CableTray_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(41668), resourceCulture);
            }
        }
        
        internal static string TabN_OST_CableTray_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(41568), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Cameras_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(40127), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Casework_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(29129), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Casework_OST_Walls {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(37044), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Casework_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(22824), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Ceilings_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(29235), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Ceilings_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(22873), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Columns_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(29342), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Columns_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(22922), resourceCulture);
            }
        }
        
        internal static string TabN_OST_CommunicationDevices_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(29517), resourceCulture);
            }
        }
        
        internal static string TabN_OST_CommunicationDevices_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(22969), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Conduit_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(41764), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Conduit_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(41852), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ConduitFitting_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(41944), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ConduitFitting_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(42615), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Cornices_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(35270), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Cornices_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(34745), resourceCulture);
            }
        }
        
        internal static string TabN_OST_CoverType_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(39168), resourceCulture);
            }
        }
        
        internal static string TabN_OST_CurtainWallMullions_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(29762), resourceCulture);
            }
        }
        
        internal static string TabN_OST_CurtainWallMullions_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(23354), resourceCulture);
            }
        }
        
        internal static string TabN_OST_CurtainWallPanels_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(29594), resourceCulture);
            }
        }
        
        internal static string TabN_OST_CurtainWallPanels_OST_Roofs {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(36352), resourceCulture);
            }
        }
        
        internal static string TabN_OST_CurtainWallPanels_OST_Walls {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(36703), resourceCulture);
            }
        }
        
        internal static string TabN_OST_CurtainWallPanels_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(23178), resourceCulture);
            }
        }
        
        internal static string TabN_OST_CurtaSystem_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(29676), resourceCulture);
            }
        }
        
        internal static string TabN_OST_CurtaSystem_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(23264), resourceCulture);
            }
        }
        
        internal static string TabN_OST_DataDevices_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(29852), resourceCulture);
            }
        }
        
        internal static string TabN_OST_DataDevices_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(23499), resourceCulture);
            }
        }
        
        internal static string TabN_OST_DesignOptions_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(22051), resourceCulture);
            }
        }
        
        internal static string TabN_OST_DesignOptionSets_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(23631), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Doors_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(30067), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Doors_OST_Walls {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(36114), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Doors_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(24100), resourceCulture);
            }
        }
        
        internal static string TabN_OST_DuctAccessory_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(30114), resourceCulture);
            }
        }
        
        internal static string TabN_OST_DuctAccessory_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(24143), resourceCulture);
            }
        }
        
        internal static string TabN_OST_DuctCurves_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(30236), resourceCulture);
            }
        }
        
        internal static string TabN_OST_DuctCurves_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(24506), resourceCulture);
            }
        }
        
        internal static string TabN_OST_DuctFitting_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(30177), resourceCulture);
            }
        }
        
        internal static string TabN_OST_DuctFitting_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(24202), resourceCulture);
            }
        }
        
        internal static string TabN_OST_DuctSystem_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(24257), resourceCulture);
            }
        }
        
        internal static string TabN_OST_DuctSystem_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(24369), resourceCulture);
            }
        }
        
        internal static string TabN_OST_DuctTerminal_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(28762), resourceCulture);
            }
        }
        
        internal static string TabN_OST_DuctTerminal_SYMBOL {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(22425), resourceCulture);
            }
        }
        
        internal static string TabN_OST_EAConstructions_INSTANCE {
            get {
                return ResourceManager.GetString(DebugGuard.StringTable.Get(23042), resourceCulture);
            }
        }
    }
}
