/*
 * Carries a set of tabular series and construction settings through a tree of view-port areas,
 * handing both to children of the same class. It also computes one bounding physical domain for
 * each unit of measure found in the data. Assigning the data set marks the area for resize;
 * assigning the settings does not.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls
{
    internal class MultiViewPortTimeSeriesArea : MultiViewPortGraphArea
    {
        #region fields
        private IFOGCrossingSectionSetting m_constructSettings;
        private IFOGSetOfTabData2D m_timeSeriesSet;
        #endregion

        #region properties
        public virtual IFOGSetOfTabData2D TabularDataSet
        {
            get { return m_timeSeriesSet; }
            set
            {
                m_timeSeriesSet = value;
                IsNeedResize = true;
                TransferTimeSeriesToChildren();
            }
        }

        public virtual void TransferTimeSeriesToChildren()
        {
            foreach (var area in ChildAreas)
            {
                if (area is MultiViewPortTimeSeriesArea)
                {
                    ((MultiViewPortTimeSeriesArea)area).TabularDataSet = TabularDataSet;
                }
            }
        }
        #endregion

        #region papults
        /// <summary>
        /// Series that share a unit merge into one domain, and items are read as x at index 0 and y
        /// at index 1. The first point of a unit seeds a 0.002 by 0.002 box around it; for example,
        /// point (10, 5) gives a box starting at (9.999, 4.999). Later points extend that box with
        /// UnionWith.
        /// </summary>
        public IDictionary<string, IDomain2D> CalculateDataExtent()
        {
            var dataExtentByName = new Dictionary<string, IDomain2D>();

            if (TabularDataSet != null)
            {
                for (int i = 0; i < TabularDataSet.Count; ++i)
                {
                    var data = TabularDataSet.Get(i);
                    String unit = data.Unit;
                    for (int j = 0; j < data.Count; ++j)
                    {
                        var dataItem = data.Get(j);

                        if (!dataExtentByName.ContainsKey(unit))
                        {
                            dataExtentByName.Add(unit, new CoordinatePrimitive.Domain2D(
                                new Common.Point2D(dataItem[0] - 0.001, dataItem[1] - 0.001),
                                new CoordinatePrimitive.Size2D(0.002, 0.002)));
                        }
                        else
                        {
                            dataExtentByName[unit].UnionWith(dataItem[0], dataItem[1]);
                        }
                    }
                }
            }

            // With no data points at all, the result still holds one entry, keyed by the empty
            // string, so callers get at least one domain.
            if (dataExtentByName.Count == 0)
            {
                var rect = new CoordinatePrimitive.Domain2D(0, 0, 3600, 1);
                dataExtentByName.Add(string.Empty, rect);
            }

            return dataExtentByName;
        }

        public IFOGCrossingSectionSetting ConstructSettings
        {
            get { return m_constructSettings; }
            set
            {
                m_constructSettings = value;
                TransferConstructSettingsToChildren();
            }
        }

        public virtual void TransferConstructSettingsToChildren()
        {
            foreach (var area in ChildAreas)
            {
                if (area is MultiViewPortTimeSeriesArea)
                {
                    ((MultiViewPortTimeSeriesArea)area).ConstructSettings = ConstructSettings;
                }
            }
        }        
        #endregion
    }
}
