/*
 * Propagates changes to an origin element's identifier values into the tables that reference it.
 * Callers record old-to-new id pairs or deletions with AddNewValue and AddDeletedValue, then call
 * UpdateReferences once. That call reads the relationships on the origin's FaceIDField and groups
 * the referencing fields by dependent element. It then walks each dependent table with update
 * cursors: elements whose relationships ask for destination removal first lose rows that point at
 * deleted ids, and every dependent element then has its referencing fields rewritten to the
 * recorded new values. T is the id type that stored field values are converted to before lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using ArcGisSystem = FOG.Common.ArcGisSystem;

namespace FOG.Project.Structure
{
    public sealed class ForeignReferencesUpdater<T>
    {
        #region Classes, interfaces

        /// <summary>
        /// Collects, for one dependent element, every field that references the origin and the
        /// combined action to take when origin rows are deleted.
        /// </summary>
        private class ReferenceUpdateRule
        {
            #region Constructors

            public ReferenceUpdateRule( IFogElement element )
            {
                DependentFields = new List<IFogField>();
                DependentElement = element;
                // Applies when none of the element's relationships asks for removal.
                OnOriginDeletedAction = RelationshipSynchronizationStrategy.SetDestinationReferenceToNull;
            }

            #endregion

            #region Properties

            public IFogElement DependentElement { get; }
            public IList<IFogField> DependentFields { get; }
            public RelationshipSynchronizationStrategy OnOriginDeletedAction { get; private set; }
            #endregion

            public void AddRelationshipBasedRule( IFogRelationship relationship )
            {
                DependentFields.Add( relationship.DestinationField );

                // One relationship set to RemoveDestination is enough to switch the whole
                // element to deleting rows; the default never switches back.
                if ( relationship.OnOriginDeletedAction == RelationshipSynchronizationStrategy.RemoveDestination )
                    OnOriginDeletedAction = RelationshipSynchronizationStrategy.RemoveDestination;
            }

            /// <summary>
            /// Fetches only the referencing fields, and only rows where at least one of them is not
            /// null. For example, fields A and B give subfields A,B and a where clause of A
            /// not-null OR B not-null. Rows whose references are all null cannot match any recorded
            /// id, so they are never read.
            /// </summary>
            public IQueryFilter CreatePossiblyActualEntriesFilter()
            {
                string fieldsList = ArcGisSystem.FogQueryConstructor.MakeFieldsList(
                    DependentFields.Select( f => f.ESRIName ).ToArray()
                );

                StringBuilder whereClause = new StringBuilder();

                foreach ( IFogField field in DependentFields )
                {
                    // Joins the per-field conditions with OR, with no separator before the first
                    // one.
                    if ( whereClause.Length > 0 )
                        whereClause.Append( " OR " );

                    whereClause.Append( ArcGisSystem.FogQueryConstructor.FieldIsNotNull( field.ESRIName ) );
                }

                return GdbUtils.CreateQueryFilter( fieldsList, whereClause.ToString() );
            }
        }

        /// <summary>
        /// One recorded change: the old id and its replacement, where a null replacement marks a
        /// deletion.
        /// </summary>
        private class IdValueChange
        {
            #region Constructors

            public IdValueChange( T originalValue, object newValue )
            {
                OriginalValue = originalValue;
                NewValue = newValue;
            }

            #endregion

            #region Properties

            public T OriginalValue { get; }
            public object NewValue { get; }

            #endregion
        }

        #endregion

        #region Variables

        /// <summary>
        /// Keyed by old id, so each id can be recorded once; recording the same id a second time
        /// throws ArgumentException from Dictionary.Add.
        /// </summary>
        private readonly Dictionary<T, IdValueChange> m_referenceChangeRules = new Dictionary<T, IdValueChange>();

        #endregion


        #region Constructors

        public ForeignReferencesUpdater( IFogElement element )
        {
            OriginElement = element;
        }

        #endregion


        #region Properties

        public IFogElement OriginElement { get; }
        #endregion

        #region Methods

        /// <summary>
        /// A null newValue is stored exactly like a deletion and is handled as one by
        /// RemoveDeletedDependency.
        /// </summary>
        public void AddNewValue( T oldValue, object newValue )
        {
            m_referenceChangeRules.Add( oldValue, new IdValueChange( oldValue, newValue ) );
        }

        public void AddDeletedValue( T oldValue )
        {
            m_referenceChangeRules.Add( oldValue, new IdValueChange( oldValue, null ) );
        }

        public void UpdateReferences()
        {
            // With nothing recorded, no relationship is read and no table is opened.
            if ( m_referenceChangeRules.Count == 0 )
                return;

            IEnumerable<ReferenceUpdateRule> updateRulesByElement = AnalyzeDependencies();

            UpdateDependencies( updateRulesByElement );
        }

        private IEnumerable<ReferenceUpdateRule> AnalyzeDependencies()
        {
            Dictionary<IFogElement, ReferenceUpdateRule> referenceRules
                = new Dictionary<IFogElement, ReferenceUpdateRule>();
            
            // Only relationships leaving the origin's FaceIDField are followed. Relationships
            // without a destination field are skipped, so an element reached only through such
            // relationships gets no rule.
            foreach ( IFogRelationship relationship in OriginElement.Fields.FaceIDField.DestinationRelationships )
            {
                if ( relationship.DestinationField != null )
                {
                    ReferenceUpdateRule rule;
                    IFogElement dependentElement = ( IFogElement ) relationship.DestinationElement;

                    // Groups relationships by dependent element, so each table is scanned once per
                    // pass even when several of its fields reference the origin.
                    if ( !referenceRules.TryGetValue( dependentElement, out rule ) )
                        referenceRules[ dependentElement ] = rule = new ReferenceUpdateRule( dependentElement );

                    rule.AddRelationshipBasedRule( relationship );
                }
            }

            return referenceRules.Values;
        }

        private void UpdateDependencies( IEnumerable<ReferenceUpdateRule> elementsToUpdate )
        {
            foreach ( ReferenceUpdateRule updateRule in elementsToUpdate )
            {
                // The order matters here. Take changes 5→12 and 7 deleted: in a RemoveDestination
                // element, a row holding 7 is deleted and a row holding 5 becomes 12; in any other
                // dependent element, the row holding 7 gets null instead.
                if ( updateRule.OnOriginDeletedAction == RelationshipSynchronizationStrategy.RemoveDestination )
                    RemoveDeletedDependency( updateRule );

                UpdateDependency( updateRule );
            }
        }

        private void RemoveDeletedDependency( ReferenceUpdateRule updateRule )
        {
            IFogElement element = updateRule.DependentElement;

            // Deleted ids are the recorded changes whose NewValue is null; the set gives
            // constant-time lookup per field value.
            HashSet<T> deletedIds = new HashSet<T>( m_referenceChangeRules.Values
                .Where( c => c.NewValue == null )
                .Select( c => c.OriginalValue ) );

            IQueryFilter filter = updateRule.CreatePossiblyActualEntriesFilter();

            // The using block disposes the cursor even when a delete throws.
            using ( FOGCursor cursor = FOGCursor.MakeUpdateCursor( element.ESRITable, filter ) )
            {
                foreach ( IRow row in cursor.Rows )
                {
                    if ( ShouldDeleteRow( row, deletedIds, updateRule ) )
                        cursor.DeleteCurrent();
                }
            }

            // The filter is released only after the cursor that used it has been disposed.
            CommonUtils.ReleaseComObject( filter );
        }

        /// <summary>
        /// Returns true as soon as any one referencing field holds a deleted id, even when the
        /// row's other fields hold live ids.
        /// </summary>
        private bool ShouldDeleteRow( IRow row, HashSet<T> deletedIds, ReferenceUpdateRule updateRule )
        {
            Type targetType = typeof(T);

            foreach ( IFogField field in updateRule.DependentFields )
            {
                object fieldValueObject = GdbUtils.GetRowValue( row, field.ESRIIndex );
                
                if ( fieldValueObject != null )
                {
                    // Stored values are converted to T before lookup; for example, a stored Int32
                    // of 7 becomes 7L when T is long, so it equals the recorded key. Values that
                    // cannot be converted are treated as not matching, and the scan goes on.
                    try
                    {
                        T fieldValue = ( T ) Convert.ChangeType( fieldValueObject, targetType );

                        if ( deletedIds.Contains( fieldValue ) )
                            return true;
                    }
                    catch ( InvalidCastException )
                    {}
                    catch ( FormatException )
                    {}
                    catch ( OverflowException )
                    {}
                }
            }

            return false;
        }

        /// <summary>
        /// Rewrites each referencing field whose value equals a recorded old id to that change's
        /// NewValue, so references to deleted ids become null unless their rows were already
        /// removed.
        /// </summary>
        private void UpdateDependency( ReferenceUpdateRule updateRule )
        {
            IFogElement element = updateRule.DependentElement;
            Type targetType = typeof(T);
            IQueryFilter filter = updateRule.CreatePossiblyActualEntriesFilter();

            using ( FOGCursor cursor = FOGCursor.MakeUpdateCursor( element.ESRITable, filter ) )
            {
                foreach ( IRow row in cursor.Rows )
                {
                    bool rowChanged = false;

                    foreach ( IFogField field in updateRule.DependentFields )
                    {
                        object fieldValueObject = GdbUtils.GetRowValue( row, field.ESRIIndex );

                        if ( fieldValueObject != null )
                        {
                            try
                            {
                                T fieldValue = ( T ) Convert.ChangeType( fieldValueObject, targetType );

                                IdValueChange change;

                                // Values with no recorded change are left as they are.
                                if ( m_referenceChangeRules.TryGetValue( fieldValue, out change ) )
                                {
                                    GdbUtils.SetRowValue( row, field.ESRIIndex, change.NewValue );
                                    rowChanged = true;
                                }
                            }
                            catch ( InvalidCastException )
                            {}
                            catch ( FormatException )
                            {}
                            catch ( OverflowException )
                            {}
                        }
                    }

                    // Only rows with at least one rewritten field are written back; untouched rows
                    // are not updated.
                    if ( rowChanged )
                        cursor.UpdateCurrent();
                }
            }

            CommonUtils.ReleaseComObject( filter );
        }

        #endregion
    }
}
