using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction
{
    /// <summary>
    /// Holds the set of area editing tools for a project; subclasses build them in Initialize.
    /// </summary>
    public abstract class FogCatchmentEditor: IFogCatchmentEditor
    {
        #region IFogCatchmentEditor Members

        /// <summary>
        /// Gets a project reference
        /// </summary>
        public IFogProject CurrentProject { get; set; }

        /// <summary>
        /// Gets the areas' creator
        /// </summary>
        public IFogCatchmentCreator Creator { get; protected set; }

        /// <summary>
        /// Gets the disjoint areas' creator
        /// </summary>
        public IFogDisjointCatchmentCreator DisjointCreator { get; protected set; }

        /// <summary>
        /// Gets the areas' cutter
        /// </summary>
        public IFogCatchmentCutter Cutter { get; protected set; }

        /// <summary>
        /// Gets the areas' merger
        /// </summary>
        public IFogCatchmentMerger Merger { get; protected set; }

        /// <summary>
        /// Gets the areas' shape densifier
        /// </summary>
        public IFogCatchmentShapeDensifier ShapeDensifier { get; protected set; }

        #endregion

        /// <summary>
        /// Expected to fill Creator, DisjointCreator, Cutter, Merger and ShapeDensifier.
        /// </summary>
        public abstract void Initialize();
    }
}
