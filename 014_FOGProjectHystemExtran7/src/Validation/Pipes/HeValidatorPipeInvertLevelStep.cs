/*
 * Flags manholes where a pipe leaving the manhole has an invert level on the wrong side of a pipe
 * arriving there. The derived class picks the direction through ErrorTypeUpStep and the text
 * through ErrorMessage. Validate checks one edited pipe end against the opposite ends of the other
 * pipes on that manhole, returning a warning or null. ValidateLayer scans all plain pipes, groups
 * their rounded start and end levels by manhole, and writes each failing manhole into a new
 * scratch feature class that replaces the layer's data. Both paths first load the network
 * precision into m_networkPrecision and compare levels only after rounding to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Settings;
using FOG.Project.Validation;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.Validation.Pipes
{
    /// <summary>
    /// Derived classes supply only the direction and the message; all checking lives here. Results
    /// are reported as manholes even though the edited objects are pipes.
    /// </summary>
    abstract class HeValidatorPipeInvertLevelStep : FogSingleGroupValidator
    {
        /// <summary>
        /// Must be assigned before Validate is called, which throws otherwise; ValidateLayer does
        /// not use it.
        /// </summary>
        public IHe7HasStructureChecker StructureChecker { get; set; }


        /// <summary>
        /// Number of decimal places used to round levels; refreshed at the start of every Validate
        /// and ValidateLayer call, so it only holds for the current call.
        /// </summary>
        private int m_networkPrecision;
        private bool IsPipeStructure(IFogObject pipe)
        {
            return StructureChecker.HasStructure(pipe);
        }

        /// <summary>
        /// True flags an outgoing start above an incoming end (a positive step); false flags an
        /// outgoing start below an incoming end.
        /// </summary>
        protected abstract bool ErrorTypeUpStep { get; }

        protected abstract string ErrorMessage { get; }

        #region Attributes
        /// <summary>
        /// CreateFields creates fields under these names and ValidateLayer looks them up by the
        /// same names, so both uses must stay in step.
        /// </summary>
        private string m_minLevelFieldName = "Minimum_Level";
        private string m_maxLevelFieldName = "Maximum_Level";
        #endregion


        public HeValidatorPipeInvertLevelStep(IFogProject project)
            : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();
            // Registers the pipe FromLevel and ToLevel properties for this validator; Validate
            // acts on just these two names.
            DeclareCanValidate(
                "Pipe",
                "FromLevel","ToLevel");
        }
        public override IFogElement ElementValidationLayerIsBasedOn
        {
            // Layer results are manhole points, so the layer is based on the manhole element.
            get { return Structure["Manhole"]; }
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            m_networkPrecision = FogPrecisionProvider.GetPrecision(Structure);

            if (StructureChecker == null)
            {
                throw new InvalidOperationException("Structure checker is not specified");
            }


            // Pipes the checker reports as structures are not checked and pass.
            if (IsPipeStructure(sender))
            {
                return null;
            }

            // The edited level is read from these collected values, while the manhole IDs are read
            // straight from sender.
            additionalValues = CollectAdditionalObjectsForValidation(sender, propertyName, value, additionalValues);

            // For any other property name the ID stays empty, so the check below is skipped and
            // null is returned.
            double invertLevel = Double.MinValue;
            string startOrEndManholeId = String.Empty;
            bool isStepOfStart = false;
            if (propertyName == "FromLevel")
            {
                invertLevel = additionalValues.GetDouble("FromLevel");
                startOrEndManholeId = sender.GetValue("FromManholeID") as string;
                isStepOfStart = true;
            }
            else if (propertyName == "ToLevel")
            {
                invertLevel = additionalValues.GetDouble("ToLevel");
                startOrEndManholeId = sender.GetValue("ToManholeID") as string;
                isStepOfStart = false;
            }

            if (FogBaseValidator.IsLevelValid(invertLevel) && !String.IsNullOrEmpty(startOrEndManholeId))
            {
                // Only the associated manhole whose ID matches the edited end is examined.
                var manholes = sender.GetAssociatedObjects("Manhole");
                if (FogBaseValidator.IsListNotEmpty(manholes as System.Collections.IList))
                {
                    foreach (var manhole in manholes)
                    {
                        if (manhole.ID == startOrEndManholeId)
                        {
                            var adjacentPipes = manhole.GetAssociatedObjects("Pipe");
                            foreach (var adjacentPipe in adjacentPipes)
                            {
                                // Skip the edited pipe itself and any structure pipe.
                                if (adjacentPipe.ID == sender.ID) continue;
                                if (IsPipeStructure(adjacentPipe)) continue;

                                string adjacentPipeStartManholeid = adjacentPipe.GetValue<string>("FromManholeID");
                                string adjacentPipeEndManholeid = adjacentPipe.GetValue<string>("ToManholeID");
                                // A start edit is compared only with pipes ending at this manhole,
                                // and an end edit only with pipes starting here, so every
                                // comparison pairs an incoming end with an outgoing start.
                                if (isStepOfStart && adjacentPipeStartManholeid == startOrEndManholeId) continue;
                                if (!isStepOfStart && adjacentPipeEndManholeid == startOrEndManholeId) continue;

                                // A null level on the adjacent pipe counts as 0.
                                double adjacentPipeInvertLevel = 0.0;
                                if (adjacentPipeStartManholeid == startOrEndManholeId)
                                {
                                    adjacentPipeInvertLevel = adjacentPipe.GetNullableValue<double>("FromLevel")
                                        .GetValueOrDefault();
                                }
                                else if (adjacentPipeEndManholeid == startOrEndManholeId)
                                {
                                    adjacentPipeInvertLevel = adjacentPipe.GetNullableValue<double>("ToLevel")
                                           .GetValueOrDefault();

                                }

                                // In both branches the step is outgoing start minus incoming end,
                                // with each level rounded first so that differences below the
                                // precision vanish. With precision 2, an edited FromLevel of 10.23
                                // against an incoming ToLevel of 10.10 gives a step of 0.13.
                                decimal invertStep = isStepOfStart ? (decimal)(Math.Round(invertLevel, m_networkPrecision) - Math.Round(adjacentPipeInvertLevel, m_networkPrecision)) : (decimal)(Math.Round(adjacentPipeInvertLevel, m_networkPrecision) - Math.Round(invertLevel, m_networkPrecision));

                                // For the up-step form, 0.13 > 0 raises the warning, and the first
                                // offending pipe ends the search.
                                if ((ErrorTypeUpStep && invertStep > 0.0m) || (!ErrorTypeUpStep && invertStep < 0.0m))
                                {
                                    return new FOGValidationResult(ErrorMessage, false, FogValidationResultTypes.Warning, propertyName, value, sender);
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
            m_networkPrecision = FogPrecisionProvider.GetPrecision(Structure);

            var pipeResult = Structure["Pipe"];
            // These map each manhole ID to the set of distinct rounded levels of the pipes ending
            // there (first) or starting there (second); equal levels collapse in the set.
            var maxInvertOfEndForManhole = new Dictionary<string, HashSet<decimal>>();
            var maxInvertOfStartForManhole = new Dictionary<string, HashSet<decimal>>();

            String pipesFieldList = FogQueryConstructor.MakeFieldsList(pipeResult, false, false, "FromLevel", "ToLevel",
                "FromManholeID", "ToManholeID", "StructureType");
            // Only rows whose StructureType equals the plain pipe value are read.
            string trueSqlPipe = FogQueryConstructor.FieldEquals(pipeResult, "StructureType", (int)HePipeStructureType.Pipe);
            IQueryFilter pipesQueryFilter = GdbUtils.CreateQueryFilter(pipesFieldList, trueSqlPipe);
            using (var pipes = FOGCursor.MakeSearchCursor(pipeResult, pipesQueryFilter, true))
            {
                foreach (IRow pipe in pipes.Rows)
                {
                    string startManholeId = pipeResult.GetRowValue<string>(pipe, "FromManholeID");
                    string endManholeId = pipeResult.GetRowValue<string>(pipe, "ToManholeID");
                    // Null levels count as 0, as in Validate.
                    double pipeStartLevel = pipeResult.GetNullableRowValue<double>(pipe, "FromLevel").GetValueOrDefault();
                    double pipeEndLevel = pipeResult.GetNullableRowValue<double>(pipe, "ToLevel").GetValueOrDefault();

                    decimal pipeStartRoundedLevel = (decimal)Math.Round(pipeStartLevel, m_networkPrecision);
                    decimal pipeEndRoundedLevel = (decimal)Math.Round(pipeEndLevel, m_networkPrecision);
                    if (!String.IsNullOrEmpty(startManholeId))
                    {

                        if (!maxInvertOfStartForManhole.ContainsKey(startManholeId))
                        {
                            maxInvertOfStartForManhole.Add(startManholeId, new HashSet<decimal>());
                        }
                        maxInvertOfStartForManhole[startManholeId].Add(pipeStartRoundedLevel);
                    }
                    if (!String.IsNullOrEmpty(endManholeId))
                    {

                        if (!maxInvertOfEndForManhole.ContainsKey(endManholeId))
                        {
                            maxInvertOfEndForManhole.Add(endManholeId, new HashSet<decimal>());
                        }
                        maxInvertOfEndForManhole[endManholeId].Add(pipeEndRoundedLevel);
                    }
                }
            }
            CommonUtils.ReleaseComObject(pipesQueryFilter);
            var manholeResult = Structure["Manhole"];
            string manholesFieldList = FogQueryConstructor.MakeFieldsList(manholeResult, true, true, "ManholeID");
            string trueSqlManholes = String.Empty;
            IQueryFilter manholeQueryFilter = GdbUtils.CreateQueryFilter(manholesFieldList, trueSqlManholes);
            int errorsCount = 0;
            using (var cursor = FOGCursor.MakeSearchCursor(manholeResult, manholeQueryFilter, true))
            {
                // Results go to a new feature class in a fresh scratch workspace, using the
                // manhole shape type and spatial reference so that copied shapes fit.
                IFeatureClass temporaryFeatureClass =GdbUtils.CreateFeatureClass(((IScratchWorkspaceFactory)WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory()).CreateNewScratchWorkspace(),"PipeInvertStep", manholeResult.ESRIFeatureClass.ShapeType, manholeResult.ESRISpatialReference);
                // Adds the ID and level fields, which must exist before the field indexes below
                // are looked up.
                var map = CreateFields(temporaryFeatureClass);
                if (temporaryFeatureClass != null)
                {
                    int maxLevelFieldIndex = temporaryFeatureClass.FindField(m_maxLevelFieldName);
                    int minLevelFieldIndex = temporaryFeatureClass.FindField(m_minLevelFieldName);
                    using (var insertCursor = FOGCursor.MakeInsertCursor(temporaryFeatureClass, true))
                    {
                        // A single buffer is reused for every insert; each insert overwrites its
                        // copied fields, its shape and both levels.
                        IFeatureBuffer featureBuffer = GdbUtils.CreateFeatureBuffer(temporaryFeatureClass);

                        foreach (IFeature manhole in cursor.Features)
                        {
                            string manholeId = manholeResult.GetRowValue<string>(manhole, "ManholeID");
                            if (manholeId == null) continue;

                            // Only a manhole with at least one incoming and one outgoing pipe can
                            // have a step.
                            if ((maxInvertOfEndForManhole.ContainsKey(manholeId) && maxInvertOfEndForManhole[manholeId].Count > 0)
                                && (maxInvertOfStartForManhole.ContainsKey(manholeId) && maxInvertOfStartForManhole[manholeId].Count > 0))
                            {
                                decimal maxInvertLevel, minInvertLevel;
                                // The up-step form compares the highest outgoing start with the
                                // lowest incoming end; the other form compares the highest
                                // incoming end with the lowest outgoing start. For example, starts
                                // {10.30, 10.10} and ends {10.20, 10.25} give 10.30 − 10.20 =
                                // 0.10, which is flagged as an up-step.
                                if(ErrorTypeUpStep)
                                {
                                    maxInvertLevel = maxInvertOfStartForManhole[manholeId].Max();
                                    minInvertLevel = maxInvertOfEndForManhole[manholeId].Min();
                                }
                                else
                                {
                                    maxInvertLevel = maxInvertOfEndForManhole[manholeId].Max();
                                    minInvertLevel = maxInvertOfStartForManhole[manholeId].Min();
                                }


                                if(maxInvertLevel - minInvertLevel > 0)
                                {
                                    // Each failing manhole counts once, however many pipe pairs
                                    // fail.
                                    ++errorsCount;
                                    CopyFields(featureBuffer, manhole, map);
                                    GdbUtils.SetRowValue(featureBuffer, maxLevelFieldIndex, (double) maxInvertLevel);
                                    GdbUtils.SetRowValue(featureBuffer, minLevelFieldIndex, (double)minInvertLevel);
                                    insertCursor.InsertFeature(featureBuffer);
                                }
                            }
                        }
                    }
                    // The layer now draws only the failing manholes.
                    featureLayer.FeatureClass = temporaryFeatureClass;
                }
            }
            CommonUtils.ReleaseComObject(manholeQueryFilter);
            // Failing manholes are drawn as red squares of size 12.
            featureLayer.Renderer = new SimpleRendererClass();
            ((ISimpleRenderer)featureLayer.Renderer).Symbol = GraphicalUtils.CreateSimpleMarkerSymbol(esriSimpleMarkerStyle.esriSMSSquare,12,GraphicalUtils.GetRGBColor(255,0,0),0,1.0);

            return new LayerValidationResult()
            {
                AbleToValidate = true,
                InvalidItemsCount = errorsCount
            };
        }

        /// <summary>
        /// Adds the manhole ID field to the scratch class, mapping each source field index to its
        /// scratch index for CopyFields. It then adds the two level fields, which take the type and
        /// length of the pipe FromLevel field and allow nulls.
        /// </summary>
        private Dictionary<int, int> CreateFields(IFeatureClass temporaryFeatureClass)
        {
            List<IFogField> fieldsForErrorChecking = GetFieldsForErrorChecking();
            Dictionary<int, int> map = new Dictionary<int, int>();

            foreach (var field in fieldsForErrorChecking)
            {
                GdbUtils.CreateAndAddField((ITable)temporaryFeatureClass, field.ESRIName,
                    field.ESRIField.AliasName, field.ESRIFieldType, field.ESRIField.Length,
                    field.ESRIField.DefaultValue, field.ESRIField.IsNullable);
                map.Add(field.ESRIIndex, temporaryFeatureClass.FindField(field.ESRIName));
            }

            IField esriField = Structure["Pipe"].Fields.FindESRIField("FromLevel");
            GdbUtils.CreateAndAddField((ITable)temporaryFeatureClass, m_minLevelFieldName, Resources.MINIMUM_INVERT_LEVEL, esriField.Type, esriField.Length, esriField.DefaultValue, true);
            GdbUtils.CreateAndAddField((ITable)temporaryFeatureClass, m_maxLevelFieldName, Resources.MAXIMUM_INVERT_LEVEL, esriField.Type, esriField.Length, esriField.DefaultValue, true);
            return map;
        }

        /// <summary>
        /// Copies each mapped field value from the given feature into the buffer and gives the
        /// buffer a copy of that feature's shape.
        /// </summary>
        private void CopyFields(IFeatureBuffer featureBuffer, IFeature pipe, Dictionary<int, int> map)
        {
            foreach (var pair in map)
            {
                GdbUtils.SetRowValue(featureBuffer, pair.Value, GdbUtils.GetRowValue(pipe, pair.Key));
            }
            featureBuffer.Shape = pipe.ShapeCopy;
        }

        /// <summary>
        /// Only the manhole ID field is carried into the result features.
        /// </summary>
        private List<IFogField> GetFieldsForErrorChecking()
        {
            IFogElement pipeElement = this.Structure["Manhole"];
            return new List<IFogField>()
            {
                pipeElement.Fields.IDField
            };
        }
    }
}
