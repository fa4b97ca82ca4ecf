/*
 * A source component that owns a target collection and carries an optional geometry. Initialize
 * creates that collection with this source as owner and passes each Changed event it raises on
 * through this component's own Changed. As a result, listeners on a source also hear about target
 * additions, removals and changes inside targets.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual.Model
{
    [System.Diagnostics.DebuggerDisplay("ID = {ID} | Name = {Element.InternalName}")]
    public sealed class ManualAssignmentSourceComponent : ManualAssignmentComponent, IManualAssignmentSource
    {
        #region Constructors
        public ManualAssignmentSourceComponent(IFogElement element, string id)
            : base(element, id)
        {
            Initialize();
        }

        public ManualAssignmentSourceComponent(IFogElement element, ISimplifiedRowName name)
            : base(element, name)
        {
            Initialize();
        }

        private void Initialize()
        {
            AssignmentTargets = new ManualAssignmentTargetComponentCollection(this);
            AssignmentTargets.Changed += Children_Changed;
        }

        /// <summary>
        /// The finalizer drops the subscription to the owned collection.
        /// </summary>
        ~ManualAssignmentSourceComponent()
        {
            AssignmentTargets.Changed -= Children_Changed;
        }

        private void Children_Changed(object sender, ManualAssignmentChangedEventArgs e)
        {
            OnChanged(e);
        }
        #endregion

        #region IManualAssignmentSource members

        public IManualAssignmentTargetComponentCollection AssignmentTargets { get; private set; }
        public IGeometry Shape { get; set; }

        #endregion
    }
}
