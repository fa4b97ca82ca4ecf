/*
 * Injects shared parameter sets into each column lookup that implements IFogParameterSetsAware;
 * other lookups are left as they are.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.GUI.DataGrid
{
    public class FogTableColumnLookupParameterSetsInitializer : IFogTableColumnLookupInitializer
    {
        public IFogParameterSets ParameterSets { get; set; }

        public void Initialize(IFogSpecialObjectTableColumnWithLookup columnWithLookup)
        {
            // The exception is thrown only when a lookup needs parameter sets, so columns without
            // one work while ParameterSets is unset.
            if (columnWithLookup.Lookup is IFogParameterSetsAware)
            {
                if (null == ParameterSets)
                {
                    throw new InvalidOperationException("Column requires parameter sets but are not initialized");
                }
                ((IFogParameterSetsAware) columnWithLookup.Lookup).ParameterSets = ParameterSets;
            }
        }
    }
}
