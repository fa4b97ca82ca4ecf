/*
 * Runs the runoff calculations for one connection point by chaining several calculators and
 * merging their summaries. CalculateAreas runs He7CatchmentCalculator, then the housing estate
 * calculator, then the independent area calculator. CalculatePointSources runs the catchment
 * calculator's point source pass and then the independent point source calculator. The properties
 * are handed on to the sub-calculators, and ProgressBar is also used directly, so they must be set
 * before either method is called.
 */
using FOG.Common.Utilities;
using FOG.Project.HystemExtran7;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Raingauge;

namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    internal class He7RunoffSourceCalculator
    {
        #region Properties

        public IFogStructure Structure { get; set; }
        public IFogProgressBar ProgressBar { get; set; }
        public IFogElement CatchmentElement { get; set; }
        public IndexQueryPoolForElements IndexQueryPool { get; set; }

        #endregion

        public He7CalculatedRunoffSummary CalculateAreas(HeConnectionTableRowCollection connections,
            HeSewerType connectionPointType)
        {
            var catchmentCalculator = new He7CatchmentCalculator
            {
                Structure = Structure,
                ProgressBar = ProgressBar,
                CatchmentElement = CatchmentElement,
                IndexQueryPool = IndexQueryPool
            };
            // This first summary is the accumulator that every later result is added into.
            var allCalculationResults = catchmentCalculator.CalculateAreas(connections, connectionPointType);
            // Cancellation is checked between stages, so a user cancel is seen before the next
            // stage starts editing features.
            ProgressBar.ValidateCanceled();

            var housingEstateDataCalculator = new He7SurfaceHousingEstateDataCalculator
            {
                Structure = Structure,
                ProgressBar = ProgressBar,
                CatchmentElement = CatchmentElement
            };
            He7CalculatedRunoffSummary estateCalculationResults =
                housingEstateDataCalculator.Calculate(connections, connectionPointType);
            allCalculationResults.Add(estateCalculationResults);
            ProgressBar.ValidateCanceled();

            // Unlike the two stages above, this calculator gets no CatchmentElement.
            var independentAreaCalculator = new He7IndependentAreaRunoffSourceCalculator
            {
                Structure = Structure,
                ProgressBar = ProgressBar,
                IndexQueryPool = IndexQueryPool
            };
            He7CalculatedRunoffSummary independentCalculationResults =
                independentAreaCalculator.Calculate(connections, connectionPointType);
            allCalculationResults.Add(independentCalculationResults);
            ProgressBar.ValidateCanceled();
            return allCalculationResults;
        }

        public He7CalculatedRunoffSummary CalculatePointSources(HeConnectionTableRowCollection connections,
            HeSewerType connectionPointType)
        {
            var catchmentCalculator = new He7CatchmentCalculator
            {
                Structure = Structure,
                ProgressBar = ProgressBar,
                CatchmentElement = CatchmentElement,
                IndexQueryPool = IndexQueryPool
            };
            // Unlike CalculateAreas, this method does no cancellation check between its stages.
            var allCalculationResults = catchmentCalculator.CalculatePointSources(connections, connectionPointType);

            //Add in the new independent assignment calculation
            var pointFlowSourceCalculator = new He7IndependentPointRunoffSourceCalculator { Structure = Structure };
            He7CalculatedRunoffSummary pointCalculationResults =
                pointFlowSourceCalculator.Calculate(connections, connectionPointType);
            allCalculationResults.Add(pointCalculationResults);
            return allCalculationResults;
        }
    }
}
