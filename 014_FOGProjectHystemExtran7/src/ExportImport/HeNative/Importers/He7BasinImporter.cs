using Evdania.Extran.Simulation;
using Evdania.Extran.Data.DataObjects;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// Provides an object that can import water basin elements from Hydrodynamik network files into He7 files.
    /// </summary>
    internal sealed class He7BasinImporter : He7BasinBaseImporter<SpeicherschachtDO>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7BasinImporter"/> class.
        /// </summary>
        /// <param name="structure">The structure.</param>
        public He7BasinImporter(IFogStructure structure)
            : base(structure)
        {
            ElementToImportInto = Structure["Basin"];
        }

        /// <summary>
        /// Assigns the specified entity to the databse row.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="row">The row.</param>
        protected override void Assign(SpeicherschachtDO entity, IRowBuffer row)
        {
            base.Assign(entity, row);
            // The source basin type is converted to the target domain and stored as a short,
            // matching the column's domain type.
            BasinType type = He7NativeDomainsConverter.GetHeBasinType(entity.Typ);
            ElementToImportInto.SetRowValue(row, nameof(BasinWarehouse.Type), (short)type);
            ElementToImportInto.SetRowValue(row, nameof(BasinWarehouse.Exponent), entity.Exponent);
            ElementToImportInto.SetRowValue(row, nameof(BasinWarehouse.Coefficient), entity.Koeffizient);
            ElementToImportInto.SetRowValue(row, nameof(BasinWarehouse.Constant), entity.Konstante);
        }

        /// <summary>
        /// A value indicating whether the specified entity has a parent (Manhole) but the parent is not of the same class (manhole of basin).
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>
        /// <see langword="true"/> when the entity has a parent but not of the same class.
        /// </returns>
        protected override bool HasParentButNoStructureOfSameClass(SpeicherschachtDO entity)
        {
            // True only when the name is a manhole that is not yet a basin, so a manhole of
            // another class is about to be turned into a basin.
            return m_geodatabaseCache.IsManhole(entity.Name) && !m_geodatabaseCache.IsBasinManhole(entity.Name);
        }

        /// <summary>
        /// Eliminates the concurrent structures before insert or update.
        /// It updates group relations before updating the element relation.
        /// This occurs because when the structure is of a different subclass the old class is cleared automatically
        /// when the relation is updated to point to new values.
        /// </summary>
        /// <param name="entity">The entity being inserted or updated to the network.</param>
        protected override void EliminateConcurrentStructures(SpeicherschachtDO entity)
        {
            // A basin cannot also exist as an outlet or a soakaway with the same name, so those
            // records are registered for deletion first.
            if (m_geodatabaseCache.IsOutletManhole(entity.Name))
            {
                DeletingTask.RegisterForDelete("Outlet", entity.Name);
            }
            if (m_geodatabaseCache.IsSoakawayManhole(entity.Name))
            {
                DeletingTask.RegisterForDelete("Soakaway", entity.Name);
            }

            // Group assignments are updated before the element relation changes, because switching
            // the relation to a new subclass clears the old class automatically.
            if (HasParentButNoStructureOfSameClass(entity))
            {
                UpdateGroupAssignmentsForEntity(entity);
            }
        }

        /// <summary>
        /// A value indicating whether tabular data should be assigned for the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns><see langword="true"/> when the tabular data of the entity should be assigned.</returns>
        protected override bool NeedsTabularData(SpeicherschachtDO entity)
        {
            // Only this basin type carries a height-area table.
            return entity.Typ == ESpeicherschacht.MESH;
        }
    }
}
