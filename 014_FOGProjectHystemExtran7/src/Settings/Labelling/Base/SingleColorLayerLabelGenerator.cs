/*
 * Builds or updates the single annotation class of a feature layer so its labels use one text
 * color taken from a single-color labeling format. InitializeLabelingSettings rejects any other
 * kind of format before handing it to the base class. ConstructAnnotations takes the layer's first
 * annotation properties and lets ConstructSingleAnnotation reuse them or replace them to suit the
 * map's label engine (Maplex or standard). A replacement object is then swapped into the
 * collection. TargetFeatureLayer, TargetElement, LabelingFormat and LabelingExpression come from
 * the base class, and the casts and reads below rely on them being set by the initialize calls
 * first.
 */
using System;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Maplex;

namespace FOG.Project.HystemExtran7.Settings.Labelling.Base
{
    /// <summary>
    /// Class used to generated single color layer labeling.
    /// </summary>
    public class SingleColorLayerLabelGenerator :
        BaseLayerLabelingGenerator,
        ISingleColorLayerLabelGenerator,
        ILayerLabelingGenerator
    {
        /// <summary>
        /// Gets the single color labeling format in use.
        /// </summary>
        public ISingleColorLabelingFormat SingleColorLabelingFormat
        {
            get
            {
                // This cast succeeds once InitializeLabelingSettings has run, because that method
                // only accepts an ISingleColorLabelingFormat.
                return (ISingleColorLabelingFormat)LabelingFormat;
            }
        }

        /// <summary>
        /// Initializes the labeling settings for this generator.
        /// </summary>
        /// <param name="labelingExpression">The expression to use for labeling.</param>
        /// <param name="labelingFormat">The shared labeling format.</param>
        public override void InitializeLabelingSettings(ILabelExpression labelingExpression, ILabelingFormat labelingFormat)
        {
            // The check comes before the base call, so an incompatible format is never stored in
            // the shared settings.
            if (!(labelingFormat is ISingleColorLabelingFormat))
            {
                throw new ArgumentException("Labeling format is not compatible with generator", "labelingFormat");
            }
            base.InitializeLabelingSettings(labelingExpression, labelingFormat);
        }

        /// <summary>
        /// Initializes the layer binding for the given element.
        /// </summary>
        /// <param name="targetElement">The element to bind to.</param>
        public void InitializeLayerBinding(IFogElement targetElement)
        {
            InitializeBaseLayerBinding(targetElement);
        }

        /// <summary>
        /// Constructs the annotations.
        /// </summary>
        public override void ConstructAnnotations()
        {
            // Only the class at index 0 is handled; any further annotation classes in the
            // collection are left as they are.
            IAnnotateLayerPropertiesCollection2 annotationPropertiesCollection = (IAnnotateLayerPropertiesCollection2)TargetFeatureLayer.AnnotationProperties;
            IAnnotateLayerProperties annotationProperties = null;
            if (annotationPropertiesCollection.Count > 0)
            {
                annotationProperties = annotationPropertiesCollection.get_Properties(0);
            }

            // Kept before the call because ConstructSingleAnnotation may replace the reference with
            // a new object (none yet, or one of the other label engine), which then takes the old
            // one's place in the collection.
            IAnnotateLayerProperties existingAnnotationProperties = annotationProperties;
            ConstructSingleAnnotation(ref annotationProperties);
            // When the same object came back, it was edited in place and is already in the
            // collection, so it is neither removed nor added again.
            if (!ReferenceEquals(existingAnnotationProperties, annotationProperties))
            {
                if (existingAnnotationProperties != null)
                {
                    annotationPropertiesCollection.Remove(existingAnnotationProperties);
                }
                annotationPropertiesCollection.Add(annotationProperties);
            }
        }

        /// <summary>
        /// Constructs a single annotation.
        /// </summary>
        /// <param name="annotationProperties">The annotation properties to associate to this.</param>
        protected virtual void ConstructSingleAnnotation(ref IAnnotateLayerProperties annotationProperties)
        {
            // The label engine of the focus map decides which kind of annotation properties the
            // layer needs.
            bool isMaplexMap = ((IMxDocument)TargetElement.Structure.Application.Document).FocusMap.AnnotationEngine is IMaplexAnnotateMap;

            ISingleColorLabelingFormat fmt = (ISingleColorLabelingFormat)LabelingFormat;
            // New properties are created when there are none or their type does not match the
            // engine. For example, Maplex properties on a standard map are replaced by a
            // LabelEngineLayerPropertiesClass.
            if (annotationProperties == null || (!isMaplexMap && annotationProperties is MaplexLabelEngineLayerPropertiesClass) ||
                (isMaplexMap && annotationProperties is LabelEngineLayerPropertiesClass))
            {
                // Create new
                annotationProperties = isMaplexMap ? (IAnnotateLayerProperties)new MaplexLabelEngineLayerPropertiesClass() : new LabelEngineLayerPropertiesClass();
                ((ILabelEngineLayerProperties)annotationProperties).Symbol = fmt.CreateTextSymbol(TargetElement);
            }
            else
            {
                ((ILabelEngineLayerProperties)annotationProperties).Symbol.Color =
                    (IColor)GraphicalUtils.Convert(fmt.CreateTextColor(TargetElement));
            }
            // In the reuse path only the symbol color changes, so the existing font and other
            // symbol settings are kept.
            ILabelEngineLayerProperties label = (ILabelEngineLayerProperties)annotationProperties;
            // An empty class name and where clause make the one class label every feature of the
            // layer.
            annotationProperties.Class = "";
            annotationProperties.WhereClause = "";
            annotationProperties.DisplayAnnotation = true;
            // Placement is set only for the standard engine; under Maplex these overposter
            // settings are not touched.
            if (!isMaplexMap)
            {
                ILineLabelPosition lineLabelPosition = label.BasicOverposterLayerProperties.LineLabelPosition;
                // Every other line position is switched off, so line labels are placed only
                // parallel, on top and in line.
                lineLabelPosition.ProduceCurvedLabels = lineLabelPosition.Right = lineLabelPosition.Perpendicular = lineLabelPosition.Left =
                    lineLabelPosition.Horizontal = lineLabelPosition.AtStart = lineLabelPosition.AtEnd = lineLabelPosition.Above =
                    lineLabelPosition.Below = false;
                lineLabelPosition.Parallel = lineLabelPosition.OnTop = lineLabelPosition.InLine = true;
                // The edited position object is assigned back so the change is applied to the
                // label properties.
                label.BasicOverposterLayerProperties.LineLabelPosition = lineLabelPosition;

                // Point priorities apply only to point layers: 3 for above centre, above left and
                // centre left; 2 for above right, below centre and centre right; 1 for below
                // right. Unset positions keep their current value.
                if (TargetFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                {
                    IPointPlacementPriorities pointPositions = label.BasicOverposterLayerProperties.PointPlacementPriorities;
                    pointPositions.AboveCenter = pointPositions.AboveLeft = pointPositions.CenterLeft = 3;
                    pointPositions.AboveRight = pointPositions.BelowCenter = pointPositions.CenterRight = 2;
                    pointPositions.BelowRight = 1;
                    label.BasicOverposterLayerProperties.PointPlacementPriorities = pointPositions;
                }
            }

            // Set expression
            ILabelExpression expressionToUse = LabelingExpression;
            // The expression is applied last, after the symbol and placement are in place.
            ApplyLabelingExpressionToLabelingGroup(label, expressionToUse, TargetElement);
        }
    }
}
