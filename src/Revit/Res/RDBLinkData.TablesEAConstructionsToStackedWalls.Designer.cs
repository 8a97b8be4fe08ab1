namespace Talnelia.Revit.Res {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class RDBLinkData {
        
        internal static string TabN_OST_EAConstructions_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(21988), resourceCulture);
            }
        }
        
        internal static string TabN_OST_EdgeSlab_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(35200), resourceCulture);
            }
        }
        
        internal static string TabN_OST_EdgeSlab_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(33033), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ElecDistributionSys_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(29992), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ElecDistributionSys_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(23751), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ElectricalCircuit_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(24598), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ElectricalDemandFactor_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(29911), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ElectricalDemandFactor_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(23554), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ElectricalEquipment_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(30308), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ElectricalEquipment_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(24895), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ElectricalFixtures_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(30440), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ElectricalFixtures_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(24966), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ElectricalVoltage_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(34478), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ElectricalVoltage_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(23958), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Fascia_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(35063), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Fascia_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(30513), resourceCulture);
            }
        }
        
        internal static string TabN_OST_FireAlarmDevices_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(30681), resourceCulture);
            }
        }
        
        internal static string TabN_OST_FireAlarmDevices_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(25035), resourceCulture);
            }
        }
        
        internal static string TabN_OST_FlexDuctCurves_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(30750), resourceCulture);
            }
        }
        
        internal static string TabN_OST_FlexDuctCurves_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(25100), resourceCulture);
            }
        }
        
        internal static string TabN_OST_FlexPipeCurves_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(30877), resourceCulture);
            }
        }
        
        internal static string TabN_OST_FlexPipeCurves_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(25208), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Floors_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(31050), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Floors_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(25312), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Fluids_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(37974), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Fluids_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(26717), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Furniture_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(31110), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Furniture_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(25441), resourceCulture);
            }
        }
        
        internal static string TabN_OST_FurnitureSystems_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(31165), resourceCulture);
            }
        }
        
        internal static string TabN_OST_FurnitureSystems_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(25376), resourceCulture);
            }
        }
        
        internal static string TabN_OST_GenericModel_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(36488), resourceCulture);
            }
        }
        
        internal static string TabN_OST_GenericModel_OST_Roofs {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(36425), resourceCulture);
            }
        }
        
        internal static string TabN_OST_GenericModel_OST_Walls {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(36981), resourceCulture);
            }
        }
        
        internal static string TabN_OST_GenericModel_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(25492), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Grids_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(39587), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Gutter_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(35112), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Gutter_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(31234), resourceCulture);
            }
        }
        
        internal static string TabN_OST_HVAC_Load_Schedules_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(40303), resourceCulture);
            }
        }
        
        internal static string TabN_OST_HVAC_Load_Space_Types_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(40378), resourceCulture);
            }
        }
        
        internal static string TabN_OST_HVAC_Zones_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(37136), resourceCulture);
            }
        }
        
        internal static string TabN_OST_InternalAreaLoads_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(25549), resourceCulture);
            }
        }
        
        internal static string TabN_OST_InternalLineLoads_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(25620), resourceCulture);
            }
        }
        
        internal static string TabN_OST_InternalPointLoads_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(25728), resourceCulture);
            }
        }
        
        internal static string TabN_OST_IOS_GeoLocations_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(38806), resourceCulture);
            }
        }
        
        internal static string TabN_OST_IOS_GeoSite_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(38922), resourceCulture);
            }
        }
        
        internal static string TabN_OST_IOSModelGroups_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(40047), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Levels_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(25840), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Levels_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(25900), resourceCulture);
            }
        }
        
        internal static string TabN_OST_LightingDevices_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(31326), resourceCulture);
            }
        }
        
        internal static string TabN_OST_LightingDevices_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(25945), resourceCulture);
            }
        }
        
        internal static string TabN_OST_LightingFixtures_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(31393), resourceCulture);
            }
        }
        
        internal static string TabN_OST_LightingFixtures_OST_Ceilings {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(36549), resourceCulture);
            }
        }
        
        internal static string TabN_OST_LightingFixtures_OST_Walls {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(36776), resourceCulture);
            }
        }
        
        internal static string TabN_OST_LightingFixtures_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(26008), resourceCulture);
            }
        }
        
        internal static string TabN_OST_LineLoads_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(26073), resourceCulture);
            }
        }
        
        internal static string TabN_OST_LineLoads_OST_StructuralFraming {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(35974), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Mass_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(38598), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Mass_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(38643), resourceCulture);
            }
        }
        
        internal static string TabN_OST_MassAreaFaces_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(38684), resourceCulture);
            }
        }
        
        internal static string TabN_OST_MassAreaFaces_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(38747), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Materials_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(22139), resourceCulture);
            }
        }
        
        internal static string TabN_OST_MechanicalEquipment_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(31462), resourceCulture);
            }
        }
        
        internal static string TabN_OST_MechanicalEquipment_OST_Walls {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(36626), resourceCulture);
            }
        }
        
        internal static string TabN_OST_MechanicalEquipment_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(26128), resourceCulture);
            }
        }
        
        internal static string TabN_OST_MEPSpaces_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(32945), resourceCulture);
            }
        }
        
        internal static string TabN_OST_NurseCallDevices_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(31537), resourceCulture);
            }
        }
        
        internal static string TabN_OST_NurseCallDevices_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(26199), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Parking_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(31606), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Parking_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(26264), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Phases_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(16322), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipeAccessory_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(31657), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipeAccessory_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(26311), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipeConnections_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(38023), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipeConnections_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(37742), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipeCurves_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(272), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipeCurves_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(26425), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipeFitting_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(31720), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipeFitting_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(26370), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipeMaterials_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(38090), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipeMaterials_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(37805), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipeSchedules_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(38153), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipeSchedules_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(37864), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipeSegments_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(40857), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipeSegments_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(91918), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipingSystem_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(26513), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PipingSystem_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(26762), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Planting_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(31779), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Planting_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(26870), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PlumbingFixtures_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(31832), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PlumbingFixtures_OST_Walls {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(36847), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PlumbingFixtures_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(26919), resourceCulture);
            }
        }
        
        internal static string TabN_OST_PointLoads_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(26984), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ProfileFamilies_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(8339), resourceCulture);
            }
        }
        
        internal static string TabN_OST_ProjectInformation_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(22222), resourceCulture);
            }
        }
        
        internal static string TabN_OST_RailingHandRail_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(41022), resourceCulture);
            }
        }
        
        internal static string TabN_OST_RailingTopRail_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(41375), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Ramps_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(32207), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Ramps_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(27414), resourceCulture);
            }
        }
        
        internal static string TabN_OST_RasterImages_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(40227), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Rebar_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(34040), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Rebar_OST_Floors {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(36163), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Rebar_OST_StructuralColumns {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(36279), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Rebar_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(27907), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Roofs_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(32461), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Roofs_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(32525), resourceCulture);
            }
        }
        
        internal static string TabN_OST_RoofSoffit_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(39777), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Rooms_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(19704), resourceCulture);
            }
        }
        
        internal static string TabN_OST_RoomTags_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(35758), resourceCulture);
            }
        }
        
        internal static string TabN_OST_RoomTags_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(35660), resourceCulture);
            }
        }
        
        internal static string TabN_OST_SecurityDevices_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(32833), resourceCulture);
            }
        }
        
        internal static string TabN_OST_SecurityDevices_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(27457), resourceCulture);
            }
        }
        
        internal static string TabN_OST_SharedBasePoint_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(40457), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Sheets_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(40178), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Site_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(32900), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Site_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(27520), resourceCulture);
            }
        }
        
        internal static string TabN_OST_SiteProperty_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(31938), resourceCulture);
            }
        }
        
        internal static string TabN_OST_SiteProperty_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(27041), resourceCulture);
            }
        }
        
        internal static string TabN_OST_SpecialityEquipment_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(33170), resourceCulture);
            }
        }
        
        internal static string TabN_OST_SpecialityEquipment_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(27561), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Sprinklers_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(33245), resourceCulture);
            }
        }
        
        internal static string TabN_OST_Sprinklers_SYMBOL {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(27632), resourceCulture);
            }
        }
        
        internal static string TabN_OST_StackedWalls_INSTANCE {
            get {
                return ResourceManager.GetString(StringLookup.StringTable.Get(39033), resourceCulture);
            }
        }
    }
}
