using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual.Model
{
    /// <summary>
    /// Pairs a row name with the class it is to be assigned to.
    /// </summary>
    public class FogManualAssignmentNewTarget : IFogManualAssignmentNewTarget
    {
        #region IFogManualAssignmentNewTarget Members

        /// <summary>
        /// Gets the name of the class being assigned
        /// </summary>
        public ISimplifiedRowName TargetName { get; set; }

        /// <summary>
        /// Gets or sets Class for the assignment object.
        /// </summary>
        ///	<returns>Target Class object.</returns>
        public IFogAssignTargetClass TargetClass { get; set; }

        #endregion
    }
}
