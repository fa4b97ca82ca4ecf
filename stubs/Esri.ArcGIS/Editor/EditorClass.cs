// Stands in for the ArcObjects library ESRI.ArcGIS.Editor (EditorClass).
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{
    /// <summary>
    /// The editor extension: starts and stops edit sessions on a workspace, groups edits into
    /// operations, and snaps points to the features of its snap agents.
    /// </summary>
    public class EditorClass : IEditor, ISnapEnvironment, IExtension
    {
        private readonly List<object> m_snapAgents = new List<object>();
        private IApplication m_application;

        public string Name => "ESRI Object Editor";

        public void Startup(ref object initializationData)
        {
            m_application = initializationData as IApplication;
        }

        public void Shutdown()
        {
            m_application = null;
        }

        public IWorkspace EditWorkspace { get; private set; }
        public esriEditState EditState => EditWorkspace == null ? esriEditState.esriStateNotEditing : esriEditState.esriStateEditing;
        public IMap Map => (m_application?.Document as IMxDocument)?.FocusMap;
        public IApplication Parent => m_application;
        public IAppDisplay Display => (m_application as IMxApplication)?.Display;

        public void StartEditing(IWorkspace Workspace)
        {
            if (EditWorkspace != null) throw new InvalidOperationException("An edit session is open already.");
            (Workspace as IWorkspaceEdit)?.StartEditing(true);
            EditWorkspace = Workspace;
        }

        public void StopEditing(bool saveChanges)
        {
            (EditWorkspace as IWorkspaceEdit)?.StopEditing(saveChanges);
            EditWorkspace = null;
        }

        public void StartOperation()
        {
            (EditWorkspace as IWorkspaceEdit)?.StartEditOperation();
        }

        public void StopOperation(string menuText)
        {
            (EditWorkspace as IWorkspaceEdit)?.StopEditOperation();
        }

        public void AbortOperation()
        {
            (EditWorkspace as IWorkspaceEdit)?.AbortEditOperation();
        }

        public double SnapTolerance { get; set; } = 1;
        public esriSnapToleranceUnits SnapToleranceUnits { get; set; } = esriSnapToleranceUnits.esriSnapToleranceMapUnits;
        public int SnapAgentCount => m_snapAgents.Count;
        public object get_SnapAgent(int Index) => m_snapAgents[Index];
        public void AddSnapAgent(object snapAgent) => m_snapAgents.Add(snapAgent);
        public void RemoveSnapAgent(int Index) => m_snapAgents.RemoveAt(Index);

        /// <summary>Moves the point onto the first snap agent's feature within the tolerance.</summary>
        public bool SnapPoint(IPoint Point)
        {
            foreach (var agent in m_snapAgents)
                if (agent is IFeatureSnapAgent featureAgent && featureAgent.Snap(null, Point, SnapTolerance)) return true;
            return false;
        }
    }
}
