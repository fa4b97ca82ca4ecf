/*
 * Collects geometries for one structure element into a temporary feature class and turns that
 * class into a styled map layer. The first AddFeature call creates or reuses the feature class in
 * the manager's scratch workspace, and one insert cursor and one feature buffer then serve all
 * later inserts. CreateFeatureLayer builds a layer over the same class, so it needs at least one
 * earlier AddFeature. Disposing releases the cursor and buffer but keeps the feature class, so a
 * layer can still be built afterwards.
 */
using System;
using System.Drawing;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Interfaces;
using FOG.Common;
using FOG.Project.HystemExtran7.Catchment;

namespace FOG.Project.HystemExtran7.TemporaryLayers
{
    public class TemporaryFeatureLayerInfo : IDisposable
    {
        private TemporaryFeatureLayerInfo()
        {
        }

        internal static TemporaryFeatureLayerInfo CreateInstance(TemporaryFeatureLayerManager featureManager,
                                                                 IFogElement siteElement)
        {
            return new TemporaryFeatureLayerInfo
                       {
                           m_featureManager = featureManager,
                           m_element = siteElement
                       };
        }

        /// <summary>
        /// True once the first AddFeature call has set up the feature class; Dispose does not reset
        /// it.
        /// </summary>
        public bool IsApplicable
        {
            get { return (m_featureClass != null); }
        }

        public IFeatureLayer CreateFeatureLayer()
        {            
            // The layer name is the element's display name and the manager's error description
            // joined by a space, and the display field is the ID field that AddFeature located.
            var result = CartoUtils.CreateFeatureLayer(m_element.DisplayName + " " + m_featureManager.ErrorDescription,
                                                       m_featureClass);

            ((IGeoFeatureLayer)result).DisplayField = m_featureClass.Fields.get_Field(m_idFieldIndex).Name;

            var renderer = new SimpleRendererClass() as ISimpleRenderer;
            var labelColor = GraphicalUtils.Convert(Color.Red);
            var transparentColor = GraphicalUtils.CreateColor(0, 0, 0);

            // Transparency 0 makes this color fully transparent, so point markers draw only their
            // outline.
            transparentColor.Transparency = (byte)0;

            // Lines are dotted red at width 2, polygons get a red diagonal-cross fill with a red
            // outline of width 2, and any other geometry gets a size 10 circle with a transparent
            // fill and a red outline of width 2.
            switch (m_element.GeometryType)
            {
                case GeometryType.Polyline:
                    renderer.Symbol = GraphicalUtils.CreateSimpleLineSymbol(
                        esriSimpleLineStyle.esriSLSDot, 2, labelColor);
                    break;                
                case GeometryType.Polygon:
                    renderer.Symbol = GraphicalUtils.CreateSimpleFillSymbol(
                        esriSimpleFillStyle.esriSFSDiagonalCross, 
                        labelColor,
                        GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid,
                                                              2, labelColor));
                    break;
                default:
                    renderer.Symbol = GraphicalUtils.CreateSimpleMarkerSymbol(
                        esriSimpleMarkerStyle.esriSMSCircle, 10, transparentColor, labelColor, 2);
                    break;
            }

            ((IGeoFeatureLayer)result).Renderer = renderer as IFeatureRenderer;

            return result;            
        }

