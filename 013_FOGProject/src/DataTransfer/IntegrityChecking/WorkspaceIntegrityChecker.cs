/*
 * Routes each imported row to a checker for its element, keyed by the element's display name, and
 * afterwards reports the elements that had bad rows. Check creates each checker the first time its
 * element appears. Pipes get a PipeIntegrityChecker, which loads all manholes at that moment;
 * every other element gets the base checker, which accepts all rows. ShowResults asks, for each
 * element with bad rows, whether to open a report that lists them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer.IntegrityChecking
{
    public class WorkspaceIntegrityChecker
    {
        private readonly IFogStructure m_structure;

        private readonly Dictionary<string, FogRowIntegrityChecker> m_badObjectsInfo;

        public WorkspaceIntegrityChecker(IFogStructure structure)
        {
            m_badObjectsInfo = new Dictionary<string, FogRowIntegrityChecker>();
            m_structure = structure;
        }

        public void Check(IFogElement fogElement, IRowBuffer featureBuffer)
        {
            // Rows of an element without a display name are not checked and are never reported.
            if (string.IsNullOrEmpty(fogElement.DisplayName)) return;
            if (!m_badObjectsInfo.ContainsKey(fogElement.DisplayName))
            {
                // The checker type is chosen by InternalName but stored under DisplayName, so
                // elements that share a display name also share the first checker created for it.
                if (fogElement.InternalName == "Pipe") m_badObjectsInfo.Add(fogElement.DisplayName, new PipeIntegrityChecker(m_structure));
                else m_badObjectsInfo.Add(fogElement.DisplayName, new FogRowIntegrityChecker(m_structure));
            }
            m_badObjectsInfo[fogElement.DisplayName].Check(featureBuffer);
        }

        public void ShowResults()
        {
            foreach (var pair in m_badObjectsInfo)
            {
                if (pair.Value.BadObjects.Count > 0)
                {
                    // One Yes/No prompt is shown for each element with bad rows; answering Yes
                    // opens a modal report before the next element is handled.
                    if (CommonUtils.ShowMessage(m_structure.Project.OwnerHWnd, string.Format(Resources.BAD_OBJECTS_ENCOUNTERED_DURING_IMPORT, pair.Key), Resources.WARNING_CAPTION,
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        BadObjectsReport bad = new BadObjectsReport(pair.Key, pair.Value.BadObjects);
                        bad.ShowDialog();
                    }
                }
            }
        }
    }
}
