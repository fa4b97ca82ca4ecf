using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.GroupFiltering;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Exports the rows of one project element into entities of type T of the native model.
    /// Subclasses choose the element and supply the field mapping through Assign.
    /// </summary>
    internal abstract class He7SingleElementCenteredExporter<T> : He7NativeSectionExporter where T : BusinessEntity
    {
        protected He7SingleElementCenteredExporter(IFogProject project)
            : base(project)
        {
        }

        protected IFogElement ExportedElement { get; set; }

        protected IQueryFilterPool FilterPool { get; private set; }

        public override void SetFilterPool(IQueryFilterPool pool)
        {
            FilterPool = pool;
        }

        protected abstract void Assign(T entity, IRowBuffer row);

        /// <summary>
        /// Only elements that can be members of groups narrow their rows by the group filter of the
        /// special export options.
        /// </summary>
        protected virtual bool SupportsGroupFiltering
        {
            get { return false; }
        }

        /// <summary>
        /// An extra where clause joined to the main search filter; null or empty adds nothing.
        /// </summary>
        protected virtual string AdditionalQuery
        {
            get { return null; }
        }

        /// <summary>
        /// Creates the entity under the id and fills it from the row.
        /// </summary>
        protected virtual T InsertMainItem(IHe7NativeObjectModel model, IRowBuffer row, string id)
        {
            T item = model.CreateEntity<T>(id);
            Assign(item, row);
            return item;
        }

        /// <summary>
        /// Refills the entity the model already holds under the id.
        /// </summary>
        protected virtual T UpdateMainItem(IHe7NativeObjectModel model, IRowBuffer row, string id)
        {
            T item = model.GetEntity<T>(id);
            Assign(item, row);
            return item;
        }

        public override string Name
        {
            get
            {
                return base.Name ?? (ExportedElement == null ? string.Empty : ExportedElement.DisplayName);
            }
            protected set
            {
                base.Name = value;
            }
        }

        /// <summary>
        /// One step per row the main search filter finds.
        /// </summary>
        public override int EstimateProgressStepsRequired()
        {
            IQueryFilter filter = CreateMainSearchFilter();
            try
            {
                return GdbUtils.GetRowCount(ExportedElement.ESRITable, filter);
            }
            finally
            {
                FreeQueryFilter(filter);
            }
        }

        #region Query Filters

        /// <summary>
        /// Rows without an id are left out. The additional query, the group filter and the node or
        /// edge filter lists of the special options narrow the rows further. Filters come from the
        /// pool and must be returned with FreeQueryFilter.
        /// </summary>
        protected IQueryFilter CreateMainSearchFilter()
        {
            string idFieldName = ExportedElement.Fields.IDField.ESRIName;
            List<string> conditions = new List<string> { string.Format("{0} IS NOT NULL", idFieldName) };

            string additionalQuery = AdditionalQuery;
            if (!string.IsNullOrEmpty(additionalQuery))
            {
                conditions.Add(additionalQuery);
            }

            if (SpecialExportOptions != null)
            {
                IHe7GenericGroupFilter groupFilter = SpecialExportOptions.GroupFilter;
                if (SupportsGroupFiltering && groupFilter != null &&
                    (groupFilter.Type == EGroupFilterType.SingleGroup || groupFilter.Type == EGroupFilterType.MetaGroup))
                {
                    conditions.Add(He7GroupQueryHelper.MakeGroupQuery(ExportedElement, groupFilter, false));
                }

                // Node entities follow the node list, edge entities the edge list. An empty list
                // lets no row through.
                IEnumerable<string> idFilterList = null;
                if (typeof(KnotenDO).IsAssignableFrom(typeof(T)))
                {
                    idFilterList = SpecialExportOptions.NodeFilterList;
                }
                else if (typeof(KanteDO).IsAssignableFrom(typeof(T)))
                {
                    idFilterList = SpecialExportOptions.EdgeFilterList;
                }
                if (idFilterList != null)
                {
                    List<string> ids = idFilterList.Where(id => !string.IsNullOrEmpty(id)).ToList();
                    conditions.Add(ids.Count > 0
                                       ? FogQueryConstructor.IdFieldInList(idFieldName, ids)
                                       : FogQueryConstructor.False(ExportedElement));
                }
            }

            return FilterPool.RequestQueryFilter(string.Empty, FogQueryConstructor.And(conditions));
        }

        protected void FreeQueryFilter(IQueryFilter queryFilter)
        {
            FilterPool.FreeQueryFilter(queryFilter);
        }

        #endregion
    }
}
