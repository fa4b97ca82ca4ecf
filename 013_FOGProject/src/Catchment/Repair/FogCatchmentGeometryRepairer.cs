/*
 * Repairs the geometries of the runoff area feature classes. It gathers the feature class of each
 * area type in every group of the structure, then opens one progress dialog split into as many
 * shares as there are feature classes. Each class is repaired in turn under its own share, and
 * that share is disposed before the next class starts.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities.Quick;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Repair
{
    public class FogCatchmentGeometryRepairer
    {
        private readonly IFogStructure m_structure;

        public FogCatchmentGeometryRepairer(IFogStructure structure)
        {
            m_structure = structure;
        }
        
        public void RepairGeometries()
        {
            IEnumerable<string> selectedCatchmentElementNames = m_structure.Catchment.FOGCatchmentElementNames;
            // Holds one entry per area type, so a feature class used by two types is repaired
            // twice.
            IList<IFeatureClass> fcs = new List<IFeatureClass>();
            foreach(var group in m_structure.RunoffAreaTypes) {
                foreach(var ftype in group) {
                    fcs.Add(ftype.Element.ESRIFeatureClass);
                }
            }

            var rep = new FeatureClassGeometryRepairer();

            using (IFogProgressBar commonProgressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd)) 
            {
                commonProgressBar.PrepareSimpleTaskSharing(fcs.Count);
            

                foreach (IFeatureClass fc in fcs)
                {
                    using (IFogProgressBar currentProgressBar = commonProgressBar.CreateShareCoverer())
                    {
                        rep.Repair(fc, currentProgressBar, null, true);
                    }
                }
            }
        }
    }
}
