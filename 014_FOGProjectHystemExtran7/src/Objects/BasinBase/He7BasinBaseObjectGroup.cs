/*
 * Shared base for basin-type groups that cleans up after basin objects are deleted. After a normal
 * delete, it resets a flag field on the parent manholes, whose name the subclass supplies, and
 * then removes the associated tabular curves. Objects deleted right after creation only get their
 * curves removed. The curve removal relies on TabularDataBinding, which the subclass sets in its
 * constructor.
 */
using System;
using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects.BasinBase
{
    /// <summary>
    /// An immutable event payload that carries whether treatment is active, fixed at construction.
    /// </summary>
    public class TreatmentChangedEventArgs : EventArgs
    {
        public TreatmentChangedEventArgs(bool treatmentActive)
        {
            TreatmentActive = treatmentActive;
        }

        public bool TreatmentActive { get; }
    }

    internal abstract class He7BasinBaseObjectGroup : He7ObjectGroup, IHe7SimpleTabularDataAssociatedGroup
    {
        protected abstract string ManholeFlagFieldInternalName { get; }

        protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            base.OnAfterDelete(objectNamesToDelete);

            // A null or empty list returns early, so no flag reset and no curve deletion happens
            // for it.
            if (objectNamesToDelete == null || objectNamesToDelete.Count == 0)
            {
                return;
            }

            // Any exception from the manhole flag reset is swallowed so that the curve deletion
            // below still runs.
            try
            {
                if (AreParentsOfGroup(objectNamesToDelete, "Manhole"))
                {
                    // The value is cast to short so that it matches the type the flag field
                    // expects.
                    SetParentsPropertyToValue(objectNamesToDelete, ManholeFlagFieldInternalName, (short) (0));
                }
            }
            catch
            {
            }


            DeleteAssociatedTabularData(objectNamesToDelete);
        }

        protected override void OnAfterJustCreatedObjectDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            base.OnAfterJustCreatedObjectDelete(objectNamesToDelete);

            DeleteAssociatedTabularData(objectNamesToDelete);
        }

     

        #region IHe7SimpleTabularDataAssociatedGroup Members

        public He7DependentTabularDataBinding TabularDataBinding { get; protected set; }

        #endregion

        /// <summary>
        /// Throws NullReferenceException if the subclass never assigned TabularDataBinding.
        /// </summary>
        private void DeleteAssociatedTabularData(IFogGroupObjectNamesList objectNamesToDelete)
        {
            TabularDataBinding.DeleteAssociatedCurve(objectNamesToDelete);
        }

        #region Another overridable members and properties

        protected He7BasinBaseObjectGroup()
        {
        }
        #endregion
    }
}
