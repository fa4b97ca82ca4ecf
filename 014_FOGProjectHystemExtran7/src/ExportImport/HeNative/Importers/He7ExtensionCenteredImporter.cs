/*
 * Imports entities that extend a parent network element, where an entity's Name matches the parent
 * row's ID field. Before the inherited import runs, DoImport fills a parent-network cache through
 * a subclass hook. When the table is cleared, the matching parent rows are deleted first, and only
 * then the entity table itself. Assign writes no row fields; it only removes structures that would
 * compete with the entity. When the mode is Update, insertion is refused unless the subclass
 * reports that the parent exists and has no structure of the entity's class.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using System;
using Evdania.Business.Framework;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal abstract class He7ExtensionCenteredImporter<T> : He7SingleElementCenteredSectionImporter<T>
        where T : BusinessEntity
    {
        protected He7ExtensionCenteredImporter( IFogStructure structure )
            : base( structure )
        {
        }

        protected override void DoImport( IHe7NativeObjectModel model )
        {
            // The cache is filled before the inherited import starts, so subclass checks that read
            // it see loaded data.
            this.CacheParentNetworkSubdomain();
            base.DoImport( model );
        }

        protected abstract void CacheParentNetworkSubdomain();

        protected override void ClearTable( IHe7NativeObjectModel model )
        {
            // Parent rows are deleted before the entity table is cleared.
            this.ClearParentItems( model );
            base.ClearTable( model );
        }

        protected void ClearParentItems( IHe7NativeObjectModel model )
        {
            // Entity names from the model are the keys that are matched against the parent
            // element's ID field.
            List<string> aIdentifiers = model.GetList<T>().Select( entity => entity.Name ).ToList();

            // With no entities, the method returns before building a filter, so no "IN ()" clause
            // with an empty list is ever made.
            if( aIdentifiers.Count < 1 )
            {
                return;
            }


            string aCommaSeparatedList = FOGCursor.CreateCommaSeparatedList( aIdentifiers, true );
            string aParentElementName = this.ParentElementName;

            IFogElement                 aParentElement = this.Structure[aParentElementName];
            // The where clause has the form "<ID field> IN (<list>)". For entities named A and B,
            // only the parent rows with those two IDs are selected.
            IQueryFilter aEntityFilter = GdbUtils.CreateQueryFilter(string.Empty,
                                                                    string.Format("{0} IN ({1})",
                                                                                  aParentElement.Fields.IDField
                                                                                                .ESRIName,
                                                                                  aCommaSeparatedList));

            // Each row the update cursor visits is deleted. The using block disposes of the cursor
            // even if a delete throws.
            using( FOGCursor aCursor = FOGCursor.MakeUpdateCursor( aParentElement.ESRIFeatureClass, aEntityFilter ) )
            {
                foreach( IRow aRow in aCursor.Rows )
                {
                    aCursor.DeleteCurrent();
                }
            }
        }

        /// <summary>
        /// No attribute values are copied into the row here; the only effect is the subclass's
        /// removal of competing structures.
        /// </summary>
        protected override void Assign( T entity, IRowBuffer row )
        {
            this.EliminateConcurrentStructures( entity );
        }

        protected override bool CantInsertEntity( T entity )
        {
            /**
             * This method controls external applications posting. 
             * It completely disallows insertion of new entities
             * which have associated parent entities which in turn
             * have a strucutre of the same class as the entity.
             */


            if( !this.IsInsertOperation && this.IsUpdateOperation )
            {
                // Only the Update mode makes IsInsertOperation false and IsUpdateOperation true.
                // In that mode, insertion is blocked unless the parent exists without a structure
                // of the same class.
                return !this.HasParentButNoStructureOfSameClass( entity );
            }
            return base.CantInsertEntity( entity );
        }

        protected abstract void EliminateConcurrentStructures( T entity );
        protected abstract bool HasParentButNoStructureOfSameClass( T entity );
        
        /// <summary>
        /// Used as the key into Structure to find the parent element whose rows ClearParentItems
        /// deletes.
        /// </summary>
        protected abstract string ParentElementName { get; }

    }
}
