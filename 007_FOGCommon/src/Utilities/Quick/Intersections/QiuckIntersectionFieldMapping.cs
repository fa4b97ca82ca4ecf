/*
 * Works out output field names for an intersection of a container class and an inner class. Object
 * id fields follow the FID_{name} pattern and container fields keep their names. An inner field
 * whose name already exists in the container class gets a "_1" suffix. Both classes must be
 * non-null at construction and are kept for these lookups.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common.Utilities.Quick.Intersections
{
    /// <summary>
    /// Result field name constructor for intersection calculations.
    /// </summary>
    public class QiuckIntersectionFieldMapping
    {
        private readonly IFeatureClass m_containerClass;
        private readonly IFeatureClass m_innerClass;

        public const string FID_FIELD_NAME_PATTERN = "FID_{0}";
        private const string FIELD_NAME_DISAMBIGUATION_PATTERN = "{0}_1";

        /// <summary>
        /// The constructor, when used to create a new instance of this class.
        /// </summary>
        public QiuckIntersectionFieldMapping(IFeatureClass containerClass,
            IFeatureClass innerClass)
        {
            if (containerClass == null)
            {
                throw new ArgumentNullException("containerClass");
            }

            if (innerClass == null)
            {
                throw new ArgumentNullException("innerClass");
            }

            m_containerClass = containerClass;
            m_innerClass = innerClass;
        }

        public string GetContainerClassOidFieldName()
        {
            // Example: a container class named Parcels gives FID_Parcels; the name comes from
            // GdbUtils.GetFeatureClassName.
            return String.Format(FID_FIELD_NAME_PATTERN, GdbUtils.GetFeatureClassName(m_containerClass));
        }

        public string GetInnerClassOidFieldName()
        {
            return String.Format(FID_FIELD_NAME_PATTERN, GdbUtils.GetFeatureClassName(m_innerClass));
        }

        public string GetContainerClassFieldName(string originalFieldName)
        {
            // all field names of container classes are valid
            return originalFieldName;
        }

        public string GetInnerClassFieldName(string originalFieldName)
        {
            // FindField returns a negative index when the container has no such field, and then
            // the name is kept. Example: inner field AREA, with AREA also in the container, gives
            // AREA_1.
            if (m_containerClass.FindField(originalFieldName) < 0)
            {
                return originalFieldName;
            }
            return String.Format(FIELD_NAME_DISAMBIGUATION_PATTERN, originalFieldName);
        }

    }
}
