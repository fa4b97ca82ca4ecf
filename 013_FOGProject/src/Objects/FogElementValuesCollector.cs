/*
 * Runs a filter through a selector's search cursor and maps each row, together with the selector's
 * element, to a T through the supplied delegate. Non-null results are kept in cursor order. The
 * cursor is disposed when enumeration finishes or throws. A null delegate is rejected at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;

using FOG.Project.Structure.Core;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Objects
{
    public class FogElementValuesCollector<T>
    {
        private readonly Func<IFogElement, IRow, T> m_valueSelector;

        public FogElementValuesCollector(Func<IFogElement, IRow, T> valueSelector)
        {
            if (valueSelector == null)
                throw new ArgumentNullException("valueSelector");

            m_valueSelector = valueSelector;
        }

        public T[] Collect(FogElementSelector elementSelector, IQueryFilter filter)
        {
            var values = new List<T>();
            using (var cursor = elementSelector.Search(filter))
            {
                foreach (IRow row in cursor.Rows)
                {
                    var value = ToValue(elementSelector.Element, row);
                    // For a value-type T this test is always true, so results such as zero are
                    // kept; only a null reference or a null nullable is dropped.
                    if (value != null)
                    {
                        values.Add(value);
                    }
                }
            }

            return values.ToArray();
        }

        private T ToValue(IFogElement element, IRow row)
        {
            return m_valueSelector(element, row);
        }
    }
}
