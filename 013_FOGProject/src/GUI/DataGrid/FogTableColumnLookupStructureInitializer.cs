/*
 * Injects the shared structure into each column lookup that implements IFogStructureAware; other
 * lookups are left as they are.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.GUI.DataGrid
{
    public class FogTableColumnLookupStructureInitializer : IFogTableColumnLookupInitializer
    {
        public IFogStructure Structure { get; set; }

        public void Initialize(IFogSpecialObjectTableColumnWithLookup columnWithLookup)
        {
            // The exception is thrown only when a lookup needs the structure, so columns without
            // one work while Structure is unset.
            if (columnWithLookup.Lookup is IFogStructureAware)
            {
                if (null == Structure)
                {
                    throw new InvalidOperationException("Column requires parameter sets but are not initialized");
                }
                ((IFogStructureAware) columnWithLookup.Lookup).Structure = Structure;
            }
        }
    }
}
