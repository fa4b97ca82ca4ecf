using System;
using System.Diagnostics;
using System.Linq.Expressions;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.PointSourcePollutants
{
    /// <summary>
    /// Concentration of one pollutant at one point source. Rows are linked to their parent through
    /// PointSourceID and to a main pollutant through PollutantId.
    /// </summary>
    internal sealed class He7PointSourcePollutant : He7Parameter,
        IHe7PointSourcePollutant
    {
        public He7PointSourcePollutant(IFogRow row) : base(row) { }

        public override string ID
        {
            [DebuggerStepThrough]
            get { return Name; }
        }

        /// <summary>
        /// Assigning an id rewrites Name only; PointSourceId and PollutantName keep their values.
        /// </summary>
        public override void AssignId(string newId) { Name = newId; }

        /// <summary>
        /// Gets/sets the Name of this point source pollutant.
        /// </summary>
        public string Name
        {
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("Name"); }
            [DebuggerStepThrough]
            set { SetRowValue("Name", value, () => Name); }
        }

        /// <summary>
        /// Gets/sets the Name of the Pollutant used as a base for this point
        /// source pollutant. Should be kept in sync.
        /// </summary>
        public string PollutantName
        {
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("PollutantId"); }
            [DebuggerStepThrough]
            set { SetRowValue("PollutantId", value, () => PollutantName); }
        }

        /// <summary>
        /// Gets/sets the Comment text displayed on the GUI.
        /// </summary>
        public string Comments
        {
            // The property is called Comments, but it is stored in the Comment field.
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("Comment"); }
            [DebuggerStepThrough]
            set { SetRowValue("Comment", value, () => Comments); }
        }

        /// <summary>
        /// Gets/sets the Concentration of this point source in this pollutant.
        /// </summary>
        public double? Concentration
        {
            // A null value means no concentration is set, which is different from 0.
            [DebuggerStepThrough]
            get { return Row.GetNullableRowValue<double>("Concentration"); }
            [DebuggerStepThrough]
            set { SetRowValue("Concentration", value, () => Concentration); }
        }

        /// <summary>
        /// Gets/sets the ID of the Point Source to which this pollutant
        /// belongs.
        /// </summary>
        public string PointSourceId
        {
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("PointSourceID"); }
            [DebuggerStepThrough]
            set { SetRowValue("PointSourceID", value, () => PointSourceId); }
        }

        /// <summary>
        /// Gets/sets the ID of the TimePattern from the catchment parameters
        /// that this pollutant uses.
        /// </summary>
        public string TimePatternId
        {
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("TimePatternId"); }
            [DebuggerStepThrough]
            set { SetRowValue("TimePatternId", value, () => TimePatternId); }
        }

        /// <summary>
        /// Points the row at the given main pollutant and sets the concentration to 0; Name, time
        /// pattern, comment and point source are kept.
        /// </summary>
        public void Reset(IHe7Pollutant pollutant)
        {
            if (pollutant == null)
            {
                // Fails before any field is written, so the row is never left half reset.
                throw new ArgumentNullException("pollutant");
            }

            PollutantName = pollutant.Name;
            // The value is 0 rather than null, so a reset row always carries an explicit
            // concentration.
            Concentration = 0;
        }
    }
}
