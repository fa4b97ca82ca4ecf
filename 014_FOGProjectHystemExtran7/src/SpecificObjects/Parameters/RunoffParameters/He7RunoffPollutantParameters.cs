/*
 * Wraps one row of pollutant-specific runoff values. Each row holds the name that serves as its
 * ID, the pollutant it refers to (PollutantId column), the runoff parameter record it belongs to
 * (RunoffParamId column), and a group of nullable concentration, potential and rate values.
 * Getters read typed values from the row, and setters write through SetRowValue. Reset points the
 * row at a given pollutant and zeroes every numeric value.
 */
using System;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal sealed class He7RunoffPollutantParameters : He7Parameter, IHe7RunoffPollutantParameters
    {
        public He7RunoffPollutantParameters(IFogRow row) : base(row) { }

        /// <summary>
        /// The ID is the Name column, so AssignId renames the row itself and leaves the pollutant
        /// and parent links alone.
        /// </summary>
        public override string ID
        {
            get { return Name; }
        }

        public override void AssignId(string newId)
        {
            Name = newId;
        }

        public string Name
        {
            get { return Row.GetRowValue<string>("Name"); }
            set { SetRowValue<string>("Name", value, () => Name); }
        }

        /// <summary>
        /// Holds the pollutant's name; the parameter set's rename handler and the grid strategy
        /// both match pollutants by this value.
        /// </summary>
        public string PollutantName
        {
            get { return Row.GetRowValue<string>("PollutantId"); }
            set { SetRowValue<string>("PollutantId", value, () => PollutantName); }
        }

        /// <summary>
        /// Links the row to its parent runoff record by that record's name; the dependent dataset
        /// filters and renames parents through this column.
        /// </summary>
        public string RunoffParametersName
        {
            get { return Row.GetRowValue<string>("RunoffParamId"); }
            set { SetRowValue<string>("RunoffParamId", value, () => RunoffParametersName); }
        }

        /// <summary>
        /// Read with GetNullableRowValue, so this and the other numeric values can be null, unlike
        /// a plain double.
        /// </summary>
        public double? ConcentrationRain
        {
            get { return Row.GetNullableRowValue<double>("ConcentrationRain"); }
            set { SetRowValue("ConcentrationRain", value, () => ConcentrationRain); }
        }

        public double? ConcentrationRainCat1
        {
            get { return Row.GetNullableRowValue<double>("ConcentrationRainCat1"); }
            set { SetRowValue("ConcentrationRainCat1", value, () => ConcentrationRainCat1); }
        }

        public double? ConcentrationRainCat2
        {
            get { return Row.GetNullableRowValue<double>("ConcentrationRainCat2"); }
            set { SetRowValue("ConcentrationRainCat2", value, () => ConcentrationRainCat2); }
        }

        public double? ConcentrationRainCat3
        {
            get { return Row.GetNullableRowValue<double>("ConcentrationRainCat3"); }
            set { SetRowValue("ConcentrationRainCat3", value, () => ConcentrationRainCat3); }
        }

        public double? PollutantErosion
        {
            get { return Row.GetNullableRowValue<double>("PollutantErosion"); }
            set { SetRowValue("PollutantErosion", value, () => PollutantErosion); }
        }

        public double? PollutionPotentialMax
        {
            get { return Row.GetNullableRowValue<double>("PollutionPotentialMax"); }
            set { SetRowValue("PollutionPotentialMax", value, () => PollutionPotentialMax); }
        }

        public double? PollutionPotentialStart
        {
            get { return Row.GetNullableRowValue<double>("PollutionPotentialStart"); }
            set { SetRowValue("PollutionPotentialStart", value, () => PollutionPotentialStart); }
        }

        public double? AccumulationRate
        {
            get { return Row.GetNullableRowValue<double>("AccumulationRate"); }
            set { SetRowValue("AccumulationRate", value, () => AccumulationRate); }
        }

        public double? ErosionRate
        {
            get { return Row.GetNullableRowValue<double>("ErosionRate"); }
            set { SetRowValue("ErosionRate", value, () => ErosionRate); }
        }

        public double? ConcentrationDry
        {
            get { return Row.GetNullableRowValue<double>("ConcentrationDry"); }
            set { SetRowValue("ConcentrationDry", value, () => ConcentrationDry); }
        }

        /// <summary>
        /// Throws before any write when pollutant is null, so a failed call leaves the row as it
        /// was. Otherwise it copies the pollutant's Name and sets all ten numeric values to 0.0
        /// rather than null; Name and RunoffParamId are kept.
        /// </summary>
        public void Reset(IHe7Pollutant pollutant)
        {
            if(pollutant == null)
            {
                throw new ArgumentNullException(nameof(pollutant));
            }
            PollutantName = pollutant.Name;
            AccumulationRate = 0.0;
            ConcentrationDry = 0.0;
            ConcentrationRain = 0.0;
            ConcentrationRainCat1 = 0.0;
            ConcentrationRainCat2 = 0.0;
            ConcentrationRainCat3 = 0.0;
            ErosionRate = 0.0;
            PollutionPotentialMax = 0.0;
            PollutionPotentialStart = 0.0;
            PollutantErosion = 0.0;
        }
    }
}
