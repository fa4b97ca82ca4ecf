/*
 * Base row checker that gathers identifiers of rows that fail a check. This base Check accepts
 * every row, and subclasses add entries to BadObjects. Reset, which the constructor also calls,
 * starts a new empty list.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer.IntegrityChecking
{
    public class FogRowIntegrityChecker
    {
        public FogRowIntegrityChecker(IFogStructure structure)
        {
            Structure = structure;
            Reset();
        }

        protected IFogStructure Structure { get; private set; }

        public List<string> BadObjects { get; private set; }

        public virtual void Check(IRowBuffer featureBuffer)
        {
            
        }

        public void Reset()
        {
            BadObjects = new List<string>();
        }
    }
}
