/*
 * Builds dataset classes whose item collection and query filter are always chosen together:
 * whole-table setup or subtype setup replaces both Items and DatasetFilter, so the collection type
 * and the query agree. The simple variant holds rows without identifiers. The unique-id variant
 * adds lookup by id, automatic id assignment through UniqueIdRepository, copying an item under a
 * new id, and a loading error that can rename rows with duplicate ids. The filter classes use the
 * element's ID and subtype field names to build where clauses that select all rows, one row, or a
 * set of rows by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.Objects.RowDataset
{
    using FOG.Common.Properties;

    public abstract class FogSimpleRowProviderDataset<T> :
        FogRowProviderCollectionBasedDataset<T>, IFogSimpleRowProviderDataset<T>
        where T : class, IFogObservableRowProvider
    {
        protected FogSimpleRowProviderDataset(IFogStructure structure)
            : base(structure)
        {
            OperationName = Resources.SAVE_DATASET_OPERATION_NAME_TEMPLATE;
            // Whole-table setup is the default. A later call to InitializeItemsForSubtype replaces
            // both the items and the filter.
            InitializeItemsForWholeClass();
        }

        protected override void InitializeItemsForWholeClass()
        {
            Items = new SimpleRowProviderCollection<T>(Element);
            DatasetFilter = new WholeDatasetFilter { Element = Element };
        }

        protected override void InitializeItemsForSubtype(string fieldName, object value)
        {
            // The subtype collection is bound right after it is created, and the matching filter
            // gets the same field name and value, so both select the same subtype.
            Items = new SimpleSubtypeRowProviderCollection<T>(Element);
            ((SimpleSubtypeRowProviderCollection<T>)Items).BindToSubtype(fieldName, value);
            DatasetFilter = new SimpleSubtypeDatasetFilter
                                {
                                    Element = Element,
                                    SubtypeFieldName = fieldName,
                                    SubtypeValue = value
                                };
        }

        /// <summary>
        /// Hides the base Items with a typed view backed by AbstractItems, so setting it here also
        /// changes what base-class code sees.
        /// </summary>
        public new IFogRowProviderCollection<T> Items
        {
            get { return AbstractItems; }
            protected set { AbstractItems = value; }
        }

        public IEnumerable<T> ActualItems
        {
            // Excludes items marked as deleted, which Items still contains.
            get { return Items.WithoutDeletedItems(); }
        }

        protected override IFogRowProvidingDatasetLoadingError CreateLoadingError(IFogRowProviderLoadingExceptionBinding[] rowLoadingErrors)
        {
            // An empty error array maps to the shared NoError instance, which is why the
            // LoadingError below rejects empty arrays.
            if (rowLoadingErrors.Length == 0)
            {
                return FogRowProvidingDatasetLoadingError.NoError;
            }
            return new LoadingError(this, rowLoadingErrors);
        }

        private sealed class LoadingError : FogRowProvidingDatasetLoadingError
        {
            private readonly FogSimpleRowProviderDataset<T> m_dataset;

            public LoadingError(FogSimpleRowProviderDataset<T> dataset,
                IFogRowProviderLoadingExceptionBinding[] rowLoadingErrors)
                : base(rowLoadingErrors)
            {
                if (dataset == null)
                {
                    throw new ArgumentNullException("dataset");
                }
                if (rowLoadingErrors.Length == 0)
                {
                    throw new ArgumentOutOfRangeException("rowLoadingErrors");
                }
                m_dataset = dataset;
            }

            public override bool CanUseRenaming
            {
                get { return false; }
            }

            public override void ResolveByRenamingDuplicates()
            {
                // Renaming is not available for datasets without ids, which matches CanUseRenaming
                // returning false.
                throw new Exception("No renaming is possible");
            }

            public override void UnloadDataset()
            {
                // Unloading empties the owning dataset's items.
                m_dataset.ClearItems();
            }
        }
    }

    public abstract class FogUniqueIdRowProviderDataset<T> :
        FogIdBasedRowProviderDataset<T>, IFogUniqueIdRowProviderDataset<T>
        where T : class, IFogObservableRowProvider, IRenamable
    {
        protected FogUniqueIdRowProviderDataset(IFogStructure structure)
            : base(structure)
        {
            InitializeItemsForWholeClass();
        }

        public new IFogRowUniqueIdProviderCollection<T> Items
        {
            // The as cast yields null if AbstractItems holds a collection of another type.
            get { return AbstractItems as IFogRowUniqueIdProviderCollection<T>; }
            protected set { AbstractItems = value; }
        }

        public bool Exists(string id)
        {
            // The static Equals returns true when GetById returns null, so Exists is false for
            // unknown ids.
            return !Equals(Items.GetById(id), null);
        }

        protected string GetUniqueItemName()
        {
            // Points the repository at the current items before each request, so ids already
            // present in the collection are not handed out.
            UniqueIdRepository.Items = Items.AsDistinguishable();
            return UniqueIdRepository.GenerateNewUniqueId();
        }
        
        protected override void InitializeItemsForWholeClass()
        {
            Items = new FogUniqueIdRowProviderCollection<T>(Element);
            DatasetFilter = new WholeDatasetWithIdFieldFilter
                                {
                                    Element = Element
                                };
        }

        protected override void InitializeItemsForSubtype(string fieldName, object value)
        {
            Items = new FogUniqueSubtypeIdRowProviderCollection<T>(Element);
            ((FogUniqueSubtypeIdRowProviderCollection<T>)Items).BindToSubtype(fieldName, value);
            DatasetFilter = new IdSubtypeBasedDatasetFilter
                                {
                                    Element = Element,
                                    SubtypeFieldName = fieldName,
                                    SubtypeValue = value
                                };
        }

        public override T CreateNewItem()
        {
            // The base class creates the item, and an id is assigned immediately, so every item
            // returned here already has one.
            var item = base.CreateNewItem();
            item.AssignId(GetUniqueItemName());
            return item;
        }

        public virtual T CopyAndInsertItem(T item, string newId)
        {
            // The clone and the new item are created before the existence check. A taken newId
            // therefore throws FogValidationException after creation but before anything is added
            // to Items.
            var row = item.Row.CloneWithoutOid();
            var newItem = CreateNewItem(row);
            if (Exists(newId))
            {
                throw new Common.Controls.FogValidationException(Resources.ITEM_EXISTS);
            }
            newItem.AssignId(newId);
            Items.Add(newItem);
            return newItem;
        }

        IFogRowUniqueIdProviderCollection<T> IFogUniqueIdRowProviderDataset<T>.Items
        {
            get { return Items; }
        }

        protected override IFogRowProvidingDatasetLoadingError CreateLoadingError(IFogRowProviderLoadingExceptionBinding[] rowLoadingErrors)
        {
            // Unlike the simple variant, even an empty error array produces a LoadingError, whose
            // IsError is then false.
            return new LoadingError(this, rowLoadingErrors);
        }

        private sealed class LoadingError : FogRowProvidingDatasetLoadingError
        {
            private readonly FogUniqueIdRowProviderDataset<T> m_dataset;

            public LoadingError(FogUniqueIdRowProviderDataset<T> dataset,
                IFogRowProviderLoadingExceptionBinding[] rowLoadingErrors)
                : base(rowLoadingErrors)
            {
                if (dataset == null)
                {
                    throw new ArgumentNullException("dataset");
                }
                m_dataset = dataset;
            }

            public override bool CanUseRenaming
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Seeds the naming strategy with the ids of all non-deleted items. Then, for each row
            /// that failed with NotUniqueIdException, it adds a clone without OID under the next id
            /// the strategy derives from the old id. Each new id is recorded before the next
            /// rename, so two failed rows that share one id get different names.
            /// </summary>
            public override void ResolveByRenamingDuplicates()
            {
                var namingStrategy = new Network.Construction.Naming.FogNamingStrategy();

                namingStrategy.InitializeWithExistingIds(new IFogElement[0]);

                var existingNames =
                    m_dataset.Items.WithoutDeletedItems().Select(i => i.Row.ID);
                foreach (var dsItem in existingNames)
                {
                    namingStrategy.AppendNewlyCreatedId(dsItem);
                }

                var itemsToRename = Errors.Where(e => e.LoadingException is NotUniqueIdException);

                foreach (var rename in itemsToRename)
                {
                    var currentItem = (T)rename.Provider;
                    // The new item is built from a copy of the failed row without its OID, and
                    // that copy, not the failed provider, receives the new id.
                    var item = m_dataset.CreateNewItem(currentItem.Row.CloneWithoutOid());

                    var newName = namingStrategy.GetNextUniqueId(currentItem.Row.ID);

                    namingStrategy.AppendNewlyCreatedId(newName);
                    item.AssignId(newName);

                    m_dataset.Items.Add(item);
                }

            }

            public override void UnloadDataset()
            {
                m_dataset.ClearItems();
            }
        }
    }

    /// <summary>
    /// Selects rows whose ID field is set, and builds single-id and id-list lookups on that field.
    /// </summary>
    public class WholeDatasetWithIdFieldFilter : FogDatasetFilter, IFogIdDatasetFilter
    {
        protected static string EscapeQuotes(string value)
        {
            // Doubles single quotes so an id stays inside its SQL string literal, for example a'b
            // becomes a''b. Null passes through as null.
            return value?.Replace("'", "''");
        }

        public override ESRI.ArcGIS.Geodatabase.IQueryFilter CreateFilterForDatasetItems()
        {
            var idField = Element.Fields[Element.Fields.IDFieldName];
            return Common.GdbUtils.CreateQueryFilter(String.Empty, String.Format("{0} IS NOT NULL",idField.ESRIName));
        }

        public virtual ESRI.ArcGIS.Geodatabase.IQueryFilter CreateFilterForSingleDatasetItem(string id)
        {
            var idField = Element.Fields[Element.Fields.IDFieldName];
            // For the id x'y this produces IDNAME = 'x''y', where IDNAME is the ESRI name of the
            // ID field.
            return Common.GdbUtils.CreateQueryFilter(String.Empty, String.Format("{0} = '{1}'", idField.ESRIName, EscapeQuotes(id)));
        }

        public virtual ESRI.ArcGIS.Geodatabase.IQueryFilter CreateFilterForDatasetItems(IEnumerable<string> ids)
        {
            // Each id is escaped before the ids are joined. A null ids sequence is passed on as
            // null.
            var idsListRepresentation = Common.FOGCursor.CreateCommaSeparatedList(ids?.Select(EscapeQuotes), true);
            var idField = Element.Fields[Element.Fields.IDFieldName];
            return Common.GdbUtils.CreateQueryFilter(String.Empty, String.Format("{0} IN ({1})",idField.ESRIName, idsListRepresentation));
        }
    }

    /// <summary>
    /// Adds a subtype equality to each where clause, so only rows of one subtype match.
    /// </summary>
    public class IdSubtypeBasedDatasetFilter : WholeDatasetWithIdFieldFilter, IFogSubtypeDatasetFilter
    {
        public object SubtypeValue { get; set; }

        public string SubtypeFieldName { get; set; }

        public override ESRI.ArcGIS.Geodatabase.IQueryFilter CreateFilterForDatasetItems()
        {
            var idField = Element.Fields[Element.Fields.IDFieldName];
            var subtypeField = Element.Fields[SubtypeFieldName];
            // Here SubtypeValue goes through Convert.ToInt32 before the comparison is built, while
            // the single-id and id-list filters below insert SubtypeValue directly through
            // String.Format.
            return Common.GdbUtils.CreateQueryFilter
                (string.Empty,
                 Common.ArcGisSystem.FogQueryConstructor.And
                     (Common.ArcGisSystem.FogQueryConstructor.FieldIsNotNull(idField.ESRIName),
                      Common.ArcGisSystem.FogQueryConstructor.FieldEquals(subtypeField.ESRIName,
                                                                          Convert.ToInt32(SubtypeValue))));
        }

        public override ESRI.ArcGIS.Geodatabase.IQueryFilter CreateFilterForSingleDatasetItem(string id)
        {
            var idField = Element.Fields[Element.Fields.IDFieldName];
            var subtypeField = Element.Fields[SubtypeFieldName];
            // With id A1, subtype field TYPE and value 3, the clause is (IDNAME = 'A1') AND (TYPE
            // = 3). The subtype value is inserted unquoted.
            return Common.GdbUtils.CreateQueryFilter(String.Empty,
                                              String.Format("({0} = '{1}') AND ({2} = {3})",
                                                            idField.ESRIName, EscapeQuotes(id), subtypeField.ESRIName,
                                                            SubtypeValue));
        }

        public override ESRI.ArcGIS.Geodatabase.IQueryFilter CreateFilterForDatasetItems(IEnumerable<string> ids)
        {
            var idsListRepresentation = Common.FOGCursor.CreateCommaSeparatedList(ids?.Select(EscapeQuotes), true);
            var idField = Element.Fields[Element.Fields.IDFieldName];
            var subtypeField = Element.Fields[SubtypeFieldName];
            return Common.GdbUtils.CreateQueryFilter(String.Empty,
                                              String.Format("({0} IN ({1})) AND ({2} = {3})",
                                                            idField.ESRIName, idsListRepresentation,
                                                            subtypeField.ESRIName, SubtypeValue));
        }
    }

    public abstract class FogDatasetFilter : IFogDatasetFilter
    {
        public abstract ESRI.ArcGIS.Geodatabase.IQueryFilter CreateFilterForDatasetItems();

        public IFogElement Element { get; set; }
    }

    public class WholeDatasetFilter : FogDatasetFilter
    {
        public override ESRI.ArcGIS.Geodatabase.IQueryFilter CreateFilterForDatasetItems()
        {
            // Builds the filter with no condition, so this class does not narrow the rows
            // selected.
            return Common.GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
        }
    }

    public class SimpleSubtypeDatasetFilter : FogDatasetFilter, IFogSubtypeDatasetFilter
    {
        public object SubtypeValue { get; set; }

        public string SubtypeFieldName { get; set; }

        public override ESRI.ArcGIS.Geodatabase.IQueryFilter CreateFilterForDatasetItems()
        {
            var subtypeField = Element.Fields[SubtypeFieldName];
            // The subtype value is written unquoted through ToString, so a null SubtypeValue
            // throws NullReferenceException here.
            return Common.GdbUtils.CreateQueryFilter(string.Empty,
                                              String.Format("({0} = {1})", subtypeField.ESRIName, SubtypeValue.ToString()));
        }
    }
}
