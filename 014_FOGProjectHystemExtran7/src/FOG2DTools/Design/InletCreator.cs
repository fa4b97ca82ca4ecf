/*
 * Adds inlet point features to the structure's inlet element. Create wraps CreateUnsafe in a
 * workspace edit operation, which it stops under the insert-inlet resource label when the insert
 * succeeds and aborts before rethrowing when it fails.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.FOG2DTools.Design
{
    public class InletCreator
    {
        readonly IFogElement m_element;

        public InletCreator( IFogStructure structure )
        {
            m_element = structure[He7StructureConstants.Inlets.ELEMENT_NAME];
        }

        /// <summary>
        /// Projects a copy of the point into the element's spatial reference and gives it a new
        /// unique id. It then inserts the feature and returns the value from InsertFeature. It
        /// opens no edit operation itself, which Create supplies around it.
        /// </summary>
        internal int CreateUnsafe( IPoint point )
        {
            point = point.CopyAndProject( m_element.ESRISpatialReference );
            string newId = m_element.GetNewUniqueId();
            using ( var cursor = m_element.Insert( false ) )
            {
                IFeatureBuffer newFeature = GdbUtils.CreateFeatureBuffer( m_element.ESRIFeatureClass );
                newFeature.Shape = point;
                m_element.SetRowValue( newFeature, m_element.Fields.IDField.InternalName, newId );
                return cursor.InsertFeature( newFeature );
            }
        }

        public int Create( IPoint point )
        {
            var workspaceEditingOperation = FogWorkspaceEditingOperation.Create( m_element.Workspace );
            workspaceEditingOperation.StartEditing();
            try
            {
                int oid = CreateUnsafe( point );
                workspaceEditingOperation.StopEditing( Resources.INSERT_INLET_OPERATION );
                return oid;
            }
            catch
            {
                workspaceEditingOperation.AbortEditing();
                throw;
            }
        }
    }
}
