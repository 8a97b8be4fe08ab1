namespace Talnelia.Revit.Res {
    internal partial class RDBLinkData {
        
        internal static string ColN_BP_RBS_FP_SPRINKLER_COVERAGE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_FP_SPRINKLER_COVERAGE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_FP_SPRINKLER_K_FACTOR_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_FP_SPRINKLER_K_FACTOR_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_FP_SPRINKLER_ORIFICE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_FP_SPRINKLER_ORIFICE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_FP_SPRINKLER_ORIFICE_SIZE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_FP_SPRINKLER_ORIFICE_SIZE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_FP_SPRINKLER_PRESSURE_CLASS_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_FP_SPRINKLER_PRESSURE_CLASS_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_FP_SPRINKLER_RESPONSE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_FP_SPRINKLER_RESPONSE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_FP_SPRINKLER_TEMPERATURE_RATING_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_FP_SPRINKLER_TEMPERATURE_RATING_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_FRICTION {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_FRICTION", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_HYDRAULIC_DIAMETER_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_HYDRAULIC_DIAMETER_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_INSULATION_THICKNESS {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_INSULATION_THICKNESS", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_LINING_THICKNESS {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_LINING_THICKNESS", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_LOSS_COEFFICIENT {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_LOSS_COEFFICIENT", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_MAX_FLOW {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_MAX_FLOW", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_MIN_FLOW {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_MIN_FLOW", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_ADDITIONAL_FLOW_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_ADDITIONAL_FLOW_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_CLASS_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_CLASS_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_CONNECTIONTYPE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_CONNECTIONTYPE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_CWFU_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_CWFU_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_DIAMETER_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_DIAMETER_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_FIXTURE_UNITS_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_FIXTURE_UNITS_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_FLOW_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_FLOW_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_FLOW_STATE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_FLOW_STATE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_FLUID_DENSITY_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_FLUID_DENSITY_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_FLUID_FACTOR_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_FLUID_FACTOR_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_FLUID_TEMPERATURE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_FLUID_TEMPERATURE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_FLUID_TYPE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_FLUID_TYPE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_FLUID_VISCOSITY_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_FLUID_VISCOSITY_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_FRICTION_FACTOR_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_FRICTION_FACTOR_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_FRICTION_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_FRICTION_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_HWFU_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_HWFU_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_INNER_DIAM_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_INNER_DIAM_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_INSULATION_THICKNESS {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_INSULATION_THICKNESS", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_INVERT_ELEVATION {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_INVERT_ELEVATION", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_JOINTTYPE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_JOINTTYPE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_MATERIAL_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_MATERIAL_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_OUTER_DIAMETER {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_OUTER_DIAMETER", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_PRESSUREDROP_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_PRESSUREDROP_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_RELATIVE_ROUGHNESS_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_RELATIVE_ROUGHNESS_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_REYNOLDS_NUMBER_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_REYNOLDS_NUMBER_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_ROUGHNESS_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_ROUGHNESS_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_STATIC_PRESSURE {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_STATIC_PRESSURE", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_SYSTEM_FIXTURE_UNIT_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_SYSTEM_FIXTURE_UNIT_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_VELOCITY_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_VELOCITY_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_VOLUME_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_VOLUME_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPE_WFU_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPE_WFU_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PIPING_SYSTEM_TYPE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PIPING_SYSTEM_TYPE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_PRESSURE_DROP {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_PRESSURE_DROP", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_REYNOLDSNUMBER_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_REYNOLDSNUMBER_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_ROOM_BALLAST_FACTOR {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_ROOM_BALLAST_FACTOR", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_ROOM_COEFFICIENT_UTILIZATION {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_ROOM_COEFFICIENT_UTILIZATION", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_ROOM_LIGHT_LOSS_FACTOR {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_ROOM_LIGHT_LOSS_FACTOR", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_SECTION {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_SECTION", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_SEGMENT_DESCRIPTION_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_SEGMENT_DESCRIPTION_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_SIZE_LOCK {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_SIZE_LOCK", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_SYSTEM_BASE_ELEMENT_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_SYSTEM_BASE_ELEMENT_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_SYSTEM_CLASSIFICATION_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_SYSTEM_CLASSIFICATION_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_SYSTEM_NAME_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_SYSTEM_NAME_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_SYSTEM_NUM_ELEMENTS_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_SYSTEM_NUM_ELEMENTS_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_SYSTEM_RISEDROP_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_SYSTEM_RISEDROP_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_SYSTEM_TYPE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_SYSTEM_TYPE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_VELOCITY {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_VELOCITY", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_VELOCITY_PRESSURE {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_VELOCITY_PRESSURE", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_VOLTAGETYPE_MAXVOLTAGE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_VOLTAGETYPE_MAXVOLTAGE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_VOLTAGETYPE_MINVOLTAGE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_VOLTAGETYPE_MINVOLTAGE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_VOLTAGETYPE_VOLTAGE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_VOLTAGETYPE_VOLTAGE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_WIRE_CIRCUIT_DESCRIPTION {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_WIRE_CIRCUIT_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_WIRE_CIRCUIT_LOAD_NAME {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_WIRE_CIRCUIT_LOAD_NAME", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_WIRE_CONDUIT_TYPE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_WIRE_CONDUIT_TYPE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_WIRE_INSULATION_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_WIRE_INSULATION_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_WIRE_MATERIAL_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_WIRE_MATERIAL_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_WIRE_MAX_CONDUCTOR_SIZE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_WIRE_MAX_CONDUCTOR_SIZE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_WIRE_NEUTRAL_INCLUDED_IN_BALANCED_LOAD_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_WIRE_NEUTRAL_INCLUDED_IN_BALANCED_LOAD_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_WIRE_NEUTRAL_MODE_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_WIRE_NEUTRAL_MODE_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_WIRE_NEUTRAL_MULTIPLIER_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_WIRE_NEUTRAL_MULTIPLIER_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_WIRE_NUM_CONDUCTORS_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_WIRE_NUM_CONDUCTORS_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RBS_WIRE_TEMPERATURE_RATING_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_RBS_WIRE_TEMPERATURE_RATING_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_BAR_BEND_DIAMETER {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_BAR_BEND_DIAMETER", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_BAR_DIAMETER {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_BAR_DIAMETER", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_BAR_STIRRUP_BEND_DIAMETER {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_BAR_STIRRUP_BEND_DIAMETER", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_ELEM_BAR_SPACING {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_ELEM_BAR_SPACING", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_ELEM_HOOK_END_TYPE {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_ELEM_HOOK_END_TYPE", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_ELEM_HOOK_START_TYPE {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_ELEM_HOOK_START_TYPE", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_ELEM_HOOK_STYLE {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_ELEM_HOOK_STYLE", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_ELEM_LAYOUT_RULE {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_ELEM_LAYOUT_RULE", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_ELEM_LENGTH {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_ELEM_LENGTH", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_ELEM_QUANTITY_OF_BARS {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_ELEM_QUANTITY_OF_BARS", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_ELEM_SCHEDULE_MARK {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_ELEM_SCHEDULE_MARK", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_ELEM_SHAPE {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_ELEM_SHAPE", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_ELEM_TOTAL_LENGTH {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_ELEM_TOTAL_LENGTH", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_INSTANCE_BEND_DIAMETER {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_INSTANCE_BEND_DIAMETER", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REBAR_STANDARD_BEND_DIAMETER {
            get {
                return ResourceManager.GetString("ColN_BP_REBAR_STANDARD_BEND_DIAMETER", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RECT_MULLION_THICK {
            get {
                return ResourceManager.GetString("ColN_BP_RECT_MULLION_THICK", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RECT_MULLION_WIDTH1 {
            get {
                return ResourceManager.GetString("ColN_BP_RECT_MULLION_WIDTH1", resourceCulture);
            }
        }
        
        internal static string ColN_BP_RECT_MULLION_WIDTH2 {
            get {
                return ResourceManager.GetString("ColN_BP_RECT_MULLION_WIDTH2", resourceCulture);
            }
        }
        
        internal static string ColN_BP_REIN_EST_BAR_VOLUME {
            get {
                return ResourceManager.GetString("ColN_BP_REIN_EST_BAR_VOLUME", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOF_BASE_LEVEL_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOF_BASE_LEVEL_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOF_EAVE_CUT_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOF_EAVE_CUT_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOF_RAFTER_OR_TRUSS_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOF_RAFTER_OR_TRUSS_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOF_RAFTER_OR_TRUSS_TEXT_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOF_RAFTER_OR_TRUSS_TEXT_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOM_ACTUAL_EXHAUST_AIRFLOW_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_ACTUAL_EXHAUST_AIRFLOW_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOM_ACTUAL_LIGHTING_LOAD_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_ACTUAL_LIGHTING_LOAD_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOM_ACTUAL_LIGHTING_LOAD_PER_AREA_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_ACTUAL_LIGHTING_LOAD_PER_AREA_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOM_ACTUAL_MECHANICAL_LOAD_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_ACTUAL_MECHANICAL_LOAD_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOM_ACTUAL_OTHER_LOAD_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_ACTUAL_OTHER_LOAD_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOM_ACTUAL_POWER_LOAD_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_ACTUAL_POWER_LOAD_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOM_ACTUAL_POWER_LOAD_PER_AREA_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_ACTUAL_POWER_LOAD_PER_AREA_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOM_ACTUAL_RETURN_AIRFLOW_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_ACTUAL_RETURN_AIRFLOW_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOM_ACTUAL_SUPPLY_AIRFLOW_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_ACTUAL_SUPPLY_AIRFLOW_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOM_AREA {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_AREA", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOM_AREA_PER_PERSON_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_AREA_PER_PERSON_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOM_BASE_HEAT_LOAD_ON_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_BASE_HEAT_LOAD_ON_PARAM", resourceCulture);
            }
        }
        
        internal static string ColN_BP_ROOM_CALCULATED_COOLING_LOAD_PARAM {
            get {
                return ResourceManager.GetString("ColN_BP_ROOM_CALCULATED_COOLING_LOAD_PARAM", resourceCulture);
            }
        }
    }
}
