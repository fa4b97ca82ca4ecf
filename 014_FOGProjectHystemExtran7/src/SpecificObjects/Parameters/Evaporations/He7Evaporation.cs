/*
 * Exposes one evaporation parameter row as typed properties, each reading and writing a named
 * column of the wrapped row. Setters go through the base SetRowValue with a lambda that names the
 * property being changed. The Name column doubles as the object's identifier, so renaming through
 * AssignId also changes ID.
 */
using FOG.Interfaces;
using System.Linq.Expressions;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Evaporations
{
    internal sealed class He7Evaporation : He7Parameter, IHe7Evaporation
    {
        public He7Evaporation(IFogRow row)
            : base(row)
        {
        }

        public string Name
        {
            get { return Row.GetRowValue<string>("EvaporationID"); }
            set { SetRowValue("EvaporationID", value, () => Name); }
        }

        public string Comment
        {
            get { return Row.GetRowValue<string>("Remark"); }
            set { SetRowValue("Remark", value, () => Comment); }
        }

        public double? EvaporationHeight
        {
            get { return Row.GetNullableRowValue<double>("EvaporationHeight"); }
            set { SetRowValue("EvaporationHeight", value, () => EvaporationHeight); }
        }

        public bool EvaporationFromRain
        {
            // A null or missing value in the column reads as false rather than as null.
            get { return Row.GetNullableRowValue<bool>("EvaporationFromRain") ?? false; }
            set { SetRowValue("EvaporationFromRain", value, () => EvaporationFromRain); }
        }

        public string TimePattern
        {
            get { return Row.GetRowValue<string>("TimePatternId"); }
            set { SetRowValue("TimePatternId", value, () => TimePattern); }
        }

        /// <summary>
        /// The identifier is the Name column itself, so it changes whenever Name is set.
        /// </summary>
        public override string ID
        {
            get { return Name; }
        }

        /// <summary>
        /// Assigning an id rewrites the Name column through its setter.
        /// </summary>
        public override void AssignId(string newId)
        {
            Name = newId;
        }
    }
}
