/*
 * Defines string keys that name element kinds and their fields, plus a few numeric defaults,
 * grouped into one nested abstract class per element kind. Nothing here holds state or runs code:
 * every member is a compile-time constant, read as He7StructureConstants.Group.KEY. Several groups
 * inherit keys from a shared base group, such as site areas, event balance elements or cross
 * sections, or from the group of the same name in StructureConstants, so one key can be reached
 * through more than one class name. Most groups pair an ELEMENT_NAME with the field keys that
 * belong to it.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
  /// <summary>
  /// Derives from StructureConstants. Where a nested class here reuses the name of an inherited
  /// group (ConnectionPoints, Manholes, Pipes, Catchments and others), it hides that group when
  /// reached through He7StructureConstants. Because it also derives from that group, the base keys
  /// stay reachable, and the keys declared here are added on top.
  /// </summary>
  public class He7StructureConstants : StructureConstants
  {
    /// <summary>
    /// A public const int, so other assemblies copy its value into their own compiled code. After a
    /// change here they keep the old number until they are rebuilt. The same holds for every public
    /// const string in this class.
    /// </summary>
    public const int DATABASE_VERSION = 107;

    /// <summary>
    /// A protected parameterless constructor means code outside the hierarchy cannot create an
    /// instance, while a subclass can still derive from this class. A static class would not allow
    /// that.
    /// </summary>
    protected He7StructureConstants() { }

    /// <summary>
    /// Base group for the keys that every kind of site area shares. It declares no constructor, so
    /// it keeps the implicit protected one. That lets RealGeometrySiteAreas, VirtualAreas and
    /// NewEstateAreas derive from it and offer these keys under their own names; for example,
    /// Buildings.RAINGAUGE_ID resolves here to "RaingaugeId".
    /// </summary>
    public abstract class SiteAreas
    {
      /// <summary>
      /// The identifier key of a site area is the string "Name", not "ID". Any lookup by identifier
      /// must use this constant rather than a string built from the member name.
      /// </summary>
      public const string ID = "Name";
      public const string STORM_INLET_ID = "StormInletID";
      public const string NO_RUNOFF = "NoRunoff";
      public const string SLOPE_CLASS = "SlopeClass";
      public const string PARAMETER_SET_ID = "ParameterSetId";
      public const string RAINGAUGE_ID = "RaingaugeId";
      public const string RUNOFF_CONCENTRATION = "RunoffConcentration";
      public const string STORAGES_COUNT = "StoragesCount";
      public const string STORAGE_COEFFICIENT = "StorageCoefficient";
      public const string TRAVEL_TIME_CHANNEL = "TravelTimeChannel";
      public const string TRAVEL_TIME_SURFACE = "TravelTimeSurface";
      public const string LAG_TIME = "LagTime";
      public const string REMARK = "Remark";
      public const string ADDITIONAL_TEXT_1 = "AdditionalText1";
      public const string ADDITIONAL_TEXT_2 = "AdditionalText2";
      public const string INDEPENDENT_ASSIGNMENT = "IndependentAssignment";
      public const string LOCKED_ASSIGNMENT = "LockedAssignment";
      public const string MODEL_AREA = "ModelArea";
      public const string ORIGIN_CATCHMENT = "OriginCatchment";
      /// <summary>
      /// Holds the same string as StormwaterTreatments.NAME and Catchments.STORMWATER_TREATMENT.
      /// These are three separate constants, so changing the value of one alone makes them stop
      /// matching.
      /// </summary>
      public const string STORMWATER_TREATMENT = "StormwaterTreatmentID";
      public const string AREA_GROUP = "AreaGroup";

      public const string POLLUTION_CATEGORY = "PollutionCategory";
    }

    /// <summary>
    /// Adds two keys on top of SiteAreas for the four groups that derive from it: Buildings, Roads,
    /// Waters and Greens. VirtualAreas and NewEstateAreas derive from SiteAreas directly, so they
    /// do not carry RUNOFF_GENERATION_2D or MODEL_AREA_ENABLED.
    /// </summary>
    public abstract class RealGeometrySiteAreas : SiteAreas
    {
      /// <summary>
      /// Shares its member name with ModelGeneratorParameterSet.RUNOFF_GENERATION_2D, but the value
      /// differs ("Consider2DRunoffGeneration" there). The two constants cannot stand in for each
      /// other.
      /// </summary>
      public const string RUNOFF_GENERATION_2D = "RunoffGeneration2D";
      public const string MODEL_AREA_ENABLED = "ModelAreaEnabled";
    }

    /// <summary>
    /// Resolution example: Buildings.ELEMENT_NAME is "Building" (declared here),
    /// Buildings.MODEL_AREA_ENABLED comes from RealGeometrySiteAreas, and Buildings.ID comes from
    /// SiteAreas as "Name".
    /// </summary>
    public abstract class Buildings : RealGeometrySiteAreas
    {
      public const string ELEMENT_NAME = "Building";
      /// <summary>
      /// The member name and the value order their words differently; the stored key is
      /// "Runoff2DToBuilding". Search by the value when tracing this key through data.
      /// </summary>
      public const string RUNOFF_TO_2D_BUILDING = "Runoff2DToBuilding";

      /// <summary>
      /// The private constructor combines with abstract so that neither an instance nor a subclass
      /// of Buildings can be created outside its own body. The same pattern closes Roads, Waters,
      /// Greens and many of the groups below.
      /// </summary>
      private Buildings() { }
    }

    public abstract class Roads : RealGeometrySiteAreas
    {
      public const string ELEMENT_NAME = "Road";

      private Roads() { }
    }

    public abstract class Waters : RealGeometrySiteAreas
    {
      public const string ELEMENT_NAME = "Water";

      private Waters() { }
    }

    public abstract class Greens : RealGeometrySiteAreas
    {
      public const string ELEMENT_NAME = "Green";

      private Greens() { }
    }

    /// <summary>
    /// Derives from SiteAreas only, so it has the general site area keys plus VIRTUAL_LOCATION, but
    /// neither of the two keys from RealGeometrySiteAreas.
    /// </summary>
    public abstract class VirtualAreas : SiteAreas
    {
      /// <summary>
      /// "VirtualArea" differs from DefaultRunoffParameters.VIRTUAL_PARAMETER_SET, which is
      /// "Virtual". The other four area kinds match their default-set keys exactly, but this one
      /// does not.
      /// </summary>
      public const string ELEMENT_NAME = "VirtualArea";
      public const string VIRTUAL_LOCATION = "VirtualLocation";

      private VirtualAreas() { }
    }

    /// <summary>
    /// Areas of a new housing estate; each points at its catchment through the origin catchment
    /// field.
    /// </summary>
    public abstract class NewEstateAreas : SiteAreas
    {
      public const string ELEMENT_NAME = "NewEstateArea";
      public const string NEW_ESTATE_TYPE = "NewEstateType";
      /// <summary>
      /// Refers to the inherited ORIGIN_CATCHMENT constant rather than repeating its text, so it
      /// evaluates to "OriginCatchment". Any change to SiteAreas.ORIGIN_CATCHMENT carries over
      /// here.
      /// </summary>
      public const string HOUSING_ESTATE_ID = ORIGIN_CATCHMENT;

      private NewEstateAreas() { }
    }

    /// <summary>
    /// Stand-alone group with no base class. Its NAME key holds "StormwaterTreatmentID", the same
    /// string that site areas and catchments use for their STORMWATER_TREATMENT key.
    /// </summary>
    public abstract class StormwaterTreatments
    {
      public const string ELEMENT_NAME = "StormwaterTreatment";
      public const string NAME = "StormwaterTreatmentID";
      public const string REMARK = "Remark";
      public const string DRAINAGE_PERCENTAGE = "DrainagePercentage";
      public const string THROTTLE_FLOW_RATE = "ThrottleFlowRate";
      public const string AREA_1 = "Area1";
      public const string AREA_2 = "Area2";
      public const string INLET_ID = "InletID";
      public const string HYDRAULIC_CONDUCTIVITY_1 = "HydraulicConductivity1";
      public const string HYDRAULIC_CONDUCTIVITY_2 = "HydraulicConductivity2";
      /// <summary>
      /// Maps to "PlanningState", the same value as Manholes.PLANNING_STATE and
      /// Pipes.PLANNING_STATUS even though the member names differ. Match on the value, not the
      /// name.
      /// </summary>
      public const string PLANNING_STATUS = "PlanningState";
      public const string STREET = "Street";
      public const string TYPE = "Type";
      public const string OVERFLOW_TO_SEWER_SYSTEM = "OverflowToSewerSystem";
      public const string OVERFLOW_TROUGH_TO_DITCH = "OverflowTroughToDitch";
      public const string VOLUME_1 = "Volume1";
      public const string VOLUME_2 = "Volume2";
      public const string MAX_CATCHMENT_YIELD_FACTOR = "MaxCatchmentYieldFactor";
      public const string MIN_THROTTLE_FLOW_RATE = "MinThrottleFlowRate";
      public const string EVAPORATION_FACTOR = "EvaporationFactor";
      public const string TIME_PATTERN_ID = "TimePatternId";
      public const string EMPTYING_DURING_RAIN = "EmptyingDuringRain";
      public const string EMPTYING_TYPE = "EmptyingType";
      public const string EMPTYING_DIRECT = "EmptyingDirect";
      public const string EMPTYING_NUMBER_OF_INHABITANTS = "EmptyingNumberOfInhabitants";
      public const string EMPTYING_WATER_CONSUMPTION = "EmptyingWaterConsumption";
      public const string DRAIN_PIPE_ELEVATION_ABOVE_DITCH_INVERT = "DrainPipeElevationAboveDitchInvert";
    }

    /// <summary>
    /// The ELEMENT_NAME is plural ("ExternalAreas"), unlike the singular names of the site area
    /// groups. CnAreas has a key "ParentExternalAreaId" named after this group.
    /// </summary>
    public abstract class ExternalAreas
    {
      public const string ELEMENT_NAME = "ExternalAreas";

      public const string NAME = "Name";
      public const string COMMENTS = "Comments";
      public const string MANHOLE_ID = "ManholeId";
      public const string LENGTH = "Length";
      public const string FROM_HEIGHT = "FromHeight";
      public const string TO_HEIGHT = "ToHeight";
      /// <summary>
      /// The member says BASIC while the stored key says "BaseDischargeRate". Search by the value
      /// when tracing where this field is read or written.
      /// </summary>
      public const string BASIC_DISCHARGE_RATE = "BaseDischargeRate";
      public const string TIME_PATTERN_ID = "TimePatternId";
      public const string RAINGAUGE_ID = "RaingaugeId";
      public const string CALCULATION_METHOD = "CalculationMethod";
    }

    /// <summary>
    /// Has no key of its own for an identifier or name. Besides its ELEMENT_NAME it holds only the
    /// parent link, CN and Area keys.
    /// </summary>
    public abstract class CnAreas
    {
      public const string ELEMENT_NAME = "CnAreas";

      public const string EXTERNAL_AREA_ID = "ParentExternalAreaId";
      public const string CN = "CN";
      public const string AREA = "Area";
    }

    /// <summary>
    /// The ELEMENT_NAME is "PointSource", which differs from the class name. PointSourcePollutants
    /// carries a POINT_SOURCE_ID key, "PointSourceID", named after this element.
    /// </summary>
    public abstract class PointFlowSource
    {
      public const string ELEMENT_NAME = "PointSource";

      public const string NAME = "Name";
      public const string X_COORD = "XCoord";
      public const string Y_COORD = "YCoord";
      public const string COMMENTS = "Comments";
      public const string STREET = "Street";
      /// <summary>
      /// This is the only value in the group that contains a space. Any code that turns these keys
      /// into identifiers, column names or file formats has to cope with it.
      /// </summary>
      public const string HOUSE_NUMBER = "House Number";
      public const string INLET_ID = "InletID";
      public const string INDEPENDENT_ASSIGNMENT = "IndependentAssignment";
      public const string SEWAGE_TYPE = "SewageType";
      public const string SOURCE = "Source"; //source value depending to sewage type
      public const string TIME_PATTERN_ID = "TimePatternId";
      /// <summary>
      /// The member is called INFLOW_INTERMEDIATE, but the stored key is the plain "Inflow".
      /// INFLOW_MODEL and INFLOW_DIRECT are separate keys with their own values.
      /// </summary>
      public const string INFLOW_INTERMEDIATE = "Inflow";
      public const string FACTOR = "Factor";
      public const string INFLOW_MODEL = "InflowModel";
      public const string INFLOW_DIRECT = "InflowDirect";
      public const string FRESH_WATER_CONSUMPTION = "FreshwaterConsumption";
      public const string ACCOUNTING_PERIOD = "AccountingPeriod";
      public const string DEDUCTION = "Deduction";
      public const string WATER_CONSUMPTION = "WaterConsumption";
      public const string PERSONS = "Persons";
      public const string AVERAGE_HOURLY_USE = "AverageHourlyUse";
      public const string INFILTRATION_WATER = "InfiltrationWater";
      public const string LOCKED_ASSIGNMENT = "LockedAssignment";
      public const string MEASUREMENT_DATA_ID = "MeasurementDataId";
    }

    /// <summary>
    /// Same layout as SubcatchmentPollutants, with NAME, COMMENT, POLLUTANT_ID, CONCENTRATION and
    /// TIME_PATTERN_ID. The two differ only in ELEMENT_NAME and in the link key, POINT_SOURCE_ID
    /// here and SUBCATCHMENT_ID there.
    /// </summary>
    public abstract class PointSourcePollutants
    {
      public const string ELEMENT_NAME = "PointSourcePollutants";

      public const string NAME = "Name";
      public const string COMMENT = "Comment";
      public const string POLLUTANT_ID = "PollutantId";
      public const string POINT_SOURCE_ID = "PointSourceID";
      public const string CONCENTRATION = "Concentration";
      public const string TIME_PATTERN_ID = "TimePatternId";
    }

    /// <summary>
    /// The ELEMENT_NAME "SewageTreatment" is also the value of Manholes.SEWAGE_TREATMENT. A string
    /// comparison alone cannot tell the element name from the manhole field key.
    /// </summary>
    public abstract class SewageTreatment
    {
      public const string ELEMENT_NAME = "SewageTreatment";

      public const string NAME = "Name";
      public const string MANHOLE_ID = "ManholeId";
      public const string POLLUTANT_ID = "PollutantId";
      public const string TYPE = "Type";
      public const string EXPRESSION = "Expression";
    }

    /// <summary>
    /// Extends StructureConstants.ConnectionPoints. Reached through He7StructureConstants, this
    /// nested type hides the inherited group of the same name. The base group's keys remain
    /// available through inheritance alongside the ones added here.
    /// </summary>
    public abstract class ConnectionPoints : StructureConstants.ConnectionPoints
    {
      public const string TYPE = "Type";

      public const string TOTAL_AREA = "TotalArea";
      /// <summary>
      /// The three area keys below store short forms ("Sealed", "Unsealed", "WithoutParameter")
      /// that do not repeat the word Area used in their member names.
      /// </summary>
      public const string SEALED_AREA = "Sealed";
      public const string UNSEALED_AREA = "Unsealed";
      public const string NO_PARAMETER_AREA = "WithoutParameter";
      public const string BUILDING_AREA = "BuildingArea";
      public const string ROAD_AREA = "RoadArea";
    }

    /// <summary>
    /// Adds two keys to StructureConstants.ConnectionLines and hides that group when reached
    /// through this class, following the same pattern as ConnectionPoints above.
    /// </summary>
    public abstract class ConnectionLines : StructureConstants.ConnectionLines
    {
      public const string CONNECTION_TYPE = "ConnectionType";
      public const string FAULTY_CONNECTION = "FaultyConnection";
    }

    /// <summary>
    /// The class is internal and so are its constants, so none of these keys are visible outside
    /// this assembly.
    /// </summary>
    internal abstract class RainFiles
    {
      internal const string ELEMENT_NAME = "Rainfiles";
      internal const string RAINFILE_ID = "Rainfile";
      internal const string PATH = "Path";

      private RainFiles() { }
    }

    internal abstract class Raingauge
    {
      internal const string ELEMENT_NAME = "Raingauge";

      /// <summary>
      /// RAINGAUGE_ID and NAME both hold "Name", so either constant addresses the same field.
      /// SiteAreas uses "RaingaugeId" and RainSeries uses "RaingaugeID" for their gauge keys. Their
      /// casing differs, so a case-sensitive comparison treats those two as distinct.
      /// </summary>
      internal const string RAINGAUGE_ID = "Name";
      internal const string NAME = "Name";
      internal const string X = "X";
      internal const string Y = "Y";
      internal const string Z = "Z";
      internal const string STATION = "Station";
      internal const string REMARK = "Remark";

      private Raingauge() { }
    }

    /// <summary>
    /// The ELEMENT_NAME "Rainseries" uses a lowercase s. LangzeitParameterSet.RAINSERIES and
    /// LangzeitEvent.RAIN_SERIES store "RainSeries", which differs from it under a case-sensitive
    /// match.
    /// </summary>
    internal abstract class RainSeries
    {
      internal const string ELEMENT_NAME = "Rainseries";

      internal const string NAME = "Name";
      internal const string COMMENTS = "Comments";
      internal const string STATION = "Station";
      internal const string RAIN_START = "RainStart";
      internal const string RAIN_END = "RainEnd";
      internal const string INTERVAL_WIDTH = "IntervalWidth";
      internal const string RAINGAUGE_ID = "RaingaugeID";
      internal const string IS_MODEL_RAIN = "ModelRain";
      internal const string DURATION_PERIOD = "DurationPeriod";
      internal const string RECURRENCE_INTERVAL = "RecurrenceInterval";
      internal const string DATA_BASIS = "DataBasis";
      internal const string METHOD = "Method";

      private RainSeries() { }
    }

    /// <summary>
    /// PointFlowSource and Outlets each carry a "MeasurementDataId" key named after this group.
    /// ExtranParameterSets uses the plural "MeasurementDataControlElements", whereas the key here
    /// is the singular "MeasurementDataControlElement".
    /// </summary>
    internal abstract class MeasurementData
    {
      internal const string ELEMENT_NAME = "MeasurementData";
      internal const string NAME = "Name";
      internal const string COMMENTS = "Comments";
      internal const string DATA = "Data";
      internal const string TYPE = "Type";
      internal const string START = "Start";
      internal const string END = "End";
      internal const string INTERVAL_WIDTH = "IntervalWidth";
      internal const string ELEMENT = "Element";
      internal const string MEASUREMENT_DATA_CONTROL_ELEMENT = "MeasurementDataControlElement";

      private MeasurementData() { }
    }

    /// <summary>
    /// The ELEMENT_NAME "RainRaster" is also the value of HystemParameterSets.RAIN_RASTER, so both
    /// share one string.
    /// </summary>
    internal abstract class RainRaster
    {
      internal const string ELEMENT_NAME = "RainRaster";

      internal const string NAME = "Name";
      internal const string COMMENTS = "Comments";
      internal const string DIRECTORY = "Directory";
      internal const string LOCATION = "Location";
      internal const string COORDINATE_SYSTEM = "CoordinateSystem";
      internal const string X = "X";
      internal const string Y = "Y";
      internal const string X_SHIFT = "XShift";
      internal const string Y_SHIFT = "YShift";
      internal const string EXTENSION = "Extension";
      /// <summary>
      /// COLUMNS_COUNT and ROWS_COUNT store the shorter "Columns" and "Rows"; the _COUNT suffix
      /// appears only in the member names.
      /// </summary>
      internal const string COLUMNS_COUNT = "Columns";
      internal const string ROWS_COUNT = "Rows";
      internal const string CELL_SIZE = "CellSize";
      internal const string BEGIN = "Begin";
      internal const string END = "End";
      internal const string REPO_TYPE = "RepoType";
      internal const string OFFSET_TO_UTC = "OffsetToUTC";

      private RainRaster() { }
    }


    /// <summary>
    /// A public group that extends StructureConstants.Manholes and is closed to further derivation
    /// by its private constructor. Public and internal constants are mixed: SURFACE_LEVEL_STATUS,
    /// OVERFLOW_AREA, STREET, IGNORE_OVERFLOW_THRESHOLD, SPECIAL_MANHOLE and SEWAGE_TREATMENT
    /// cannot be seen from other assemblies, while the other keys can.
    /// </summary>
    public abstract class Manholes : StructureConstants.Manholes
    {
      public const string REMARK = "Remark";
      public const string ADDITIONAL_TEXT_1 = "AdditionalText1";
      public const string ADDITIONAL_TEXT_2 = "AdditionalText2";

      /// <summary>
      /// SOAKAWAY holds the same string as Soakaways.ELEMENT_NAME, and OUTLET the same as
      /// Outlets.ELEMENT_NAME. Code that compares only the string cannot tell the manhole key from
      /// the element name.
      /// </summary>
      public const string STORAGE = "Storage";
      public const string SOAKAWAY = "Soakaway";
      public const string OUTLET = "Outlet";
      public const string PRESSURE_TIGHT = "PressureTight";

      public const string SURFACE_LEVEL = "SurfaceLevel";
      internal const string SURFACE_LEVEL_STATUS = "SurfaceLevelStatus";

      public const string PLANNING_STATE = "PlanningState";
      public const string SURFACE_AREA = "SurfaceArea";
      internal const string OVERFLOW_AREA = "OverflowArea";

      internal const string STREET = "Street";

      public const string NETWORK_TYPE = "NetworkType";

      /// <summary>
      /// The member says COUPLING_ENABLED, but the stored key is "Coupling2D".
      /// </summary>
      public const string COUPLING_ENABLED = "Coupling2D";

      /// <summary>
      /// "QmaxToSewer" is also the value of Inlets.Q_MAX_TO_SEWER, so the same key string appears
      /// on both element kinds.
      /// </summary>
      public const string Q_MAX_TO_SEWER = "QmaxToSewer";

      /// <summary>
      /// Stores "RiskClass". The RiskClass group below uses "Risikoklasse" as its ELEMENT_NAME, so
      /// this field key and that element name are different strings.
      /// </summary>
      public const string RISK_CLASS = "RiskClass";

      public const string ALLOWED_OVERFLOW_VOLUME = "AllowedOverflowVolume";
      public const string REFERENCE_LEVEL = "ReferenceLevel";
      /// <summary>
      /// The same "IgnoreOverflowThreshold" string is declared again in LangzeitParameterSet. The
      /// two constants are independent, so editing one does not update the other.
      /// </summary>
      internal const string IGNORE_OVERFLOW_THRESHOLD = "IgnoreOverflowThreshold";
      internal const string SPECIAL_MANHOLE = "SpecialManhole";
      internal const string SEWAGE_TREATMENT = "SewageTreatment";

      private Manholes() { }
    }

    /// <summary>
    /// An internal base group with public constants. The internal class limits them, so they act as
    /// internal. Basins and Soakaways inherit all six keys; for example, Basins.BASIN_ID and
    /// Soakaways.BASIN_ID are both "BasinID".
    /// </summary>
    internal abstract class BasinsAndSoakaways
    {
      public const string BASIN_ID = "BasinID";
      public const string START_WATER_LEVEL = "StartWaterLevel";

      /// <summary>
      /// The value "OverflowArea" is the same as Manholes.OVERFLOW_AREA. It reaches Basins and
      /// Soakaways through inheritance.
      /// </summary>
      public const string OVERFLOW_AREA = "OverflowArea";

      public const string EVAPORATION_FACTOR = "EvaporationFactor";

      /// <summary>
      /// The two REMOBILIZATION keys store German strings unlike their English member names. Search
      /// by value when following them through stored data.
      /// </summary>
      public const string REMOBILIZATION = "Remobilisierung";
      public const string REMOBILIZATION_THRESHOLD = "RemobilisierungSchwelle";
    }

    /// <summary>
    /// Declares its own TYPE even though Soakaways has one with the same value. The base class
    /// carries no TYPE, so each child needs its own.
    /// </summary>
    internal abstract class Basins : BasinsAndSoakaways
    {
      public const string ELEMENT_NAME = "Basin";

      public const string TYPE = "Type";
      public const string EXPONENT = "Exponent";
      public const string COEFFICIENT = "Coefficient";
      public const string CONSTANT = "Constant";

      private Basins() { }
    }

    internal abstract class Soakaways : BasinsAndSoakaways
    {
      public const string ELEMENT_NAME = "Soakaway";

      public const string TYPE = "Type";

      public const string HYDRAULIC_CONDUCTIVITY = "HydraulicConductivity";
      public const string DITCH_LENGTH = "DitchLength";
      public const string DITCH_WIDTH = "DitchWidth";
      public const string DITCH_HEIGHT = "DitchHeight";
      public const string DITCH_STORAGE_COEFF = "DitchStorageCoeff";
      public const string MANHOLE_DIAMETER = "ManholeDiameter";

      private Soakaways() { }
    }

    /// <summary>
    /// Closed by its private constructor. OUTLET_ID is "OutletID", while Manholes.OUTLET uses the
    /// bare "Outlet" that also serves as this ELEMENT_NAME.
    /// </summary>
    internal abstract class Outlets
    {
      public const string ELEMENT_NAME = "Outlet";

      public const string OUTLET_ID = "OutletID";
      public const string ONE_WAY = "OneWay";
      public const string TYPE = "Type";
      public const string WATER_LEVEL = "WaterLevel";
      public const string WATER_CURVE = "WaterCurve";
      public const string MEASUREMENT_DATA_ID = "MeasurementDataId";

      private Outlets() { }
    }


    /// <summary>
    /// A public group that extends StructureConstants.Pipes and is closed to further derivation by
    /// its private constructor. Reached through He7StructureConstants, it hides the inherited Pipes
    /// group while keeping its keys.
    /// </summary>
    public abstract class Pipes : StructureConstants.Pipes
    {
      public const string CROSS_SECTION_TYPE = "CrossSectionType";
      public const string CROSS_SECTION_AREA = "CrossSectionArea";
      public const string MATERIAL = "Material"; //old
      public const string REMARK = "Remark";
      public const string ADDITIONAL_TEXT_1 = "AdditionalText1";
      public const string ADDITIONAL_TEXT_2 = "AdditionalText2";
      /// <summary>
      /// WIDTH is "Width", the same string as SpecialCrossSections.WIDTH, OpenWaterChannels.WIDTH
      /// and Weirs.WIDTH.
      /// </summary>
      public const string WIDTH = "Width";
      public const string ROUGHNESS_TYPE = "RoughnessType";
      public const string ROUGHNESS = "Roughness";
      public const string STRUCTURE_TYPE = "StructureType";
      public const string SPECIAL_CROSS_SECTION_ID = "SpecialCrossSectionId";
      public const string SYSTEM = "System";
      public const string PIPES_NUMBER = "PipesNumber";
      public const string NO_RETURN_FLOW = "NoReturnFlow";
      public const string PLANNING_STATUS = "PlanningState";
      public const string STREET = "Street";

      //Hydraulischer Entwurf
      public const string CROSS_SECTION_SLOPE_RIGHT = "CrossSectionSlopeRight"; 
      /// <summary>
      /// The left and right slope keys differ only in their last word. They store
      /// "CrossSectionSlopeLeft" and "CrossSectionSlopeRight" exactly as the member names read.
      /// </summary>
      public const string CROSS_SECTION_SLOPE_LEFT = "CrossSectionSlopeLeft";  
      public const string INDIVIDUAL_ROUGHNESS = "IndividualRoughness";
      public const string ENTRY_LOSS = "EntryLoss"; 
      public const string WALL_FRICTION_LOSS = "WallFrictionLoss"; 
      /// <summary>
      /// The value is "Exitloss" with a lowercase l, unlike "EntryLoss" and "WallFrictionLoss". A
      /// case-sensitive match must use exactly this spelling.
      /// </summary>
      public const string EXIT_LOSS = "Exitloss"; 
      public const string TOTAL_SANITARY_CATCHMENT_AREA = "TotalSanitaryCatchmentArea";
      public const string INDIVIDUAL_SANITARY_CATCHMENT_AREA = "IndividualSanitaryCatchmentArea";
      public const string BUILDING_CLASS = "BuildingClass";
      public const string AHA_RAINFALL_FREQUENCY = "AhaRainfallFrequency";
      public const string SETTLEMENT_TYPE_ID = "SettlementTypeId";

      /// <summary>
      /// The new modifier marks these two constants as hiding any inherited member of the same
      /// name. As a result, Pipes.INLINER and Pipes.WALL_THICKNESS resolve to the values declared
      /// here.
      /// </summary>
      public new const string INLINER = "Inliner";
      public new const string WALL_THICKNESS = "WallThickness";

      private Pipes() { }
    }

    /// <summary>
    /// Internal base group for flow-control elements. Pumps, Valves, Orifices, Weirs, QController,
    /// HController, Throttles and Bauwerke all derive from it, so each exposes these seven keys;
    /// for example, Weirs.FROM_MANHOLE_ID and Pumps.FROM_MANHOLE_ID are both "FromManholeID". No
    /// constructor is declared, so the implicit protected one permits this derivation.
    /// </summary>
    internal abstract class EventBalanceElement
    {
      public const string FROM_MANHOLE_ID = "FromManholeID";
      public const string TO_MANHOLE_ID = "ToManholeID";
      public const string EVENT_BALANCE = "EventBalance"; //boolean value
      public const string EVENT_INDIVIDUAL = "EventIndividual"; //boolean value
      public const string EVENT_LIMITVALUE_BEGIN = "EventLimitValueBegin"; //depending on event balance --> sum or individual
      public const string EVENT_LIMITVALUE_END = "EventLimitValueEnd"; //depending on event balance --> sum or individual
      public const string EVENT_SEPARATION_DURATION = "EventSeparationDuration";
    }

    internal abstract class Pumps : EventBalanceElement
    {
      public const string ELEMENT_NAME = "Pump";

      public const string PUMP_ID = "PumpID";
      /// <summary>
      /// A third manhole key besides the inherited FROM_MANHOLE_ID and TO_MANHOLE_ID, stored as
      /// "ControlManholeID".
      /// </summary>
      public const string CONTROL_MANHOLE_ID = "ControlManholeID";

      public const string TYPE = "Type"; //Pumptype: Ideal, Characteristic, Measurement

      //Only for ideal Pumps
      internal const string START_LEVEL = "StartLevel"; //depending on type
      internal const string STOP_LEVEL = "StopLevel";    //not used for characteristic pumps

      /// <summary>
      /// Internal, like START_LEVEL and STOP_LEVEL. Since the class itself is internal, the public
      /// constants beside them are just as limited.
      /// </summary>
      internal const string INITIAL_STATUS_ON = "InitialStatusOn";

      private Pumps() { }
    }

    /// <summary>
    /// Unlike most leaf groups it declares no private constructor. START_LEVEL shares the value
    /// "StartLevel" with Pumps and Weirs, and OPERATION_VELOCITY shares "OperationVelocity" with
    /// Weirs.
    /// </summary>
    internal abstract class Valves : EventBalanceElement
    {
      public const string ELEMENT_NAME = "Valve";

      public const string VALVE_ID = "ValveID";
      public const string PROFILE_TYPE = "ProfileType"; //short / long crested / measured 
      public const string GATE_LENGTH = "GateLength";  //only for short and long crested weirs
      public const string MAX_LEVEL = "MaxLevel";
      public const string START_LEVEL = "StartLevel";
      public const string LOSS_COEFF = "LossCoefficient";
      public const string OPERATION_VELOCITY = "OperationVelocity";
    }

    internal abstract class Orifices : EventBalanceElement
    {
      public const string ELEMENT_NAME = "Orifice";

      public const string ORIFICE_ID = "OrificeID";
      public const string TYPE = "Type"; //bottom/side orifice
      /// <summary>
      /// COEFF here and COEFFICIENT below both hold "Coefficient". Either constant addresses the
      /// same field, and the class's internal access makes the public one internal as well.
      /// </summary>
      public const string COEFF = "Coefficient";
      public const string BOTTOM_LINE = "BottomLine";

      internal const string COEFFICIENT = "Coefficient";
      internal const string NO_RETURN_FLOW = "NoReturnFlow"; //boolean value
      internal const string TIME_TO_OPEN_CLOSE = "TimeToOpenClose";
      internal const string CROSS_SECTION_TYPE = "CrossSectionType";
      internal const string CROSS_SECTION_HEIGHT = "CrossSectionHeight";
      internal const string CROSS_SECTION_WIDTH = "CrossSectionWidth";

      private Orifices() { }
    }

    /// <summary>
    /// Weirs.COEFF is also "Coefficient", the same as Orifices and Throttles. Code that reads this
    /// key cannot use the string alone to tell which element kind it came from.
    /// </summary>
    internal abstract class Weirs : EventBalanceElement
    {
      public const string ELEMENT_NAME = "Weir";

      public const string WEIR_ID = "WeirID";
      public const string CREST_LEVEL = "CrestLevel";
      public const string WIDTH = "Width";
      public const string COEFF = "Coefficient";
      public const string TYPE = "Type"; //weir types: application in ExtranFlusss.pas

      internal const string OPENING_HEIGHT = "OpeningHeight";
      internal const string NO_RETURN_FLOW = "NoReturnFlow";
      internal const string MOVABLE = "Movable";
      internal const string START_LEVEL = "StartLevel";
      internal const string OPERATION_VELOCITY = "OperationVelocity";

      private Weirs() { }
    }

    /// <summary>
    /// VARIATION_RATE, "VariationRate", is declared again in HController with the same value. The
    /// two are separate constants.
    /// </summary>
    internal abstract class QController : EventBalanceElement
    {
      public const string ELEMENT_NAME = "QController";

      internal const string Q_CONTROLLER_ID = "QControllerID";
      internal const string MAX_FLOW = "MaxFlow";
      internal const string MAX_RETURN_FLOW = "MaxReturnFlow";
      internal const string VARIATION_RATE = "VariationRate";
      internal const string MAX_RETURN_FLOW_EQUALS_MAX_FLOW = "MaxReturnFlowEqualToMaxFlow"; // only for delphi-networks, seems to be set automatically by extran

      private QController() { }
    }

    internal abstract class HController : EventBalanceElement
    {
      public const string ELEMENT_NAME = "HController";

      internal const string H_CONTROLLER_ID = "HControllerID";
      internal const string MAX_WATER_LEVEL = "MaxWaterLevel";
      internal const string VARIATION_RATE = "VariationRate";

      private HController() { }
    }

    /// <summary>
    /// Declares even its ELEMENT_NAME as internal, where the other groups use public. Because the
    /// class is internal, this makes no difference to who can see it.
    /// </summary>
    internal abstract class Throttles : EventBalanceElement
    {
      internal const string ELEMENT_NAME = "Throttle";

      internal const string THROTTLE_ID = "ThrottleID";
      internal const string TYPE = "Type";
      internal const string BOTTOM_LINE = "BottomLine";
      internal const string EXPONENT = "Exponent"; //only for exponential undercut throttle / Müller equation
      internal const string COEFFICIENT = "Coefficient";
      internal const string NO_RETURN_FLOW = "NoReturnFlow"; //boolean value
      internal const string RETENTION_WATER_LEVEL = "RetentionWaterLevel";

      private Throttles() { }
    }

    /// <summary>
    /// Extends StructureConstants.Catchments and hides it when reached through this class. COMMENTS
    /// stores "Remark", the key that most other groups expose as REMARK.
    /// </summary>
    public abstract class Catchments : StructureConstants.Catchments
    {
      public const string NO_RUNOFF = "NoRunoff";
      internal const string CATCHMENT_ROLE = "CatchmentRole"; //different numbers for changing color in rb representation
      public const string STORM_INLET_ID = "StormInletID";
      public const string LOCKED_ASSIGNMENT = "LockedAssignment";
      public const string SEALING_DEGREE = "SealingDegree";
      /// <summary>
      /// The member says ALLOCATION_DEGREE, but the stored key is "AreaCoverageDegree".
      /// </summary>
      public const string ALLOCATION_DEGREE = "AreaCoverageDegree";
      public const string COMMENTS = "Remark";
      public const string STORMWATER_TREATMENT = "StormwaterTreatmentID";
      public const string ADDITIONAL_TEXT_1 = "AdditionalText1";
      public const string ADDITIONAL_TEXT_2 = "AdditionalText2";
      /// <summary>
      /// The German key "Kennzeichen" is also declared in SanitaryCatchments with the same value.
      /// </summary>
      public const string KENNZEICHEN = "Kennzeichen";

      private Catchments() { }
    }

    /// <summary>
    /// Stand-alone group with no base class. It repeats several Catchments keys with identical
    /// values, such as LOCKED_ASSIGNMENT, COMMENTS ("Remark") and both ADDITIONAL_TEXT keys, but
    /// its NAME is "SanitaryCatchmentID".
    /// </summary>
    public abstract class SanitaryCatchments
    {
      public const string ELEMENT_NAME = "SanitaryCatchment";

      public const string NAME = "SanitaryCatchmentID";
      public const string INLET_ID = "InletID";
      public const string LOCKED_ASSIGNMENT = "LockedAssignment";
      public const string COMMENTS = "Remark";
      public const string ADDITIONAL_TEXT_1 = "AdditionalText1";
      public const string ADDITIONAL_TEXT_2 = "AdditionalText2";
      public const string KENNZEICHEN = "Kennzeichen";

      private SanitaryCatchments() { }
    }

    /// <summary>
    /// NAME is "StreetID", while the STREET keys of other groups store "Street". Bauwerke.STRASSE
    /// stores "Strasse".
    /// </summary>
    public abstract class Streets
    {
      public const string ELEMENT_NAME = "Streets";

      public const string COMMENTS = "Remark";
      public const string NAME = "StreetID";
      /// <summary>
      /// Internal inside a public class, so other assemblies see ELEMENT_NAME, COMMENTS and NAME,
      /// but not this key.
      /// </summary>
      internal const string ABBREVATION = "Abbrevation";

      private Streets() { }
    }

    /// <summary>
    /// NAME is "SoilTypeID". RunoffParameters.SOIL_TYPE stores "SoilType", a different string.
    /// </summary>
    internal abstract class SoilTypes
    {
      public const string ELEMENT_NAME = "SoilTypes";

      internal const string NAME = "SoilTypeID";
      internal const string INFILTRATION_RATE_END = "InfiltrationRateEnd";
      internal const string INFILTRATION_RATE_START = "InfiltrationRateStart";
      internal const string REGENERATION_CONSTANT = "RegenerationConstant";
      internal const string REMARK = "Remark";
      internal const string INFILTRATION_RATE_SIM_START = "InfiltrationRateSimStart";
      internal const string DECAY_CONSTANT = "DecayConstant";
      internal const string SATURATION_WATER_CONTENT = "SaturationWaterContent";   

      private SoilTypes() { }
    }

    /// <summary>
    /// RunoffPollutants.RUNOFF_PARAM_ID stores "RunoffParamId", and SiteAreas.PARAMETER_SET_ID
    /// stores "ParameterSetId". Each is its own key string, unrelated to this group's NAME, which
    /// is "Name".
    /// </summary>
    internal abstract class RunoffParameters
    {
      public const string ELEMENT_NAME = "RunoffParameters";

      internal const string NAME = "Name";
      internal const string REMARK = "Remark";
      internal const string RUNOFF_COEFFICIENT_START = "RunoffCoefficientStart";
      internal const string RUNOFF_COEFFICIENT_END = "RunoffCoefficientEnd";
      internal const string DEPRESSION_LOSSES = "DepressionLosses";
      internal const string WETTING_LOSSES = "WettingLosses";
      internal const string STORAGE_COEFFICIENT_CONSTANT = "StorageCoefficientConstant";
      internal const string CHARACTERISTIC_RAINFALL = "CharacteristicRainfall";
      internal const string STORAGE_COEFFICIENT_MIN = "StorageCoefficientMin";
      internal const string STORAGE_COEFFICIENT_MAX = "StorageCoefficientMax";
      internal const string WETTING_STORAGE_START = "WettingStorageStart";
      internal const string DEPRESSION_STORAGE_START = "DepressionStorageStart";
      internal const string TYPE = "Type";
      internal const string SOIL_TYPE = "SoilType";
      internal const string INTERCEPTION_USAGE = "InterceptionUsage";
      internal const string DESIGN_RAIN_YIELD_FACTOR = "DesignRainYieldFactor";

      private RunoffParameters() { }
    }

    /// <summary>
    /// Holds one key per area kind. The Building, Road, Green and Water values equal the
    /// ELEMENT_NAME of Buildings, Roads, Greens and Waters. VIRTUAL_PARAMETER_SET is "Virtual"
    /// while VirtualAreas.ELEMENT_NAME is "VirtualArea", and no key here is named for
    /// NewEstateAreas.
    /// </summary>
    internal abstract class DefaultRunoffParameters
    {
      public const string ELEMENT_NAME = "DefaultRunoffParameters";

      internal const string NAME = "Name";
      internal const string BUILDING_PARAMETER_SET = "Building";
      internal const string ROAD_PARAMETER_SET = "Road";
      internal const string GREEN_PARAMETER_SET = "Green";
      internal const string WATER_PARAMETER_SET = "Water";
      internal const string VIRTUAL_PARAMETER_SET = "Virtual";

      private DefaultRunoffParameters() { }
    }

    /// <summary>
    /// Six members are public: ELEMENT_NAME, EXTRAN_PARAM_ID, SIMULATION_START, SIMULATION_END,
    /// HYSTEM_PARAMETER_SET and REPORT_TIME_STEP. They are the only keys of this group that other
    /// assemblies can use; the rest are internal.
    /// </summary>
    public abstract class ExtranParameterSets
    {
      public const string ELEMENT_NAME = "ExtranParameterSets";

      public const string EXTRAN_PARAM_ID = "ExtranParamID";
      internal const string USER_NAME = "UserName";
      internal const string REMARK = "Remark";
      internal const string REMARK1 = "Remark1";
      internal const string REMARK2 = "Remark2";
      public const string SIMULATION_START = "SimulationStart";
      public const string SIMULATION_END = "SimulationEnd";
      internal const string IGNORE_TIME_PATTERNS = "IgnoreTimePatterns"; //boolean value
      internal const string DRY_WEATHER_COMPUTATION = "DryWeatherComputation"; //boolean value
      internal const string ONLY_DRY_WEATHER_COMPUTATION = "OnlyDryWeatherComputation"; //boolean value
      internal const string VARIABLE_TIME_STEP = "VariableTimeStep"; //boolean value
      internal const string SIMULATION_TIME_STEP = "SimulationTimeStep";
      internal const string MIN_SIMULATION_TIME_STEP = "MinSimulationTimeStep";
      internal const string COURANT_FACTOR = "CourantFactor";
      internal const string SKIP_STABLE_STATE = "SkipStableState"; //boolean value
      internal const string EVAPORATION = "Evaporation"; //boolean value
      internal const string QUALITY_SIMULATION = "QualitySimulation"; //boolean value
      internal const string MIN_PIPE_LENGTH = "MinPipeLength";
      internal const string TIME_STEP_PIPE_EXTENSION = "TimeStepPipeExtension";
      internal const string GROUP = "Group";
      /// <summary>
      /// Stores the singular "HystemParameterSet". HystemParameterSets.ELEMENT_NAME is plural, and
      /// its own identifier key is "HystemParamID", so the three strings all differ.
      /// </summary>
      public const string HYSTEM_PARAMETER_SET = "HystemParameterSet";
      internal const string PARALLEL_HYSTEM_CALCULATION = "ParallelHystemCalculation"; //boolean value
      internal const string NO_WAVE_OUTPUT = "NoWaveOutput"; //boolean value
      internal const string POLLUTION_LOAD_CALCULATION = "PollutionLoadCalculation"; //boolean value
      internal const string DRY_WEATHER_TIME_STEP = "DryWeatherTimeStep";
      internal const string DRY_WEATHER_DURATION = "DryWeatherDuration";
      internal const string DRY_WEATHER_INIT_ONLY = "DryWeatherInitOnly"; //boolean value
      internal const string DRY_WEATHER_MIN_FLOW_CHANGE = "DryWeatherMinFlowChange";
      internal const string DRY_WEATHER_CONST_TIME_STEPS = "DryWeatherConstTimeSteps"; //boolean value
      internal const string PORTION_INFLOW_TO_MANHOLE = "PortionInflowToManhole";
      internal const string DRY_WEATHER_IDEAL_PUMPS = "DryWeatherIdealPumps"; //boolean value
      internal const string DRY_WEATHER_INPUT_FILE = "DryWeatherInputFile"; //boolean value
      internal const string DRY_WEATHER_OUTPUT_FILE = "DryWeatherOutputFile"; //boolean value
      internal const string DRY_WEATHER_WITH_ABORT_CRITERIA = "DryWeatherWithAbortCriteria"; //boolean value
      internal const string WAVE_FILES = "WaveFiles"; //boolean value
      internal const string SUBNET_OUTPUT_START = "SubnetOutputStart";
      internal const string SUBNET_OUTPUT_TIME_STEP = "SubnetOutputTimeStep";
      internal const string SUBNET_OUTPUT_FILE = "SubnetOutputFile";
      internal const string PART_NETWORK_ELEMENTS = "PartNetworkElements";
      internal const string RETURN_OVERFLOW = "ReturnOverflow"; //boolean value
      internal const string TYPE_MANHOLE_OVERFLOW_AREA = "TypeManholeOverflowArea"; //1=A_RimOfWell, 52=A_OverflowAreaAtManhole
      /// <summary>
      /// GLOBAL_MANHOLE_OVERFLOW_AREA and GLOBAL_MANHOLE_SURFACE_AREA are unrelated keys. Note that
      /// the second stores "GlobalManholeSurface" without the word Area.
      /// </summary>
      internal const string GLOBAL_MANHOLE_OVERFLOW_AREA = "GlobalManholeOverflowArea";
      internal const string PREISSMANN_SLOT = "PreissmannSlot"; //boolean value
      internal const string REPORT_START = "ReportStart";
      internal const string REPORT_END = "ReportEnd";
      public const string REPORT_TIME_STEP = "ReportTimeStep";
      internal const string FINAL_HOT_START = "FinalHotStart";
      internal const string SCREEN_OUTPUT = "ScreenOutput"; //boolean value
      internal const string ALL_CURVES = "AllCurves"; //boolean value
      internal const string RESULTS_FILE = "ResultsFile"; //boolean value
      internal const string GLOBAL_MANHOLE_SURFACE_AREA = "GlobalManholeSurface";
      internal const string ELEVATION_DIFFERENCE_FILLING_FLOW_ITERATION = "ElevationDifferenceFillingFlowIteration"; //double value
      /// <summary>
      /// The member says MAX_FILLING_ITERATIONS, but the stored key is the longer
      /// "MaxNumberOfFillingFlowIterations".
      /// </summary>
      internal const string MAX_FILLING_ITERATIONS = "MaxNumberOfFillingFlowIterations"; //integer value
      internal const string CRITICAL_FLOW_CRITERION = "CriticalFlowCriterionMethod"; //string value: constant or computation
      internal const string MANHOLE_SURCACE_CALCULTATION_METHOD = "ManholeSurfaceCalculationMethod"; //string value: constant or volume depending
      internal const string MODERATION_OF_ACCELERATION_TERMS_2 = "ModerationAccelerationTerms2"; //boolean
      internal const string MEASUREMENT_DATA_CONTROL_ELEMENTS = "MeasurementDataControlElements"; //string value

      private ExtranParameterSets() { }
    }

    /// <summary>
    /// Shares several keys and values with ExtranParameterSets, including USER_NAME, REMARK,
    /// REMARK1, REMARK2, SIMULATION_START, SIMULATION_END, GROUP, RESULTS_FILE, SCREEN_OUTPUT and
    /// EVAPORATION. RainAssignments.HYSTEM_PARAM_ID has the same "HystemParamID" as this group's
    /// identifier key.
    /// </summary>
    internal abstract class HystemParameterSets
    {
      public const string ELEMENT_NAME = "HystemParameterSets";

      internal const string HYSTEM_PARAM_ID = "HystemParamID";
      internal const string USER_NAME = "UserName";
      internal const string REMARK = "Remark";
      internal const string REMARK1 = "Remark1";
      internal const string REMARK2 = "Remark2";
      internal const string SIMULATION_START = "SimulationStart";
      internal const string SIMULATION_END = "SimulationEnd";
      internal const string PERCENT_WATER_IN_TO_MANHOLE = "PercentWaterInToManhole";
      internal const string SIMULATION_TIME_STEP = "SimulationTimeStep";
      internal const string POLLUTANT_SIMULATION = "PollutantSimulation"; //boolean value
      internal const string GROUP = "Group";
      internal const string RESULTS_FILE = "ResultsFile"; //boolean value
      internal const string SCREEN_OUTPUT = "ScreenOutput"; //boolean value
      internal const string WAVE_TO_IDBF = "WaveToIDBF"; //boolean value
      internal const string RAIN_RASTER = "RainRaster"; //boolean value
      internal const string RAIN_ORIGIN = "RainOrigin"; //0=Main, 1=2000, 2=5019 (raster)
      internal const string EVAPORATION = "Evaporation"; //boolean value

      private HystemParameterSets() { }
    }

    /// <summary>
    /// Holds twelve rain keys formed from two prefixes, T1 and T100, times six durations. Each
    /// value drops the underscore and keeps the duration suffix in lower case; for example,
    /// T100_D12STD is "T100D12std".
    /// </summary>
    internal abstract class Kostra
    {
      public const string ELEMENT_NAME = "Kostra";

      internal const string TYPE = "Type"; //KOSTRA-1, KOSTRA-2, KOSTRA-3
      internal const string NAME = "KostraID";
      internal const string LINE = "Line";
      internal const string COLUMN = "Column";
      internal const string TIME_OF_YEAR = "TimeOfYear";
      internal const string T1_D15MIN = "T1D15min";
      internal const string T1_D60MIN = "T1D60min";
      internal const string T1_D12STD = "T1D12std";
      internal const string T1_D24STD = "T1D24std";
      internal const string T1_D48STD = "T1D48std";
      internal const string T1_D72STD = "T1D72std";
      internal const string T100_D15MIN = "T100D15min";
      internal const string T100_D60MIN = "T100D60min";
      internal const string T100_D12STD = "T100D12std";
      internal const string T100_D24STD = "T100D24std";
      internal const string T100_D48STD = "T100D48std";
      internal const string T100_D72STD = "T100D72std";
      internal const string REMARK = "Remark";

      private Kostra() { }
    }

    /// <summary>
    /// The three link keys store the short strings "Extran", "Hystem" and "Kostra". These are not
    /// the identifier keys of those groups, which are "ExtranParamID", "HystemParamID" and
    /// "KostraID".
    /// </summary>
    internal abstract class OtterKoenigerParameterSet
    {
      public const string ELEMENT_NAME = "OtterKoenigerParameterSets";

      internal const string NAME = "Name";
      internal const string REMARK = "Remark";
      internal const string RECURRENCE_INTERVAL = "RecurrenceInterval";
      internal const string MAXIMUM_RAIN_DURATION = "MaximumRainDuration";
      internal const string BEGIN_RAIN = "BeginRain"; //boolean value
      internal const string METHOD_RAIN_AMOUNT_ASSIGNMENT = "MethodRainAmountAssignment"; //percental rain amount assignment or uniform distribution
      internal const string NUMBER_OF_BATCH_FILES = "NumberOfBatchFiles";
      internal const string BATCH_FILE = "BatchFile"; //boolean value
      internal const string EXTRAN_ID = "Extran"; //id of extran parameter set
      internal const string HYSTEM_ID = "Hystem"; //id of hystem parameter set
      internal const string KOSTRA_ID = "Kostra"; //id of kostra parameter set
      internal const string IDLE_TIME = "IdleTime";
      internal const string MODEL_DATA_FILE = "ModelDataFile"; //boolean value
      internal const string RESULT_FILE = "ResultFile"; //boolean value
      internal const string SCREEN_OUTPUT = "ScreenOutput"; //boolean value

      private OtterKoenigerParameterSet() { }
    }

    /// <summary>
    /// OTTER_KOENIGER_ID stores "OtterKoeniger", while the parameter set group's ELEMENT_NAME is
    /// "OtterKoenigerParameterSets". NUMBER here is "Number", whereas LangzeitEvent uses "No".
    /// </summary>
    internal abstract class OtterKoenigerEvent
    {
      public const string ELEMENT_NAME = "OtterKoenigerEvent";

      internal const string NAME = "Name";
      internal const string SINGLE_RULE = "SingleRule";
      internal const string REMARK = "Remark";
      internal const string OTTER_KOENIGER_ID = "OtterKoeniger";
      internal const string BEGIN = "Begin";
      internal const string CALCULATE = "Calculate"; //done or not done
      internal const string DURATION = "Duration";
      internal const string RESULT_EXISTS = "ResultExists"; //boolean value
      internal const string NUMBER = "Number";
      /// <summary>
      /// The value is "Rainamount" in lower case after the first letter, while
      /// LangzeitEvent.RAIN_AMOUNT stores "RainAmount". Under a case-sensitive match these are
      /// different keys.
      /// </summary>
      internal const string RAIN_AMOUNT = "Rainamount";
      internal const string DURATION_PERIOD = "Durationperiod"; //not to fill here 
      internal const string RAIN_SERIES_ID = "Rainseries"; // not to fill here

      private OtterKoenigerEvent() { }
    }

    /// <summary>
    /// The keys RAINSERIES, ZEBEV, EXTRAN and HYSTEM hold short strings similar to the link keys of
    /// OtterKoenigerParameterSet. KOSTRA_DATA_SET is "KostraDataSet", the same value as
    /// ZebevParameterSets.KOSTRA_DATA_SET.
    /// </summary>
    internal abstract class LangzeitParameterSet
    {
      public const string ELEMENT_NAME = "LangzeitParameterSets";

      internal const string NAME = "Name";
      internal const string TYPE = "Type"; //Langzeitsimulation or DWA, solver: ISYBAU2006 or ISYBAU2001
      internal const string EVALUATION_TYPE = "EvaluationType"; //differentiate by static or dynamic
      internal const string EVENT_SELECTION_TYPE = "EventSelectionType"; //differentiate by YearsRainSeries or TimeSeries
      internal const string MANHOLE_OVERFLOW_VOLUME_TYPE = "ManholeOverflowVolumeType";
      internal const string EVIDENCE_ISYBAU_2001 = "EvidenceIsybau2001"; //boolean value
      internal const string EVIDENCE_ISYBAU_2006 = "EvidenceIsybau2006"; //boolean value
      internal const string RAINSERIES = "RainSeries";
      internal const string ZEBEV = "Zebev";
      internal const string EXTRAN = "Extran";
      internal const string HYSTEM = "Hystem";
      internal const string KOSTRA_RAIN_DURATION = "KostraRainDuration";
      internal const string MINIMUM_RAIN_AMOUNT = "MinimumRainAmount";
      internal const string MINIMUM_RECURRENCE_INTERVAL = "MinimumRecurrenceInterval";
      internal const string DRY_EQUIVALENT = "DryEquivalent";
      internal const string DRY_WEATHER_COUNT = "DryWeatherCount";
      internal const string DRY_PERIOD = "DryPeriod";
      internal const string DRY_WEATHER_INTERVAL = "DryWeatherInterval";
      internal const string DRY_WEATHER_NORM_SERIES = "DryWeatherNormSeries";
      internal const string DRY_WEATHER_DRY_SERIES = "DryWeatherDrySeries";
      internal const string OVERFLOW_FREQUENCY = "OverflowFrequency";
      /// <summary>
      /// The member says ALLOWED_OVERFLOW_VOLUME, but the value is "AllowedManholeOverflowVolume".
      /// Manholes.ALLOWED_OVERFLOW_VOLUME stores the shorter "AllowedOverflowVolume", so the two
      /// are different keys.
      /// </summary>
      internal const string ALLOWED_OVERFLOW_VOLUME = "AllowedManholeOverflowVolume";
      internal const string IDLE_TIME = "IdleTime";
      internal const string RESULT_FILE = "ResultFile"; //boolean value
      internal const string BATCH_FILE = "BatchFile"; //boolean value
      internal const string KOSTRA_DATA_SET = "KostraDataSet";
      internal const string RAIN_BEGIN = "RainBegin";
      internal const string RAIN_END = "RainEnd";
      internal const string EFFECTIVE_RAIN = "EffectiveRain"; //boolean value
      internal const string YEARS_RAIN_SERIES = "YearsRainSeries";
      internal const string RELEVANT_VALUE = "RelevantValue";
      internal const string MODEL_RAIN_TYPE = "ModelRainType";
      internal const string NUMBER_OF_BATCH_FILES = "NumberOfBatchFiles";
      internal const string MODEL_DATA_FILE = "ModelDataFile"; // boolean value
      internal const string SCREEN_OUTPUT = "ScreenOutput"; //boolean value
      internal const string REMARK = "Remark";
      internal const string TYPE_IGNORE_OVERFLOW_THRESHOLD = "TypeIgnoreOverflowThreshold";
      internal const string IGNORE_OVERFLOW_THRESHOLD = "IgnoreOverflowThreshold";
      internal const string USE_OWN_TIME_PERIOD = "UseOwnTimePeriod"; //boolean value

      private LangzeitParameterSet() { }
    }

    internal abstract class LangzeitEvent
    {
      public const string ELEMENT_NAME = "LangzeitEvent";

      internal const string NAME = "Name";
      /// <summary>
      /// "Langzeit" is not this group's ELEMENT_NAME ("LangzeitEvent") nor the parameter set's
      /// ("LangzeitParameterSets"). It is a key string of its own.
      /// </summary>
      internal const string LANGZEIT = "Langzeit";
      internal const string UNIT_AREA_RAINFALL_RATE = "UnitAreaRainfallRate";
      internal const string RAIN_AMOUNT = "RainAmount";
      internal const string BEGIN = "Begin";
      internal const string DURATION = "Duration";
      internal const string FREQUENCY = "Frequency";
      internal const string CALCULATE = "Calculate"; //boolean value
      internal const string RESULT_EXISTS = "ResultExists"; //bool value
      internal const string NUMBER = "No"; //result number
      internal const string SINGLE_RULE = "SingleRule"; //boolean value
      internal const string RAIN_SERIES = "RainSeries"; //RainSeriesID value in form of string
      internal const string REMARK = "Remark"; //remark of event
      /// <summary>
      /// There are fifteen RAIN_AMOUNT keys and fifteen RECURRENCE_INTERVAL keys with the same
      /// numeric suffixes: 5, 10, 15, 20, 30, 45, 60, 90, 120, 180, 240, 360, 480, 720 and 1440.
      /// The suffix joins a pair; for example, RAIN_AMOUNT_60 is "RainAmount60" and
      /// RECURRENCE_INTERVAL_60 is "RecurrenceInterval60". Adding a new suffix needs both keys.
      /// </summary>
      internal const string RAIN_AMOUNT_5 = "RainAmount5";
      internal const string RAIN_AMOUNT_10 = "RainAmount10";
      internal const string RAIN_AMOUNT_15 = "RainAmount15";
      internal const string RAIN_AMOUNT_20 = "RainAmount20";
      internal const string RAIN_AMOUNT_30 = "RainAmount30";
      internal const string RAIN_AMOUNT_45 = "RainAmount45";
      internal const string RAIN_AMOUNT_60 = "RainAmount60";
      internal const string RAIN_AMOUNT_90 = "RainAmount90";
      internal const string RAIN_AMOUNT_120 = "RainAmount120";
      internal const string RAIN_AMOUNT_180 = "RainAmount180";
      internal const string RAIN_AMOUNT_240 = "RainAmount240";
      internal const string RAIN_AMOUNT_360 = "RainAmount360";
      internal const string RAIN_AMOUNT_480 = "RainAmount480";
      internal const string RAIN_AMOUNT_720 = "RainAmount720";
      internal const string RAIN_AMOUNT_1440 = "RainAmount1440";
      internal const string RECURRENCE_INTERVAL_5 = "RecurrenceInterval5";
      internal const string RECURRENCE_INTERVAL_10 = "RecurrenceInterval10";
      internal const string RECURRENCE_INTERVAL_15 = "RecurrenceInterval15";
      internal const string RECURRENCE_INTERVAL_20 = "RecurrenceInterval20";
      internal const string RECURRENCE_INTERVAL_30 = "RecurrenceInterval30";
      internal const string RECURRENCE_INTERVAL_45 = "RecurrenceInterval45";
      internal const string RECURRENCE_INTERVAL_60 = "RecurrenceInterval60";
      internal const string RECURRENCE_INTERVAL_90 = "RecurrenceInterval90";
      internal const string RECURRENCE_INTERVAL_120 = "RecurrenceInterval120";
      internal const string RECURRENCE_INTERVAL_180 = "RecurrenceInterval180";
      internal const string RECURRENCE_INTERVAL_240 = "RecurrenceInterval240";
      internal const string RECURRENCE_INTERVAL_360 = "RecurrenceInterval360";
      internal const string RECURRENCE_INTERVAL_480 = "RecurrenceInterval480";
      internal const string RECURRENCE_INTERVAL_720 = "RecurrenceInterval720";
      internal const string RECURRENCE_INTERVAL_1440 = "RecurrenceInterval1440";

      private LangzeitEvent() { }
    }

    /// <summary>
    /// PIPES stores "Pipes", the same text as the class name Pipes but not its ELEMENT_NAME, which
    /// is inherited from StructureConstants.Pipes.
    /// </summary>
    internal abstract class DesignParameterSets
    {
      public const string ELEMENT_NAME = "DesignParameterSets";

      internal const string NAME = "Name";
      internal const string USER_NAME = "UserName";
      internal const string REMARK = "Remark";
      internal const string REMARK1 = "Remark1";
      internal const string REMARK2 = "Remark2";
      internal const string RESULTS_FILE = "ResultsFile"; //boolean value
      internal const string STANDARD_CS = "StandardCS"; //boolean value
      internal const string PROFILE_LIST = "ProfileList";
      internal const string PIPES = "Pipes";

      private DesignParameterSets() { }
    }

    /// <summary>
    /// ERROSION_RATE stores "ErrosionRate" with a double r, while RunoffPollutants.EROSION_RATE
    /// stores "ErosionRate". They are different keys, not one key under two names.
    /// </summary>
    internal abstract class Pollutants
    {
      public const string ELEMENT_NAME = "Pollutants";

      internal const string NAME = "Name";
      internal const string REMARK = "Remark";
      internal const string RAIN_WATER_CONCENTRATION = "RainWaterConcentration";
      internal const string DRY_WEATHER_CONCENTRATION = "DryWeatherConcentration";
      internal const string GROUNDWATER_CONCENTRATION = "GroundwaterConcentration";
      internal const string DECAY_FACTOR = "DecayFactor";
      internal const string POTENTIAL_POLLUTION_LOAD_START = "PotentialPollutionLoadStart";
      internal const string POTENTIAL_POLLUTION_LOAD_MAX = "PotentialPollutionLoadMax";
      internal const string ACCUMULATION_RATE = "AccumulationRate";
      internal const string ERROSION_RATE = "ErrosionRate";

      private Pollutants() { }
    }

    /// <summary>
    /// The three CONCENTRATION_RAIN_CAT keys differ only in their final digit, 1 to 3. POLLUTANT_ID
    /// "PollutantId" has the same value as in PointSourcePollutants, SewageTreatment and
    /// SubcatchmentPollutants.
    /// </summary>
    internal abstract class RunoffPollutants
    {
      public const string ELEMENT_NAME = "RunoffPollutants";

      internal const string NAME = "Name";
      internal const string REMARK = "Remark";
      internal const string POLLUTANT_ID = "PollutantId";
      internal const string RUNOFF_PARAM_ID = "RunoffParamId";
      internal const string MODE = "Mode"; //string value
      internal const string CONCENTRATION_RAIN = "ConcentrationRain";
      internal const string CONCENTRATION_RAIN_CAT1 = "ConcentrationRainCat1";
      internal const string CONCENTRATION_RAIN_CAT2 = "ConcentrationRainCat2";
      internal const string CONCENTRATION_RAIN_CAT3 = "ConcentrationRainCat3";
      internal const string POLLUTANT_EROSION = "PollutantErosion";
      internal const string POLLUTION_POTENTIAL_MAX = "PollutionPotentialMax";
      internal const string POLLUTION_POTENTIAL_START = "PollutionPotentialStart";
      internal const string ACCUMULATION_RATE = "AccumulationRate";
      internal const string EROSION_RATE = "ErosionRate";
      internal const string CONCENTRATION_DRY = "ConcentrationDry";

      private RunoffPollutants() { }
    }

    /// <summary>
    /// Its SUBCATCHMENT_ID "SubcatchmentId" sits where PointSourcePollutants has POINT_SOURCE_ID.
    /// All other keys have the same values in both groups.
    /// </summary>
    internal abstract class SubcatchmentPollutants
    {
      public const string ELEMENT_NAME = "SubcatchmentPollutants";

      public const string NAME = "Name";
      public const string COMMENT = "Comment";
      public const string POLLUTANT_ID = "PollutantId";
      public const string SUBCATCHMENT_ID = "SubcatchmentId";
      public const string CONCENTRATION = "Concentration";
      public const string TIME_PATTERN_ID = "TimePatternId";

      private SubcatchmentPollutants() { }
    }

    /// <summary>
    /// NAME is "EvaporationID". ExtranParameterSets.EVAPORATION and HystemParameterSets.EVAPORATION
    /// store "Evaporation", the same text as this ELEMENT_NAME.
    /// </summary>
    internal abstract class Evaporation
    {
      public const string ELEMENT_NAME = "Evaporation";

      public const string EVAPORATION_FROM_RAIN = "EvaporationFromRain"; //boolean value
      public const string EVAPORATION_HEIGHT = "EvaporationHeight"; 
      public const string NAME = "EvaporationID";
      public const string REMARK = "Remark";
      public const string TIME_PATTERN_ID = "TimePatternId";

      private Evaporation() { }
    }

    internal abstract class ZebevParameterSets
    {
      public const string ELEMENT_NAME = "ZebevParameterSets";

      internal const string ZEBEV_PARAM_ID = "Name"; //id not found in newer databases
      internal const string REMARK = "Remark";
      internal const string SERIES_SIM_OUTPUT_FILE = "SeriesSimOutputFile"; //boolean value
      internal const string RAIN_INTENSITY = "RainIntensity";
      internal const string DESIGN_FREQUENCY = "DesignFrequency";
      internal const string MIN_RAIN_DURATION = "MinRainDuration";
      internal const string REDUCTION = "Reduction";
      internal const string EQUATION18 = "Equation18"; //boolean value
      internal const string NEW_DESIGN = "NewDesign"; //boolean value
      internal const string MIN_DIAMETER = "MinDiameter";
      internal const string DEGREE_OF_FILLING = "DegreeOfFilling";
      internal const string STANDARD_CS = "StandardCS"; //boolean value
      internal const string ORIENTATION = "Orientation";
      internal const string KOSTRA_DATA_SET = "KostraDataSet";
      internal const string KOSTRA = "Kostra";
      /// <summary>
      /// Six RAIN_HEIGHT keys pair durations 15, 60 and 720 with second numbers 1 and 100, as in
      /// "RainHeight_15_100". Unlike most keys, these values keep their underscores. Their
      /// declaration order has no effect on their values.
      /// </summary>
      internal const string RAIN_HEIGHT_15_1 = "RainHeight_15_1";
      internal const string RAIN_HEIGHT_15_100 = "RainHeight_15_100";
      internal const string RAIN_HEIGHT_720_1 = "RainHeight_720_1";
      internal const string RAIN_HEIGHT_60_100 = "RainHeight_60_100";
      internal const string RAIN_HEIGHT_720_100 = "RainHeight_720_100";
      internal const string RAIN_HEIGHT_60_1 = "RainHeight_60_1";
      internal const string MIN_RUNOFF_COEFFICIENT_END = "MinRunoffCoefficientEnd";
      internal const string PERC_SEALED = "PercSealed";
      internal const string SEWER_TYPE = "SewerType";
      internal const string DIAMETER_CIRCLE = "DiameterCircle"; //probably old
      internal const string FOOT_DIAMETER = "FootDiameter";
      internal const string EGG_DIAMETER = "EggDiameter";
      internal const string CROSS_SECTION_LIST_ID = "CrossSectionListId";
      internal const string SCREEN_OUTPUT = "ScreenOutput"; //boolean value
      internal const string RESULTS_FILE = "ResultsFile"; //boolean value
      internal const string CHANNEL_NETWORK_FILE = "ChannelNetworkFile"; //boolean value
      internal const string USER_NAME = "UserName";
      internal const string REMARK1 = "Remark1";
      internal const string REMARK2 = "Remark2";
      internal const string SIMULATION_START = "SimulationStart";
      internal const string SIMULATION_END = "SimulationEnd";
      internal const string GROUP = "Group";

      private ZebevParameterSets() { }
    }

    /// <summary>
    /// Most keys store shortened forms such as "NumberPipeConn" or "LossSewerConn" rather than
    /// their full member names. Match on the values when mapping fields.
    /// </summary>
    internal abstract class PipeLosses
    {
      public const string ELEMENT_NAME = "PipeLosses";

      internal const string NAME = "Name";
      internal const string FACTOR_FULL = "FactorFull";
      internal const string LENGTH_SINGLE_PIPE = "LengthSinglePipe";
      internal const string NUMBER_SINGLE_PIPE = "NumberSinglePipe";
      internal const string LOSS_SINGLE_PIPE = "LossSinglePipe";
      internal const string NUMBER_PIPE_CONNECTIONS = "NumberPipeConn";
      internal const string LOSS_PIPE_CONNECTIONS = "LossPipeConn";
      internal const string DIAMETER_SEWER_CONNECTIONS = "DiameterSewerConn";
      internal const string LOSS_SEWER_CONNECTIONS = "LossSewerConn";
      internal const string NUMBER_SEWER_CONNECTIONS = "NumberSewerConn";
      internal const string DIAMETER_STREET_INLET = "DiameterStreetInlet";
      internal const string NUMBER_STREET_INLET = "NumberStreetInlet";
      internal const string LOSS_STREET_INLET = "LossStreetInlet";
      internal const string LOSS_PIPE = "LossPipe";
      internal const string NORMAL_MANHOLE = "NormalManhole";
      internal const string ANGLE_MANHOLE = "AngleManhole";
      internal const string LOSS_MANHOLE = "LossManhole";
      internal const string SUM_ROUGHNESS = "SumRoughness";
      internal const string ROUGHNESS_OLD = "RoughnessOld";
      internal const string ROUGHNESS_PIPE = "RoughnessPipe";

      //Hydraulischer Entwurf
      internal const string ID = "ID";
      internal const string LOSS_JUNCTION_STRUCTURE = "LossJunctionStructure";
      internal const string JUNCTION_STRUCTURE = "JunctionStructure";

      private PipeLosses() { }
    }

    /// <summary>
    /// An internal class with mostly public constants. DRY_WEATHER_FLOW_PATTERN_ID and REMARK are
    /// declared internal, but the class already limits every member to this assembly.
    /// </summary>
    internal abstract class Subcatchments
    {
      public const string ELEMENT_NAME = "Subcatchments";

      public const string NAME = "Name";
      public const string POPULATION_DENSITY = "PopulationDensity";
      public const string WATER_CONSUMPTION = "WaterConsumption";
      /// <summary>
      /// AVG_HOURLY_USAGE stores "AverageHourlyUsage", while PointFlowSource.AVERAGE_HOURLY_USE
      /// stores "AverageHourlyUse". These are different keys.
      /// </summary>
      public const string AVG_HOURLY_USAGE = "AverageHourlyUsage"; //average hourly usage of water (water consumption)
      public const string INFILTRATION_WATER = "InfiltrationWater";
      internal const string DRY_WEATHER_FLOW_PATTERN_ID = "DryWeatherFlowPatternId";
      internal const string REMARK = "Remark";

      private Subcatchments() { }
    }

    /// <summary>
    /// Base group for SpecialCrossSections, OriginalCrossSections and OpenWaterChannels, each of
    /// which inherits these seven keys. It declares no constructor, so the implicit protected one
    /// permits derivation; CrossSections itself carries no ELEMENT_NAME.
    /// </summary>
    internal abstract class CrossSections
    {
      internal const string CROSS_SECTION_ID = "CrossSectionId";
      internal const string CLOSED = "Closed";
      internal const string STANDARDIZED = "Standardized";
      internal const string HEIGHT = "Height";
      internal const string SHORT_DESCRIPTION = "ShortDescription"; //Normprofil | Sonderprofil | Gewaessergerinne | ConduitCrossSectionName
      internal const string LONG_DESCRIPTION = "LongDescription";
      internal const string REMARK = "Remark";
    }

    internal abstract class SpecialCrossSections : CrossSections
    {
      public const string ELEMENT_NAME = "SpecialCrossSection";

      public const string WIDTH = "Width";

      private SpecialCrossSections() { }
    }

    /// <summary>
    /// Cross sections given by a point table; one field tells whether the profile is open.
    /// </summary>
    internal abstract class OriginalCrossSections : CrossSections
    {
      public const string ELEMENT_NAME = "OriginalCrossSection";

      /// <summary>
      /// OriginalCrossSections thus offers both this "Opened" key and the inherited "Closed" key
      /// from CrossSections.
      /// </summary>
      internal const string OPENED = "Opened";

      private OriginalCrossSections() { }
    }

    internal abstract class OpenWaterChannels : CrossSections
    {
      public const string ELEMENT_NAME = "OpenWaterChannel"; //Offenes Gewässer

      internal const string WIDTH = "Width";
      internal const string LEFT_BANK = "LeftBank";
      internal const string RIGHT_BANK = "RightBank";
      /// <summary>
      /// Each of N_LEFT, N_RIGHT and N_CHANNEL has a matching _DISPLAY key, "NLeftDisplay" and so
      /// on, which is a separate field with its own value.
      /// </summary>
      internal const string N_LEFT = "NLeft";
      internal const string N_RIGHT = "NRight";
      internal const string N_CHANNEL = "NChannel";
      internal const string ROUGHNESS_TYPE = "RoughnessType";
      internal const string N_LEFT_DISPLAY = "NLeftDisplay";
      internal const string N_RIGHT_DISPLAY = "NRightDisplay";
      internal const string N_CHANNEL_DISPLAY = "NChannelDisplay";

      private OpenWaterChannels() { }
    }

    internal abstract class FlowPatterns
    {
      public const string ELEMENT_NAME = "FlowPatterns";

      /// <summary>
      /// The value "TimePatternID" ends in capital ID. The TIME_PATTERN_ID keys of other groups and
      /// FlowPatternsDependentTimeSeries.NAME store "TimePatternId", so the two forms differ under
      /// a case-sensitive match.
      /// </summary>
      internal const string NAME = "TimePatternID";
      internal const string REMARK = "Remark";

      private FlowPatterns() { }
    }

    internal abstract class FlowPatternsDependentTimeSeries
    {
      public const string ELEMENT_NAME = "DryWeatherFlowTabularData";

      internal const string NAME = "TimePatternId";
      internal const string TYPE = "Type";
      internal const string ENABLED = "Enabled";

      private FlowPatternsDependentTimeSeries() { }
    }

    internal abstract class Rules
    {
      public const string ELEMENT_NAME = "Rules";

      internal const string NAME = "RuleID";
      internal const string REMARK = "Remark";
      internal const string PRIORITY = "Priority";
      internal const string CONTENT = "Content";
      internal const string ACTIVE = "Active";

      private Rules() { }
    }

    /// <summary>
    /// ReportDiagrams and ReportCurves share IS_NODE and PARAMETER_SET with identical values. They
    /// differ in ELEMENT_NAME and in NAME, which is "ContinOutputHE7ID" here and
    /// "ContinOutputHE6ID" below.
    /// </summary>
    internal abstract class ReportDiagrams
    {
      public const string ELEMENT_NAME = "ReportDiagrams";

      internal const string NAME = "ContinOutputHE7ID";
      internal const string IS_NODE = "IsNode";
      internal const string PARAMETER_SET = "ParameterSet";

      private ReportDiagrams() { }
    }

    internal abstract class ReportCurves
    {
      public const string ELEMENT_NAME = "ReportCurves";

      internal const string NAME = "ContinOutputHE6ID";
      internal const string IS_NODE = "IsNode";
      internal const string PARAMETER_SET = "ParameterSet";

      private ReportCurves() { }
    }
    
    /// <summary>
    /// RAIN_GAUGE_ID stores "RainGaugeID" and RAINSERIES_ID stores "RainseriesID". Both are cased
    /// differently from the gauge and series keys in SiteAreas, RainSeries and the Langzeit groups.
    /// </summary>
    internal abstract class RainAssignments
    {
      public const string ELEMENT_NAME = "RainAssignments";

      internal const string REMARK = "Remark";
      internal const string RAIN_START = "RainStart";
      internal const string RAIN_END = "RainEnd";
      internal const string HYSTEM_PARAM_ID = "HystemParamID";
      internal const string RAIN_GAUGE_ID = "RainGaugeID";
      internal const string RAINSERIES_ID = "RainseriesID";
      internal const string PRE_RAIN = "PreRain"; //boolean value

      private RainAssignments() { }
    }

    /// <summary>
    /// NAME is "CSListID", while ZebevParameterSets refers to a list through "CrossSectionListId".
    /// </summary>
    internal abstract class CrossSectionLists
    {
      public const string ELEMENT_NAME = "CrossSectionLists";

      internal const string NAME = "CSListID";
      internal const string COMMENT = "Comment";
      internal const string DIAMETER_EGG = "DiameterEgg"; //not used anymore (11.03.2019)
      internal const string DIAMETER_CIRCULAR = "DiameterCircular";
      internal const string DIAMETER_HORSESHOE = "DiameterHorseshoe"; //not used anymore (11.03.2019)

      private CrossSectionLists() { }
    }

    /// <summary>
    /// Extends StructureConstants.TimeSeries. Its identifier key is "CurveID", not a name built
    /// from the class name.
    /// </summary>
    internal abstract class TimeSeries : StructureConstants.TimeSeries
    {
      public const string TIME_SERIES_ID = "CurveID";
      public const string TYPE = "Type"; //rainseries and other times series types
      public const string DESCRIPTION = "Description";

      private TimeSeries() { }
    }

    /// <summary>
    /// Uses the same "GroupId" key string as Groups and MetaGroupAssignments. Each is a separate
    /// constant, so renaming the value in one group alone makes the three differ.
    /// </summary>
    internal abstract class GroupFeatures
    {
      public const string ELEMENT_NAME = "GroupFeatures";

      internal const string GROUP_ID = "GroupId";
      internal const string ITEM_ID = "ElementId";
      internal const string ITEM_DATASET_NAME = "ElementType";
    }

    internal abstract class Groups
    {
      public const string ELEMENT_NAME = "Groups";

      internal const string GROUP_ID = "GroupId";
      internal const string REMARK = "Remark";
    }

    /// <summary>
    /// Holds two keys: "MetaGroupId", matching MetaGroups.META_GROUP_ID, and "GroupId", matching
    /// Groups.GROUP_ID.
    /// </summary>
    internal abstract class MetaGroupAssignments
    {
      public const string ELEMENT_NAME = "MetaGroupAssignments";

      internal const string META_GROUP_ID = "MetaGroupId";
      internal const string GROUP_ID = "GroupId";
    }

    internal abstract class MetaGroups
    {
      public const string ELEMENT_NAME = "MetaGroups";

      internal const string META_GROUP_ID = "MetaGroupId";
      internal const string REMARK = "Remark";
    }

    /// <summary>
    /// Derives from EventBalanceElement, so besides the German-named keys declared here it exposes
    /// the seven event keys such as "FromManholeID". STRASSE stores "Strasse", not "Street".
    /// </summary>
    internal abstract class Bauwerke : EventBalanceElement
    {
      public const string ELEMENT_NAME = "Bauwerk";

      public const string NAME = "Name";
      public const string KOMMENTAR = "Kommentar";
      public const string X = "X";
      public const string Y = "Y";
      public const string STRASSE = "Strasse";
      public const string ENTLASTUNGSBAUWERK = "Entlastungsbauwerk";
      public const string ART_DWA_A116 = "ArtDWAA166";
      public const string VOLUMEN_BAUWERK = "VolumenBauwerk";
      public const string VOLUMEN_KANALNETZ = "VolumenKanalnetz";
      public const string FLIESSZEIT_EINZUGSGEBIET = "FliesszeitEinzugsgebiet";
      public const string EINZUGSGEBIET = "Einzugsgebiet";
      public const string KONZENTRATION_TW_ABFLUSS = "Konzentration_Trockenwetterabfluss";
      public const string ERFORDERLICHES_GESAMTVOL = "ErforderlichesGesamtvolumen";
      public const string MISCHWASSERABFLUSS_KLAERANLAGE = "MischwasserabflussZuKlaeranl";
      public const string HAT_REALE_GEOMETRIE = "HatRealeGeometrie";
      public const string FLAECHE_RW_BEFESTIGT = "FlaecheRWBefestigt";
      public const string FLAECHE_RW_UNBEFESTIGT = "FlaecheRWUnbefestigt";
      public const string FLAECHE_RW= "FlaecheRW";
      public const string TW_EINZUGSGEBIET = "TWEinzugsgebiet";
      public const string QT_SIEDLUNGSTYP = "QtSiedlungstyp";
      public const string QT_EINZELEINLEITER = "QtEinzeleinleiter";
      public const string QT_GESAMT = "QtGesamt";
      public const string EINWOHNERZAHL = "Einwohnerzahl";
    }

    /// <summary>
    /// BauwerkKante, BauwerkKnoten and BauwerkVorgaengerNachfolger each declare their own
    /// BAUWERK_ID with the value "BauwerkId". The first two also share BILANZ, "Bilanz".
    /// </summary>
    internal abstract class BauwerkKante
    {
      public const string ELEMENT_NAME = "BauwerkKante";

      public const string BAUWERK_ID = "BauwerkId";
      public const string KANTE_ID = "KanteId";
      public const string BILANZ = "Bilanz";
      public const string KATEGORIE = "Kategorie";
    }

    internal abstract class BauwerkKnoten
    {
      public const string ELEMENT_NAME = "BauwerkKnoten";

      public const string BAUWERK_ID = "BauwerkId";
      public const string KNOTEN_ID = "KnotenId";
      public const string BILANZ = "Bilanz";
    }

    internal abstract class BauwerkVorgaengerNachfolger
    {
      public const string ELEMENT_NAME = "BauwerkVorgaengerNachfolger";

      public const string BAUWERK_ID = "BauwerkId";
      public const string VORGAENGER_NACHFOLGER_ID = "VorgaengerNachfolgerId";
      public const string FLIESSZEIT = "Fliesszeit";
    }

    /// <summary>
    /// The ELEMENT_NAME "WaveFiles" is also the value of ExtranParameterSets.WAVE_FILES. EXTRAN_ID
    /// here is "ExtranId", unlike the "Extran" used by OtterKoenigerParameterSet.
    /// </summary>
    internal abstract class WaveFiles
    {
      public const string ELEMENT_NAME = "WaveFiles";

      internal const string EXTRAN_ID = "ExtranId";
      internal const string FILE_PATH = "FilePath";
    }

    /// <summary>
    /// Adds one key, "IsLoaded", to the inherited StructureConstants.ResultManager group.
    /// </summary>
    internal abstract class ResultManager : StructureConstants.ResultManager
    {
      public const string IS_LOADED = "IsLoaded";
    }

    /// <summary>
    /// Extends StructureConstants.ManholeResults. Keys with the LZ_ member prefix store values
    /// starting with "Lz". LZ_MAX_OVERFLOW_VOLUME and LZ_AVERAGE_OVERFLOW_VOLUME drop the word
    /// Volume from their values.
    /// </summary>
    internal abstract class ManholeResults : StructureConstants.ManholeResults
    {
      public const string MAX_WATER_LEVEL = "MaxWaterLevel";
      public const string RELATIVE_MAX_WATER_LEVEL_BOTTOM = "RelativeMaxWaterLevelBottom";
      public const string RELATIVE_MAX_WATER_LEVEL_TOP = "RelativeMaxWaterLevelTop";

      public const string MAX_OVERFLOW = "MaxOverflow";
      public const string OVERFLOW_END = "OverflowEnd";
      public const string OVERFLOW_DURATION = "OverflowDuration";
      public const string FILLING_DURATION = "FillingDuration";

      public const string RELATIVE_MAX_WATER_LEVEL_SURFACE = "RelativeMaxWaterLevelSurface";

      public const string RUNOFF_OUTFALL = "RunoffOutfall";
      /// <summary>
      /// RUNOFF_2D_DIRECT and INLFOW_2D_DIRECT below are declared again in InletResults with the
      /// same values. The two pairs are independent constants.
      /// </summary>
      public const string RUNOFF_2D = "Runoff2D";
      public const string INLFOW_2D = "Inflow2D";
      public const string RUNOFF_2D_DIRECT = "Runoff2DDirect";
      public const string INLFOW_2D_DIRECT = "Inflow2DDirect";
      public const string RUNOFF_2D_NET_MAX = "Runoff2DNetMax";
      public const string RUNOFF_2D_NET_MIN = "Runoff2DNetMin";

      public const string LZ_FILLING_FREQUENCY = "LzFillingFrequency"; //Einstauhaeufigkeit
      public const string LZ_OVERFLOW_FREQUENCY = "LzOverflowFrequency"; //Ueberstauhaeufigkeit
      public const string LZ_FLOODING_FREQUENCY = "LzFloodingFrequency"; //Ueberflutungshaeufigkeit

      public const string LZ_STATE_CLASS_OVERFLOW = "LzStateClassOverflow";
      public const string LZ_STATE_CLASS_FLOODING = "LzStateClassFlooding";
      public const string LZ_ALLOWED_OVERFLOW_FREQUENCY = "LzAllowedOverflowFrequency";
      public const string LZ_EXCEEDING = "LzExceeding";

      public const string DRY_WATER_LEVEL = "DryWaterLevel";
      public const string RELATIVE_DRY_WATER_LEVEL_BOTTOM = "DryWaterLevelBottom";

      public const string LZ_OVERFLOW_COUNT = "LzOverflowCount";
      public const string LZ_EXCEEDING_ALLOWED_OVERFLOW_COUNT = "LzExceedingAllowedOverflowCount";
      public const string LZ_MAX_OVERFLOW_VOLUME = "LzMaxOverflow";
      public const string LZ_AVERAGE_OVERFLOW_VOLUME = "LzAverageOverflow";
    }

    /// <summary>
    /// Extends StructureConstants.PipeResults. Member names with _BELOW_SURFACE store values ending
    /// in "BelowTop", so search by the value.
    /// </summary>
    internal abstract class PipeResults : StructureConstants.PipeResults
    {
      public const string TYPE = "Type";
      public const string MAX_FLOW = "MaxFlow";
      public const string MAX_VELOCITY = "MaxVelocity";

      public const string DRY_WEATHER_FLOW = "DryWeatherFlow";
      public const string DRY_WEATHER_VELOCITY = "DryWeatherWaterLevel";

      public const string DRY_WEATHER_FROM_MANHOLE_WATER_LEVEL = "DryWeatherFromManholeWaterLevel";
      public const string DRY_WEATHER_TO_MANHOLE_WATER_LEVEL = "DryWeatherToManholeWaterLevel";

      public const string FROM_MANHOLE_MAX_WATER_LEVEL = "FromManholeMaxWaterLevel";
      public const string TO_MANHOLE_MAX_WATER_LEVEL = "ToManholeMaxWaterLevel";

      public const string FLOW_RATE_AT_FILLING_RATE = "FlowRateAtMaxFillingRate";
      public const string VELOCITY_AT_MAX_FILLING_RATE = "VelocityAtMaxFillingRate";
      public const string STATUS = "Status";

      public const string FROM_MANHOLE_MAX_WATER_LEVEL_ABOVE_BOTTOM = "FromManholeMaxWaterLevelAboveBottom";
      public const string TO_MANHOLE_MAX_WATER_LEVEL_ABOVE_BOTTOM = "ToManholeMaxWaterLevelAboveBottom";
      public const string FROM_MANHOLE_MAX_WATER_LEVEL_BELOW_SURFACE = "FromManholeMaxWaterLevelBelowTop";
      public const string TO_MANHOLE_MAX_WATER_LEVEL_BELOW_SURFACE = "ToManholeMaxWaterLevelBelowTop";

      public const string Q_MAX_BY_Q_FULL = "QmaxByQfull";
      public const string Q_DRY_BY_Q_FULL = "QdryByQfull";
      public const string LOWER_CAPACITY_UTILIZATION = "LowerCapacityUtilization";
      public const string UPPER_CAPACITY_UTILIZATION = "UpperCapacityUtilization";

      public const string STABILITY_INDEX = "StabilityIndex";
      public const string FROUDE_NUMBER = "FroudeNumber";
      public const string TIME_WITH_SEDIMENTATION_PERCENT = "TimeWithSedimentationPercent";

      public const string RUNOFF_VOLUME_AT_END = "RunoffVolumeAtEnd";
    }

    /// <summary>
    /// Public and closed to nothing: it has no private constructor and no base class. All four of
    /// its keys can be seen from other assemblies.
    /// </summary>
    public abstract class InletResults
    {
      public const string ELEMENT_NAME = "ResultsInlet";

      public const string INLET_ID = "InletID";
      public const string RUNOFF_2D_DIRECT = "Runoff2DDirect";
      public const string INLFOW_2D_DIRECT = "Inflow2DDirect";
    }

    /// <summary>
    /// The ELEMENT_NAME is English, but the result keys store German strings such as "Versickerung"
    /// and "Zufluss". Search by value, not by member name.
    /// </summary>
    internal abstract class StormwaterTreatmentResults
    {
      public const string ELEMENT_NAME = "ResultsStormwaterTreatment";

      public const string NAME = "Name";
      public const string SURFACE_RUNOFF = "AbflussOberflaeche";
      public const string INFILTRATION = "Versickerung";
      public const string RESIDUAL_VOLUME = "Restvolumen";
      public const string MAX_VOLUME = "MaxVolumen";
      public const string SEWER_RUNOFF = "AbflussKanal";
      public const string INFLOW = "Zufluss";
    }

    /// <summary>
    /// Declares nothing of its own. Every key it offers is inherited from StructureConstants.Info,
    /// under the name InfoPoints.
    /// </summary>
    internal abstract class InfoPoints : StructureConstants.Info
    {

    }

    /// <summary>
    /// Extends StructureConstants.LongitudinalSections. Four sets, RL1 to RL4, each carry Path,
    /// GLType and ImSchriftband keys whose values equal their mixed-case member names.
    /// </summary>
    internal abstract class LongitudinalSections : StructureConstants.LongitudinalSections
    {
      public const string REMARK = "Remark";
      public const string BACKGROUND_END = "BackgroundEnd";
      public const string SHOW_CONNECTED_PIPES = "ShowConnectedPipes";
      public const string SHOW_CROSSING_PIPES = "ShowCrossingPipes";
      public const string SHOW_PROFILE_LEGEND = "ShowProfileLegend";
      public const string SHOW_SIMULATION_LEGEND = "ShowSimulationLegend";
      public const string CONNECT_MANHOLE_TOP_LEVELS = "ConnectManholeTopLevels";
      public const string CONNECT_MANHOLE_SURFACE_LEVELS = "ConnectManholeSurfaceLevels";
      public const string USE_SIMULATION_MAXIMUM = "UseSimulationMaximum";
      public const string REFERENCE_HEIGHT = "RefHeight";
      public const string SHOW_REFERENCE_HEIGHT = "ShowRefHeight";
      /// <summary>
      /// These members use mixed case instead of the upper case used elsewhere. Callers must write
      /// the names exactly as declared, since C# identifiers are case-sensitive.
      /// </summary>
      public const string HgLsBasis = "HgLsBasis";
      public const string HgLsInStranglaenge = "HgLsInStranglaenge";
      public const string RL1Path = "RL1Path";
      public const string RL1GLType = "RL1GLType";
      public const string RL1ImSchriftband = "RL1ImSchriftband";
      public const string RL2Path = "RL2Path";
      public const string RL2GLType = "RL2GLType";
      public const string RL2ImSchriftband = "RL2ImSchriftband";
      public const string RL3Path = "RL3Path";
      public const string RL3GLType = "RL3GLType";
      public const string RL3ImSchriftband = "RL3ImSchriftband";
      public const string RL4Path = "RL4Path";
      public const string RL4GLType = "RL4GLType";
      public const string RL4ImSchriftband = "RL4ImSchriftband";
    }

    /// <summary>
    /// Every member name here equals its value. The RL colour and line type keys add an RLTW entry
    /// beside RL1 to RL4, which LongitudinalSections does not have.
    /// </summary>
    internal abstract class LongitudinalSectionConfiguration
    {
      public const string ELEMENT_NAME = "LongitudinalSectionConfiguration";

      public const string Name = "Name";
      public const string SchriftbandEintraege = "SchriftbandEintraege";
      public const string SchriftbandLangeBez = "SchriftbandLangeBez";
      public const string LegendNurVerwProfile = "LegendNurVerwProfile";
      public const string SchraffFarbeProfilRGB = "SchraffFarbeProfilRGB";
      public const string SchraffFarbeProfilIdx = "SchraffFarbeProfilIdx";
      public const string SchraffFarbeGLRGB = "SchraffFarbeGLRGB";
      public const string SchraffFarbeGLIdx = "SchraffFarbeGLIdx";
      public const string SchraffFarbeSchriftRGB = "SchraffFarbeSchriftRGB";
      public const string SchraffFarbeSchriftIdx = "SchraffFarbeSchriftIdx";
      public const string ZeichneAnschlusskr = "ZeichneAnschlusskr";
      public const string Hoehenfaktor = "Hoehenfaktor";
      public const string Texthoehe = "Texthoehe";
      public const string TextbreitenFaktor = "TextbreitenFaktor";
      public const string KurzeWasserstMarken = "KurzeWasserstMarken";
      public const string UseRohrSimLaenge = "UseRohrSimLaenge";
      public const string UseDEM = "UseDEM";
      public const string ShowAnschlSohle = "ShowAnschlSohle";
      public const string ShowAnschlProfil = "ShowAnschlProfil";
      public const string ShowAnschlDurchm = "ShowAnschlDurchm";
      public const string AnschlFaktor = "AnschlFaktor";
      public const string DefaultLaengeSBW = "DefaultLaengeSBW";
      public const string LaengeTextVersteckt = "LaengeTextVersteckt";
      public const string Schriftart = "Schriftart";
      public const string SchraffSchriftband = "SchraffSchriftband";
      public const string SchraffGL = "SchraffGL";
      public const string SchraffProfil = "SchraffProfil";
      public const string SchraffWasserstandUseGLColor = "SchraffWasserstandUseGLColor";
      public const string SchraffProfilUseElemColor = "SchraffProfilUseElemColor";
      public const string SchraffSchriftbandAlphaPcnt = "SchraffSchriftbandAlphaPcnt";
      public const string SchraffGLAlphaPcnt = "SchraffGLAlphaPcnt";
      public const string SchraffProfilAlphaPcnt = "SchraffProfilAlphaPcnt";
      public const string SchraffGLPattern = "SchraffGLPattern";
      public const string SchraffProfilPattern = "SchraffProfilPattern";
      public const string RL1Farbe = "RL1Farbe";
      public const string RL2Farbe = "RL2Farbe";
      public const string RL3Farbe = "RL3Farbe";
      public const string RL4Farbe = "RL4Farbe";
      public const string RLTWFarbe = "RLTWFarbe";
      public const string RL1LineType = "RL1LineType";
      public const string RL2LineType = "RL2LineType";
      public const string RL3LineType = "RL3LineType";
      public const string RL4LineType = "RL4LineType";
      public const string RLTWLineType = "RLTWLineType";
    }

    /// <summary>
    /// Field keys are German strings, e.g. "Zulaessige_Ueberstauhaeufigkeit", while the member
    /// names are partly English (NAME, COMMENT, TYPE).
    /// </summary>
    internal abstract class RiskClass
    {
      public const string ELEMENT_NAME = "Risikoklasse";

      public const string NAME = "Name";
      public const string COMMENT = "Kommentar";
      public const string AUSWIRKUNG = "Auswirkung";
      public const string ORT = "Ort";
      public const string ZUL_UEBERSTAU_HAEUF = "Zulaessige_Ueberstauhaeufigkeit";
      public const string ZUL_UEBERFLUT_HAEUF = "Zulaessige_Ueberflutungshaeufigkeit";
      public const string TYPE = "Typ";
    }
    
    public abstract class ModelGeneratorParameterSet
    {
      public const string ELEMENT_NAME = "ModelGeneratorParameters";

      internal const string NAME = "ModelGeneratorParametersetID";
      internal const string COMMENT = "Comment";
      internal const string MODEL_OUTPUT_NAME = "ModelOutputName";
      internal const string ELEVATION_DATA_DIRECTORY = "ElevationDataDirectory";
      /// <summary>
      /// The member says SUPERBIN_SPACING, but the stored key is "Resolution".
      /// </summary>
      internal const string SUPERBIN_SPACING = "Resolution";
      internal const string GENERALIZATION_LENGTH = "GeneralizationLength";
      internal const string GENERALIZATION_LENGTH_CURBS = "GeneralizationLengthCurbs";
      internal const string SNAP_DISTANCE_NODE_NODE = "SnapDistanceNodeNode";
      internal const string SNAP_DISTANCE_NODE_EDGE = "SnapDistanceNodeEdge";
      internal const string INTERPOLATION_SPACING = "InterpolationSpacing";
      internal const string TARGET_TRIANGLE_AREA = "TargetTriangleArea";
      internal const string SMOOTHING_LENGTH = "SmoothingLength";
      internal const string SMOOTHING_STRETCH = "SmoothingStretch";
      internal const string CURB_UNCERTAINTY = "CurbUncertainty";
      internal const string DELETE_PEAKS_VALUE = "DeletePeaksValue";
      internal const string SINK_SMOOTH_DEPTH = "SinkSmoothDepth";
      internal const string RUNOFF_GENERATION_2D = "Consider2DRunoffGeneration";
      /// <summary>
      /// Several values below equal the ELEMENT_NAME of a 2D group: "Buildings" (Buildings2D),
      /// "Breaklines", "GroundtypeAreas" (GroundclassAreas), "Inlets", "Measures",
      /// "ControlSections" and "BoundaryConditions". DETAILED_ZONES stores "DetailedZones", which
      /// differs from SpecialResolutionZones.ELEMENT_NAME.
      /// </summary>
      internal const string BUILDINGS = "Buildings";
      internal const string BREAKLINES = "Breaklines";
      internal const string GROUNDTYPE_AREAS = "GroundtypeAreas";
      internal const string INLETS = "Inlets";
      internal const string MEASURES = "Measures";
      internal const string DETAILED_ZONES = "DetailedZones";
      internal const string CONTROL_SECTIONS = "ControlSections";
      internal const string BOUNDARY_CONDITIONS = "BoundaryConditions";
      internal const string BUILDINGS_AS_ELEVATION = "BuildingsAsElevation";
    }
    
    /// <summary>
    /// MODEL_DIRECTORY stores "Model2DName" and RAIN_SERIES_FILE stores "RainSeries2DName".
    /// EXTRAN_PARAMETER_SET "ExtranParameterSet" is singular, unlike
    /// ExtranParameterSets.ELEMENT_NAME.
    /// </summary>
    public abstract class Simulation2DParameterSet
    {
      public const string ELEMENT_NAME = "Simulation2DParameters";

      internal const string NAME = "Simulation2DParametersetID";
      internal const string COMMENT = "Comment";
      internal const string MODEL_DIRECTORY = "Model2DName";
      internal const string RESULT_DIRECTORY = "ResultDirectory";
      internal const string EXTRAN_PARAMETER_SET = "ExtranParameterSet";
      internal const string SIMULATION_2D_START = "Simulation2DStart";
      internal const string START_2D_LATER = "Start2DLater";
      internal const string REPORT_START = "ReportStart";
      internal const string REPORT_END = "ReportEnd";
      internal const string OUTPUT_TIMESTEPS_ACTIVE = "OutputTimestepsActive";
      internal const string OUTPUT_TIMESTEP = "OutputTimestep";
      internal const string OUTPUT_VELOCITY = "OutputVelocity";
      internal const string OUTPUT_VELOCITY_TIMESTEPS = "OutputVelocityTimestep";
      internal const string RAIN_SERIES_FILE = "RainSeries2DName";
      internal const string MINIMUM_WATERLEVEL = "MinimumWaterlevel";
      internal const string RELATIVE_WATERLEVEL_AT_OUTLETS = "RelativeWaterlevelAtOutlets";
    }

    /// <summary>
    /// Like most 2D groups, it pairs an ELEMENT_NAME with a RISOSIM_NAME written in lower case with
    /// underscores ("boundaries"). Code that maps one to the other must use the matching constant
    /// of the same group.
    /// </summary>
    public abstract class Boundaries
    {
      public const string ELEMENT_NAME = "Boundaries";

      internal const string NAME = "BoundaryID";
      internal const string SEGMENT_CLASS = "SegmentClass";
      internal const string RISOSIM_NAME = "boundaries";
    }

    public abstract class BoundaryConditions
    {
      public const string ELEMENT_NAME = "BoundaryConditions";

      internal const string NAME = "Name";
      internal const string SEGMENT_CLASS = "SegmentClass";
      internal const string RISOSIM_NAME = "boundary_conditions";
    }

    /// <summary>
    /// Distinct from Buildings above. That group's ELEMENT_NAME is "Building", this one's is
    /// "Buildings", and its RISOSIM_NAME is "houses".
    /// </summary>
    internal abstract class Buildings2D
    {
      public const string ELEMENT_NAME = "Buildings";

      internal const string NAME = "Name";
      internal const string SEGMENT_CLASS = "SegmentClass";
      internal const string RISOSIM_NAME = "houses";
    }

    public abstract class Breaklines
    {
      public const string ELEMENT_NAME = "Breaklines";

      internal const string NAME = "Name";
      internal const string SEGMENT_CLASS = "SegmentClass";
      /// <summary>
      /// The RISOSIM_NAME of breaklines is "streets". The RISOSIM_NAME values of these groups are
      /// not derived from their ELEMENT_NAME.
      /// </summary>
      internal const string RISOSIM_NAME = "streets";
    }

    /// <summary>
    /// NAME is "MeasureID", and IS_ABSOLUTE stores "Absolute". RISOSIM_NAME pairs the element
    /// "Measures" with "fills".
    /// </summary>
    internal abstract class Measures
    {
      public const string ELEMENT_NAME = "Measures";

      internal const string NAME = "MeasureID";
      internal const string ELEVATION_CHANGE = "ElevationChange";
      internal const string IS_ABSOLUTE = "Absolute";
      internal const string RISOSIM_NAME = "fills";
    }

    internal abstract class GroundclassAreas
    {
      public const string ELEMENT_NAME = "GroundtypeAreas";

      internal const string NAME = "Name";
      internal const string GROUND_CLASS = "Groundtype";
      internal const string RISOSIM_NAME = "groundtypes";
    }

    /// <summary>
    /// LAYER_NAME stores a German string, while STRASSE stores the English "Street". The member
    /// names and values differ in language in both directions.
    /// </summary>
    public abstract class Inlets
    {
      public const string ELEMENT_NAME = "Inlets";

      internal const string LAYER_NAME = "Strassenablauf";
      internal const string NAME = "InletID";
      internal const string SURFACE_AREA = "SurfaceArea";
      internal const string Q_MAX_TO_SEWER = "QmaxToSewer";
      internal const string MANHOLE_CONNECTION = "ManholeConnection";
      internal const string STRASSE = "Street";
    }

    public abstract class SpecialResolutionZones
    {
      public const string ELEMENT_NAME = "SpecialResolutionZones";

      internal const string NAME = "ResZoneID";
      internal const string TARGET_TRIANGLE_AREA = "TargetTriangleArea";
      internal const string GENERALIZATION_DISTANCE = "GeneralizationDistance";
      internal const string INTERPOLATION_SPACING = "InterpolationSpacing";
      internal const string RISOSIM_NAME = "resolution_areas";
    }

    /// <summary>
    /// FloodingZones and TerrainSections declare no RISOSIM_NAME, unlike the other 2D groups. Code
    /// that expects one for every group gets a compile error on these two.
    /// </summary>
    public abstract class FloodingZones
    {
      public const string ELEMENT_NAME = "FloodingZones";

      internal const string NAME = "FloodingZoneID";
    }

    public abstract class ControlSections
    {
      public const string ELEMENT_NAME = "ControlSections";

      internal const string NAME = "ControlSectionID";
      internal const string RISOSIM_NAME = "control_sections";
    }

    public abstract class TerrainSections
    {
      public const string ELEMENT_NAME = "TerrainSections";

      internal const string NAME = "TerrainSectionID";
    }

    /// <summary>
    /// The ELEMENT_NAME is "Groundtypes", although the class is named Groundclasses.
    /// GroundclassAreas.GROUND_CLASS refers to "Groundtype".
    /// </summary>
    public abstract class Groundclasses
    {
      public const string ELEMENT_NAME = "Groundtypes";

      internal const string ID = "ID";
      internal const string DESCRIPTION = "Description";
      internal const string MANNING_STRICKLER_COEFFICIENT = "ManningStricklerCoefficient";
      /// <summary>
      /// An int, not a field key string, so it cannot be used where a string key is expected. It is
      /// the only numeric member in this group.
      /// </summary>
      internal const int DEFAULT_CLASS = 0;
      internal const string IS_MANNING_STRICKLER_WATERLEVEL_DEPENDENT = "IsKstWaterlevelDependent";
    }

    public abstract class SegmentClass
    {
      public const string ELEMENT_NAME = "SegmentClass";

      internal const string ID = "ID";
      internal const string DESCRIPTION = "Description";
      internal const string VALUE = "Value";
      /// <summary>
      /// Two int defaults with distinct values, 0 for OPEN and 1 for CLOSED. Code comparing against
      /// them relies on these exact numbers.
      /// </summary>
      internal const int DEFAULT_CLASS_OPEN = 0;
      internal const int DEFAULT_CLASS_CLOSED = 1;
      internal const string TYPE = "Type";
    }
  }
}
