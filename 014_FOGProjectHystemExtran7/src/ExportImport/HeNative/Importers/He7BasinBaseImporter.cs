using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// Provides an object that can import water basin elements from Hydrodynamik network files into He7 files.
    /// </summary>
    /// <typeparam name="T">The <see cref="SpeicherbauwerkDO"/> specalisation.</typeparam>
    internal abstract class He7BasinBaseImporter<T> : He7StructureCeneteredImporter<T>
        where T : SpeicherbauwerkDO
    {
        /// <summary>
        /// Gets the cache for geodatabase objects related to manholes.
        /// </summary>
        protected readonly He7ManholeGeodatabaseCache m_geodatabaseCache;

        /// <summary>
        /// The tabular data dataset cache.
        /// </summary>
        private IHe7TabularDataDataset m_tabularData;

        /// <summary>
        /// A value indicating whether tabular data should be assigned for the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns><see langword="true"/> when the tabular data of the entity should be assigned.</returns>
        protected abstract bool NeedsTabularData(T entity);

        /// <summary>
        /// Initializes a new instance of the <see cref="He7BasinBaseImporter{T}"/> class.
        /// </summary>
        /// <param name="structure">The structure.</param>
        public He7BasinBaseImporter(IFogStructure structure) : base(structure)
        {
            // The cache is built once per importer and shared with subclasses, which use it to
            // tell whether a name already belongs to a manhole, basin, outlet or soakaway.
            m_geodatabaseCache = new He7ManholeGeodatabaseCache(structure);
        }

        /// <summary>
        /// Clears the entire target source table.
        /// </summary>
        /// <param name="model">The model.</param>
        protected override void ClearTable(IHe7NativeObjectModel model)
        {
            base.ClearTable(model);
            var specificWorkspace = new He7TabularDataWorkspace();
            specificWorkspace.Initialize(Structure);
            m_tabularData = specificWorkspace[TabularDataTypes.BasinSurface];
            m_tabularData.LoadData();
            // Deleting and saving only when items exist avoids a needless write; the items are
            // disposed either way.
            if (m_tabularData.Items.Any())
            {
                // IDs are copied into a separate list first so the collection being enumerated is
                // not changed while the loop runs.
                var toRemove = new List<string>();
                foreach (var tabularData in m_tabularData.Items)
                {
                    toRemove.Add(tabularData.ID);
                }
                m_tabularData.DeleteItems(toRemove);
                m_tabularData.SaveData();
            }
            // The dataset is released and nulled after clearing, so the import later loads a fresh
            // copy instead of reusing this one.
            m_tabularData.Items.Dispose();
            m_tabularData = null;
        }


        /// <summary>
        /// Called on actual import when the entities have been created.
        /// </summary>
        /// <param name="model">The model.</param>
        protected override void DoImport(IHe7NativeObjectModel model)
        {
            // Tabular data must be loaded before the base import runs, because Assign reaches it
            // through AssignTabularData for every entity.
            var specificWorkspace = new He7TabularDataWorkspace();
            specificWorkspace.Initialize(Structure);
            m_tabularData = specificWorkspace[TabularDataTypes.BasinSurface];
            m_tabularData.LoadData();

            base.DoImport(model);

            // Saving happens once after all rows are assigned, so every table change from this run
            // is written in a single save.
            m_tabularData.SaveData();

            m_tabularData.Items.Dispose();
            m_tabularData = null;
        }

        /// <summary>
        /// To transfer data that is involved in directly following operations.
        /// </summary>
        protected override void CacheParentNetworkSubdomain()
        {
            m_geodatabaseCache.CacheAllManholeNetworkSubdomain();
        }

        /// <summary>
        /// Initializes the manhole importer.
        /// </summary>
        protected override IHe7NativeSectionImporter CreateParentImporter()
        {
            return new He7ParentManholesImporter<T>(Structure);
        }

        /// <summary>
        /// Assigns the specified entity to the databse row.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="row">The row.</param>
        protected override void Assign(T entity, IRowBuffer row)
        {
            base.Assign(entity, row);

            ElementToImportInto.SetRowValue(row, nameof(BasinWarehouse.BasinID), entity.Name);

            ElementToImportInto.SetRowValue(row, nameof(BasinWarehouse.StartWaterLevel), entity.Anfangswasserstand);
            ElementToImportInto.SetRowValue(row, nameof(SpecialStructureWarehouse.OverflowArea), entity.Ueberstauflaeche);
            ElementToImportInto.SetRowValue(row, nameof(BasinWarehouse.EvaporationFactor), entity.Verdunstungsfaktor);
            ElementToImportInto.SetRowValue(row, nameof(EndjunctionWarehouse.Remobilisierung), entity.Remobilisierung);
            ElementToImportInto.SetRowValue(row, nameof(EndjunctionWarehouse.RemobilisierungSchwelle), entity.RemobilisierungSchwelle);

            AssignToPoint(row, entity.XKoordinate, entity.YKoordinate);
            if (NeedsTabularData(entity))
            {
                // Only entities for which the subclass asks for tabular data get their height-area
                // table written; others leave any existing item untouched.
                AssignTabularData(entity);
            }
        }

 

        private void AssignTabularData(SpeicherbauwerkDO entity)
        {
            // Items are keyed by the entity name, so a second import of the same name reuses and
            // overwrites the existing item instead of adding a duplicate.
            var current = m_tabularData.Items.GetById(entity.Name);
            if (current == null)
            {
                current = m_tabularData.CreateNewItem();
                current.AssignId(entity.Name);
                m_tabularData.Items.Add(current);
            }
            else
            {
                // Old values are cleared before refilling, so the stored table holds exactly the
                // imported points.
                current.TableValues.Clear();
            }
            // A null or empty table still leaves an item with no values, because the item was
            // already created or cleared above.
            if (entity.Tabelle == null || entity.Tabelle.Count == 0)
            {
                return;
            }

            // Each pair is stored as height (key) and surface (value), in the order of the source
            // table.
            foreach (EvdaniaKeyValuePair<double, double> sp in entity.Tabelle)
            {
                var pty = current.TableValues.CreateNewValue() as IHe7BasinSurfaceTabularPoint;
                pty.Height = sp.Key;
                pty.Surface = sp.Value;
                current.TableValues.AddValue(pty);
            }
        }

        #region IHe7NativeDataImporter members

        /// <summary>
        /// Gets the name of the parent element.
        /// </summary>
        /// <value>The name of the parent element.</value>
        protected override string ParentElementName
        {
            get { return "Manhole"; }
        }

        #endregion IHe7NativeDataImporter members

    }
}
