/*
 * Asks the user through a dialog which group or meta group to show and which catchment kinds to
 * include, then builds one result layer per group and kind. A single group filter becomes a
 * one-item list with no meta group name. A meta group filter expands to its member groups and
 * passes its own name, so their layers are nested under it. All visualizers of one run share a
 * single scratch workspace, and a separate counter per kind numbers the output feature classes.
 * The map contents and view are refreshed once, after every group has been processed.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Catchment.Visualization
{
    public class CatchmentVisualizationTool
    {
        private readonly IFogStructure m_structure;
        private readonly ApplicationContext m_appContext;

        public CatchmentVisualizationTool(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(structure.Application);
        }

        public void VisualizeCatchmentsByGroup()
        {
            IHe7GenericGroupFilter groupFilter;
            bool fromCatchments;
            bool fromSanitaryCachments;
            bool fromSiteAreas;

            using (FrmCatchmentVisualizationByGroup frm = new FrmCatchmentVisualizationByGroup(m_structure))
            {
                // Cancelling the dialog ends the action before any workspace or layer is created.
                if (frm.ShowDialog(m_appContext.ApplicationWnd) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                // The selections are copied into locals before the form is disposed at the end of
                // the using block.
                groupFilter = frm.SelectedGroupFilter;
                fromCatchments = frm.FromCatchments;
                fromSanitaryCachments = frm.FromSanitaryCatchments;
                fromSiteAreas = frm.FromSiteAreas;
            }

            VisualizeCatchmentsByGroup(groupFilter, fromCatchments, fromSanitaryCachments, fromSiteAreas);
        }

        private void VisualizeCatchmentsByGroup(IHe7GenericGroupFilter groupFilter, bool fromCatchments,
                                                       bool fromSanitaryCachments, bool fromSiteAreas)
        {
            IWorkspace outputWorkspace;
            // One workspace is created per run and handed to every visualizer, so all output
            // feature classes of the run are written into it.
            using (ScratchWorkspaceProvider workspaceProvider = new FileScratchWorkspaceProvider())
            {
                outputWorkspace = (IWorkspace) workspaceProvider.CreateWorkspace();
            }

            string metaGroupName = null;
            List<IHe7GroupFilter> groups = null;

            IHe7GroupFilter group = groupFilter as IHe7GroupFilter;
            if (group != null)
            {
                groups = new List<IHe7GroupFilter> { group };
            }
            else
            {
                IHe7MetaGroupFilter metaGroupFilter = groupFilter as IHe7MetaGroupFilter;
                if (metaGroupFilter != null)
                {
                    groups = metaGroupFilter.Groups.ToList();
                    metaGroupName = metaGroupFilter.Name;
                }
            }

            // Reached when the selection is neither a single group nor a meta group, for example
            // when nothing was chosen.
            if (groups == null)
            {
                throw new FogValidationException(Resources.NO_GROUP_HAS_BEEN_SELECTED);
            }

            var catchmentCounter = 0;
            var sanitaryCatchmentCounter = 0;
            var siteAreasCounter = 0;

            foreach (var currentGroup in groups)
            {
                if (fromCatchments)
                {
                    // Pre-increment gives postfixes 1, 2, 3 and so on per kind. For a meta group
                    // of three groups, each selected kind writes classes numbered 1 to 3, which
                    // keeps names unique within the shared workspace.
                    new CatchmentVisualizerStormwaterCatchments(m_structure, outputWorkspace).Visualize(currentGroup, metaGroupName, ++catchmentCounter);
                }

                if (fromSanitaryCachments)
                {
                    new CatchmentVisualizerSanitaryCatchments(m_structure, outputWorkspace).Visualize(currentGroup, metaGroupName, ++sanitaryCatchmentCounter);
                }

                if (fromSiteAreas)
                {
                    new CatchmentVisualizerSiteAreas(m_structure, outputWorkspace).Visualize(currentGroup, metaGroupName, ++siteAreasCounter);
                }
            }

            // Updating the contents and refreshing the view here makes the new group layers appear
            // in the table of contents and on the map.
            IMxDocument document = (IMxDocument)m_structure.Application.Document;
            document.UpdateContents();
            document.ActivatedView.Refresh();
        }

    }
}
