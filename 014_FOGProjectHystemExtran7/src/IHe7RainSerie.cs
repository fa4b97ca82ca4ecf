/*
 * Declares a rain series parameter that is also a table-based, visual special item able to format
 * doubles, so one object carries both its descriptive fields and its tabular data. RainStart,
 * RainEnd, RecurrenceInterval and DurationPeriod are nullable. RainInterval is a required Int32.
 */
using FOG.Interfaces;
using System;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RainSerie : IFogParameter, IFogParameterBuffer, IDistinguishable, IRenamable,
        IFogDatabaseTableBasedSpecialItem, IFogTableBasedSpecialItem, IFogVisualSpecialObject, IFogDoubleFormater
    {
        String Comment { get; set; }

        bool? ModelRain { get; set; }

        String Name { get; set; }

        Nullable<DateTime> RainEnd { get; set; }

        String RaingaugeId { get; set; }

        Int32 RainInterval { get; set; }

        Nullable<DateTime> RainStart { get; set; }

        String Station { get; set; }

        String Method { get; set; }

        String DataBasis { get; set; }

        double? RecurrenceInterval { get; set; }

        int? DurationPeriod { get; set; }
    }
}
