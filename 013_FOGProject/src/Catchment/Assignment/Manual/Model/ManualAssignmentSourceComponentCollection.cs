/*
 * Top-level collection of assignment sources. Besides hooking each source, it also hooks the
 * targets that source already holds, and RemoveAllWhere reaches those targets through
 * RemoveFromChildrenIfAny, so one condition filters both levels.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual.Model
{
    public class ManualAssignmentSourceComponentCollection : BaseManualAssignmentComponentCollection<IManualAssignmentSource>,
                                                             IManualAssignmentSourceComponentCollection
    {
        #region Public Interface functions

        /// <summary>
        /// Materializes the input once, adds the items without per-item events, then raises a
        /// single AddRange event with all of them; an empty input raises nothing.
        /// </summary>
        public void AddRange(IEnumerable<IManualAssignmentSource> items)
        {
            IManualAssignmentSource[] result = items.ToArray();
            foreach (IManualAssignmentSource item in result)
                AddNoEvents(item);
            if (result.Any())
            {
                var args = new ManualAssignmentChangedEventArgs(NotifyCollectionChangeAction.AddRange, result);
                OnChanged(args);
            }
        }

        #endregion

        #region Event Management functions

        /// <summary>
        /// Only targets present when the source is added are hooked directly; targets added later
        /// reach this collection through the source's own forwarding.
        /// </summary>
        protected override void SetupChangedEvent(IManualAssignmentComponent item)
        {
            base.SetupChangedEvent(item);
            foreach (IManualAssignmentTarget component in ((IManualAssignmentSource)item).AssignmentTargets)
                base.SetupChangedEvent(component);
        }
        protected override void CancelChangedEvent(IManualAssignmentComponent item)
        {
            base.CancelChangedEvent(item);
            foreach (IManualAssignmentTarget component in ((IManualAssignmentSource)item).AssignmentTargets)
                base.CancelChangedEvent(component);
        }
        #endregion

        protected override void RemoveFromChildrenIfAny(IManualAssignmentComponent sourceComponent, System.Predicate<IManualAssignmentComponent> condition)
        {
            ((IManualAssignmentSource)sourceComponent).AssignmentTargets.RemoveAllWhere(condition);
        }

        /// <summary>
        /// Unhooks every source and its targets before dropping them, then raises one Reset event.
        /// </summary>
        public void Clear()
        {
            foreach (IManualAssignmentSource component in this)
                CancelChangedEvent(component);
            ClearWithoutEvents();
            var args = new ManualAssignmentChangedEventArgs(NotifyCollectionChangeAction.Reset);
            OnChanged(args);
        }
    }
}