        public void AddFeature(string featureId, IGeometry geometry)
        {               
            if (m_featureClass == null)
            {
                // A missing scratch workspace is replaced by the default one and stored on the
                // manager, so other layer infos that share this manager use it too.
                if (m_featureManager.ScratchWorkspace == null)
                {
                    m_featureManager.ScratchWorkspace = GdbUtils.DefaultScratchWorkspace;
                }

                m_featureClass = GetOrCreateTemporaryFeatureClass(m_featureManager.ScratchWorkspace,
                                                                  m_element,
                                                                  m_element.DBName);
            }

            // The cursor, buffer and ID field index are set up once and reused for every feature;
            // Dispose clears the cursor and buffer, so a later call opens a new cursor on the same
            // class.
            if (m_insertCursor == null)
            {
                m_insertCursor = FOGCursor.MakeInsertCursor(m_featureClass, true);
                m_featureBuffer = GdbUtils.CreateFeatureBuffer(m_featureClass);
                m_idFieldIndex = m_featureClass.FindField(IDFieldName);
            }

            // The id is written only when the field is editable, but the shape is always set,
            // projected into the feature class's spatial reference.
            if (m_featureBuffer.Fields.get_Field(m_idFieldIndex).Editable)
            {
                GdbUtils.SetRowValue(m_featureBuffer, m_idFieldIndex, featureId);
            }

            m_featureBuffer.Shape = 
                GeometryUtils.Project<IGeometry>(geometry, m_featureClass);

            m_insertCursor.InsertFeature(m_featureBuffer);
        }

        void IDisposable.Dispose()
        {
            if (m_insertCursor != null)
            {
                m_insertCursor.Dispose();
            }
            m_insertCursor = null;
            m_featureBuffer = null;                       
        }

        #region [Private] Methods: 

        private static IFeatureClass GetOrCreateTemporaryFeatureClass(IWorkspace workspace,
                                                                      IFogElement element,
                                                                      string featureClassName)
        {
            IFeatureClass featureClass;

            // An existing dataset with the element's database name is reused after all its
            // features are cleared, and the ID field is not added to it again; only a newly
            // created class gets that field here.
            if (GdbUtils.DatasetExists(workspace, featureClassName))
            {
                featureClass = GdbUtils.OpenFeatureClassFromWorkspace(workspace, featureClassName);
                GdbUtils.ClearFeatureClass(featureClass);
            }
            else
            {
                featureClass = CreateFeatureClass(workspace, featureClassName, element);
                InsertField(featureClass, element.Fields.IDField);
            }

            return featureClass;
        }

        private static void InsertField(IFeatureClass featureClass, IFogField fieldPrototype)
        {
            if (featureClass == null)
            {
                throw new ArgumentNullException("featureClass");
            }
            if (fieldPrototype == null)
            {
                throw new ArgumentNullException("fieldPrototype");
            }
            IField field = fieldPrototype.ESRIField;
            if (field == null)
            {
                throw new ArgumentException("There is no such field in feature class", "fieldPrototype");
            }

            // A string id field keeps the prototype's length, and any other type gets a
            // 20-character text field; for example, an integer id is stored as text of up to 20
            // characters.
            int length = (field.Type != esriFieldType.esriFieldTypeString) ? 20 : field.Length;
            GdbUtils.CreateAndAddField((ITable)featureClass, IDFieldName, IDFieldName,
                                       esriFieldType.esriFieldTypeString, length, Convert.DBNull, true);
        }

        private static IFeatureClass CreateFeatureClass(IWorkspace workspace, string featureClassName,
                                                        IFogElement prototypeElement)
        {
            if (workspace == null)
            {
                throw new ArgumentNullException("workspace");
            }

            if (!prototypeElement.IsFeatureClass)
            {
                throw new ArgumentException();
            }

            // The new class takes the shape type of the element's feature class and the element's
            // spatial reference.
            esriGeometryType geometryType = prototypeElement.ESRIFeatureClass.ShapeType;
            ISpatialReference spatialReference = prototypeElement.ESRISpatialReference;

            return GdbUtils.CreateFeatureClass(workspace, featureClassName, geometryType, spatialReference);
        }        

        #endregion

        private FOGCursor m_insertCursor;
        private IFeatureClass m_featureClass;
        private TemporaryFeatureLayerManager m_featureManager;
        private IFogElement m_element;
        private IFeatureBuffer m_featureBuffer;
        /// <summary>
        /// Stays -1 until AddFeature looks up the ID field.
        /// </summary>
        private int m_idFieldIndex = -1;
        private const string IDFieldName = "ID_Name";
    }
}
