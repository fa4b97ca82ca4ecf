/*
 * Holds the settings for automatic assignment of runoff sources to connection points, with
 * defaults set in one constructor and a field-by-field copy in the other. The derived
 * BreakEachRunoffSourceConnectionsOfScope flag combines two of these settings.
 */
using System;

using FOG.Interfaces;

namespace FOG.Project.Catchment
{
    public abstract class AutomaticAssigningOptions: IAutomaticAssigningOptions
    {
        /// <summary>
        /// Default settings remove existing connections, search within a maximum distance of 100.0
        /// and assign to combined connection points. The other flags keep the bool default of
        /// false.
        /// </summary>
        protected AutomaticAssigningOptions()
        {
            this.RemoveExistingConnections = true;
            this.MaximumDistance = 100.0;
            this.AssignToCombinedConnectionPoints = true;
        }

        /// <summary>
        /// Copies all seven settings from another options object, so a derived class can start from
        /// a set of options that already exists. A null prototype throws.
        /// </summary>
        protected AutomaticAssigningOptions(IAutomaticAssigningOptions prototype)
        {
            if (prototype == null)
                throw new ArgumentNullException("prototype");

            this.RemoveExistingConnections = prototype.RemoveExistingConnections;
            this.MaximumDistance = prototype.MaximumDistance;
            this.SelectedConnectionPoints = prototype.SelectedConnectionPoints;
            this.OverrideLockedConnections = prototype.OverrideLockedConnections;
            this.AssignToCombinedConnectionPoints = prototype.AssignToCombinedConnectionPoints;
            this.AssignToStormConnectionPoints = prototype.AssignToStormConnectionPoints;
            this.AssignToSanitaryConnectionPoints = prototype.AssignToSanitaryConnectionPoints;
        }

        public bool SelectedConnectionPoints { get; set; }
        public bool AssignToCombinedConnectionPoints { get; set; }
        public bool AssignToStormConnectionPoints { get; set; }
        public bool AssignToSanitaryConnectionPoints { get; set; }
        public bool OverrideLockedConnections { get; set; }
        public bool RemoveExistingConnections { get; set; }
        public double MaximumDistance { get; set; }

        /// <summary>
        /// True only when existing connections are removed and the run is not limited to selected
        /// connection points. For example, RemoveExistingConnections = true with
        /// SelectedConnectionPoints = false gives true, and setting SelectedConnectionPoints to
        /// true makes it false.
        /// </summary>
        public virtual bool BreakEachRunoffSourceConnectionsOfScope
        {
            get { return this.RemoveExistingConnections && !this.SelectedConnectionPoints; }
        }
    }
}
