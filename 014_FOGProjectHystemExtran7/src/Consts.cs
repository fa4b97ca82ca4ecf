namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// The various types of orifices.
    /// </summary>
    internal enum OrificeCrossSectionType : short
    {
        /// <summary>
        /// Unknown type of the cross section.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The cross section is a circle.
        /// </summary>
        Circular = 1,
        /// <summary>
        /// The cross section is a rectangle.
        /// </summary>
        Rectangular = 2,
    }
    /// <summary>
    /// The diffrent types of orifice.
    /// </summary>
    public enum OrificeType : short
    {
        /// <summary>
        /// The side orifice.
        /// </summary>
        Side = 1,
        /// <summary>
        /// The ground orifice.
        /// </summary>
        Ground = 2,
        /// <summary>
        /// The rectangular opening in the wall, which is the side orifice.
        /// </summary>
        Rectangular = Side,
    }

    /// <summary>
    /// The various outlet types.
    /// </summary>
    public enum OutletType : short
    {
        /// <summary>
        /// Free leakage outlet.
        /// </summary>
        Free = 0,
        /// <summary>
        /// Outflow secured by inlet side sump, without free surface tailwater condition.
        /// </summary>
        Normal = 1,
        /// <summary>
        /// Constant water level as outlet level (inletside sump level not used).
        /// </summary>
        ConstantWaterLevel = 2,
        /// <summary>
        /// Variable in time water level as outlet level.
        /// </summary>
        TideCurve = 3,
        /// <summary>
        /// Time series of flow or of water level (stage/discharge relation).
        /// </summary>
        TimeSeries = 4,
        /// <summary>
        /// Water level measurements.
        /// </summary>
        MeasurementData = 5,
        /// <summary>
        /// No outlet type set.
        /// </summary>
        None = -1,
    }

    /// <summary>
    /// The possible inputs for the units under roughness (standard friction law).
    /// </summary>
    public enum PipeRoughnessType : short
    {
        /// <summary>
        /// The undefined.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// The sandbcorn roughness value in mm.
        /// </summary>
        Kb = 1,

        /// <summary>
        /// The stanton value. If value is set, [kst] game value is used for calculation. Otherwise the value obtained from the
        /// path of flow cross section is used for calculation.
        /// </summary>
        Kst = 2,

        Standard = Undefined,
    }

    /// <summary>
    /// The pipe system used, to flow or runs for calculation.
    /// </summary>
    internal enum PipeSystem : short
    {
        /// <summary>
        /// The freesurfaceflow.
        /// </summary>
        FreeSurfaceFlow = 1,
        /// <summary>
        /// The flowunderpressure.
        /// </summary>
        FlowUnderPressure = 2,
        /// <summary>
        /// The FlowinOpenChannel.
        /// </summary>
        FlowInOpenChannel = 3,
    }

    /// <summary>
    /// The various planning states.
    /// </summary>
    public enum PlanningState : short
    {
        /// <summary>
        /// The unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The existing
        /// </summary>
        Existing = 1,
        /// <summary>
        /// The planned
        /// </summary>
        Planned = 2,
        /// <summary>
        /// The fictitious
        /// </summary>
        Fictitious = 3,
        /// <summary>
        /// The out of service.
        /// </summary>
        OutOfService = 4,
        /// <summary>
        /// The filled.
        /// </summary>
        Filled = 5,

        // Other names the callers use for the same values.
        InOperation = Existing,
        PlanInactive = OutOfService,
        PlanDeleted = Filled,
    }

    /// <summary>
    /// The pollutant settling effect.
    /// </summary>
    public enum PollutantSettlingEffect : short
    {
        /// <summary>
        /// The unspecified.
        /// </summary>
        Unspecified = 0,
        /// <summary>
        /// The low.
        /// </summary>
        Low = 1,
        /// <summary>
        /// The medium.
        /// </summary>
        Medium = 2,
        /// <summary>
        /// The high
        /// </summary>
        High = 3,
    }

    /// <summary>
    /// The pump type values.
    /// </summary>
    public enum PumpType : short
    {
        /// <summary>
        /// Offline control rules operating
        /// </summary>
        Offline = 1,
        /// <summary>
        /// Online control rules operating
        /// </summary>
        Online = 2,
        /// <summary>
        /// Control rules operating online with reference level
        /// </summary>
        OnlineWithReferenceLine = 3,
        /// <summary>
        /// Control rules operating online with waterlevel difference calculation
        /// </summary>
        OnlineWaterlevelDifference = 4,
        /// <summary>
        /// Ideal control online
        /// </summary>
        Ideal = 5,
    }

    /// <summary>
    /// These are the constants for the various run off concentrations
    /// </summary>
    public enum RunoffConcentrations : short
    {
        /// <summary>
        /// The direct concentration
        /// </summary>
        Direct = 1,
        /// <summary>
        /// The travel time
        /// </summary>
        TravelTime = 2,
        /// <summary>
        /// The lag time
        /// </summary>
        LagTime = 3,
        Lag = LagTime,
    }

    /// <summary>
    /// The various types of Soakaway
    /// </summary>
    internal enum SoakawayType : short
    {
        /// <summary>
        /// The infiltration basin.
        /// </summary>
        InfiltrationBasin = 0,
        /// <summary>
        /// The infiltration manhole.
        /// </summary>
        InfiltrationManhole = 1,
        /// <summary>
        /// The infiltration ditch.
        /// </summary>
        InfiltrationDitch = 2,
    }

    /// <summary>
    /// The type of Stormwater treatment.
    /// </summary>
    internal enum StormwaterTreatmentType
    {
        /// <summary>
        /// Members carry no explicit values, so they number from 0 in declaration order; inserting
        /// or reordering one shifts every later value.
        /// </summary>
        Swale,
        /// <summary>
        /// Distinct from SoakawayType.InfiltrationDitch, which is a short-backed value of 2 in a
        /// separate enum; the two are not interchangeable.
        /// </summary>
        InfiltrationDitch,
        /// <summary>
        /// Value 2 here, implicit from its position after Swale and InfiltrationDitch.
        /// </summary>
        TroughAndTrenchSystem,
        /// <summary>
        /// Value 3 here, while SoakawayType.InfiltrationBasin is 0; convert by name, never by
        /// number.
        /// </summary>
        InfiltrationBasin,
        /// <summary>
        /// Value 4, implicit.
        /// </summary>
        DischargeLimitation,
        /// <summary>
        /// Value 5, implicit.
        /// </summary>
        RetentionRoof,
        /// <summary>
        /// Value 6, the last member; appending after it keeps the existing values stable.
        /// </summary>
        UtilizationOfRainwater
    }

    /// <summary>
    /// The various tabular types.
    /// </summary>
    public enum TabularDataTypes : short
    {
        /// <summary>
        /// The basin surface
        /// </summary>
        BasinSurface = 1,
        /// <summary>
        /// The pumping curve reference line.
        /// </summary>
        PumpingCurveRefLine = 2,
        /// <summary>
        /// The pumping curve (on/off).
        /// </summary>
        PumpingCurveOnOff = 3,
        /// <summary>
        /// The throttle curve.
        /// </summary>
        ThrottleCurve = 4,
    }

    /// <summary>
    /// Not declared as short like most enums in this file, so it is backed by int; the three values
    /// are explicit, so reordering members keeps them stable.
    /// </summary>
    public enum ThiessenBoundaryRespecting
    {
        /// <summary>
        /// Option 1. Consider all boundaries as hard boundaries.
        /// The nearest area is always assigned to site. 
        /// If no hard boundary is between site and nearest area,
        /// it is assigned as neighbour area.
        /// </summary>
        RespectAll = 0,

        /// <summary>
        /// Option 2. Ignore boundaries to areas next to the site. 
        /// The nearest area not adjacent to the site is assigned to the site.
        /// If more two areas are next to the site,
        /// the one with the shortest junction distance to site is ignored only.
        /// </summary>
        IgnoreAdjacent = 1,

        /// <summary>
        /// Option 3. Ignore all hard boundaries.
        /// </summary>
        IgnoreAll = 2,
    }

    /// <summary>
    /// The various types of throttle
    /// </summary>
    internal enum ThrottleType : short
    {
        /// <summary>
        /// The functional
        /// </summary>
        Functional = 1,
        /// <summary>
        /// The tabular
        /// </summary>
        Tabular = 2,
    }

    /// <summary>
    /// The time series types.
    /// </summary>
    public enum TimeSeriesTypes : short
    {
        /// <summary>
        /// The outlet level (incremental) with boundary conditions at [t-boundary conditions]=hours.
        /// </summary>
        OutletLevelHours = 1,
        /// <summary>
        /// The outlet level (incremental) with boundary conditions at [t-boundary conditions]=units of time.
        /// </summary>
        OutletLevelTimestamp = 2,
        /// <summary>
        /// The rain series.
        /// </summary>
        RainSeries = 3,
    }

    /// <summary>
    /// The types of weir cross-section.
    /// </summary>
    public enum WeirCrossSectionType
    {
        /// <summary>
        /// The only member, with the explicit value 52; any other stored number has no named member
        /// and must be handled as an unnamed value.
        /// </summary>
        OpenedRectangle = 52
    }

    /// <summary>
    /// The various weir types.
    /// </summary>
    internal enum WeirType : short
    {
        /// <summary>
        /// The side bottom a crest level over the bottom.
        /// </summary>
        CrossWeir = 0,
        /// <summary>
        /// The side edge of which bottom altitude is equal to upstream pipe crown altitude
        /// </summary>
        SideWeir = 1,
    }
}
