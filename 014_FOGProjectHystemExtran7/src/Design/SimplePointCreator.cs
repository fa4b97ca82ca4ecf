/*
 * Inserts one new point feature with a fresh unique ID into a point element's feature class.
 * Create wraps the insert in a workspace edit operation named by the given text, and aborts it and
 * rethrows if the insert fails. CreateUnsafe performs the insert alone and leaves editing to the
 * caller.
 */
using System;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Design
{
    public class SimplePointCreator
    {
        private readonly IFogElement m_element;

        private readonly string m_insertOperationText;

        public SimplePointCreator(IFogElement element, string insertOperationText)
        {
            // Only point elements are accepted; any other geometry type fails at construction.
            if (element.GeometryType != GeometryType.Point)
            {
                throw new ArgumentException("SimplePointCreator only for point elements");
            }

            m_element = element;
            m_insertOperationText = insertOperationText;
        }

        internal int CreateUnsafe(IPoint point)
        {
            // The point is brought into the element's spatial reference before it is stored.
            point = GeometryUtils.CopyAndProject<IPoint>(point, m_element.ESRISpatialReference);
            string id = FogElementExtension.GetNewUniqueId(m_element);

            using (FOGCursor cursor = ElementExtensions.Insert(m_element, false))
            {
                IFeatureBuffer featureBuffer = GdbUtils.CreateFeatureBuffer(m_element.ESRIFeatureClass);
                featureBuffer.Shape = point;
                m_element.SetRowValue(featureBuffer, m_element.Fields.IDField.InternalName, id);

                // Returns the object ID assigned by the insert.
                return cursor.InsertFeature(featureBuffer);
            }
        }

        public int Create(IPoint point)
        {
            FogWorkspaceEditingOperation operation = FogWorkspaceEditingOperation.Create(m_element.Workspace);
            operation.StartEditing();

            int objectId;
            try
            {
                objectId = CreateUnsafe(point);
                operation.StopEditing(m_insertOperationText);
            }
            catch
            {
                operation.AbortEditing();
                throw;
            }

            return objectId;
        }
    }
}
