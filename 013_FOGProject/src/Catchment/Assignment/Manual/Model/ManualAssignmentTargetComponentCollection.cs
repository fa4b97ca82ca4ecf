/*
 * Target list owned by one source; adding a target stamps that source as the target's
 * AssignmentSource before the target is stored and hooked.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual.Model
{
    public class ManualAssignmentTargetComponentCollection : BaseManualAssignmentComponentCollection<IManualAssignmentTarget>,
                                                             IManualAssignmentTargetComponentCollection
    {
        public ManualAssignmentTargetComponentCollection(IManualAssignmentSource assignmentSource)
        {
            AssignmentSource = assignmentSource;
        }

        public IManualAssignmentSource AssignmentSource { get; private set; }

        protected override void AddNoEvents(IManualAssignmentTarget item)
        {
            // Add also goes through AddNoEvents, so every add path stamps the owner.
            item.AssignmentSource = AssignmentSource;
            base.AddNoEvents(item);
        }

        /// <summary>
        /// Targets hold no nested collections, so filtering stops at this level.
        /// </summary>
        protected override void RemoveFromChildrenIfAny(IManualAssignmentComponent sourceComponent, Predicate<IManualAssignmentComponent> condition)
        {
            // do nothing...
        }
    }
}
