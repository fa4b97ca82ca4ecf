/*
 * Shared base for checks that compare a valve level field with a level field of the manhole at the
 * pipe's FromManholeID. Subclasses call base.Init, then set StructureLevelField, ManholeLevelField
 * and ErrorMessage. They give the comparison twice, as code in ValidateLevels and as query text in
 * GetLevelsQueryPart. Validate collects both levels into the additional values and compares them.
 * ValidateLayer joins Pipe to Manhole and shows the rows that the query part selects.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.Valve
{
    public abstract class He7ValveLevelsValidator : FogSingleGroupValidator
    {
        protected He7ValveLevelsValidator(IFogProject project)
            : base(project)
        {
        }

        /// <summary>
        /// These three values are set in subclass Init and are used to build the dictionary keys,
        /// the queries and the warning.
        /// </summary>
        protected string StructureLevelField { get; set; }
        protected string ManholeLevelField { get; set; }
        protected string ErrorMessage { get; set; }

        protected override void Init()
        {
            base.Init();

            // Registers the Valve element; each subclass then declares the level property it
            // checks.
            DeclareCanValidate("Valve");
        }

        protected override IFOGValuesDictionary CollectAdditionalObjectsForValidation(IFogObject fogObject, string propertyName,
            object value, IFOGValuesDictionary baseAdditionalValues)
        {
            baseAdditionalValues = base.CollectAdditionalObjectsForValidation(fogObject, propertyName, value,
                baseAdditionalValues);
            // The manhole level is stored under "Pipe.Manhole." plus the field name, for example
            // "Pipe.Manhole.BottomLevel"; a value already present is kept.
            if (!baseAdditionalValues.ContainsKey("Pipe.Manhole." + ManholeLevelField))
            {
                string fromManholeId = (string)fogObject.GetValue("FromManholeID");
                // Only the associated manhole whose ID equals FromManholeID is used; if none
                // matches, the key is not added.
                foreach (IFogObject manhole in fogObject.GetAssociatedObjects("Pipe.Manhole"))
                {
                    if (manhole.ID == fromManholeId)
                    {
                        baseAdditionalValues["Pipe.Manhole." + ManholeLevelField] =
                            manhole.GetValue(ManholeLevelField);
                        break;
                    }
                }
            }
            // If no structure level was supplied, the value stored on the object is used.
            if(!baseAdditionalValues.ContainsKey(StructureLevelField))
            {
                baseAdditionalValues[StructureLevelField] = fogObject.GetValue(StructureLevelField);
            }
            return baseAdditionalValues;
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value,
            IFOGValuesDictionary additionalValues)
        {
            additionalValues = CollectAdditionalObjectsForValidation(sender, propertyName, value, additionalValues);
            if (additionalValues != null)
            {
                double structureLevel = additionalValues.GetDouble(StructureLevelField);
                // When no from-manhole level was collected, this defaults to double.MinValue, and
                // the comparison runs only if IsLevelValid accepts the manhole level.
                double manholeLevel = additionalValues.GetDouble("Pipe.Manhole." + ManholeLevelField, double.MinValue);

                // A warning is raised only when the manhole level is accepted and ValidateLevels
                // fails.
                if (FogBaseValidator.IsLevelValid(manholeLevel) && !ValidateLevels(structureLevel, manholeLevel))
                {
                    return new FOGValidationResult(ErrorMessage, false, FogValidationResultTypes.Warning, propertyName, value,
                        sender);
                }
            }
            return null;
        }

        public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer,
            IFogProgressBar progressBar)
        {
            string definitionQuery = GetDefinitionQuery();
            // Joins Pipe.FromManholeID to Manhole.ManholeID and applies the query; whether the
            // join succeeds becomes AbleToValidate.
            bool ableToJoinAndFilter = JoinAndFilterTables(featureLayer, "Pipe", "FromManholeID", "Manhole", "ManholeID", definitionQuery);
            featureLayer.Renderer = new SimpleRenderer();
            ICartographicLineSymbol lineSymbol =
                GraphicalUtils.CreateCartographicLineSymbol(
                    GraphicalUtils.CreateLineTemplateForSimpleStyle(esriSimpleLineStyle.esriSLSSolid), 5,
                    GraphicalUtils.CreateColor(255, 170, 0), false);
            lineSymbol.Join = esriLineJoinStyle.esriLJSRound;
            ((ISimpleRenderer)featureLayer.Renderer).Symbol = lineSymbol;
            // The count runs on the joined display class with the same query, so the count of rows
            // that break the rule matches the layer.
            int validItemsCount = GdbUtils.GetFeatureCount(featureLayer.DisplayFeatureClass,
                GdbUtils.CreateQueryFilter(string.Empty, definitionQuery));
            return new LayerValidationResult
                       {
                           AbleToValidate = ableToJoinAndFilter,
                           InvalidItemsCount = validItemsCount
                       };
        }

        public override IFogElement ElementValidationLayerIsBasedOn
        {
            get
            {
                return Structure["Pipe"];
            }
        }

        private string GetDefinitionQuery()
        {
            IFogElement weirElement = Structure["Valve"];

            // Qualified field names are used because the joined table holds both the manhole
            // fields and the valve fields.
            string eNodeLevelField = Structure["Manhole"].Fields.GetQualifiedESRIName(ManholeLevelField);
            string cWeirLevelField = weirElement.Fields.GetQualifiedESRIName(StructureLevelField);

            // And is called with a single condition, so the query is just the subclass's level
            // comparison.
            return
                FogQueryConstructor.And(
                    GetLevelsQueryPart(eNodeLevelField, cWeirLevelField));
        }

        protected abstract bool ValidateLevels(double weirLevel, double manholeLevel);
        protected abstract string GetLevelsQueryPart(string manholeLevelField, string valveLevelField);
    }
}
