/*
 * Type table for the He7 time series, with four types: codes 5 to 8 for level, flow, velocity and
 * volume. The table is built once in the static constructor and shared by every instance,
 * whichever constructor is used. Each type has a day-time column in DD.HH:MM:SS form, followed by
 * a value column with its own unit.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    internal sealed class FOGHystemExtranTypeTimeSeries : FOGBaseSpecificObjectType
    {
        private static readonly SpecificObjectTypesCollection m_fogHETypes;
        static FOGHystemExtranTypeTimeSeries()
        {
            m_fogHETypes = new SpecificObjectTypesCollection(4);
            // In each flag array the time column is marked true and the value column false.
            m_fogHETypes.Add(new SpecificObjectInfo(5, "Level",
               tsEditingType.asValue, new string[2] { "Day.Time",
               "Level"},
               new string[2] { "DD.HH:MM:SS",
               FOG.Common.Properties.Resources.UNIT_M},
               new bool[2] { true,  false }));
            m_fogHETypes.Add(new SpecificObjectInfo (6, "Flow",
               tsEditingType.asValue, new string[2] { "Day.Time",
               "Flow"},
               new string[2] { "DD.HH:MM:SS",
               FOG.Common.Properties.Resources.UNIT_L_S},
               new bool[2] { true,  false }));
            m_fogHETypes.Add(new SpecificObjectInfo (7, "Velocity",
               tsEditingType.asValue, new string[2] { "Day.Time",
               "Velocity"},
               new string[2] { "DD.HH:MM:SS",
               FOG.Common.Properties.Resources.UNIT_M_S},
               new bool[2] { true,  false }));
            m_fogHETypes.Add(new SpecificObjectInfo(8, "Volume",
               tsEditingType.asValue, new string[2] { "Day.Time",
               "Volume"},
               new string[2] { "DD.HH:MM:SS",
               FOG.Common.Properties.Resources.UNIT_M3},
               new bool[2] { true,  false }));
        }

        /// <summary>
        /// The parameterless constructor leaves the type to the base; the other two pass a type
        /// code or name to the base, then install the same shared table.
        /// </summary>
        public FOGHystemExtranTypeTimeSeries()
        {
            m_types = m_fogHETypes;
        }

        public FOGHystemExtranTypeTimeSeries(short type)
            : base(type)
        {
            m_types = m_fogHETypes;
        }

        public FOGHystemExtranTypeTimeSeries(string typeName)
            : base(typeName)
        {
            m_types = m_fogHETypes;
        }

        /// <summary>
        /// Code 5, the Level type, is the default.
        /// </summary>
        public override short Default
        {
            get { return 5; }
        }
    }
}
