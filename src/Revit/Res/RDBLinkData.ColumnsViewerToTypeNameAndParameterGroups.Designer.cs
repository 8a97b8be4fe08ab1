namespace Talnelia.Revit.Res {
    internal partial class RDBLinkData {
        
        internal static string ColN_BP_VIEWER_PERSPECTIVE_DISABLED {
            get {
                return ResourceManager.GetString("ColN_BP_VIEWER_PERSPECTIVE_DISABLED", resourceCulture);
            }
        }
        
        internal static string ColN_BP_VIEWER_SHEET_NUMBER {
            get {
                return ResourceManager.GetString("ColN_BP_VIEWER_SHEET_NUMBER", resourceCulture);
            }
        }
        
        internal static string ColN_BP_VIEWER_TARGET_ELEVATION {
            get {
                return ResourceManager.GetString("ColN_BP_VIEWER_TARGET_ELEVATION", resourceCulture);
            }
        }
        
        internal static string ColN_BP_VIEWPORT_SHEET_NAME {
            get {
                return ResourceManager.GetString("ColN_BP_VIEWPORT_SHEET_NAME", resourceCulture);
            }
        }
        
        internal static string ColN_BP_VOLUME_CUT {
            get {
                return ResourceManager.GetString("ColN_BP_VOLUME_CUT", resourceCulture);
            }
        }
        
        internal static string ColN_BP_VOLUME_FILL {
            get {
                return ResourceManager.GetString("ColN_BP_VOLUME_FILL", resourceCulture);
            }
        }
        
        internal static string ColN_BP_VOLUME_NET {
            get {
                return ResourceManager.GetString("ColN_BP_VOLUME_NET", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WALL_ATTR_ROOM_BOUNDING {
            get {
                return ResourceManager.GetString("ColN_BP_WALL_ATTR_ROOM_BOUNDING", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WALL_ATTR_WIDTH_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_WALL_ATTR_WIDTH_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WALL_BASE_CONSTRAINT {
            get {
                return ResourceManager.GetString("ColN_BP_WALL_BASE_CONSTRAINT", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WALL_BASE_OFFSET {
            get {
                return ResourceManager.GetString("ColN_BP_WALL_BASE_OFFSET", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WALL_HEIGHT_TYPE {
            get {
                return ResourceManager.GetString("ColN_BP_WALL_HEIGHT_TYPE", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WALL_STRUCTURAL_USAGE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_WALL_STRUCTURAL_USAGE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WALL_SWEEP_PROFILE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_WALL_SWEEP_PROFILE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WALL_SWEEP_WALL_SUBCATEGORY_ID {
            get {
                return ResourceManager.GetString("ColN_BP_WALL_SWEEP_WALL_SUBCATEGORY_ID", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WALL_TOP_OFFSET {
            get {
                return ResourceManager.GetString("ColN_BP_WALL_TOP_OFFSET", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WALL_USER_HEIGHT_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_WALL_USER_HEIGHT_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WINDOW_CONSTRUCTION_TYPE {
            get {
                return ResourceManager.GetString("ColN_BP_WINDOW_CONSTRUCTION_TYPE", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WINDOW_HEIGHT {
            get {
                return ResourceManager.GetString("ColN_BP_WINDOW_HEIGHT", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WINDOW_OPERATION_TYPE {
            get {
                return ResourceManager.GetString("ColN_BP_WINDOW_OPERATION_TYPE", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WINDOW_THICKNESS {
            get {
                return ResourceManager.GetString("ColN_BP_WINDOW_THICKNESS", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WINDOW_TYPE_ID {
            get {
                return ResourceManager.GetString("ColN_BP_WINDOW_TYPE_ID", resourceCulture);
            }
        }
        
        internal static string ColN_BP_WINDOW_WIDTH {
            get {
                return ResourceManager.GetString("ColN_BP_WINDOW_WIDTH", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_AREA {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_AREA", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_AREA_GROSS {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_AREA_GROSS", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_CALCULATED_COOLING {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_CALCULATED_COOLING", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_CALCULATED_COOLING_LOAD_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_CALCULATED_COOLING_LOAD_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_CALCULATED_COOLING_LOAD_PER_AREA_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_CALCULATED_COOLING_LOAD_PER_AREA_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_CALCULATED_HEATING_LOAD_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_CALCULATED_HEATING_LOAD_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_CALCULATED_HEATING_LOAD_PER_AREA_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_CALCULATED_HEATING_LOAD_PER_AREA_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_CALCULATED_SUPPLY_AIRFLOW_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_CALCULATED_SUPPLY_AIRFLOW_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_CALCULATED_SUPPLY_AIRFLOW_PER_AREA_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_CALCULATED_SUPPLY_AIRFLOW_PER_AREA_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_COOLING_AIR_TEMPERATURE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_COOLING_AIR_TEMPERATURE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_COOLING_SET_POINT_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_COOLING_SET_POINT_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_DEHUMIDIFICATION_SET_POINT_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_DEHUMIDIFICATION_SET_POINT_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_HEATING_AIR_TEMPERATURE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_HEATING_AIR_TEMPERATURE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_HEATING_SET_POINT_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_HEATING_SET_POINT_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_HUMIDIFICATION_SET_POINT_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_HUMIDIFICATION_SET_POINT_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_LEVEL_ID {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_LEVEL_ID", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_NAME {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_NAME", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_OA_RATE_PER_ACH_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_OA_RATE_PER_ACH_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_OUTSIDE_AIR_PER_AREA_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_OUTSIDE_AIR_PER_AREA_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_OUTSIDE_AIR_PER_PERSON_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_OUTSIDE_AIR_PER_PERSON_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_PERIMETER {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_PERIMETER", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_PHASE_ID {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_PHASE_ID", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_SERVICE_TYPE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_SERVICE_TYPE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_USE_AIR_CHANGES_PER_HOUR_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_USE_AIR_CHANGES_PER_HOUR_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_USE_DEHUMIDIFICATION_SETPOINT_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_USE_DEHUMIDIFICATION_SETPOINT_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_USE_HUMIDIFICATION_SETPOINT_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_USE_HUMIDIFICATION_SETPOINT_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_USE_OUTSIDE_AIR_PER_AREA_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_USE_OUTSIDE_AIR_PER_AREA_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_USE_OUTSIDE_AIR_PER_PERSON_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_USE_OUTSIDE_AIR_PER_PERSON_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_VOLUME {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_VOLUME", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ZONE_VOLUME_GROSS {
            get {
                return ResourceManager.GetString("ColN_BP_ZONE_VOLUME_GROSS", resourceCulture);
            }
        }
        
        internal static string ColN_CST_Area {
            get {
                return ResourceManager.GetString("ColN_CST_Area", resourceCulture);
            }
        }
        
        internal static string ColN_CST_AreaLoadId {
            get {
                return ResourceManager.GetString("ColN_CST_AreaLoadId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_AssemblyCode {
            get {
                return ResourceManager.GetString("ColN_CST_AssemblyCode", resourceCulture);
            }
        }
        
        internal static string ColN_CST_AssemblyDescription {
            get {
                return ResourceManager.GetString("ColN_CST_AssemblyDescription", resourceCulture);
            }
        }
        
        internal static string ColN_CST_BeamId {
            get {
                return ResourceManager.GetString("ColN_CST_BeamId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_DesignOptionId {
            get {
                return ResourceManager.GetString("ColN_CST_DesignOptionId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_DoorId {
            get {
                return ResourceManager.GetString("ColN_CST_DoorId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_DoorName {
            get {
                return ResourceManager.GetString("ColN_CST_DoorName", resourceCulture);
            }
        }
        
        internal static string ColN_CST_ElementId {
            get {
                return ResourceManager.GetString("ColN_CST_ElementId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_ElementName {
            get {
                return ResourceManager.GetString("ColN_CST_ElementName", resourceCulture);
            }
        }
        
        internal static string ColN_CST_FromRoom {
            get {
                return ResourceManager.GetString("ColN_CST_FromRoom", resourceCulture);
            }
        }
        
        internal static string ColN_CST_HostId {
            get {
                return ResourceManager.GetString("ColN_CST_HostId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_HostName {
            get {
                return ResourceManager.GetString("ColN_CST_HostName", resourceCulture);
            }
        }
        
        internal static string ColN_CST_Id {
            get {
                return ResourceManager.GetString("ColN_CST_Id", resourceCulture);
            }
        }
        
        internal static string ColN_CST_LevelId {
            get {
                return ResourceManager.GetString("ColN_CST_LevelId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_LevelName {
            get {
                return ResourceManager.GetString("ColN_CST_LevelName", resourceCulture);
            }
        }
        
        internal static string ColN_CST_LineLoadId {
            get {
                return ResourceManager.GetString("ColN_CST_LineLoadId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_MaterialId {
            get {
                return ResourceManager.GetString("ColN_CST_MaterialId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_Name {
            get {
                return ResourceManager.GetString("ColN_CST_Name", resourceCulture);
            }
        }
        
        internal static string ColN_CST_PhaseCreatedId {
            get {
                return ResourceManager.GetString("ColN_CST_PhaseCreatedId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_PhaseId {
            get {
                return ResourceManager.GetString("ColN_CST_PhaseId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_PhaseName {
            get {
                return ResourceManager.GetString("ColN_CST_PhaseName", resourceCulture);
            }
        }
        
        internal static string ColN_CST_RoomId {
            get {
                return ResourceManager.GetString("ColN_CST_RoomId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_RoomNumber {
            get {
                return ResourceManager.GetString("ColN_CST_RoomNumber", resourceCulture);
            }
        }
        
        internal static string ColN_CST_RoomTagType {
            get {
                return ResourceManager.GetString("ColN_CST_RoomTagType", resourceCulture);
            }
        }
        
        internal static string ColN_CST_SlabId {
            get {
                return ResourceManager.GetString("ColN_CST_SlabId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_ToRoom {
            get {
                return ResourceManager.GetString("ColN_CST_ToRoom", resourceCulture);
            }
        }
        
        internal static string ColN_CST_ViewId {
            get {
                return ResourceManager.GetString("ColN_CST_ViewId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_ViewName {
            get {
                return ResourceManager.GetString("ColN_CST_ViewName", resourceCulture);
            }
        }
        
        internal static string ColN_CST_Volume {
            get {
                return ResourceManager.GetString("ColN_CST_Volume", resourceCulture);
            }
        }
        
        internal static string ColN_CST_WallId {
            get {
                return ResourceManager.GetString("ColN_CST_WallId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_WallName {
            get {
                return ResourceManager.GetString("ColN_CST_WallName", resourceCulture);
            }
        }
        
        internal static string ColN_CST_WindowId {
            get {
                return ResourceManager.GetString("ColN_CST_WindowId", resourceCulture);
            }
        }
        
        internal static string ColN_CST_WindowName {
            get {
                return ResourceManager.GetString("ColN_CST_WindowName", resourceCulture);
            }
        }
        
        internal static string ColN_Name {
            get {
                return ResourceManager.GetString("ColN_Name", resourceCulture);
            }
        }
        
        internal static string ColN_Net_CoverDistance {
            get {
                return ResourceManager.GetString("ColN_Net_CoverDistance", resourceCulture);
            }
        }
        
        internal static string ColN_Net_IsGrossBuildingArea {
            get {
                return ResourceManager.GetString("ColN_Net_IsGrossBuildingArea", resourceCulture);
            }
        }
        
        internal static string ColN_Net_Name {
            get {
                return ResourceManager.GetString("ColN_Net_Name", resourceCulture);
            }
        }
        
        internal static string ColN_Net_Name_Instance {
            get {
                return ResourceManager.GetString("ColN_Net_Name_Instance", resourceCulture);
            }
        }
        
        internal static string ColN_Net_ProjectNumber {
            get {
                return ResourceManager.GetString("ColN_Net_ProjectNumber", resourceCulture);
            }
        }
        
        internal static string ColN_TypeName {
            get {
                return ResourceManager.GetString("ColN_TypeName", resourceCulture);
            }
        }
        
        internal static string Definition_Assembly_Code {
            get {
                return ResourceManager.GetString("Definition_Assembly_Code", resourceCulture);
            }
        }
        
        internal static string IDS_INVALID {
            get {
                return ResourceManager.GetString("IDS_INVALID", resourceCulture);
            }
        }
        
        internal static string IDS_PG_AELECTRICAL {
            get {
                return ResourceManager.GetString("IDS_PG_AELECTRICAL", resourceCulture);
            }
        }
        
        internal static string IDS_PG_ANALYTICAL_MODEL {
            get {
                return ResourceManager.GetString("IDS_PG_ANALYTICAL_MODEL", resourceCulture);
            }
        }
        
        internal static string IDS_PG_CONSTRAINTS {
            get {
                return ResourceManager.GetString("IDS_PG_CONSTRAINTS", resourceCulture);
            }
        }
        
        internal static string IDS_PG_CONSTRUCTION {
            get {
                return ResourceManager.GetString("IDS_PG_CONSTRUCTION", resourceCulture);
            }
        }
        
        internal static string IDS_PG_CURTAIN_GRID_U {
            get {
                return ResourceManager.GetString("IDS_PG_CURTAIN_GRID_U", resourceCulture);
            }
        }
        
        internal static string IDS_PG_CURTAIN_GRID_V {
            get {
                return ResourceManager.GetString("IDS_PG_CURTAIN_GRID_V", resourceCulture);
            }
        }
        
        internal static string IDS_PG_ELECTRICAL {
            get {
                return ResourceManager.GetString("IDS_PG_ELECTRICAL", resourceCulture);
            }
        }
        
        internal static string IDS_PG_ELECTRICAL_LIGHTING {
            get {
                return ResourceManager.GetString("IDS_PG_ELECTRICAL_LIGHTING", resourceCulture);
            }
        }
        
        internal static string IDS_PG_ELECTRICAL_LOADS {
            get {
                return ResourceManager.GetString("IDS_PG_ELECTRICAL_LOADS", resourceCulture);
            }
        }
        
        internal static string IDS_PG_ENERGY_ANALYSIS {
            get {
                return ResourceManager.GetString("IDS_PG_ENERGY_ANALYSIS", resourceCulture);
            }
        }
        
        internal static string IDS_PG_FIRE_PROTECTION {
            get {
                return ResourceManager.GetString("IDS_PG_FIRE_PROTECTION", resourceCulture);
            }
        }
        
        internal static string IDS_PG_GEOMETRY {
            get {
                return ResourceManager.GetString("IDS_PG_GEOMETRY", resourceCulture);
            }
        }
        
        internal static string IDS_PG_GRAPHICS {
            get {
                return ResourceManager.GetString("IDS_PG_GRAPHICS", resourceCulture);
            }
        }
        
        internal static string IDS_PG_GREEN_BUILDING {
            get {
                return ResourceManager.GetString("IDS_PG_GREEN_BUILDING", resourceCulture);
            }
        }
        
        internal static string IDS_PG_IDENTITY_DATA {
            get {
                return ResourceManager.GetString("IDS_PG_IDENTITY_DATA", resourceCulture);
            }
        }
        
        internal static string IDS_PG_IFC {
            get {
                return ResourceManager.GetString("IDS_PG_IFC", resourceCulture);
            }
        }
        
        internal static string IDS_PG_LIGHT_PHOTOMETRICS {
            get {
                return ResourceManager.GetString("IDS_PG_LIGHT_PHOTOMETRICS", resourceCulture);
            }
        }
        
        internal static string IDS_PG_MATERIALS {
            get {
                return ResourceManager.GetString("IDS_PG_MATERIALS", resourceCulture);
            }
        }
        
        internal static string IDS_PG_MECHANICAL {
            get {
                return ResourceManager.GetString("IDS_PG_MECHANICAL", resourceCulture);
            }
        }
        
        internal static string IDS_PG_MECHANICAL_AIRFLOW {
            get {
                return ResourceManager.GetString("IDS_PG_MECHANICAL_AIRFLOW", resourceCulture);
            }
        }
        
        internal static string IDS_PG_MECHANICAL_LOADS {
            get {
                return ResourceManager.GetString("IDS_PG_MECHANICAL_LOADS", resourceCulture);
            }
        }
        
        internal static string IDS_PG_ORIENTATION {
            get {
                return ResourceManager.GetString("IDS_PG_ORIENTATION", resourceCulture);
            }
        }
        
        internal static string IDS_PG_PARQUET {
            get {
                return ResourceManager.GetString("IDS_PG_PARQUET", resourceCulture);
            }
        }
        
        internal static string IDS_PG_PATTERN {
            get {
                return ResourceManager.GetString("IDS_PG_PATTERN", resourceCulture);
            }
        }
        
        internal static string IDS_PG_PATTERN_GRID {
            get {
                return ResourceManager.GetString("IDS_PG_PATTERN_GRID", resourceCulture);
            }
        }
        
        internal static string IDS_PG_PATTERN_GRID_1 {
            get {
                return ResourceManager.GetString("IDS_PG_PATTERN_GRID_1", resourceCulture);
            }
        }
        
        internal static string IDS_PG_PATTERN_GRID_2 {
            get {
                return ResourceManager.GetString("IDS_PG_PATTERN_GRID_2", resourceCulture);
            }
        }
    }
}
