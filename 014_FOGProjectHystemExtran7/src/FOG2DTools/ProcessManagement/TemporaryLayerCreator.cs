/*
 * Turns lists of point and line coordinates reported by a numbered sender into new feature classes
 * in the default scratch workspace, and shows each one as a layer in the map. Each Show method
 * creates a uniquely named feature class and fills it through one insert cursor and a reused
 * feature buffer. It then passes the class to the group-layer step, which finds or creates the
 * temporary group layer named by the structure's network, attaches a red renderer and refreshes
 * the document contents. The scratch workspace, structure and application context are set once at
 * construction and shared by all calls.
 */
using Point = Fog.Project.HE7Flooding2D.GisEventArgs.Point;
using Line = Fog.Project.HE7Flooding2D.GisEventArgs.Line;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace FOG.Project.HystemExtran7.FOG2DTools.ProcessManagement
{
    /// <summary>
    /// Helper class for creating feature classes from coordinates
    /// </summary>
    internal class TemporaryLayerCreator
    {
        /// <summary>
        /// Gives access to the default map, where the temporary group layer is looked up and
        /// inserted, and to the document whose contents are refreshed after each layer is added.
        /// </summary>
        private readonly FOG.Common.ApplicationContext m_context;
        private readonly IFogStructure m_structure;

        /// <summary>
        /// Every feature class is created here, and names are checked against this workspace to
        /// avoid collisions.
        /// </summary>
        private readonly IWorkspace m_workspace;

        public TemporaryLayerCreator(IFogStructure structure)
        {
            m_workspace = FOG.Common.GdbUtils.DefaultScratchWorkspace;
            m_structure = structure;
            m_context = new FOG.Common.ApplicationContext(structure.Application);
        }

        public void ShowPointsAsLayer(List<Point> pointList, string message, int sender)
        {
            IFeatureClass featureClass = GetFeatureClass(sender, esriGeometryType.esriGeometryPoint);

            FOGCursor cursor = FOGCursor.MakeInsertCursor(featureClass, true);
            // One buffer serves every feature because its shape is replaced before each insert; an
            // empty list still produces an empty feature class and a layer.
            IFeatureBuffer buffer = GdbUtils.CreateFeatureBuffer(featureClass);

            foreach (var point in pointList)
            {
                IPoint shape = new PointClass
                {
                    X = point.x,
                    Y = point.y
                };

                buffer.Shape = shape;
                cursor.InsertFeature(buffer);
            }

            AddFeatureClassToTemporaryGroupLayers(featureClass, FOG.Interfaces.GeometryType.Point, GetLayerName(message, sender));
        }

        public void ShowLinesAsLayer(List<Line> lineList, string message, int sender)
        {
            IFeatureClass featureClass = GetFeatureClass(sender, esriGeometryType.esriGeometryPolyline);

            FOGCursor cursor = FOGCursor.MakeInsertCursor(featureClass, true);
            IFeatureBuffer buffer = GdbUtils.CreateFeatureBuffer(featureClass);
            foreach (Line line in lineList)
            {
                // Each line becomes a two-vertex polyline running from its start point to its end
                // point.
                IPolyline shape = new PolylineClass();

                IPoint start = new PointClass
                {
                    X = line.start.x,
                    Y = line.start.y
                };
                IPoint end = new PointClass
                {
                    X = line.end.x,
                    Y = line.end.y
                };

                shape.FromPoint = start;
                shape.ToPoint = end;

                buffer.Shape = shape;
                cursor.InsertFeature(buffer);
            }

            AddFeatureClassToTemporaryGroupLayers(featureClass, FOG.Interfaces.GeometryType.Polyline, GetLayerName(message, sender));
        }

        /// <summary>
        /// Any geometry type other than point is given the "L" prefix.
        /// </summary>
        private IFeatureClass GetFeatureClass(int sender, esriGeometryType type)
        {
            string typeAbbreviation;
            if (type == esriGeometryType.esriGeometryPoint)
            {
                typeAbbreviation = "P";
            }
            else
            {
                typeAbbreviation = "L";
            }

            string className;
            int i = 0;
            // The suffix counts up from 0 until the name is free, e.g. sender 42 with P_42_0 taken
            // gives P_42_1.
            do
            {
                className = string.Format("{0}_{1}_{2}", typeAbbreviation, sender, i);
                i++;
            } while (GdbUtils.DatasetExists(m_workspace, className));

            ISpatialReference spatialRef;
            // The Buildings dataset's spatial reference is used when it is projected; otherwise
            // the structure's calculation spatial reference is used.
            ISpatialReference buildingSpatialRef = ((IFogDbContext<IFogElement>)m_structure)["Buildings"].ESRISpatialReference;
            if (buildingSpatialRef is IProjectedCoordinateSystem)
            {
                spatialRef = buildingSpatialRef;
            }
            else
            {
                spatialRef = m_structure.CalculationSpatialReference;
            }
            return GdbUtils.CreateFeatureClass(m_workspace, className, type, spatialRef);
        }

        private string GetLayerName(string message, int sender)
        {
            // For message "Gap" and sender 42 this gives "Gap (reported by PID 42)".
            return string.Format("{0} (reported by PID {1})", message, sender);
        }

        private IGroupLayer GetTemporaryGroupLayer()
        {
            string name = m_structure.Network.TemporaryGroupLayer;
            // An existing group layer with this name is reused, so repeated reports collect under
            // one group; otherwise a new one is inserted at index 0 of the map.
            IGroupLayer temporaryGroupLayer = m_context.DefaultMapContext.FindGroupLayer(name);
            if (temporaryGroupLayer == null)
            {
                temporaryGroupLayer = CartoUtils.CreateGroupLayer(name, true, true);
                ((IMapLayers)m_context.DefaultMapContext.Map).InsertLayer(temporaryGroupLayer, false, 0);
            }
            return temporaryGroupLayer;
        }

        private void AddFeatureClassToTemporaryGroupLayers(IFeatureClass featureClass, FOG.Interfaces.GeometryType type, string name)
        {
            IGroupLayer groupLayer = GetTemporaryGroupLayer();

            IFeatureLayer featureLayer = CartoUtils.CreateFeatureLayer(name, featureClass);

            ISimpleRenderer simpleRenderer = new SimpleRendererClass();

            IColor black = GraphicalUtils.CreateColor(0, 0, 0);
            IColor red = GraphicalUtils.Convert(Color.Red);

            // Lines get a solid red line of width 2; everything else gets a circle marker of size
            // 10 built from black and red.
            if (type == FOG.Interfaces.GeometryType.Polyline)
            {
                simpleRenderer.Symbol = GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 2, red);
            }
            else
            {
                simpleRenderer.Symbol = GraphicalUtils.CreateSimpleMarkerSymbol(esriSimpleMarkerStyle.esriSMSCircle, 10, black, red, 2);
            }

            ((IGeoFeatureLayer)featureLayer).Renderer = (IFeatureRenderer)simpleRenderer;

            groupLayer.Add(featureLayer);

            // Refreshes the document contents so the new layer appears.
            m_context.MxDocument.UpdateContents();
        }
    }
}
