/*
 * Base runoff source object that keeps its connection assignment in step with saves and resets.
 * Initialize runs the subclass setup, reloads the stored assignment and clears the modified flag.
 * Store wraps the base save in a saving session so the assignment drawing follows the saved key.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Connection;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource
{
    internal abstract class He7RunoffSourceObject : He7FogObjectForGroupIntegration
    {
        protected abstract void InitializeProperties();

        protected abstract void InitializeCustomValues();

        protected He7RunoffSourceObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, feature, objectGroup, project) { }

        protected He7RunoffSourceObjectConnections ConnectionsModel
        {
            get;
            set;
        }

        /// <summary>
        /// ConnectionsModel must be non-null before this runs, because it is reset here after
        /// property setup and null replacement.
        /// </summary>
        protected void Initialize()
        {
            InitializeProperties();
            base.InitReplacingNulls();

            ConnectionsModel.ResetToOriginalValue();

            InitializeCustomValues();

            // Cleared last, so values loaded during setup do not mark the object as edited.
            base.IsModified = false;
        }

        public override IFogValidationResult ValidateValue(string sName, object value, IFOGValuesDictionary additionalValues)
        {
            return Structure.Validators.ValidateForLiveWarning(this, sName, value);
        }

        public override bool Store()
        {
            // The stored key is captured before the base save overwrites it; the visualization is
            // updated afterwards from the saved assignment.
            var savingSession = ConnectionsModel.OnObjectSaving();

            bool result = base.Store();

            savingSession.OnObjectSaved();

            return result;
        }

        public override void Reset()
        {
            // The assignment is reloaded from stored data before the base reset restores field
            // values.
            ConnectionsModel.ResetToOriginalValue();
            base.Reset();
        }
    }
}
