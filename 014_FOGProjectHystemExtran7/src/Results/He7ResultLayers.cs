/*
 * Registers the result layers of HE7 projects with a result layer manager. AddTo works through the
 * layers group by group, reassigning one category variable before each group. Each layer goes
 * through Manhole, Pipe or Add, and every one of these paths ends in a single manager.Add of
 * standard construction parameters naming the caption, category, unit, feature class, result table
 * and field. Manhole and Pipe only fix the feature class and table pair. Inlet and stormwater
 * treatment layers call Add directly, and the pipe status layer is built inline with its own
 * legend.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Results.ResultLayers;
using Units = FOG.Common.Properties.Resources;

namespace FOG.Project.HystemExtran7.Results
{
    /// <summary>
    /// The result layers of HE7 projects: one for each field of the result tables that a result
    /// layer caption names, on the manholes, pipes, inlets or stormwater treatments the table
    /// joins, in the category of its group and with the program's default legend.
    /// </summary>
    internal static class He7ResultLayers
    {
        /// <summary>
        /// Layers are added in call order, and each layer takes whatever category was assigned most
        /// recently above it, so moving a call past a category assignment moves the layer into
        /// another category.
        /// </summary>
        public static void AddTo(IFOGResultLayerManager manager)
        {
            string category = Resources.RESULT_LAYER_MANHOLE_MAX_CATEGORY;
            // Absolute levels use UNIT_M_NN, while the relative levels that follow are differences
            // and use plain UNIT_M.
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_WATERLEVEL, "MaxWaterLevel", Units.UNIT_M_NN);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_RELATIVE_LEVEL_BOTTOM, "RelativeMaxWaterLevelBottom", Units.UNIT_M);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_RELATIVE_LEVEL_TOP, "RelativeMaxWaterLevelTop", Units.UNIT_M);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_RELATIVE_LEVEL_SURFACE, "RelativeMaxWaterLevelSurface", Units.UNIT_M);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_OVERFLOW_VOLUME, "MaxOverflow", Units.UNIT_M3);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_OVERFLOW_VOLUME_END, "OverflowEnd", Units.UNIT_M3);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_OVERFLOW_DURATION, "OverflowDuration", Units.UNIT_MINUTE);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_FILLING_DURATION, "FillingDuration", Units.UNIT_MINUTE);
            // The outfall runoff layer is placed on manholes, so it takes its field from
            // ResultsManhole.
            Manhole(manager, category, Resources.RESULT_LAYER_OUTFALL_RUNOFF, "RunoffOutfall", Units.UNIT_M3);

            category = Resources.RESULT_LAYER_MANHOLE_DRY_WEATHER_CATEGORY;
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_DWF_RELATIVE_LEVEL_BOTTOM, "DryWaterLevelBottom", Units.UNIT_M);
            Manhole(manager, category, Resources.RESULT_LAYER_DRY_WEATER_WATER_LEVEL_ABOVE_BOTTOM, "DryWaterLevelBottom", Units.UNIT_M);

            category = Resources.RESULT_LAYER_LZ_CATEGORY;
            // Frequencies are given per year, while the state classes, counts and exceedance that
            // follow have no unit.
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_LZ_FILLING_FREQUENCY, "LzFillingFrequency", Units.UNIT_PER_YEAR);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_LZ_OVERFLOW_FREQUENCY, "LzOverflowFrequency", Units.UNIT_PER_YEAR);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_LZ_FLOODING_FREQUENCY, "LzFloodingFrequency", Units.UNIT_PER_YEAR);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_LZ_ALLOWED_OVERFLOW_FREQUENCY, "LzAllowedOverflowFrequency", Units.UNIT_PER_YEAR);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_LZ_STATE_CLASS_OVERFLOW, "LzStateClassOverflow", Units.UNIT_NONE);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_LZ_STATE_CLASS_FLOODING, "LzStateClassFlooding", Units.UNIT_NONE);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_LZ_EXCEEDING, "LzExceeding", Units.UNIT_NONE);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_LZ_OVERFLOW_COUNT, "LzOverflowCount", Units.UNIT_NONE);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_LZ_EXCEEDING_ALLOWED_OVERFLOW_COUNT, "LzExceedingAllowedOverflowCount", Units.UNIT_NONE);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_LZ_MAX_OVERFLOW, "LzMaxOverflow", Units.UNIT_M3);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_LZ_AVERAVE_OVERFLOW, "LzAverageOverflow", Units.UNIT_M3);

            category = Resources.RESULT_LAYER_2D_CATEGORY;
            // Inflow and runoff here are volumes in cubic metres; the net max and min layers below
            // are rates in cubic metres per second.
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_2D_INFLOW, "Inflow2D", Units.UNIT_M3);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_2D_RUNOFF, "Runoff2D", Units.UNIT_M3);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_2D_INFLOW_DIRECT, "Inflow2DDirect", Units.UNIT_M3);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_2D_RUNOFF_DIRECT, "Runoff2DDirect", Units.UNIT_M3);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_2D_RUNOFF_NET_MAX, "Runoff2DNetMax", Units.UNIT_CBM_S);
            Manhole(manager, category, Resources.RESULT_LAYER_MANHOLE_2D_RUNOFF_NET_MIN, "Runoff2DNetMin", Units.UNIT_CBM_S);
            // Inlet layers use the general Add with the "Inlets" feature class and the
            // "ResultsInlet" table, but they stay in the 2D category set above.
            Add(manager, category, Resources.RESULT_LAYER_INLET_2D_INFLOW_DIRECT, "Inlets", "ResultsInlet", "Inflow2DDirect", Units.UNIT_M3);
            Add(manager, category, Resources.RESULT_LAYER_INLET_2D_RUNOFF_DIRECT, "Inlets", "ResultsInlet", "Runoff2DDirect", Units.UNIT_M3);

            category = Resources.RESULT_LAYER_PIPE_MAX_CATEGORY;
            Pipe(manager, category, Resources.RESULT_LAYER_PIPE_MAX_FLOW, "MaxFlow", Units.UNIT_CBM_S);
            Pipe(manager, category, Resources.RESULT_LAYER_PIPE_MAX_VELOCITY, "MaxVelocity", Units.UNIT_M_S);
            // Upper and lower pipe levels are taken from the From and To manhole fields of the
            // pipe result table.
            Pipe(manager, category, Resources.RESULT_LAYER_PIPE_MAX_LEVEL_UPPER, "FromManholeMaxWaterLevel", Units.UNIT_M_NN);
            Pipe(manager, category, Resources.RESULT_LAYER_PIPE_MAX_LEVEL_LOWER, "ToManholeMaxWaterLevel", Units.UNIT_M_NN);
            Pipe(manager, category, Resources.RESULT_LAYER_PIPE_MAX_LEVEL_UPPER_REL, "FromManholeMaxWaterLevelAboveBottom", Units.UNIT_M);
            Pipe(manager, category, Resources.RESULT_LAYER_PIPE_MAX_LEVEL_LOWER_REL, "ToManholeMaxWaterLevelAboveBottom", Units.UNIT_M);
            Pipe(manager, category, Resources.RESULT_LAYER_PIPE_MAX_LEVEL_UPPER_BELOW_SURFACE, "FromManholeMaxWaterLevelBelowTop", Units.UNIT_M);
            Pipe(manager, category, Resources.RESULT_LAYER_PIPE_MAX_LEVEL_LOWER_BELOW_SURFACE, "ToManholeMaxWaterLevelBelowTop", Units.UNIT_M);
            // The flow ratio and the capacity, stability and Froude layers are dimensionless, so
            // they use UNIT_NONE.
            Pipe(manager, category, Resources.RESULT_LAYER_QMAX_QFULL, "QmaxByQfull", Units.UNIT_NONE);
            Pipe(manager, category, Resources.RESULT_LAYER_LOWER_CAPACITY_UTILIZATION, "LowerCapacityUtilization", Units.UNIT_NONE);
            Pipe(manager, category, Resources.RESULT_LAYER_UPPER_CAPACITY_UTILIZATION, "UpperCapacityUtilization", Units.UNIT_NONE);
            Pipe(manager, category, Resources.RESULT_LAYER_STABILITY_INDEX, "StabilityIndex", Units.UNIT_NONE);
            Pipe(manager, category, Resources.RESULT_LAYER_FROUDE, "FroudeNumber", Units.UNIT_NONE);
            // The status is a text, one of the two the result tables write.
            string[] statuses = { Resources.RESULT_STATUS_NORMAL, Resources.RESULT_STATUS_UNDER_PRESSURE };
            // The status layer uses the longer constructor with a unique-value type and an
            // explicit legend. The two colours match the statuses by position: normal is drawn in
            // green (0,160,0) and under pressure in red (230,0,0). It still belongs to the pipe
            // maxima category.
            manager.Add(new FogStandardResultLayerConstructionParameters(
                new FogResultLayerFullName(Resources.RESULT_LAYER_PIPE_STATUS, Resources.RESULT_LAYER_PIPE_STATUS, category, Units.UNIT_NONE),
                "Pipe", "ResultsPipe", "Status", SimulationResultsValueType.UniqueValues,
                FogResultLayerExactColorScheme.CreateUniqueValueLegend(statuses, new[] { GraphicalUtils.GetRGBColor(0, 160, 0), GraphicalUtils.GetRGBColor(230, 0, 0) }),
                null));

            // The dry weather flow below is given in litres per second, unlike the maximum flow in
            // cubic metres per second.
            category = Resources.RESULT_LAYER_PIPE_DRY_WEATHER_CATEGORY;
            Pipe(manager, category, Resources.RESULT_LAYER_PIPE_DWF_FLOW, "DryWeatherFlow", Units.UNIT_L_S);
            // The result tables keep the dry weather velocity in DryWeatherWaterLevel.
            Pipe(manager, category, Resources.RESULT_LAYER_PIPE_DWF_VELOCITY, "DryWeatherWaterLevel", Units.UNIT_M_S);
            Pipe(manager, category, Resources.RESULT_LAYER_PIPE_DWF_LEVEL_UPPER, "DryWeatherFromManholeWaterLevel", Units.UNIT_M_NN);
            Pipe(manager, category, Resources.RESULT_LAYER_PIPE_DWF_LEVEL_LOWER, "DryWeatherToManholeWaterLevel", Units.UNIT_M_NN);
            Pipe(manager, category, Resources.RESULT_LAYER_QDRY_QFULL, "QdryByQfull", Units.UNIT_NONE);

            // This layer gets its category straight from a resource instead of from the category
            // variable, and it reads the AbflussOberflaeche field of ResultsStormwaterTreatment.
            Add(manager, Resources.RESULT_LAYER_STORMWATER_TREATMENTS, Resources.RESULT_LAYER_STORMWATER_TREATMENTS_SURFACE_RUNOFF,
                "StormwaterTreatment", "ResultsStormwaterTreatment", "AbflussOberflaeche", Units.UNIT_M3);
        }

        /// <summary>
        /// Binds a manhole layer to the "Manhole" feature class and the "ResultsManhole" table.
        /// </summary>
        private static void Manhole(IFOGResultLayerManager manager, string category, string caption, string field, string unit)
        {
            Add(manager, category, caption, "Manhole", "ResultsManhole", field, unit);
        }

        /// <summary>
        /// Binds a pipe layer to the "Pipe" feature class and the "ResultsPipe" table.
        /// </summary>
        private static void Pipe(IFOGResultLayerManager manager, string category, string caption, string field, string unit)
        {
            Add(manager, category, caption, "Pipe", "ResultsPipe", field, unit);
        }

        /// <summary>
        /// Every non-status layer goes through here. The caption fills both of the first two name
        /// arguments, and the shorter constructor is used, without the value type and legend that
        /// the status layer passes.
        /// </summary>
        private static void Add(IFOGResultLayerManager manager, string category, string caption, string featureClass, string table, string field, string unit)
        {
            manager.Add(new FogStandardResultLayerConstructionParameters(
                new FogResultLayerFullName(caption, caption, category, unit), featureClass, table, field, null));
        }
    }
}
