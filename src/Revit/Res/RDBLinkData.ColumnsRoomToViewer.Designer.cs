namespace Talnelia.Revit.Res {
    internal partial class RDBLinkData {

        internal static string ColN_BP_ROOM_CALCULATED_COOLING_LOAD_PER_AREA_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_CALCULATED_COOLING_LOAD_PER_AREA_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_CALCULATED_HEATING_LOAD_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_CALCULATED_HEATING_LOAD_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_CALCULATED_HEATING_LOAD_PER_AREA_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_CALCULATED_HEATING_LOAD_PER_AREA_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_CALCULATED_SUPPLY_AIRFLOW_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_CALCULATED_SUPPLY_AIRFLOW_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_CALCULATED_SUPPLY_AIRFLOW_PER_AREA_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_CALCULATED_SUPPLY_AIRFLOW_PER_AREA_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_CONDITION_TYPE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_CONDITION_TYPE_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_CONSTRUCTION_SET_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_CONSTRUCTION_SET_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_DEPARTMENT {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_DEPARTMENT", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_DESIGN_COOLING_LOAD_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_DESIGN_COOLING_LOAD_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_DESIGN_EXHAUST_AIRFLOW_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_DESIGN_EXHAUST_AIRFLOW_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_DESIGN_HEATING_LOAD_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_DESIGN_HEATING_LOAD_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_DESIGN_LIGHTING_LOAD_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_DESIGN_LIGHTING_LOAD_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_DESIGN_LIGHTING_LOAD_PER_AREA_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_DESIGN_LIGHTING_LOAD_PER_AREA_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_DESIGN_MECHANICAL_LOAD_PER_AREA_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_DESIGN_MECHANICAL_LOAD_PER_AREA_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_DESIGN_OTHER_LOAD_PER_AREA_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_DESIGN_OTHER_LOAD_PER_AREA_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_DESIGN_POWER_LOAD_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_DESIGN_POWER_LOAD_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_DESIGN_POWER_LOAD_PER_AREA_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_DESIGN_POWER_LOAD_PER_AREA_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_DESIGN_RETURN_AIRFLOW_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_DESIGN_RETURN_AIRFLOW_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_DESIGN_SUPPLY_AIRFLOW_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_DESIGN_SUPPLY_AIRFLOW_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_FINISH_BASE {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_FINISH_BASE", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_FINISH_CEILING {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_FINISH_CEILING", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_FINISH_FLOOR {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_FINISH_FLOOR", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_FINISH_WALL {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_FINISH_WALL", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_LEVEL_ID {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_LEVEL_ID", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_NAME {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_NAME", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_NUMBER {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_NUMBER", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_NUMBER_OF_PEOPLE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_NUMBER_OF_PEOPLE_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_OCCUPANCY {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_OCCUPANCY", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_PEOPLE_LATENT_HEAT_GAIN_PER_PERSON_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_PEOPLE_LATENT_HEAT_GAIN_PER_PERSON_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_PEOPLE_SENSIBLE_HEAT_GAIN_PER_PERSON_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_PEOPLE_SENSIBLE_HEAT_GAIN_PER_PERSON_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_PEOPLE_TOTAL_HEAT_GAIN_PER_PERSON_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_PEOPLE_TOTAL_HEAT_GAIN_PER_PERSON_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_PERIMETER {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_PERIMETER", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_PHASE_ID {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_PHASE_ID", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_PLENUM_LIGHTING_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_PLENUM_LIGHTING_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_SERVICE_TYPE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_SERVICE_TYPE_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_SPACE_TYPE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_SPACE_TYPE_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_ROOM_VOLUME {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_VOLUME", resourceCulture);
            }
        }

        internal static string ColN_BP_SCHEDULE_BASE_LEVEL_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_SCHEDULE_BASE_LEVEL_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_SCHEDULE_LEVEL_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_SCHEDULE_LEVEL_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_SHEET_CHECKED_BY {
            get {
                return ResourceManager.GetString("ColN_BP_SHEET_CHECKED_BY", resourceCulture);
            }
        }

        internal static string ColN_BP_SHEET_DESIGNED_BY {
            get {
                return ResourceManager.GetString("ColN_BP_SHEET_DESIGNED_BY", resourceCulture);
            }
        }

        internal static string ColN_BP_SHEET_DRAWN_BY {
            get {
                return ResourceManager.GetString("ColN_BP_SHEET_DRAWN_BY", resourceCulture);
            }
        }

        internal static string ColN_BP_SHEET_FILE_PATH {
            get {
                return ResourceManager.GetString("ColN_BP_SHEET_FILE_PATH", resourceCulture);
            }
        }

        internal static string ColN_BP_SHEET_ISSUE_DATE {
            get {
                return ResourceManager.GetString("ColN_BP_SHEET_ISSUE_DATE", resourceCulture);
            }
        }

        internal static string ColN_BP_SHEET_NAME {
            get {
                return ResourceManager.GetString("ColN_BP_SHEET_NAME", resourceCulture);
            }
        }

        internal static string ColN_BP_SHEET_NUMBER {
            get {
                return ResourceManager.GetString("ColN_BP_SHEET_NUMBER", resourceCulture);
            }
        }

        internal static string ColN_BP_SLAB_EDGE_PROFILE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_SLAB_EDGE_PROFILE_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_SPACE_ASSOC_ROOM_NAME {
            get {
                return ResourceManager.GetString("ColN_BP_SPACE_ASSOC_ROOM_NAME", resourceCulture);
            }
        }

        internal static string ColN_BP_SPACE_ASSOC_ROOM_NUMBER {
            get {
                return ResourceManager.GetString("ColN_BP_SPACE_ASSOC_ROOM_NUMBER", resourceCulture);
            }
        }

        internal static string ColN_BP_SPACE_IS_OCCUPIABLE {
            get {
                return ResourceManager.GetString("ColN_BP_SPACE_IS_OCCUPIABLE", resourceCulture);
            }
        }

        internal static string ColN_BP_SPACE_IS_PLENUM {
            get {
                return ResourceManager.GetString("ColN_BP_SPACE_IS_PLENUM", resourceCulture);
            }
        }

        internal static string ColN_BP_SPACE_LIGHTING_SCHEDULE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_SPACE_LIGHTING_SCHEDULE_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_SPACE_OCCUPANCY_SCHEDULE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_SPACE_OCCUPANCY_SCHEDULE_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_SPACE_POWER_SCHEDULE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_SPACE_POWER_SCHEDULE_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_ACTUAL_NUM_RISERS {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_ACTUAL_NUM_RISERS", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_ACTUAL_RISER_HEIGHT {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_ACTUAL_RISER_HEIGHT", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_ACTUAL_TREAD_DEPTH {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_ACTUAL_TREAD_DEPTH", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_ATTR_TREAD_DEPTH {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_ATTR_TREAD_DEPTH", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_ATTR_TREAD_MULT {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_ATTR_TREAD_MULT", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_ATTR_TREAD_THICKNESS {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_ATTR_TREAD_THICKNESS", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_ATTR_TREAD_WIDTH {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_ATTR_TREAD_WIDTH", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_BASE_LEVEL_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_BASE_LEVEL_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_BASE_OFFSET {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_BASE_OFFSET", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_DESIRED_NUM_RISERS {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_DESIRED_NUM_RISERS", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_LANDINGTYPE_USE_SAME_TRISER_AS_RUN {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_LANDINGTYPE_USE_SAME_TRISER_AS_RUN", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_MULTISTORY_TOP_LEVEL_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_MULTISTORY_TOP_LEVEL_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_RAILING_BASE_LEVEL_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_RAILING_BASE_LEVEL_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_RAILING_HEIGHT_OFFSET {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_RAILING_HEIGHT_OFFSET", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_SUPPORTTYPE_FLIP_SECTION_PROFILE {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_SUPPORTTYPE_FLIP_SECTION_PROFILE", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_SUPPORTTYPE_MATERIAL {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_SUPPORTTYPE_MATERIAL", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_SUPPORTTYPE_SECTION_PROFILE {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_SUPPORTTYPE_SECTION_PROFILE", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_SUPPORTTYPE_STRUCTURAL_DEPTH_ON_LANDING {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_SUPPORTTYPE_STRUCTURAL_DEPTH_ON_LANDING", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_SUPPORTTYPE_STRUCTURAL_DEPTH_ON_RUN {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_SUPPORTTYPE_STRUCTURAL_DEPTH_ON_RUN", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_SUPPORTTYPE_TOTAL_DEPTH {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_SUPPORTTYPE_TOTAL_DEPTH", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_SUPPORTTYPE_WIDTH {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_SUPPORTTYPE_WIDTH", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_TOP_LEVEL_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_TOP_LEVEL_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_TOP_OFFSET {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_TOP_OFFSET", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_TRISERTYPE_NOSING_LENGTH {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_TRISERTYPE_NOSING_LENGTH", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_TRISERTYPE_RISER {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_TRISERTYPE_RISER", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_TRISERTYPE_RISER_IS_SLANTED {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_TRISERTYPE_RISER_IS_SLANTED", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_TRISERTYPE_RISER_MATERIAL {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_TRISERTYPE_RISER_MATERIAL", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_TRISERTYPE_RISER_THICKNESS {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_TRISERTYPE_RISER_THICKNESS", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_TRISERTYPE_RISER_TREAD_CONNECTION {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_TRISERTYPE_RISER_TREAD_CONNECTION", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_TRISERTYPE_TREAD {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_TRISERTYPE_TREAD", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_TRISERTYPE_TREAD_MATERIAL {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_TRISERTYPE_TREAD_MATERIAL", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_TRISERTYPE_TREAD_PROFILE {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_TRISERTYPE_TREAD_PROFILE", resourceCulture);
            }
        }

        internal static string ColN_BP_STAIRS_TRISERTYPE_TREAD_THICKNESS {
            get {
                return ResourceManager.GetString("ColN_BP_STAIRS_TRISERTYPE_TREAD_THICKNESS", resourceCulture);
            }
        }

        internal static string ColN_BP_STRUCTURAL_ANALYZES_AS {
            get {
                return ResourceManager.GetString("ColN_BP_STRUCTURAL_ANALYZES_AS", resourceCulture);
            }
        }

        internal static string ColN_BP_STRUCTURAL_ELEVATION_AT_BOTTOM {
            get {
                return ResourceManager.GetString("ColN_BP_STRUCTURAL_ELEVATION_AT_BOTTOM", resourceCulture);
            }
        }

        internal static string ColN_BP_STRUCTURAL_ELEVATION_AT_TOP {
            get {
                return ResourceManager.GetString("ColN_BP_STRUCTURAL_ELEVATION_AT_TOP", resourceCulture);
            }
        }

        internal static string ColN_BP_STRUCTURAL_FLOOR_ANALYZES_AS {
            get {
                return ResourceManager.GetString("ColN_BP_STRUCTURAL_FLOOR_ANALYZES_AS", resourceCulture);
            }
        }

        internal static string ColN_BP_STRUCTURAL_FOOTING_BOTTOM_ELEVATION {
            get {
                return ResourceManager.GetString("ColN_BP_STRUCTURAL_FOOTING_BOTTOM_ELEVATION", resourceCulture);
            }
        }

        internal static string ColN_BP_STRUCTURAL_FOOTING_TOP_ELEVATION {
            get {
                return ResourceManager.GetString("ColN_BP_STRUCTURAL_FOOTING_TOP_ELEVATION", resourceCulture);
            }
        }

        internal static string ColN_BP_STRUCTURAL_FOUNDATION_LENGTH {
            get {
                return ResourceManager.GetString("ColN_BP_STRUCTURAL_FOUNDATION_LENGTH", resourceCulture);
            }
        }

        internal static string ColN_BP_STRUCTURAL_FRAME_CUT_LENGTH {
            get {
                return ResourceManager.GetString("ColN_BP_STRUCTURAL_FRAME_CUT_LENGTH", resourceCulture);
            }
        }

        internal static string ColN_BP_SURFACE_AREA {
            get {
                return ResourceManager.GetString("ColN_BP_SURFACE_AREA", resourceCulture);
            }
        }

        internal static string ColN_BP_SYMBOL_FAMILY_NAME_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_SYMBOL_FAMILY_NAME_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_SYMBOL_ID_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_SYMBOL_ID_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_SYMBOL_NAME_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_SYMBOL_NAME_PARAM", resourceCulture);
            }
        }

        internal static string ColN_BP_UNIFORMAT_CODE {
            get {
                return ResourceManager.GetString("ColN_BP_UNIFORMAT_CODE", resourceCulture);
            }
        }

        internal static string ColN_BP_UNIFORMAT_DESCRIPTION {
            get {
                return ResourceManager.GetString("ColN_BP_UNIFORMAT_DESCRIPTION", resourceCulture);
            }
        }

        internal static string ColN_BP_VIEW_CAMERA_ORIENTATION {
            get {
                return ResourceManager.GetString("ColN_BP_VIEW_CAMERA_ORIENTATION", resourceCulture);
            }
        }

        internal static string ColN_BP_VIEW_CAMERA_POSITION {
            get {
                return ResourceManager.GetString("ColN_BP_VIEW_CAMERA_POSITION", resourceCulture);
            }
        }

        internal static string ColN_BP_VIEW_DESCRIPTION {
            get {
                return ResourceManager.GetString("ColN_BP_VIEW_DESCRIPTION", resourceCulture);
            }
        }

        internal static string ColN_BP_VIEW_DETAIL_LEVEL {
            get {
                return ResourceManager.GetString("ColN_BP_VIEW_DETAIL_LEVEL", resourceCulture);
            }
        }

        internal static string ColN_BP_VIEW_DISCIPLINE {
            get {
                return ResourceManager.GetString("ColN_BP_VIEW_DISCIPLINE", resourceCulture);
            }
        }

        internal static string ColN_BP_VIEW_GRAPH_SUN_PATH {
            get {
                return ResourceManager.GetString("ColN_BP_VIEW_GRAPH_SUN_PATH", resourceCulture);
            }
        }

        internal static string ColN_BP_VIEW_NAME {
            get {
                return ResourceManager.GetString("ColN_BP_VIEW_NAME", resourceCulture);
            }
        }

        internal static string ColN_BP_VIEW_PHASE {
            get {
                return ResourceManager.GetString("ColN_BP_VIEW_PHASE", resourceCulture);
            }
        }

        internal static string ColN_BP_VIEW_PHASE_FILTER {
            get {
                return ResourceManager.GetString("ColN_BP_VIEW_PHASE_FILTER", resourceCulture);
            }
        }

        internal static string ColN_BP_VIEW_TYPE {
            get {
                return ResourceManager.GetString("ColN_BP_VIEW_TYPE", resourceCulture);
            }
        }

        internal static string ColN_BP_VIEWER_BOUND_OFFSET_FAR {
            get {
                return ResourceManager.GetString("ColN_BP_VIEWER_BOUND_OFFSET_FAR", resourceCulture);
            }
        }

        internal static string ColN_BP_VIEWER_CROP_REGION_VISIBLE {
            get {
                return ResourceManager.GetString("ColN_BP_VIEWER_CROP_REGION_VISIBLE", resourceCulture);
            }
        }

        internal static string ColN_BP_VIEWER_EYE_ELEVATION {
            get {
                return ResourceManager.GetString("ColN_BP_VIEWER_EYE_ELEVATION", resourceCulture);
            }
        }
    }
}
