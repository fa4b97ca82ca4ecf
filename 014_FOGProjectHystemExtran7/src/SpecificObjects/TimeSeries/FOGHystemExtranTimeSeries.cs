/*
 * Absolute time series for the project. Its SetOfTabData2D builds new chart data from the table
 * rows every time it is read.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    public sealed class FOGHystemExtranTimeSeries : FOGBaseAbsoluteTimeSeries
    {
        public FOGHystemExtranTimeSeries()
            : base(new FOGHystemExtranTypeTimeSeries())
        {
        }

        public override IFOGSetOfTabData2D SetOfTabData2D
        {
            get
            {
                // A new set is built on each get; with no table, an empty set is returned.
                IFOGSetOfTabData2D set = new FOGSetOfTabData2D();
                if (Table != null)
                {
                    IFOGTabData2D data = new FOGTabData2D();
                    double[] pairValues = null;
                    for (int i = 0; i < Table.RowCount; i++)
                    {
                        // Each row gets a fresh two-value array, time in seconds then data value,
                        // so rows never share one buffer.
                        pairValues = new double[2];
                        pairValues[0] = GetTimeInSeconds(i);
                        pairValues[1] = GetDataValue(i);
                        data.Add(pairValues);
                    }

                    data.IsVisible = true;
                    data.NameSettings = "";
                    // The second unit entry of the series type becomes the data unit.
                    data.Unit = TypeObject.Units4Type[1];
                    data.Caption = Resources.MULTIPLIER;
                    set.Add(data);
                }

                return set;
            }
        }
    }
}
