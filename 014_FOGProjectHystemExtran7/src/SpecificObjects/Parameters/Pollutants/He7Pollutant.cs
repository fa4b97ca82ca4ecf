/*
 * Wraps one row of the pollutant parameter table and exposes its name and remark as typed
 * properties. The name doubles as the item's ID, so AssignId renames the pollutant by rewriting
 * the "Name" field. Point source pollutants store this same name in their PollutantId field.
 */
using System.Diagnostics;
using System.Linq.Expressions;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Pollutants
{
    internal sealed class He7Pollutant : He7Parameter, IHe7Pollutant
    {
        public He7Pollutant(IFogRow row) : base(row) { }

        /// <summary>
        /// Gets/sets the Name of this pollutant.
        /// </summary>
        public string Name
        {
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("Name"); }
            [DebuggerStepThrough]
            set { SetRowValue("Name", value, () => Name); }
        }

        /// <summary>
        /// Gets/sets the Comment of this pollutant.
        /// </summary>
        public string Comment
        {
            // The Comment property is stored in the "Remark" column, not in a column called
            // "Comment".
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("Remark"); }
            [DebuggerStepThrough]
            set { SetRowValue("Remark", value, () => Comment); }
        }

        public override string ID => Name;

        public override void AssignId(string newId) { Name = newId; }
    }
}
