namespace FOG.Project.Topology.Fixing
{
    using ESRI.ArcGIS.Geometry;
    using FOG.Common;
    using FOG.Interfaces;

    /// <summary>
    /// Abstraktní strategie pro opravu topologických chyb.
    /// </summary>
    public abstract class FogTopologyErrorCorrectionStrategy : IFogTopologyErrorCorrectionStrategy
    {
        /// <summary>
        /// Prostorový vztah použitý pro výpočty délek a výměr.
        /// </summary>
        public ISpatialReference CalculationSpatialReference { get; set; }

        /// <summary>
        /// Cache topologických chybných elementů.
        /// </summary>
        public IFogAreaCacheForTopology InvolvedFogAreasCacheForTopology { get; set; }

        /// <summary>
        /// Accessor to the involved items cache.
        /// </summary>
        public IFogTopologyInvolvedItemsCache FogTopologyInvolvedItems { get; set; }

        /// <summary>
        /// Název aktuální strategie používaný při opravování topologie.
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// Přidá návrhy na opravu pro dané topologické chyby.
        /// </summary>
        /// <param name="errors">Chyby k vyřešení.</param>
        /// <param name="progressBar">Ukazatel postupu.</param>
        public abstract void AddErrorFixingSuggestions(IFogTopologyErrors errors, IFogProgressBar progressBar);

        /// <summary>
        /// Způsob provádění oprav navržených topologických chyb.
        /// </summary>
        /// <returns>Korektor, s jehož použitím má být provedena daná strategie.</returns>
        public abstract IFogTopologyErrorCorrector CreateErrorCorrector();

        /// <summary>
        /// Vrátí velikost plochy v měřítku stanovené délkové jednotky.
        /// </summary>
        /// <param name="shape">Tvar s nejištěnou plochou.</param>
        /// <param name="calculationSpatialReference">Prostorový vztah.</param>
        /// <returns>Velikost plochy v jednotkách předpisu <paramref name="calculationSpatialReference"/>.</returns>
        protected double GetShapeAreaInCalculationUnits(
            IGeometry shape,
            ISpatialReference calculationSpatialReference)
        {
            // Only area-bearing geometries have a size; points and lines give zero.
            if (shape is IArea)
            {
                // The shape is projected into the calculation reference first, so the area is in
                // that reference's units rather than the data's own.
                shape = GeometryUtils.CopyAndProject(shape, calculationSpatialReference);
                // Abs makes the result non-negative, since a ring's signed area can be negative
                // depending on its orientation.
                return System.Math.Abs(((IArea)shape).Area);
            }

            return 0;
        }
    }
}
