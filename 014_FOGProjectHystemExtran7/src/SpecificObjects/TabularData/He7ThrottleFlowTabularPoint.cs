using System;
using ESRI.ArcGIS.esriSystem;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
    /// <summary>
    /// Elementary value of the <see cref="He7ThrottleFlowTabularValues" /> describing fog value for thorttle data. 
    /// </summary>
    /// <seealso cref="FogSpecialTablePoint"/>
    internal sealed class He7ThrottleFlowTabularPoint : FogSpecialTablePoint, IHe7ThrottleFlowTabularPoint
    {
        /// <summary>
        /// Backing field for WaterLevel, which the ESRI point stores as X.
        /// </summary>
        private double m_level;
        private double m_flow;

        public double WaterLevel
        {
            get
            {
                return m_level;
            }
            set
            {
                // Setting an equal value raises no change event, so repeated writes don't mark the
                // table modified.
                if (m_level == value)
                    return;

                m_level = value;
                OnChanged();
            }
        }

        /// <inheritdoc />
        public double FlowCapacity
        {
            get
            {
                return m_flow;
            }
            set
            {
                if (m_flow == value)
                    return;

                // A change of flow raises OnChanged just as a level change does.
                m_flow = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Clones this instance into new value.
        /// </summary>
        public override IFogSpecialTablePoint Clone()
        {
            // The setters run inside the initializer and may raise OnChanged on the new point,
            // which has no listeners yet.
            return new He7ThrottleFlowTabularPoint
            {
                WaterLevel = WaterLevel,
                FlowCapacity = FlowCapacity
            };
        }

        /// <summary>
        /// Clones this instance into new value using special formatter.
        /// </summary>
        public override IFogSpecialTablePoint CloneAndFormat(IFogDoubleFormater formatter)
        {
            // Both values go through the formatter, so the copy carries the item's precision.
            return new He7ThrottleFlowTabularPoint
            {
                WaterLevel = formatter.ConvertToValidValue(WaterLevel),
                FlowCapacity = formatter.ConvertToValidValue(FlowCapacity)
            };
        }

        /// <summary>
        /// Converts this instance to the esri point.
        /// </summary>
        public override WKSPointZ ToEsriPoint()
        {
            // Level maps to X and flow to Y, with Z unused; FromEsriPoint reads them back the same
            // way.
            return new WKSPointZ
            {
                X = WaterLevel,
                Y = FlowCapacity,
                Z = 0
            };
        }

        public override void FromEsriPoint(WKSPointZ point, IFogDoubleFormater formatter)
        {
            // Incoming coordinates are rounded before they are stored.
            WaterLevel = formatter.ConvertToValidValue(point.X);
            FlowCapacity = formatter.ConvertToValidValue(point.Y);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Any IHe7ThrottleFlowTabularPoint can compare equal, not only this class.
            if (obj == null || !(obj is IHe7ThrottleFlowTabularPoint))
                return false;

            var values = (IHe7ThrottleFlowTabularPoint)obj;
            // Exact double comparison; the values are rounded on entry, so equal input gives equal
            // values.
            return values.WaterLevel == WaterLevel && values.FlowCapacity == FlowCapacity;
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of both hashes, so points that differ only by swapping level and flow hash
            // alike.
            return WaterLevel.GetHashCode() ^ FlowCapacity.GetHashCode();
        }
    }
}
