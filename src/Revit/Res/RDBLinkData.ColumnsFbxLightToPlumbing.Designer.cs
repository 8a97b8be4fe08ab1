namespace Talnelia.Revit.Res {
    internal partial class RDBLinkData {
        
        internal static string ColN_BP_FBX_LIGHT_SURFACE_LOSS {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(57461), resourceCulture);
            }
        }
        
        internal static string ColN_BP_FBX_LIGHT_TEMPERATURE_LOSS {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(57522), resourceCulture);
            }
        }
        
        internal static string ColN_BP_FBX_LIGHT_TOTAL_LIGHT_LOSS {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(57591), resourceCulture);
            }
        }
        
        internal static string ColN_BP_FBX_LIGHT_VOLTAGE_LOSS {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(57660), resourceCulture);
            }
        }
        
        internal static string ColN_BP_FBX_LIGHT_WATTAGE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(57721), resourceCulture);
            }
        }
        
        internal static string ColN_BP_FBX_LIGHT_X_ROTATION_OFFSET {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(57772), resourceCulture);
            }
        }
        
        internal static string ColN_BP_FBX_LIGHT_Y_ROTATION_OFFSET {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(57843), resourceCulture);
            }
        }
        
        internal static string ColN_BP_FBX_LIGHT_Z_ROTATION_OFFSET {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(57914), resourceCulture);
            }
        }
        
        internal static string ColN_BP_FLOOR_HEIGHTABOVELEVEL_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(57985), resourceCulture);
            }
        }
        
        internal static string ColN_BP_FLOOR_PARAM_IS_STRUCTURAL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58058), resourceCulture);
            }
        }
        
        internal static string ColN_BP_FURNITURE_HEIGHT {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58125), resourceCulture);
            }
        }
        
        internal static string ColN_BP_FURNITURE_THICKNESS {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58174), resourceCulture);
            }
        }
        
        internal static string ColN_BP_FURNITURE_WIDTH {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58229), resourceCulture);
            }
        }
        
        internal static string ColN_BP_GENERIC_CONSTRUCTION_TYPE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58276), resourceCulture);
            }
        }
        
        internal static string ColN_BP_GENERIC_DEPTH {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58343), resourceCulture);
            }
        }
        
        internal static string ColN_BP_GENERIC_FINISH {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58386), resourceCulture);
            }
        }
        
        internal static string ColN_BP_GENERIC_HEIGHT {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58431), resourceCulture);
            }
        }
        
        internal static string ColN_BP_GENERIC_THICKNESS {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58476), resourceCulture);
            }
        }
        
        internal static string ColN_BP_GENERIC_WIDTH {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58527), resourceCulture);
            }
        }
        
        internal static string ColN_BP_GRID_BUBBLE_END_1 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58570), resourceCulture);
            }
        }
        
        internal static string ColN_BP_GRID_BUBBLE_END_2 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58621), resourceCulture);
            }
        }
        
        internal static string ColN_BP_GRID_CENTER_SEGMENT_STYLE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58672), resourceCulture);
            }
        }
        
        internal static string ColN_BP_GRID_END_SEGMENT_PATTERN {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58739), resourceCulture);
            }
        }
        
        internal static string ColN_BP_GUTTER_PROFILE_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58804), resourceCulture);
            }
        }
        
        internal static string ColN_BP_HANDRAIL_HAND_CLEARANCE_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58861), resourceCulture);
            }
        }
        
        internal static string ColN_BP_HANDRAIL_PROJECTION_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(58936), resourceCulture);
            }
        }
        
        internal static string ColN_BP_HANDRAIL_SUPPORTS_NUMBER_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59003), resourceCulture);
            }
        }
        
        internal static string ColN_BP_HANDRAIL_SUPPORTS_SPACING_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59080), resourceCulture);
            }
        }
        
        internal static string ColN_BP_HOST_AREA_COMPUTED {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59159), resourceCulture);
            }
        }
        
        internal static string ColN_BP_HOST_ID_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59212), resourceCulture);
            }
        }
        
        internal static string ColN_BP_HOST_PERIMETER_COMPUTED {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59255), resourceCulture);
            }
        }
        
        internal static string ColN_BP_HOST_VOLUME_COMPUTED {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59318), resourceCulture);
            }
        }
        
        internal static string ColN_BP_ID_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(15636), resourceCulture);
            }
        }
        
        internal static string ColN_BP_INSTANCE_HEAD_HEIGHT_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59375), resourceCulture);
            }
        }
        
        internal static string ColN_BP_INSTANCE_LENGTH_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59444), resourceCulture);
            }
        }
        
        internal static string ColN_BP_INSTANCE_REFERENCE_LEVEL_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(33963), resourceCulture);
            }
        }
        
        internal static string ColN_BP_INSTANCE_SILL_HEIGHT_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59503), resourceCulture);
            }
        }
        
        internal static string ColN_BP_INSTANCE_STRUCT_USAGE_TEXT_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59572), resourceCulture);
            }
        }
        
        internal static string ColN_BP_KEYNOTE_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59653), resourceCulture);
            }
        }
        
        internal static string ColN_BP_KEYNOTE_PARAM1 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59696), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LEVEL_DATA_FLOOR_AREA {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59741), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LEVEL_DATA_FLOOR_PERIMETER {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59800), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LEVEL_DATA_MASS_FAMILY_AND_TYPE_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59869), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LEVEL_DATA_MASS_FAMILY_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(59960), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LEVEL_DATA_MASS_INSTANCE_COMMENTS {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60033), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LEVEL_DATA_MASS_TYPE_COMMENTS {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60116), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LEVEL_DATA_MASS_TYPE_DESCRIPTION {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60191), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LEVEL_DATA_MASS_TYPE_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60272), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LEVEL_DATA_OWNING_LEVEL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60341), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LEVEL_DATA_SPACE_USAGE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60404), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LEVEL_DATA_SURFACE_AREA {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60465), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LEVEL_DATA_VOLUME {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60528), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LEVEL_ELEV {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60579), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LEVEL_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(29303), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LIGHTING_FIXTURE_LAMP {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60616), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LIGHTING_FIXTURE_LUMENS {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60675), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LIGHTING_FIXTURE_WATTAGE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60738), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_ALL_NON_0_LOADS {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60803), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_AREA_AREA {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60860), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_AREA_FORCE_FX1 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60905), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_AREA_FORCE_FX2 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(60960), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_AREA_FORCE_FX3 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61015), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_AREA_FORCE_FY1 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61070), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_AREA_FORCE_FY2 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61125), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_AREA_FORCE_FY3 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61180), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_AREA_FORCE_FZ1 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61235), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_AREA_FORCE_FZ2 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61290), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_AREA_FORCE_FZ3 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61345), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_CASE_ID {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61400), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_CASE_NATURE_TEXT {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61441), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_COMMENTS {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61500), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_DESCRIPTION {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61543), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_FORCE_FX {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61592), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_FORCE_FY {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61635), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_FORCE_FZ {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61678), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_IS_REACTION {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61721), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_IS_UNIFORM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61770), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_LINEAR_FORCE_FX1 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61817), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_LINEAR_FORCE_FX2 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61876), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_LINEAR_FORCE_FY1 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61935), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_LINEAR_FORCE_FY2 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(61994), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_LINEAR_FORCE_FZ1 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62053), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_LINEAR_FORCE_FZ2 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62112), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_LINEAR_LENGTH {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62171), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_MOMENT_MX {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62224), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_MOMENT_MX1 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62269), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_MOMENT_MX2 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62316), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_MOMENT_MY {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62363), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_MOMENT_MY1 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62408), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_MOMENT_MY2 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62455), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_MOMENT_MZ {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62502), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_MOMENT_MZ1 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62547), resourceCulture);
            }
        }
        
        internal static string ColN_BP_LOAD_MOMENT_MZ2 {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62594), resourceCulture);
            }
        }
        
        internal static string ColN_BP_MASS_GROSS_AREA {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62641), resourceCulture);
            }
        }
        
        internal static string ColN_BP_MASS_GROSS_SURFACE_AREA {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62688), resourceCulture);
            }
        }
        
        internal static string ColN_BP_MASS_GROSS_VOLUME {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62751), resourceCulture);
            }
        }
        
        internal static string ColN_BP_MATERIAL_ID_PARAM {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(23448), resourceCulture);
            }
        }
        
        internal static string ColN_BP_MATERIAL_NAME {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62802), resourceCulture);
            }
        }
        
        internal static string ColN_BP_MULLION_ANGLE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62845), resourceCulture);
            }
        }
        
        internal static string ColN_BP_MULLION_OFFSET {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62888), resourceCulture);
            }
        }
        
        internal static string ColN_BP_MULLION_POSITION {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62933), resourceCulture);
            }
        }
        
        internal static string ColN_BP_MULLION_PROFILE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(62982), resourceCulture);
            }
        }
        
        internal static string ColN_BP_OMNICLASS_CODE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(63029), resourceCulture);
            }
        }
        
        internal static string ColN_BP_OMNICLASS_DESCRIPTION {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(63074), resourceCulture);
            }
        }
        
        internal static string ColN_BP_OPTION_NAME {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(63133), resourceCulture);
            }
        }
        
        internal static string ColN_BP_OPTION_SET_ID {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(63172), resourceCulture);
            }
        }
        
        internal static string ColN_BP_OPTION_SET_NAME {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(63215), resourceCulture);
            }
        }
        
        internal static string ColN_BP_PHASE_CREATED {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(22732), resourceCulture);
            }
        }
        
        internal static string ColN_BP_PHASE_DEMOLISHED {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(22775), resourceCulture);
            }
        }
        
        internal static string ColN_BP_PHASE_NAME {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(63262), resourceCulture);
            }
        }
        
        internal static string ColN_BP_PHASE_SEQUENCE_NUMBER {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(63299), resourceCulture);
            }
        }
        
        internal static string ColN_BP_PLAN_VIEW_LEVEL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(63358), resourceCulture);
            }
        }
        
        internal static string ColN_BP_PLUMBING_FIXTURES_CW_CONNECTION {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(63405), resourceCulture);
            }
        }
        
        internal static string ColN_BP_PLUMBING_FIXTURES_DRAIN {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(63484), resourceCulture);
            }
        }
        
        internal static string ColN_BP_PLUMBING_FIXTURES_HW_CONNECTION {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(63547), resourceCulture);
            }
        }
        
        internal static string ColN_BP_PLUMBING_FIXTURES_SUPPLY_FITTING {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(63626), resourceCulture);
            }
        }
        
        internal static string ColN_BP_PLUMBING_FIXTURES_SUPPLY_PIPE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(63707), resourceCulture);
            }
        }
        
        internal static string ColN_BP_PLUMBING_FIXTURES_TRAP {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(63782), resourceCulture);
            }
        }
    }
}
