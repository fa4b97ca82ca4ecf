/*
 * Recalculates the model inflow of point sources edited in a group edit, but only for objects
 * whose changed fields feed the inflow. UpdateModelFlow builds one
 * He7PointSourceModelInflowCalculator from Structure and passes each qualifying object from
 * ChangedObjects to it. IsModelInflowAffected decides which objects qualify, first by the
 * source-independent fields and then by the fields of the object's inflow source. Both properties
 * must be set before UpdateModelFlow runs, because a null Structure makes the calculator
 * constructor throw ArgumentNullException.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.PointFlowSource.Inflow;

namespace FOG.Project.HystemExtran7.Objects.PointFlowSource
{
    public class GroupModelInflowUpdater
    {
        public IFogStructure Structure { get; set; }

        public IEnumerable<IFogGroupEditedObject> ChangedObjects { get; set; }

        public void UpdateModelFlow()
        {
            var inflowCalculator = new He7PointSourceModelInflowCalculator(Structure);
            // ChangedObjects is enumerated here, so a lazy query passed in is evaluated at this
            // point.
            foreach (var groupEditedObject in ChangedObjects)
            {
                if (IsModelInflowAffected(groupEditedObject))
                {
                    inflowCalculator.UpdateModelInflow(groupEditedObject);
                }
            }
        }

        private bool IsModelInflowAffected(IFogGroupEditedObject groupEditedObject)
        {
            if (IsSourceIndependentInflowAffected(groupEditedObject))
            {
                return true;
            }

            // An object without a Source value is treated as Direct.
            var source =
                groupEditedObject.GetNullableValue<He7PointSourceSourceType>("Source") ??
                He7PointSourceSourceType.Direct;

            if (source == He7PointSourceSourceType.Direct)
            {
                return groupEditedObject.IsChanged("InflowDirect"); 
            }
            
            if (source == He7PointSourceSourceType.FreshWaterConsumption)
            {
                return groupEditedObject.IsChangedAny(
                    "FreshwaterConsumption",
                    "AccountingPeriod",
                    "Deduction");
            }
            
            if (source == He7PointSourceSourceType.Persons)
            {
                return groupEditedObject.IsChangedAny(
                   "Persons",
                   "WaterConsumption",
                   "AverageHourlyUse",
                   "InfiltrationWater");
            }
            
            // Any other source type counts as unaffected unless Source, InletID or Factor changed.
            return false;
        }

        private static bool IsSourceIndependentInflowAffected(IFogGroupEditedObject groupEditedObject)
        {
            return groupEditedObject.IsChangedAny(
                    "Source",
                    "InletID",
                    "Factor");
        }
    }
}
