namespace Talnelia.Revit.Res {
    internal partial class RDBLinkData {
        
        /// <summary>
        ///   Looks up a localized string similar to ID_BP_RVT_PLUMBINGFIXTURES_VENTCONN.
        /// </summary>
        internal static string ColN_BP_PLUMBING_FIXTURES_VENT_CONNECTION {
            get {
                return ResourceManager.GetString("ID_BP_RVT_PLUMBINGFIXTURES_VENTCONN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_BP_RVT_PLUMBINGFIXTURES_WASTECONN.
        /// </summary>
        internal static string ColN_BP_PLUMBING_FIXTURES_WASTE_CONNECTION {
            get {
                return ResourceManager.GetString("ID_BP_RVT_PLUMBINGFIXTURES_WASTECONN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to opscode_psw_04.
        /// </summary>
        internal static string ColN_BP_PRIMARY_OPTION_ID {
            get {
                return ResourceManager.GetString("opscode_psw_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BUILDING_ADDRESS.
        /// </summary>
        internal static string ColN_BP_PROJECT_ADDRESS {
            get {
                return ResourceManager.GetString("BUILDING_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PROJECT_ISSUE_DATE.
        /// </summary>
        internal static string ColN_BP_PROJECT_ISSUE_DATE {
            get {
                return ResourceManager.GetString("PROJECT_ISSUE_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PROJECT_NAME.
        /// </summary>
        internal static string ColN_BP_PROJECT_NAME {
            get {
                return ResourceManager.GetString("PROJECT_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PROJECT_NUMBER.
        /// </summary>
        internal static string ColN_BP_PROJECT_NUMBER {
            get {
                return ResourceManager.GetString("PROJECT_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PROJECT_STATUS.
        /// </summary>
        internal static string ColN_BP_PROJECT_STATUS {
            get {
                return ResourceManager.GetString("PROJECT_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_BP_ROOM_PROJECTEDSURFACEAREA.
        /// </summary>
        internal static string ColN_BP_PROJECTED_SURFACE_AREA {
            get {
                return ResourceManager.GetString("ID_RBS_BP_ROOM_PROJECTEDSURFACEAREA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_BP_AREA_DESIGNOPTION.
        /// </summary>
        internal static string ColN_BP_PROPERTY_AREA {
            get {
                return ResourceManager.GetString("ID_RBS_BP_AREA_DESIGNOPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_BP_RASTER_SYMBOL_HEIGHT.
        /// </summary>
        internal static string ColN_BP_RASTER_SYMBOL_HEIGHT {
            get {
                return ResourceManager.GetString("ID_RBS_BP_RASTER_SYMBOL_HEIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_BP_RASTER_SYMBOL_PIXELHEIGHT.
        /// </summary>
        internal static string ColN_BP_RASTER_SYMBOL_PIXELHEIGHT {
            get {
                return ResourceManager.GetString("ID_RBS_BP_RASTER_SYMBOL_PIXELHEIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_BP_RASTER_SYMBOL_PIXELWIDTH.
        /// </summary>
        internal static string ColN_BP_RASTER_SYMBOL_PIXELWIDTH {
            get {
                return ResourceManager.GetString("ID_RBS_BP_RASTER_SYMBOL_PIXELWIDTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_BP_RASTER_SYMBOL_RESOLUTION.
        /// </summary>
        internal static string ColN_BP_RASTER_SYMBOL_RESOLUTION {
            get {
                return ResourceManager.GetString("ID_RBS_BP_RASTER_SYMBOL_RESOLUTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_BP_RASTER_SYMBOL_WIDTH.
        /// </summary>
        internal static string ColN_BP_RASTER_SYMBOL_WIDTH {
            get {
                return ResourceManager.GetString("ID_RBS_BP_RASTER_SYMBOL_WIDTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBADDITIONALFLOW.
        /// </summary>
        internal static string ColN_BP_RBS_ADDITIONAL_FLOW {
            get {
                return ResourceManager.GetString("RBADDITIONALFLOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBDCALCULATEDSIZE.
        /// </summary>
        internal static string ColN_BP_RBS_CALCULATED_SIZE {
            get {
                return ResourceManager.GetString("RBDCALCULATEDSIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_BP_CTC_SERVICE_TYPE.
        /// </summary>
        internal static string ColN_BP_RBS_CTC_SERVICE_TYPE {
            get {
                return ResourceManager.GetString("ID_RBS_BP_CTC_SERVICE_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBCURVEHEIGHTPARM.
        /// </summary>
        internal static string ColN_BP_RBS_CURVE_HEIGHT_PARAM {
            get {
                return ResourceManager.GetString("RBCURVEHEIGHTPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBCURVESURFACEAREA.
        /// </summary>
        internal static string ColN_BP_RBS_CURVE_SURFACE_AREA {
            get {
                return ResourceManager.GetString("RBCURVESURFACEAREA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBCURVEWIDTHPARM.
        /// </summary>
        internal static string ColN_BP_RBS_CURVE_WIDTH_PARAM {
            get {
                return ResourceManager.GetString("RBCURVEWIDTHPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBCURVETYPEDEFAULTCROSSPARM.
        /// </summary>
        internal static string ColN_BP_RBS_CURVETYPE_DEFAULT_CROSS_PARAM {
            get {
                return ResourceManager.GetString("RBCURVETYPEDEFAULTCROSSPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBCURVETYPEDEFAULTELBOWDOWNPARM.
        /// </summary>
        internal static string ColN_BP_RBS_CURVETYPE_DEFAULT_ELBOWDOWN_PARAM {
            get {
                return ResourceManager.GetString("RBCURVETYPEDEFAULTELBOWDOWNPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBCURVETYPEDEFAULTELBOWUPPARM.
        /// </summary>
        internal static string ColN_BP_RBS_CURVETYPE_DEFAULT_ELBOWUP_PARAM {
            get {
                return ResourceManager.GetString("RBCURVETYPEDEFAULTELBOWUPPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBCURVETYPEDEFAULTHORIZONTALBENDPARM.
        /// </summary>
        internal static string ColN_BP_RBS_CURVETYPE_DEFAULT_HORIZONTAL_BEND_PARAM {
            get {
                return ResourceManager.GetString("RBCURVETYPEDEFAULTHORIZONTALBENDPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBCURVETYPEDEFAULTTEEPARM.
        /// </summary>
        internal static string ColN_BP_RBS_CURVETYPE_DEFAULT_TEE_PARAM {
            get {
                return ResourceManager.GetString("RBCURVETYPEDEFAULTTEEPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBCURVETYPEDEFAULTTRANSITIONPARM.
        /// </summary>
        internal static string ColN_BP_RBS_CURVETYPE_DEFAULT_TRANSITION_PARAM {
            get {
                return ResourceManager.GetString("RBCURVETYPEDEFAULTTRANSITIONPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBCURVETYPEDEFAULTUNIONPARM.
        /// </summary>
        internal static string ColN_BP_RBS_CURVETYPE_DEFAULT_UNION_PARAM {
            get {
                return ResourceManager.GetString("RBCURVETYPEDEFAULTUNIONPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBDISTRIBUTIONSYSCONFIGPARM.
        /// </summary>
        internal static string ColN_BP_RBS_DISTRIBUTIONSYS_CONFIG_PARAM {
            get {
                return ResourceManager.GetString("RBDISTRIBUTIONSYSCONFIGPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBDISTRIBUTIONSYSNUMWIRESPARM.
        /// </summary>
        internal static string ColN_BP_RBS_DISTRIBUTIONSYS_NUMWIRES_PARAM {
            get {
                return ResourceManager.GetString("RBDISTRIBUTIONSYSNUMWIRESPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBDISTRIBUTIONSYSPHASEPARM.
        /// </summary>
        internal static string ColN_BP_RBS_DISTRIBUTIONSYS_PHASE_PARAM {
            get {
                return ResourceManager.GetString("RBDISTRIBUTIONSYSPHASEPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to opscode_se_pz_03py.
        /// </summary>
        internal static string ColN_BP_RBS_DISTRIBUTIONSYS_VLG_PARAM {
            get {
                return ResourceManager.GetString("opscode_se_pz_03py", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_ELEC_DISTRIBUTIONSYSTEM_VLLPARM.
        /// </summary>
        internal static string ColN_BP_RBS_DISTRIBUTIONSYS_VLL_PARAM {
            get {
                return ResourceManager.GetString("ID_RBS_ELEC_DISTRIBUTIONSYSTEM_VLLPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_DUCT_BOTTOMELEVATION.
        /// </summary>
        internal static string ColN_BP_RBS_DUCT_BOTTOM_ELEVATION {
            get {
                return ResourceManager.GetString("ID_RBS_DUCT_BOTTOMELEVATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_DUCTCURVES_FLOWPARM.
        /// </summary>
        internal static string ColN_BP_RBS_DUCT_FLOW_PARAM {
            get {
                return ResourceManager.GetString("ID_RBS_DUCTCURVES_FLOWPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_DUCT_STATICPRESSURE.
        /// </summary>
        internal static string ColN_BP_RBS_DUCT_STATIC_PRESSURE {
            get {
                return ResourceManager.GetString("ID_RBS_DUCT_STATICPRESSURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_DUCTSYSTEM_ELEMENTPARM.
        /// </summary>
        internal static string ColN_BP_RBS_DUCT_SYSTEM_TYPE_PARAM {
            get {
                return ResourceManager.GetString("ID_RBS_DUCTSYSTEM_ELEMENTPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_DUCT_TOPELEVATION.
        /// </summary>
        internal static string ColN_BP_RBS_DUCT_TOP_ELEVATION {
            get {
                return ResourceManager.GetString("ID_RBS_DUCT_TOPELEVATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALAPARENTCURRENTPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_APPARENT_CURRENT_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALAPARENTCURRENTPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALAPARENTCURRENTPHASEAPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_APPARENT_CURRENT_PHASEA_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALAPARENTCURRENTPHASEAPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALAPARENTCURRENTPHASEBPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_APPARENT_CURRENT_PHASEB_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALAPARENTCURRENTPHASEBPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALAPARENTCURRENTPHASECPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_APPARENT_CURRENT_PHASEC_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALAPARENTCURRENTPHASECPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALAPPARENTLOADPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_APPARENT_LOAD {
            get {
                return ResourceManager.GetString("ELECTRICALAPPARENTLOADPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALLOADESTIMATESPPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_APPARENT_LOAD_PHASEA {
            get {
                return ResourceManager.GetString("ELECTRICALLOADESTIMATESPPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALLOADESTIMATEBPPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_APPARENT_LOAD_PHASEB {
            get {
                return ResourceManager.GetString("ELECTRICALLOADESTIMATEBPPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALLOADESTIMATECPPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_APPARENT_LOAD_PHASEC {
            get {
                return ResourceManager.GetString("ELECTRICALLOADESTIMATECPPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALLOADBALANCEDPPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_BALANCED_LOAD {
            get {
                return ResourceManager.GetString("ELECTRICALLOADBALANCEDPPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITLENGTHPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_CIRCUIT_LENGTH_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITLENGTHPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITNAMEPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_CIRCUIT_NAME {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITNAMEPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITNUMBER.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_CIRCUIT_NUMBER {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITNUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITPANELPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_CIRCUIT_PANEL_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITPANELPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITRATINGPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_CIRCUIT_RATING_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITRATINGPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITTYPE.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_CIRCUIT_TYPE {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITWIRENUMGROUNDSPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_CIRCUIT_WIRE_NUM_GROUNDS_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITWIRENUMGROUNDSPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITWIRENUMHOTSPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_CIRCUIT_WIRE_NUM_HOTS_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITWIRENUMHOTSPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITWIRENUMNEUTRALSPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_CIRCUIT_WIRE_NUM_NEUTRALS_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITWIRENUMNEUTRALSPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITWIRENUMRUNSPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_CIRCUIT_WIRE_NUM_RUNS_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITWIRENUMRUNSPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITWIRESIZEPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_CIRCUIT_WIRE_SIZE_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITWIRESIZEPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to opscode_se_pz_03p.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_CIRCUIT_WIRE_TYPE_PARAM {
            get {
                return ResourceManager.GetString("opscode_se_pz_03p", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALDEMANDFACTORDEMANDLOADPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_DEMANDFACTOR_DEMANDLOAD_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALDEMANDFACTORDEMANDLOADPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALDEMANDFACTORLOADPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_DEMANDFACTOR_LOAD_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALDEMANDFACTORLOADPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALDEMANDFACTORLOADCLASSIFICATIONPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_DEMANDFACTOR_LOADCLASSIFICATION_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALDEMANDFACTORLOADCLASSIFICATIONPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALENCLOSURE.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_ENCLOSURE {
            get {
                return ResourceManager.GetString("ELECTRICALENCLOSURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALIESFILE.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_IES_FILE {
            get {
                return ResourceManager.GetString("ELECTRICALIESFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALLOADCLASSIFICATION.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_LOAD_CLASSIFICATION {
            get {
                return ResourceManager.GetString("ELECTRICALLOADCLASSIFICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALMAINS.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_MAINS {
            get {
                return ResourceManager.GetString("ELECTRICALMAINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALMAXPOLEBREAKERS.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_MAX_POLE_BREAKERS {
            get {
                return ResourceManager.GetString("ELECTRICALMAXPOLEBREAKERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALMODIFICATIONS.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_MODIFICATIONS {
            get {
                return ResourceManager.GetString("ELECTRICALMODIFICATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALMOUNTING.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_MOUNTING {
            get {
                return ResourceManager.GetString("ELECTRICALMOUNTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALNUMBEROFPOLES.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_NUMBER_OF_POLES {
            get {
                return ResourceManager.GetString("ELECTRICALNUMBEROFPOLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALPANELNAME.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_PANEL_NAME {
            get {
                return ResourceManager.GetString("ELECTRICALPANELNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALPANELSCHEDULETOTALESTLOADHVACPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_PANEL_TOTALESTLOAD_HVAC_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALPANELSCHEDULETOTALESTLOADHVACPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALPANELSCHEDULETOTALESTLOADLIGHTPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_PANEL_TOTALESTLOAD_LIGHT_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALPANELSCHEDULETOTALESTLOADLIGHTPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALPANELSCHEDULETOTALESTLOADOTHERPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_PANEL_TOTALESTLOAD_OTHER_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALPANELSCHEDULETOTALESTLOADOTHERPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALPANELSCHEDULETOTALESTLOADPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_PANEL_TOTALESTLOAD_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALPANELSCHEDULETOTALESTLOADPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALPANELSCHEDULETOTALESTLOADPOWERPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_PANEL_TOTALESTLOAD_POWER_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALPANELSCHEDULETOTALESTLOADPOWERPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALPANELSCHEDULETOTALLOADHVACPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_PANEL_TOTALLOAD_HVAC_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALPANELSCHEDULETOTALLOADHVACPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALPANELSCHEDULETOTALLOADLIGHTPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_PANEL_TOTALLOAD_LIGHT_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALPANELSCHEDULETOTALLOADLIGHTPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALPANELSCHEDULETOTALLOADOTHERPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_PANEL_TOTALLOAD_OTHER_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALPANELSCHEDULETOTALLOADOTHERPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALPANELSCHEDULETOTALLOADPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_PANEL_TOTALLOAD_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALPANELSCHEDULETOTALLOADPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALPANELSCHEDULETOTALLOADPOWERPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_PANEL_TOTALLOAD_POWER_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALPANELSCHEDULETOTALLOADPOWERPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALPOWERFACTOR.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_POWER_FACTOR {
            get {
                return ResourceManager.GetString("ELECTRICALPOWERFACTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID_RBS_ELEC_POWERFRACTOR_STATE.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_POWER_FACTOR_STATE {
            get {
                return ResourceManager.GetString("ID_RBS_ELEC_POWERFRACTOR_STATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALROOMAVERAGEILLUMINATION.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_ROOM_AVERAGE_ILLUMINATION {
            get {
                return ResourceManager.GetString("ELECTRICALROOMAVERAGEILLUMINATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALROOMCAVITYRATIO.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_ROOM_CAVITY_RATIO {
            get {
                return ResourceManager.GetString("ELECTRICALROOMCAVITYRATIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALROOMLIGHTINGCALCWORKPLANE.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_ROOM_LIGHTING_CALC_WORKPLANE {
            get {
                return ResourceManager.GetString("ELECTRICALROOMLIGHTINGCALCWORKPLANE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALROOMREFLECTIVITYCEILING.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_ROOM_REFLECTIVITY_CEILING {
            get {
                return ResourceManager.GetString("ELECTRICALROOMREFLECTIVITYCEILING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALROOMREFLECTIVITYFLOOR.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_ROOM_REFLECTIVITY_FLOOR {
            get {
                return ResourceManager.GetString("ELECTRICALROOMREFLECTIVITYFLOOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALROOMREFLECTIVITYWALLS.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_ROOM_REFLECTIVITY_WALLS {
            get {
                return ResourceManager.GetString("ELECTRICALROOMREFLECTIVITYWALLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALSHORTCIRCUITRATINGPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_SHORT_CIRCUIT_RATING {
            get {
                return ResourceManager.GetString("ELECTRICALSHORTCIRCUITRATINGPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALSWITCHIDPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_SWITCH_ID_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALSWITCHIDPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALTRUECURRENTPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_TRUE_CURRENT_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALTRUECURRENTPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALTRUECURRENTPHASEAPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_TRUE_CURRENT_PHASEA_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALTRUECURRENTPHASEAPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALTRUECURRENTPHASEBPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_TRUE_CURRENT_PHASEB_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALTRUECURRENTPHASEBPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALTRUECURRENTPHASECPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_TRUE_CURRENT_PHASEC_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALTRUECURRENTPHASECPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALTRUELOADPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_TRUE_LOAD {
            get {
                return ResourceManager.GetString("ELECTRICALTRUELOADPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALTRUELOADPHASEAPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_TRUE_LOAD_PHASEA {
            get {
                return ResourceManager.GetString("ELECTRICALTRUELOADPHASEAPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALTRUELOADPHASEBPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_TRUE_LOAD_PHASEB {
            get {
                return ResourceManager.GetString("ELECTRICALTRUELOADPHASEBPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALTRUELOADPHASECPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_TRUE_LOAD_PHASEC {
            get {
                return ResourceManager.GetString("ELECTRICALTRUELOADPHASECPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to opscode_psp_03p.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_VOLTAGE {
            get {
                return ResourceManager.GetString("opscode_psp_03p", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALVOLTAGEDROPPARM.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_VOLTAGE_DROP_PARAM {
            get {
                return ResourceManager.GetString("ELECTRICALVOLTAGEDROPPARM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITWIRECIRCUITS.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_WIRE_CIRCUITS {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITWIRECIRCUITS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITWIREGROUNDADJUSTMENT.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_WIRE_GROUND_ADJUSTMENT {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITWIREGROUNDADJUSTMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITWIREHOTADJUSTMENT.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_WIRE_HOT_ADJUSTMENT {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITWIREHOTADJUSTMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITWIRENEUTRALADJUSTMENT.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_WIRE_NEUTRAL_ADJUSTMENT {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITWIRENEUTRALADJUSTMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITWIRESHAREGROUND.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_WIRE_SHARE_GROUND {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITWIRESHAREGROUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITWIRESHARENEUTRAL.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_WIRE_SHARE_NEUTRAL {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITWIRESHARENEUTRAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITWIRETICKMARKSTATE.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_WIRE_TICKMARK_STATE {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITWIRETICKMARKSTATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALCIRCUITWIRETYPE.
        /// </summary>
        internal static string ColN_BP_RBS_ELEC_WIRE_TYPE {
            get {
                return ResourceManager.GetString("ELECTRICALCIRCUITWIRETYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ELECTRICALDATA.
        /// </summary>
        internal static string ColN_BP_RBS_ELECTRICAL_DATA {
            get {
                return ResourceManager.GetString("ELECTRICALDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RBPIPEEQUIVDIAMETERPARM.
        /// </summary>
        internal static string ColN_BP_RBS_EQ_DIAMETER_PARAM {
            get {
                return ResourceManager.GetString("RBPIPEEQUIVDIAMETERPARM", resourceCulture);
            }
        }
    }
}
