/*
 * Stores a caption, a unit, a visibility flag and a line setting along with a list of double-array
 * rows. Unlike FOGSpecificObjectTable, it neither resizes rows nor tracks changes, and it stores
 * the arrays it is given as-is.
 */
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using System.Collections.Generic;

namespace FOG.Project
{
    public sealed class FOGTabData2D : IFOGTabData2D
    {
        #region Fields

        private List<double[]> m_table = new List<double[]>();

        #endregion Fields

        #region Properties

        public string Caption { get; set; }
        public string Unit { get; set; }

        public string NameSettings { get; set; }

        public bool IsVisible { get; set; }

        public int Count
        {
            get
            {
                if (m_table == null) { return 0; }

                return m_table.Count;
            }
        }

        /// <summary>
        /// Setting at an invalid index appends instead of throwing.
        /// </summary>
        public double[] this[int index]
        {
            get
            {
                return Get(index);
            }
            set
            {
                if (!IsIndexValid(index))
                {
                    Add(value);
                }
                else { Set(index, value); }
            }
        }

        public IFOGLineSetting LineSetting { get; set; }

        #endregion Properties

        #region Connstructors

        public FOGTabData2D()
        {
        }

        public FOGTabData2D(IFOGLineSetting lineSetting)
        {
            LineSetting = lineSetting;
        }

        #endregion Connstructors

        #region Privates

        /// <summary>
        /// Valid indexes are 0 through Count - 1; Get, Set and Delete do nothing for any other
        /// index.
        /// </summary>
        private bool IsIndexValid(int index)
        {
            return (index >= 0 && index < Count);
        }

        #endregion Privates

        #region IFOGTabData2D members

        public double[] Get(int index)
        {
            if (IsIndexValid(index))
            {
                return m_table[index];
            }

            return null;
        }

        /// <summary>
        /// Returns false and stores nothing when the index is out of range.
        /// </summary>
        public bool Set(int index, double[] item)
        {
            bool ret = IsIndexValid(index);
            if (ret)
            {
                m_table[index] = item;
            }

            return ret;
        }

        /// <summary>
        /// Returns the index of the new row; null arrays are stored too.
        /// </summary>
        public int Add(double[] item)
        {
            m_table.Add(item);
            return Count - 1;
        }

        /// <summary>
        /// Appends the other table's rows by reference, and returns -1 whatever was added.
        /// </summary>
        public int Add(IFOGTabData2D item)
        {
            int iRet = -1;
            if (item != null)
            {
                for (int i1 = 0; i1 < item.Count; i1++)
                {
                    Add(item.Get(i1));
                }
            }

            return iRet;
        }

        public bool Delete(int index)
        {
            bool ret = IsIndexValid(index);
            if (ret)
            {
                m_table.RemoveAt(index);
            }

            return ret;
        }

        /// <summary>
        /// Builds a new table that shares the same row arrays. Caption, Unit, NameSettings,
        /// IsVisible and LineSetting are not carried over.
        /// </summary>
        public IFOGTabData2D Copy()
        {
            IFOGTabData2D ret = new FOGTabData2D();
            for (int i = 0; i < Count; i++)
            {
                ret.Add(Get(i));
            }

            return ret;
        }

        public void Clear()
        {
            m_table.Clear();
        }

        #endregion IFOGTabData2D members
    }
}
