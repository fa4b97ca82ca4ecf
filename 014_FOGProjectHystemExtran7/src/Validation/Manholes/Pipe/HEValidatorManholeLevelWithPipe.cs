/*
 * Shared logic for comparing a manhole level with the levels of the pipes connected to it.
 * Subclasses set the manhole field and the message in Init, and supply the comparison through
 * ValidateLevels. They may shift the pipe level through ModifyPipeLevel and provide a pipe-side
 * PipeHelper. Validate handles single edits by walking the manhole's associated pipes.
 * ValidateLayer leaves the search for offending manholes to PipeHelper and only copies those
 * manholes into a scratch feature class for display.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Validation.Pipes;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.Manholes.Pipe
{
    internal abstract class HEValidatorManholeLevelWithPipe : FogSingleGroupValidator
    {
        /// <summary>
        /// Manhole level field to compare. Subclasses set it in Init, and Validate reads it.
        /// </summary>
        protected string m_manholeLevelField;
        protected string m_manholeLevelStatusField;
        /// <summary>
        /// Message for the yes/no result, also set by subclasses in Init.
        /// </summary>
        protected string m_errorMessage;
        /// <summary>
        /// Must be set before Validate runs, otherwise Validate throws InvalidOperationException.
        /// It decides which pipes are skipped.
        /// </summary>
        public IHe7HasStructureChecker StructureChecker { get; set; }

        public HEValidatorManholeLevelWithPipe(IFogProject project) : base(project)
        {}

        public abstract HeValidatorPipeLevelWithManhole PipeHelper { get; }

        /// <inheritdoc />
        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            if (StructureChecker == null)
            {
                throw new InvalidOperationException("Structure checker is not specified");
            }

            additionalValues = CollectAdditionalObjectsForValidation(sender, propertyName, value, additionalValues);
            double manholeLeve = additionalValues.GetDouble(m_manholeLevelField);

            // An invalid manhole level or an empty ManholeID ends the check without a result.
            if (FogBaseValidator.IsLevelValid(manholeLeve))
            {
                string manholeName = sender.GetValue("ManholeID") as string;
                if (!string.IsNullOrEmpty(manholeName))
                {
                    IList<IFogObject> pipes = sender.GetAssociatedObjects("Pipe");

                    foreach (IFogObject pipe in pipes)
                    {
                        // Pipes for which StructureChecker reports a structure are left out of the
                        // comparison.
                        if(IsPipeStructure(pipe)) { continue; }
                        double pipeLevel;
                        // The pipe end is found by matching the manhole name against FromManholeID
                        // first, then ToManholeID. A pipe that starts and ends at this manhole is
                        // therefore compared by its FromLevel. An associated pipe matching neither
                        // end is skipped.
                        if (manholeName == (string)pipe.GetValue("FromManholeID"))
                        {
                            pipeLevel = ((IFogDynamicObject)pipe).GetValue("FromLevel").ToDouble();
                        }
                        else if (manholeName == (string)pipe.GetValue("ToManholeID"))
                        {
                            pipeLevel = ((IFogDynamicObject)pipe).GetValue("ToLevel").ToDouble();
                        }
                        else
                        {
                            continue;
                        }

                        // A pipe end with an invalid level is ignored. Otherwise the first pipe
                        // whose adjusted level fails ValidateLevels ends the loop with a yes/no
                        // question, and later pipes are not examined.
                        if (FogBaseValidator.IsLevelValid(pipeLevel) &&
                            !ValidateLevels(manholeLeve, ModifyPipeLevel(pipe, pipeLevel)))
                        {
                            return new FOGValidationResult(m_errorMessage, false,
                                FogValidationResultTypes.YesNoQuestion, propertyName, value, sender);
                        }
                    }
                }
            }
            return null;
        }

        /// <inheritdoc />
        public override ILayerValidationResult ValidateLayer(ESRI.ArcGIS.Carto.IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
            int countOfInvalidNode = 0;
            IFogElement manholeElement = Structure["Manhole"];

            Dictionary<string, double> dictManholeIds;
            IList<string> manholeIds;
            IList<string> pipeIds;
            
            // PipeHelper returns the invalid manholes in manholeIds. The reported count is the
            // size of that list, not the number of features copied below.
            PipeHelper.GetManholeAndPipeIds(out dictManholeIds, out manholeIds, out pipeIds);

            countOfInvalidNode = manholeIds.Count;

            // If either collection is empty, no feature class is built and the layer keeps its
            // current one. The renderer is still set and the count is still returned.
            if (dictManholeIds.Count > 0 && manholeIds.Count > 0)
            {
                string definitionExpression = FogQueryConstructor.IdFieldInList(manholeElement, "ManholeID", manholeIds);
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, definitionExpression);

                using (var searchCursor = FOGCursor.MakeSearchCursor(manholeElement.ESRIFeatureClass, queryFilter, true))
                {
                    // Each layer validation creates a new scratch workspace and a feature class
                    // with the manhole geometry type and spatial reference. The feature class
                    // holds only a copy of the manhole ID field.
                    IFeatureClass featureClass = GdbUtils.CreateFeatureClass(WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory()
                        .CreateNewScratchWorkspace(),
                        "ManholeBottomAbovePipeBottom", manholeElement.ESRIFeatureClass.ShapeType,
                        manholeElement.ESRISpatialReference);

                    GdbUtils.CreateAndAddField((ITable)featureClass, manholeElement.Fields.IDField.ESRIName,
                        manholeElement.Fields.IDField.ESRIField.AliasName, esriFieldType.esriFieldTypeString, manholeElement.Fields.IDField.ESRIField.Length, null, true);
                    int idIndex = featureClass.FindField(manholeElement.Fields.IDField.ESRIName);
                    
                    if (featureClass != null)
                    {
                        // One feature buffer is reused for all inserts. Its ID and shape are
                        // overwritten before each InsertFeature.
                        IFeatureBuffer featureBuffer = GdbUtils.CreateFeatureBuffer(featureClass);

                        using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor(featureClass, true))
                        {
                            foreach (IFeature feature in searchCursor.Features)
                            {
                                featureBuffer.set_Value(idIndex, manholeElement.GetRowValue(feature, "ManholeID"));
                                featureBuffer.Shape = feature.ShapeCopy;

                                insertCursor.InsertFeature(featureBuffer);
                            }
                        }

                        featureLayer.FeatureClass = featureClass;
                    }
                }
                
                CommonUtils.ReleaseComObject(queryFilter);
            }
            
            featureLayer.Renderer = new ESRI.ArcGIS.Carto.SimpleRendererClass();

            ESRI.ArcGIS.Display.ISymbol symbol;
            ((ESRI.ArcGIS.Carto.ISimpleRenderer)(featureLayer.Renderer)).Symbol = symbol = GraphicalUtils.CreateSimpleMarkerSymbol(ESRI.ArcGIS.Display.esriSimpleMarkerStyle.esriSMSCircle, 12.0d, GraphicalUtils.GetRGBColor(255, 0, 0), 0, 1.0d);
            ((ESRI.ArcGIS.Carto.ISimpleRenderer)(featureLayer.Renderer)).Symbol = symbol;
            
            return new LayerValidationResult()
            {
                AbleToValidate = true,
                InvalidItemsCount = countOfInvalidNode
            };
        }

        /// <inheritdoc />
        public override IFogElement ElementValidationLayerIsBasedOn => Structure["Manhole"];

        private bool IsPipeStructure(IFogObject pipe)
        {
            return StructureChecker.HasStructure(pipe);
        }

        protected abstract bool ValidateLevels(double manholeLevel, double pipeLevel);

        /// <summary>
        /// By default the pipe level is unchanged. The top-level subclass adds the pipe diameter.
        /// </summary>
        protected virtual double ModifyPipeLevel(IFogObject pipe, double level)
        {
            return level;
        }
    }
}
