/*
 * Builds two longitudinal-profile table layouts, each filled entirely in its constructor by
 * calling Add on the inherited ProfileTableRowDescriptions collection, so nothing needs calling
 * after construction. Both cover the same data: manhole and pipe identifiers, pipe dimension,
 * length, slope, levels and roughness, manhole top level, average depth below surface, and a
 * series of simulation-result rows keyed by HE constants. They differ in how rows are grouped and
 * shown: the second stacks values vertically in shared cells and moves design flow and velocity
 * ahead of the other results. Property names are passed as string literals, which the compiler
 * does not check against any type.
 */
using FOG.GraphControls;
using FOG.Project.Results.ProfileTable;
using FOGGraphControl = FOG.GraphControls.LongitudinalProfileConstants;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Structures
{
    /// <summary>
    /// Standard table: paired values share one cell through a separator, and design flow and
    /// velocity close the list.
    /// </summary>
    class He7ProfileTableRowDescriptions : FOG.GraphControls.ProfileTableRowDescriptions
    {
        public He7ProfileTableRowDescriptions()
        {
            // One row reads both FromManholeID and ToManholeID; Separator and IsReversible are set
            // on the instance before it is added, so they are in place when the collection
            // receives it.
            ProfilePipeRowInfo rowInfo = new ProfilePipeRowInfo(FOGGraphControl.ManholeID, Properties.Resources.PROFILE_MANHOLE_IDS, null, new[] { "FromManholeID", "ToManholeID" });
            rowInfo.Separator = "/";
            rowInfo.IsReversible = true;
            Add(rowInfo);

            Add(new ProfilePipeRowInfo(FOGGraphControl.PipeID, Properties.Resources.PROFILE_PIPE_ID, null, new[] { "PipeID" }));

            // Pipe dimension uses its own row-info type with a millimetre unit and no
            // property-name list.
            Add(new AttributeTable.He7ProfilePipeDimentionRowInfo(FOGGraphControl.PipeDimension, Properties.Resources.PROFILE_TYPE_WIDTH_HEIGHT, Common.Properties.Resources.UNIT_MM));
            Add(new ProfilePipeRowInfo(FOGGraphControl.PipeLength, Properties.Resources.PROFILE_TYPE_LENGTH, ProfileTableRowDescriptions.UNIT_M, new[] { "Length" }));
            // The slope unit is the percent symbol of the current thread culture when the
            // constructor runs, so it can differ between cultures.
            Add(new ProfilePipeRowInfo(FOGGraphControl.PipeSlope, Properties.Resources.PROFILE_PIPE_SLOPE, System.Globalization.NumberFormatInfo.CurrentInfo.PercentSymbol, new[] { "Slope" }));
            // Levels follow the same pattern as the manhole IDs, with " - " joining FromLevel and
            // ToLevel.
            ProfilePipeRowInfo levelRowInfo = new ProfilePipeRowInfo(FOGGraphControl.PipeLevels, Properties.Resources.PROFILE_PIPE_LEVELS, ProfileTableRowDescriptions.UNIT_M, new[] { "FromLevel", "ToLevel" });
            levelRowInfo.Separator = " - ";
            levelRowInfo.IsReversible = true;
            Add(levelRowInfo);
            Add(new ProfilePipeRowInfo(FOGGraphControl.PipeRoughness, Properties.Resources.PROFILE_PIPE_ROUGHNESS, null, new[] { "Roughness" }));

            // Top level comes from a row type that takes a single property name and works by pipe
            // sides, unlike the layout table's two-row manhole row.
            Add(new AttributeTable.ProfileManholeValuesByPipeSidesRowInfo(FOGGraphControl.ManholeTop, Properties.Resources.PROFILE_MANHOLE_TOP_LEVEL, ProfileTableRowDescriptions.UNIT_M, "TopLevel"));

            Add(new AttributeTable.ProfilePipeAveDepthRowInfo(FOGGraphControl.HE.AverageDepthBelowSurface, Properties.Resources.PROFILE_TYPE_AVERAGE_DEPTH, ProfileTableRowDescriptions.UNIT_M));

            // Simulation-result rows receive only their key constant; no caption, unit or property
            // name is given here.
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.MaxWaterLevel));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.DryWaterLevel));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.MaxFlow));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.MaxVelocity));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.DryWeatherFlow));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.DryWeatherVelocity));

            // Water-level rows run dry, above bottom, below surface, then maximum; the layout
            // table uses a different order.
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HupDry));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HdownDry));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HupMaxAboveBottom));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HdownMaxAboveBottom));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HupMaxBelowSurface));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HdownMaxBelowSurface));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HupMax));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HdownMax));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.QDesign));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.VDesign));
        }
    }




    /// <summary>
    /// Layout table: the same kinds of data arranged with vertically stacked values per cell.
    /// </summary>
    class He7LayoutProfileTableRowDescriptions : FOG.GraphControls.ProfileTableRowDescriptions
    {
        public He7LayoutProfileTableRowDescriptions()
        {
            // Composite manhole row: the outer row carries the key and caption, while FirstRowPart
            // shows the ManholeID property and SecondRowPart shows the accumulated length at the
            // manhole, which is given no unit.
            AttributeTable.ProfileManholeTwoValuesVerticalRowInfo rowInfo = new AttributeTable.ProfileManholeTwoValuesVerticalRowInfo(FOGGraphControl.ManholeID, Properties.Resources.PROFILE_MANHOLE_IDS);
            rowInfo.FirstRowPart = new ProfileManholeRowInfo(FOGGraphControl.ManholeID, Properties.Resources.PROFILE_MANHOLE_IDS, null, new[] { "ManholeID" });
            rowInfo.SecondRowPart = new AttributeTable.ProfileManholeAccumulatedLengthRowInfo(FOGGraphControl.AccumulatedLengthAtManhole, Properties.Resources.PROFILE_MANHOLE_LENGTH, null);
            Add(rowInfo);

            Add(new ProfilePipeRowInfo(FOGGraphControl.PipeID, Properties.Resources.PROFILE_PIPE_ID, null, new[] { "PipeID" }));
            Add(new ProfilePipeRowInfo(FOGGraphControl.PipeLength, Properties.Resources.PROFILE_TYPE_LENGTH, ProfileTableRowDescriptions.UNIT_M, new[] { "Length" }));
            Add(new AttributeTable.He7ProfilePipeDimentionRowInfo(FOGGraphControl.PipeDimension, Properties.Resources.PROFILE_TYPE_WIDTH_HEIGHT, Common.Properties.Resources.UNIT_MM));

            Add(new ProfilePipeRowInfo(FOGGraphControl.PipeSlope, Properties.Resources.PROFILE_PIPE_SLOPE, System.Globalization.NumberFormatInfo.CurrentInfo.PercentSymbol, new[] { "Slope" }));


            Add(new AttributeTable.ProfilePipeAveDepthRowInfo(FOGGraphControl.HE.AverageDepthBelowSurface, Properties.Resources.PROFILE_TYPE_AVERAGE_DEPTH, ProfileTableRowDescriptions.UNIT_M));
            Add(new ProfilePipeRowInfo(FOGGraphControl.PipeRoughness, Properties.Resources.PROFILE_PIPE_ROUGHNESS, null, new[] { "Roughness" }));
            // Design flow and velocity sit here among the pipe attributes rather than at the end
            // as in the standard table.
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.QDesign));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.VDesign));
            // Manhole top level is a plain manhole row whose DataRepresentation, set in the
            // initializer, is TwoRowsNoDetailInterval.
            Add(new ProfileManholeRowInfo(FOGGraphControl.ManholeTop, Properties.Resources.PROFILE_MANHOLE_TOP_LEVEL, ProfileTableRowDescriptions.UNIT_M, new[] { "TopLevel" })
            {
                DataRepresentation = FOG.Interfaces.RowDataRepresentationMode.TwoRowsNoDetailInterval
            });
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.MaxWaterLevel));
            // Pipe levels appear as two vertical values from FromLevel and ToLevel, with no
            // separator.
            Add(new AttributeTable.ProfilePipeTwoSidesVerticalRowInfo(FOGGraphControl.PipeLevels, Properties.Resources.PROFILE_PIPE_LEVELS, ProfileTableRowDescriptions.UNIT_M, "FromLevel", "ToLevel"));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.DryWaterLevel));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.MaxFlow));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.MaxVelocity));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.DryWeatherFlow));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.DryWeatherVelocity));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HupDry));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HdownDry));
            // Here HupMax and HdownMax come before the above-bottom and below-surface rows.
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HupMax));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HdownMax));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HupMaxAboveBottom));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HdownMaxAboveBottom));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HupMaxBelowSurface));
            Add(new ProfilePipeSimulationResultsRowInfo(FOGGraphControl.HE.HdownMaxBelowSurface));

        }
    }
}
