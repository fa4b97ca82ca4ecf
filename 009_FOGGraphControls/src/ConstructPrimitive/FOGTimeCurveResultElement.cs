/*
 * Holds a named result curve as an ordered list of address and content values. Each value can be
 * read by index, and reads outside the list give null. Every constructor passes its arguments to
 * the base element and starts with an empty list. This class has no add method, so values are
 * appended through Items. Clear empties that same list.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
    internal class FOGTimeCurveResultElement : FogResultCurveElement,IFOGTimeCurveResultElement
    {
        #region Constructor

        public FOGTimeCurveResultElement(String name) : base(name)
        {
             
            Items = new List<IFOGBaseResultValue>();
        }

        public FOGTimeCurveResultElement(String name, String caption) : base(name, caption)
        {
            Items = new List<IFOGBaseResultValue>();
        }

        public FOGTimeCurveResultElement(String name, String caption, string unit):base(name,caption,unit)
        {
             
            Items = new List<IFOGBaseResultValue>();
      }

        public FOGTimeCurveResultElement(String name, String caption, string unit, int zOrder):base(name,caption,unit,zOrder)
        {
             
            Items = new List<IFOGBaseResultValue>();
        }

        #endregion
         
        #region Properties

         public IList<IFOGBaseResultValue> Items { get; protected set; }

        /// <summary>
        /// Forwards to GetElement, so an index outside the list gives null rather than an
        /// exception.
        /// </summary>
        public IFOGBaseResultValue this[Int32 index]
        {
            get { return (GetElement(index)); }
        }

        #endregion

        #region Methods

        public IFOGBaseResultValue GetElement(Int32 index)
        {
            // With 3 items, any index below 0 or from 3 up returns null; only 0, 1 and 2 reach the
            // list.
            if (index < 0 || index >= Count)
                return (null);

            return (Items[index]);
        }

        public Int32 Count
        {
            get { return (Items.Count); }
        }

        /// <summary>
        /// Clear the entire graph structure
        /// </summary>
        /// <returns>true if successful</returns>
        public bool Clear()
        {
            // Stays false if Items.Clear throws; the exception is swallowed, so callers learn of
            // the failure only through the false result.
            bool removeSucceeded = false;
            try
            {
                Items.Clear();
                removeSucceeded = true;
            }
            catch (Exception)
            {
                ;
            }

            return (removeSucceeded);
        }

        #endregion
    }
}
