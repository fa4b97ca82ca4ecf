/*
 * Keeps an ordered set of named axes and lays them out in two bands beside a plot: axes with
 * right-positioned marks are packed against the right edge of the "from" extent, and the others
 * against the left edge of the "to" extent. A layout caller can ask GetRequiredFromWidth and
 * GetRequiredToWidth how wide each band must be, then pass rectangles to SetFromExtent and
 * SetToExtent, which resize each axis. Draw then paints every axis whose boundary is not empty.
 * Shared settings are pushed onto every current axis when set, and onto axes added later. The
 * resize and redraw flags are only forwarded to the axes, and their getters always return false.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.AxisArea
{
    /// <summary>
    /// Container for axes.
    /// It is used to organize the axes. Asks axes to draw themselves.
    /// </summary>
    internal sealed class AxisList : IEnumerable<Axis>, IGraphArea, IResizableArea, IAxisAreaList, IBiVerticalArea
    {
        /// <summary>
        /// Insertion order; it is both the enumeration order and the packing order used by the
        /// layout methods.
        /// </summary>
        private readonly List<Axis> m_axisList = new List<Axis>();
        /// <summary>
        /// Name lookup kept in step with m_axisList by AddAxis and Clear.
        /// </summary>
        private readonly Dictionary<string, Axis> m_axisByName = new Dictionary<string, Axis>();

        /// <summary>
        /// Setting for the list.
        /// </summary>
        public IAxisAreaSetting Settings
        {
            // Once any axis exists, the first axis's settings are reported rather than
            // m_listSettings, so an axis given other settings directly changes what this returns.
            get { return (Count > 0) ? this[0].Settings : m_listSettings; }
            set
            {
                m_listSettings = value;
                foreach (Axis axis in this)
                {
                    axis.Settings = m_listSettings;
                }
            }
        }

        #region Public

        /// <summary>
        /// Add the new <see cref="Axis" />, 
        /// where type is the <see cref="TypeAxis" /> of the new <see cref="Axis" />.
        /// </summary>
        public void AddAxis(TypeAxis type, string name)
        {
            // Axes added without an orientation get right-positioned marks and so belong to the
            // "from" band.
            AddAxis(type, name, true);
        }

        /// <summary>
        /// Add the new <see cref="Axis" />, 
        /// where type is the <see cref="TypeAxis" /> of the new <see cref="Axis" />.
        /// </summary>
        public void AddAxis(TypeAxis type, string name, bool isRightOriented)
        {
            var axis = new Axis(type) {RightPositionedMarks = isRightOriented};
            AddAxis(axis, name);
        }

        /// <summary>
        /// Add the exist <see cref="Axis" /> with the special name.
        /// </summary>
        public void AddAxis(Axis axis, string name)
        {
            // A duplicate name makes the call do nothing: the given axis is not added and the
            // existing one stays.
            if (!m_axisByName.ContainsKey(name))
            {
                // An untitled axis gets its name as the ruler unit.
                if (axis.Title.Text == string.Empty)
                {
                    axis.Ruler.Unit = name;
                }
                m_axisList.Add(axis);
                m_axisByName.Add(name, axis);
                // m_listSettings stays null until the Settings setter runs; after that every newly
                // added axis adopts it.
                if(m_listSettings != null)
                {
                    axis.Settings = m_listSettings;
                }
            }
        }
        #endregion Public

        /// <summary>
        /// Count of axes.
        /// </summary>
        public int Count
        {
            get { return m_axisList.Count; }
        }

        /// <summary>
        /// Axis by name. If no axis has the name, the first axis is returned.
        /// </summary>
        /// <param name="name">The axis name.</param>
        public Axis this[string name]
        {
            get
            {
                // An unknown name falls back to the first axis, and to null only when the list is
                // empty.
                if (m_axisByName.ContainsKey(name))
                    return m_axisByName[name];

                if (m_axisList.Count > 0)
                    return m_axisList[0];

                return null;
            }
        }

        /// <summary>
        /// Axis by index.
        /// </summary>
        /// <param name="index">Index of the axis.</param>
        public Axis this[int index]
        {
            get { return m_axisList[index]; }
        }

        public void SetFromExtent(Rectangle extent, ISimpleDrawer simpleDrawer)
        {
            int accReqWidth = 0;
            foreach (Axis axesArea in this)
            {
                if (axesArea.RightPositionedMarks)
                {
                    int reqWidth = axesArea.GetRequiredWidth(simpleDrawer);
                    // Axes are stacked leftward from the right edge. For example, with an extent
                    // width of 100 and axes needing 20 and 30, they get x=80 (width 20) and x=50
                    // (width 30). An axis that does not fit collapses to zero width at the left
                    // edge.
                    int x = extent.Width - accReqWidth - reqWidth;
                    Rectangle rect = (x >= 0) ? 
                        new Rectangle(extent.X + x, extent.Y, reqWidth, extent.Height) :
                        new Rectangle(extent.X, extent.Y, 0, extent.Height) ;
                    axesArea.Resize(rect, simpleDrawer);
                    accReqWidth += reqWidth;
                }
            }
        }

        public void SetToExtent(Rectangle extent, ISimpleDrawer simpleDrawer)
        {
            int accReqWidth = 0;
            foreach (Axis axesArea in this)
            {
                if (!axesArea.RightPositionedMarks)
                {
                    int reqWidth = axesArea.GetRequiredWidth(simpleDrawer);
                    // Axes are stacked rightward from the left edge. For example, with an extent
                    // width of 40 and axes needing 20 and 30, the first gets X+0 (width 20). For
                    // the second, 40-20-30 is below zero, so it gets zero width at X+40.
                    // accReqWidth still grows after that, so every later axis collapses too.
                    Rectangle rect = (extent.Width - accReqWidth - reqWidth >= 0) ? 
                        new Rectangle(extent.X + accReqWidth, extent.Y, reqWidth, extent.Height) :
                        new Rectangle(extent.X + extent.Width, extent.Y, 0, extent.Height) ;
                    accReqWidth += reqWidth;
                    axesArea.Resize(rect, simpleDrawer);
                }
            }
        }

        public int GetRequiredFromWidth(ISimpleDrawer simpleDrawer)
        {
            // Sums the widths that SetFromExtent will hand out, assuming nothing collapses.
            if (Count > 0)
            {
                int width = 0;
                foreach (Axis axesArea in this)
                {
                    if (axesArea.RightPositionedMarks)
                    {
                        width += axesArea.GetRequiredWidth(simpleDrawer);
                    }
                }
                return width;
            }
            return 0;
        }

        public int GetRequiredToWidth(ISimpleDrawer simpleDrawer)
        {
            // Returns 0 whenever fewer than two axes exist, even if the single axis is not
            // right-positioned.
            if (Count > 1)
            {
                int width = 0;
                foreach (Axis axesArea in this)
                {
                    if (!axesArea.RightPositionedMarks)
                    {
                        width += axesArea.GetRequiredWidth(simpleDrawer);
                    }
                }
                return width;
            }
            return 0;
        }

        public void Clear()
        {
            m_axisByName.Clear();
            m_axisList.Clear();
        }

        private IAxisAreaSetting m_listSettings;

        #region Implementation of IEnumerable

        public IEnumerator<Axis> GetEnumerator()
        {
            return new AxisListEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new AxisListEnumerator(this);
        }

        /// <summary>
        /// Reads through the index indexer on the live list, so axes added during enumeration are
        /// visited. Current is null before the first MoveNext and after the end.
        /// </summary>
        private class AxisListEnumerator : IEnumerator<Axis>
        {
            private AxisList m_list;
            private int m_listIndex = -1;

            public AxisListEnumerator(AxisList list)
            {
                m_list = list;
                m_listIndex = -1;
            }

            public Axis Current
            {
                get { return (m_listIndex >= 0 && m_listIndex < m_list.Count) ? m_list[m_listIndex] : null; }
            }

            public void Dispose()
            {
                // Detaches from the list; the enumerator cannot be reused afterwards.
                m_listIndex = -1;
                m_list = null;
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                m_listIndex++;
                return (m_listIndex < m_list.Count);
            }

            public void Reset()
            {
                m_listIndex = -1;
            }
        }

        public bool IsNeedResize
        {
            get { return false; }
            // Pushes the flag to each axis; the list keeps no flag of its own.
            set
            {
                foreach (Axis axesArea in this)
                {
                    axesArea.IsNeedResize = value;
                }
            }
        }

        public bool IsNeedRedraw
        {
            get { return false; }
            set
            {
                foreach (Axis axesArea in this)
                {
                    axesArea.IsNeedRedraw = value;
                }
            }
        }

        public bool IsChildNeedRedraw
        {
            get { return false; }
        }

        public void CheckIfChildrenNeedRedraw()
        {

        }

        public IGraphArea ParentArea { get; set; }

        public List<IGraphArea> ChildAreas
        {
            // A new empty list on each call, so the axes are not reported as child areas.
            get { return new List<IGraphArea>(); }
        }
        #endregion

        /// <summary>
        /// Does nothing; the axes are placed only through SetFromExtent and SetToExtent.
        /// </summary>
        public void Resize(Rectangle rect, ISimpleDrawer simpleDrawer)
        {

        }

        public Rectangle AreaBoundary
        {
            get { return Rectangle.Empty; }
        }

        public void Draw(ISimpleDrawer simpleDrawer)
        {
            for (int i = 0; i < m_axisList.Count; i++)
            {
                // Rectangle.IsEmpty is true only when X, Y, Width and Height are all zero, so an
                // axis collapsed to zero width at a nonzero X is still drawn.
                if (!this[i].AreaBoundary.IsEmpty)
                {
                    this[i].Draw(simpleDrawer);
                }
            }
        }
    }
}
