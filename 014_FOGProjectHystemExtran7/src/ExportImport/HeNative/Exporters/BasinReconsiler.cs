/*
 * Fills in HoeheVollfuellung on SpeicherschachtDO entities during export, using a generic base
 * that dispatches the untyped KnotenDO to the typed override.
 */
using System.ComponentModel.Composition;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    using System;

    public abstract class He7ManholeStructureReconsiler<TStructure> : IHe7ManholeStructureReconsiler where TStructure : KnotenDO
    {
        public Type Type => typeof (TStructure);
        public abstract void AssignStructure( TStructure entity, IRowBuffer row );
        /// <summary>
        /// The cast throws InvalidCastException if the entity is not a TStructure; Type tells
        /// callers which entity type this instance handles.
        /// </summary>
        public void Assign( KnotenDO entity, IRowBuffer row ) => AssignStructure( (TStructure)entity, row );
    }

    [Export( typeof (IHe7ManholeStructureReconsiler) )]
    public class BasinReconsiler : He7ManholeStructureReconsiler<SpeicherschachtDO>
    {
        public override void AssignStructure( SpeicherschachtDO entity, IRowBuffer row )
        {
            if ( entity.Typ == ESpeicherschacht.Becken )
            {
                entity.HoeheVollfuellung = entity.Gelaendehoehe;
            }
            else
            {
                // Example: Sohlhoehe 100.0 with a last table key of 2.5 gives 102.5. A null or
                // empty Tabelle gives Sohlhoehe alone.
                entity.HoeheVollfuellung = entity.Sohlhoehe + ( entity.Tabelle != null && entity.Tabelle.Any() ? entity.Tabelle.Last().Key : 0 );
            }
        }
    }
}
