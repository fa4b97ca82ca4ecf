/*
 * Keeps an ordered, growable list of time-series descriptions with a selection cursor.
 * Descriptions are appended either as ready objects or built from their type codes and names, and
 * are reached by index, by enumeration in insertion order, or through CurrentIndex and
 * SelectedDescription.
 */
using FOG.Common;
using FOG.Interfaces;
using System.Collections;
using System.Collections.Generic;

namespace FOG.Project
{
    public class FogTimeSeriesDescriptions : IFogTimeSeriesDescriptions, IEnumerable<IFogTimeSeriesDescription>
    {
        private readonly List<IFogTimeSeriesDescription> m_descriptions = new List<IFogTimeSeriesDescription>();

        public FogTimeSeriesDescriptions()
        {
            // -1 means nothing is selected; SelectedDescription then returns null.
            CurrentIndex = -1;
        }


        #region Implementation of IFogTimeSeriesDescriptions

        /// <summary>
        /// Appends without a duplicate or null check and returns the same instance, so a caller can
        /// add and keep it in one expression.
        /// </summary>
        public IFogTimeSeriesDescription AddDescription(IFogTimeSeriesDescription description)
        {
            m_descriptions.Add(description);
            return description;
        }

        public IFogTimeSeriesDescription AddDescription(int detailedType, BaseTimeSeriesType generalType, string objectClassName, string longAliasName, string shortAliasName)
        {
            IFogTimeSeriesDescription description = new FogTimeSeriesDescription(detailedType, generalType, objectClassName, longAliasName, shortAliasName);
            m_descriptions.Add(description);
            return description;
        }

        /// <summary>
        /// Same as the overload above except the general type comes as a plain int.
        /// </summary>
        public IFogTimeSeriesDescription AddDescription(int detailedType, int generalType, string objectClassName, string longAliasName, string shortAliasName)
        {
            IFogTimeSeriesDescription description = new FogTimeSeriesDescription(detailedType, generalType, objectClassName, longAliasName, shortAliasName);
            m_descriptions.Add(description);
            return description;
        }

        public IFogTimeSeriesDescription this[int index] => m_descriptions[index];

        public int Count => m_descriptions.Count;

        /// <summary>
        /// The setter does no range check; the value must stay below Count or reading
        /// SelectedDescription throws ArgumentOutOfRangeException. With 3 descriptions, 2 selects
        /// the last and 3 throws.
        /// </summary>
        public int CurrentIndex { get;  set; }

        public IFogTimeSeriesDescription SelectedDescription
        {
            get
            {
                if (CurrentIndex < 0)
                {
                    return null;
                }
                return m_descriptions[CurrentIndex];
            }
        }

        #endregion

        #region Implementation of IEnumerable

        public IEnumerator<IFogTimeSeriesDescription> GetEnumerator()
        {
            return m_descriptions.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
