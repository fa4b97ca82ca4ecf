/*
 * Flags manholes whose TopLevel, BottomLevel or SurfaceLevel is not a valid level. During editing,
 * ValidateObject tests only the level that was just changed and, if that level is invalid, asks
 * whether to keep it. For whole-layer validation, ValidateLayer filters the given feature layer to
 * manholes where any of the three levels is null. It draws them as red circles and returns their
 * count.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.Manholes
{
    /// <summary>
    /// Validator that detects for invalid levels
    /// </summary>
    public sealed class He7ValidatorManholeWithoutTopBottomLevels : FogSingleGroupValidator
    {
        public He7ValidatorManholeWithoutTopBottomLevels(IFogProject project) : base(project)
        {
            // Each level is registered with the other two as its dependencies, so whichever of the
            // three is edited, the remaining pair is tied to it for validation.
            AddDependencyForValidation("TopLevel",
                "BottomLevel", "SurfaceLevel");
            AddDependencyForValidation("BottomLevel",
                "TopLevel", "SurfaceLevel");
            AddDependencyForValidation("SurfaceLevel",
                "TopLevel", "BottomLevel");
        }

        protected override void Init()
        {
            base.Init();
            DeclareCanValidate("Manhole", "TopLevel",
                "BottomLevel", "SurfaceLevel");
        }

        /// <inheritdoc />
        public override IFogValidationResult ValidateObject(IFogObject sender, string propertyName, object value)
        {
            // Only the level named by propertyName is tested below. An invalid TopLevel, for
            // example, is not reported while BottomLevel is being edited.
            var levelValues = CollectAdditionalObjectsForValidation(sender, propertyName, value);

            if ("TopLevel" == propertyName ||
                "BottomLevel" == propertyName ||
                "SurfaceLevel" == propertyName)
            {
                if (!FogBaseValidator.IsLevelValid(levelValues.GetDouble(propertyName)))
                {
                    return new FOGValidationResult(Resources.WARNING_MANHOLE_WITHOUT_TOP_BOTTOM_LEVELS_KEEP_VALUE_QUESTION,
                        false, FogValidationResultTypes.YesNoQuestion, propertyName, value, sender);

                }
            }
            return null;
        }
        
        /// <inheritdoc />
        public override ILayerValidationResult ValidateLayer(ESRI.ArcGIS.Carto.IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
            // The progress bar has a single step, advanced once the count is done.
            progressBar.Initialize(Common.Properties.Resources.PROCESSING, 1);

            IFogElement manholeElement = Structure["Manhole"];
            string topLevelFieldName = manholeElement.Fields.FindESRIName("TopLevel");
            string botLevelFieldName = manholeElement.Fields.FindESRIName("BottomLevel");
            string sufLevelFieldName = manholeElement.Fields.FindESRIName("SurfaceLevel");
            // Column names come from FindESRIName because the stored field names can differ from
            // the logical ones. With columns TL, BL and SL this yields (TL IS NULL) OR (BL IS
            // NULL) OR (SL IS NULL).
            string queryStatement = "(" + topLevelFieldName + " IS NULL) OR (" + botLevelFieldName + " IS NULL)" +
                                    " OR (" + sufLevelFieldName + " IS NULL)";

            ((ESRI.ArcGIS.Carto.IFeatureLayerDefinition)featureLayer).DefinitionExpression = queryStatement;

            featureLayer.Renderer = new ESRI.ArcGIS.Carto.SimpleRendererClass();
            ((ESRI.ArcGIS.Carto.ISimpleRenderer)(featureLayer.Renderer)).Symbol =
                GraphicalUtils.CreateSimpleMarkerSymbol(ESRI.ArcGIS.Display.esriSimpleMarkerStyle.esriSMSCircle, 12.0d,
                    GraphicalUtils.GetRGBColor(255, 0, 0), 0, 1.0d);
            featureLayer.FeatureClass = (ESRI.ArcGIS.Geodatabase.IFeatureClass)manholeElement.ESRIFeatureClass;
            int countOfInvalidNode = 0;

            // The count reuses the same where clause with an empty field list, so it matches
            // exactly the features the definition expression shows.
            countOfInvalidNode = GdbUtils.GetFeatureCount(featureLayer.FeatureClass, GdbUtils.CreateQueryFilter(string.Empty, queryStatement));

            progressBar.Step();

            return new LayerValidationResult()
            {
                AbleToValidate = true,
                InvalidItemsCount = countOfInvalidNode
            };
        }
        
        /// <inheritdoc />
        public override IFogElement ElementValidationLayerIsBasedOn => Structure["Manhole"];
    }
}
