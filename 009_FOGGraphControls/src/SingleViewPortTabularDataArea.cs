/*
 * Base for single-view-port areas that plot a set of tabular 2D series. It stores the data set and
 * the construction settings, and pushes the data set to children of this class.
 * CalculateDataExtent derives one bounding domain over all points of all series, falling back to
 * DefaultExtent when there are none.
 */
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls
{
    internal abstract class SingleViewPortTabularDataArea : SingleViewPortGraphArea
    {
        #region fields
        private IFOGSetOfTabData2D m_tabularDataSet;
        protected IFOGCrossingSectionSetting m_constructSettings;
        #endregion

        #region properties
        public IFOGSetOfTabData2D TabularDataSet
        {
            get { return m_tabularDataSet; }
            set
            {
                m_tabularDataSet = value;
                // Marks resize, and with it redraw, before the data set flows to every
                // SingleViewPortTabularDataArea child.
                IsNeedResize = true;
                TransferTabularDataSetToChildren();
            }
        }

        public virtual void TransferTabularDataSetToChildren()
        {
            foreach (var area in ChildAreas)
            {
                if (area is SingleViewPortTabularDataArea)
                {
                    ((SingleViewPortTabularDataArea)area).TabularDataSet = TabularDataSet;
                }
            }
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

        /// <summary>
        /// The base version passes nothing on, so settings reach children only where a subclass
        /// overrides this.
        /// </summary>
        public virtual void TransferConstructSettingsToChildren()
        {
        } 

        /// <summary>
        /// Null here, so CalculateDataExtent returns null for an area without data unless a
        /// subclass supplies an extent.
        /// </summary>
        protected virtual IDomain2D DefaultExtent
        {
            get { return null; }
        }
        #endregion

        #region papults

        /// <summary>
        /// All series share one domain regardless of unit. The first point seeds a 0.002-wide box
        /// around itself, and later points extend it with UnionWith.
        /// </summary>
        protected IDomain2D CalculateDataExtent()
        {
            IDomain2D dataExtent = null;

            if (m_tabularDataSet != null)
            {
                for (int i = 0; i < m_tabularDataSet.Count; ++i)
                {
                    var data = m_tabularDataSet.Get(i);

                    for (int j = 0; j < data.Count; ++j)
                    {
                        var dataItem = data.Get(j);

                        if (dataExtent == null)
                        {
                            dataExtent = new CoordinatePrimitive.Domain2D(
                                new Common.Point2D(dataItem[0] - 0.001, dataItem[1] - 0.001),
                                new CoordinatePrimitive.Size2D(0.002, 0.002));
                        }
                        else
                        {
                            dataExtent.UnionWith(dataItem[0], dataItem[1]);
                        }
                    }
                }
            }

            if (dataExtent == null)
            {
                dataExtent = DefaultExtent;
            }

            return dataExtent;
        }

        #endregion
    }
}
