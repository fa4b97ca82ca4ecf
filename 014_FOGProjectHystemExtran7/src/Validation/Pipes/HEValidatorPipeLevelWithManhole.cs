using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Settings;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.Pipes
{
    /// <summary>
    /// a collection of classes to implement
    /// validation for:
    /// 1. pipe top below manhole top
    /// 2. pipe bottom below manhole bottom
    /// 3. pipe any above manhole top
    /// 4. pipe any below manhole bottom
    /// </summary>
    internal abstract class HeValidatorPipeLevelWithManhole : FogSingleGroupValidator
    {
        /// <summary>
        /// Field name which stores from manhole level
        /// </summary>
        private const string m_fromManholeLevelFieldName = "HoeheSchachtOben";

        /// <summary>
        /// Field name which stores to manhole level
        /// </summary>
        private const string m_toManholeLevelFieldName = "HoeheSchachtUnten";
        
        /// <summary>
        /// Depending if the Top or the Bottom of Manhole and Pipe is checked, the field name will change!
        /// Contains value of the field which would be retrieved from the manhole object
        ///  could be SoleLevel or TopLevel
        /// </summary>
        protected string m_manholeLevelField;

        /// <summary>
        /// The status field of the checked manhole level.
        /// </summary>
        protected string m_manholeLevelStatusField;

        /// <summary>
        /// Depending if the Top or the Bottom of Manhole and Pipe is checked, the error Message will change!
        /// Gets the error message to be displayed in the Fog Error Window in case the validation fails
        /// validation could check TopLevel or SoleLevel
        /// </summary>
        protected string m_errorMessage;

        /// <summary>
        /// Decimal places used to round levels in ValidateLevels; it is read again from the
        /// structure at the start of each validation entry point so a changed precision takes
        /// effect.
        /// </summary>
        protected int m_networkPrecision;

		/// <summary>
		/// Indicates whether checked level values are valid
		/// </summary>
		/// <param name="manholeLevel">Manhole level</param>
		/// <param name="pipeLevel">Pipe Level</param>
		/// <returns>True if levels are valid, false if they are invalid</returns>
		protected abstract bool ValidateLevels(double manholeLevel, double pipeLevel);

		/// <summary>
		/// Initializes a new instance of the <see cref="HeValidatorPipeLevelWithManhole"/> class
		/// </summary>
		/// <param name="project">Project where validator works</param>
		protected HeValidatorPipeLevelWithManhole(IFogProject project)
			: base(project)
		{
            // A diameter change must re-run the level checks, and a level change must re-run the
            // diameter check, because the top check adds the diameter to the pipe level.
            AddDependencyForValidation("FromLevel", "Diameter");
            AddDependencyForValidation("ToLevel", "Diameter");
            AddDependencyForValidation("Diameter", "ToLevel");
		}
        public IHe7HasStructureChecker StructureChecker { get; set; }

		/// <summary>
		/// Declares properties to validate
		/// </summary>
        protected override void Init()
		{
			base.Init();
			DeclareCanValidate("Pipe", "FromLevel", "ToLevel");
		}


		/// <summary>
		/// Validates the pipe level against the level of the connected manhole
		/// </summary>
		/// <param name="sender">Pipe</param>
		/// <param name="propertyName">Modified property name</param>
		/// <param name="value">Modified value</param>
		/// <param name="additionalValues">Additional values</param>
		/// <returns>Validation result, or null if the levels are valid</returns>
		public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value, IFOGValuesDictionary additionalValues)
		{
			// Get precision in the very beginning to be sure that precision will be correct
            m_networkPrecision = FogPrecisionProvider.GetPrecision(Structure);
            // The structure checker is set from outside after construction, so object validation
            // cannot run until it is assigned.
            if (StructureChecker == null)
            {
                throw new InvalidOperationException("Structure checker is not specified");
            }
            // A pipe that has a structure is skipped, so no level result is ever produced for it.
            if (IsPipeStructure(sender))
            {
                return null;
            }
			// Collect additional values for validation (if needed - it is possible to write own implementation
			// in inheritors)
			additionalValues = CollectAdditionalObjectsForValidation(sender, propertyName, value, additionalValues);

			// Collected values
			double pipeLevel = double.MinValue;
			// With no level and no manhole ID, the validity check below fails and the method
			// returns null, so properties other than the ones handled here are never flagged.
			string currentManholeID = string.Empty;

			// Take initial data
			if (propertyName == "Diameter")
			{
				// The diameter has no manhole of its own, so both pipe ends are checked against
				// their manholes.
				return ValidateDiameter(sender, propertyName, value, additionalValues);
			}
			if (propertyName == "FromLevel")
			{
				pipeLevel = additionalValues.GetDouble("FromLevel");
				currentManholeID = sender.GetValue("FromManholeID") as string;
			}
			else if (propertyName == "ToLevel")
			{
				pipeLevel = additionalValues.GetDouble("ToLevel");
				currentManholeID = sender.GetValue("ToManholeID") as string;
			}

		    // Check that items are valid
			if (FogBaseValidator.IsLevelValid(pipeLevel)
				&& !string.IsNullOrEmpty(currentManholeID))
			{
				// Get associated manholes
				IList<IFogObject> associatedManholes = sender.GetAssociatedObjects("Manhole");
				// Only the manhole whose ID matches the end being edited is compared; the loop
				// stops at the first match whether or not it has a level.
				if (FogBaseValidator.IsListNotEmpty(associatedManholes as IList))
				{
					foreach (IFogObject manhole in associatedManholes)
					{
						if (manhole.ID == currentManholeID)
						{
							// A manhole without a value in the level field counts as valid, not as
							// an error.
							double? manholeLevel = manhole.GetNullableValue<double>(m_manholeLevelField);
							if (manholeLevel != null)
							{
								// ModifyPipeLevel lets a subclass shift the level before the
								// compare; for the top check a bottom level of 100.0 with diameter
								// 0.5 is compared as 100.5.
								if (!ValidateLevels(manholeLevel.Value, ModifyPipeLevel(additionalValues, pipeLevel)))
								{
									return new FOGValidationResult(
										m_errorMessage, false, FogValidationResultTypes.Critical,
										propertyName, value, sender);
								}
								
							}
							break;
						}
					}
				}
			}

			return null;
		}

        /// <summary>
        /// Returns true when the pipe has a structure, which makes Validate skip it.
        /// </summary>
        private bool IsPipeStructure(IFogObject pipe)
        {
            return StructureChecker.HasStructure(pipe);
	    }

        /// <summary>
        /// Checks both pipe ends after a diameter change. The first level failure stops the loop
        /// and is returned.
        /// </summary>
        private IFogValidationResult ValidateDiameter(IFogObject sender, string propertyName, object value, IFOGValuesDictionary values)
        {
        // Get precision in the very beginning to be sure that precision will be correct
            m_networkPrecision = FogPrecisionProvider.GetPrecision(Structure);

            IFogValidationResult ret = null;

            // Nothing is checked unless the new diameter passes the level validity test.
            if(FogBaseValidator.IsLevelValid(FogValuesConverter.ToDouble(value)))
            {
                double fromLevel = values.GetDouble("FromLevel");
                double toLevel = values.GetDouble("ToLevel");
                bool isFromLevelValid = FogBaseValidator.IsLevelValid(fromLevel);
                bool isToLevelValid = FogBaseValidator.IsLevelValid(toLevel);
                if ((isFromLevelValid) || (isToLevelValid))
                {
                    string fromManholeID = sender.GetValue("FromManholeID") as string;
                    IList<IFogObject> associatedManholes = sender.GetAssociatedObjects("Manhole");
                    if (FogBaseValidator.IsListNotEmpty(associatedManholes as IList))
                    {
                        foreach (IFogObject manhole in associatedManholes)
                        {
                            double? manholeLevel = manhole.GetNullableValue<double>(m_manholeLevelField);
                            if (manholeLevel != null)
                            {
                                // Any associated manhole that is not the from manhole is treated
                                // as the to manhole.
                                if (fromManholeID == manhole.ID)
                                {
                                    if (isFromLevelValid)
                                    {
                                        // The levels come from the values dictionary, so the
                                        // diameter used in ModifyPipeLevel is the edited one.
                                        if (!ValidateLevels(manholeLevel.Value, ModifyPipeLevel(values, fromLevel)))
                                        {
                                            ret = new FOGValidationResult(m_errorMessage, false, FogValidationResultTypes.Critical, propertyName, value, sender);
                                            break;
                                        }
                                    }
                                }
                                else if (isToLevelValid)
                                {
                                    if (!ValidateLevels(manholeLevel.Value, ModifyPipeLevel(values, toLevel)))
                                    {
                                        ret = new FOGValidationResult(m_errorMessage, false, FogValidationResultTypes.Critical, propertyName, value, sender);
                                        break;
                                    }
                                }
                                
                            }

                        }
                    }

                }
            }

            return ret;
        }

        /// <summary>
        /// The default uses the pipe level unchanged; overrides may add an offset such as the
        /// diameter.
        /// </summary>
        protected virtual double ModifyPipeLevel(IFOGValuesDictionary additionalValues, double level)
        {
            return level;
        }

		/// <summary>
		/// Gets dictionary with Manholes level and Manhole ids
		/// </summary>
		/// <returns>Dictionary with Manhole ids and ManholesLevels</returns>
		protected Dictionary<string, double> GetManholesLevels(string levelFogFieldName)
		{
			// Maps manhole ID to level for all manholes with a non-null ID and a level of zero or
			// more. Manholes with a negative level are left out, so their pipes are never flagged.
			Dictionary<string, double> manholesLevels = new Dictionary<string, double>();

			IFogElement manholeElement = Structure["Manhole"];
			IFogField idField = manholeElement.Fields.IDField;

			IFogField levelField = manholeElement.Fields[levelFogFieldName];
			IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
				FOGCursor.MakeFieldsList(
				idField.ESRIName,
				levelField.ESRIName),
				string.Format(@"{0} IS NOT NULL AND {1}>=0", idField.ESRIName, levelField.ESRIName));
			using (FOGCursor cursor = FOGCursor.MakeSearchCursor(
							manholeElement.ESRIFeatureClass,
							queryFilter, true))
			{
				foreach (IRow row in cursor.Rows)
				{
					// Store ManholeID and ManholeLevel
					string manholeID = GdbUtils.GetRowValue(row, idField.ESRIIndex) as string;
					if (!string.IsNullOrEmpty(manholeID))
					{
						// If an ID appears twice, the last row read wins.
						manholesLevels[manholeID] = FogValuesConverter.ToDouble(
							GdbUtils.GetRowValue(row, levelField.ESRIIndex));
					}
				}
			}

			CommonUtils.ReleaseComObject(queryFilter);

			return manholesLevels;
		}

	    /// <summary>
	    /// These pipe fields are copied into the result feature class; subclasses may append
	    /// fields.
	    /// </summary>
	    protected virtual List<IFogField> GetFieldsForErrorChecking()
	    {
            IFogElement pipeElement = Structure["Pipe"];
            return new List<IFogField>()
		    {
                  // Add those fields into the detached featureClass also used to show results of the validation
				pipeElement.Fields.IDField,
				pipeElement.Fields["FromLevel"],
				pipeElement.Fields["FromManholeID"],
				pipeElement.Fields["FromStatus"],
                pipeElement.Fields["ToLevel"],
                pipeElement.Fields["ToManholeID"],
            };
	    }

		/// <summary>
		/// Pipes missing a level or a manhole ID at either end are excluded, so the layer check
		/// never flags them.
		/// </summary>
		protected virtual IQueryFilter CreateQueryFilter()
		{
			IFogElement pipeElement = Structure["Pipe"];

			IFogField idField = pipeElement.Fields.IDField;
			IFogField fromPipeLevelField = pipeElement.Fields["FromLevel"];
            IFogField fromManholeIdField = pipeElement.Fields["FromManholeID"];
			IFogField toPipeLevelField = pipeElement.Fields["ToLevel"];
            IFogField toManholeIdField = pipeElement.Fields["ToManholeID"];

			IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
				FOGCursor.MakeFieldsList(idField.ESRIName, pipeElement.Fields.ShapeFieldName, fromManholeIdField.ESRIName, fromPipeLevelField.ESRIName, toManholeIdField.ESRIName, toPipeLevelField.ESRIName),
				fromPipeLevelField.ESRIName + " IS NOT NULL AND " +
				toPipeLevelField.ESRIName + " IS NOT NULL AND " +
				fromManholeIdField.ESRIName + " IS NOT NULL AND " +
				toManholeIdField.ESRIName + " IS NOT NULL");

			return queryFilter;
		}

        /// <summary>
        /// Returns a map from source pipe field index to result field index, and adds two nullable
        /// fields that hold the from and to manhole levels.
        /// </summary>
        protected Dictionary<int, int> CreateFields(IFeatureClass temporaryFeatureClass)
        {
	        var associatedFogFields = GetFieldsForErrorChecking();
		    Dictionary<int, int> map = new Dictionary<int, int>();
		    foreach(var associatedFogField in associatedFogFields)
		    {
				   // Add those fields into the detached featureClass also used to show results of the validation
                GdbUtils.CreateAndAddField(temporaryFeatureClass, associatedFogField.ESRIName, associatedFogField.ESRIField.AliasName, associatedFogField.ESRIFieldType, associatedFogField.ESRIField.Length, associatedFogField.ESRIField.DefaultValue, associatedFogField.ESRIField.IsNullable);
                // FindField is called after the field is added, so the index is valid in the
                // result class.
                map.Add(associatedFogField.ESRIIndex, temporaryFeatureClass.FindField(associatedFogField.ESRIName));

            }

		   
            IFogElement manholeElement = Structure["Manhole"];
            IFogField manholeLevelField =
                manholeElement.Fields[m_manholeLevelField];
            GdbUtils.CreateAndAddField(temporaryFeatureClass, m_fromManholeLevelFieldName, Resources.FROM_MANHOLE_LEVEL, manholeLevelField.ESRIFieldType, manholeLevelField.ESRIField.Length, manholeLevelField.ESRIField.DefaultValue, true);
            GdbUtils.CreateAndAddField(temporaryFeatureClass, m_toManholeLevelFieldName, Resources.TO_MANHOLE_LEVEL, manholeLevelField.ESRIFieldType, manholeLevelField.ESRIField.Length, manholeLevelField.ESRIField.DefaultValue, true);
            return map;
        }

        protected void CopyFields(IFeatureBuffer featureBuffer, IFeature pipe, Dictionary<int, int> map)
        {
            foreach (var fieldMap in map)
            {
                GdbUtils.SetRowValue(featureBuffer, fieldMap.Value, GdbUtils.GetRowValue(pipe, fieldMap.Key));
            }

            // The geometry is copied for each feature so the result layer can draw the pipe.
            featureBuffer.Shape = pipe.ShapeCopy;
        }

        protected virtual double GetPipeLevel(IFeature foundFeature, int levelIndex)
        {
	        return FogValuesConverter.ToDouble(GdbUtils.GetRowValue(foundFeature, levelIndex));
        }

		#region IFogValidatorForLayer Members

        public override IFogElement ElementValidationLayerIsBasedOn
        {
            get { return Structure["Pipe"]; }
		}

		/// <summary>
		/// Validates given layer
		/// </summary>
		/// <param name="featureLayer">Layer to validate</param>
		/// <param name="progressBar">Progress bar</param>
		/// <returns>Result contains invalid features count and flag indicating validator is able to validate</returns>
		public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
		{
			int numberOfInvalidFeatures = 0;

			IFogElement pipeElement = Structure["Pipe"];

			// Create list where the id of invalid pipes would be stored
			// all pipes in this list would be shown in the FeatureClass
			Dictionary<string, double> manholesLevels;
			IList<string> invalidManholeIds;
			IList<string> invalidPipeIds;
            // The count is the number of invalid pipes; a pipe that fails at both ends counts
            // once.
            GetManholeAndPipeIds(out manholesLevels, out invalidManholeIds, out invalidPipeIds);
		    numberOfInvalidFeatures = invalidPipeIds.Count;
			// With no manhole levels nothing can be checked, and the layer keeps its existing
			// feature class.
			if (manholesLevels.Count > 0 && invalidPipeIds.Count > 0)
			{
				// Create query filter which only contains pipes with invalid levels
				string whereClause = FogQueryConstructor.IdFieldInList(pipeElement, "PipeID", invalidPipeIds);
				IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(CreateQueryFilter().SubFields, whereClause);

				// Collect objects which should be added into the new featureClass
				using (FOGCursor cursor = FOGCursor.MakeSearchCursor(
					pipeElement.ESRIFeatureClass,
					queryFilter, true))
				{
					// The result is written to a new scratch feature class, so the pipe data
					// itself is not changed.
					IFeatureClass temporaryFeatureClass =
						GdbUtils.CreateFeatureClass(
							((IScratchWorkspaceFactory)WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory()).CreateNewScratchWorkspace(),
							"PipeBottomBelowManholeBottom",
							pipeElement.ESRIFeatureClass.ShapeType,
							pipeElement.ESRISpatialReference);

					// create needed field list into detached fc
				    Dictionary<int, int> map = CreateFields(temporaryFeatureClass);

					// This check comes after CreateFields has already used the feature class.
					if (temporaryFeatureClass != null)
					{
                        int fromManholeLevelIndex = temporaryFeatureClass.FindField(
                            m_fromManholeLevelFieldName);
                        int toManholeLevelIndex = temporaryFeatureClass.FindField(
                            m_toManholeLevelFieldName);

						// Store found features in temporary feature class
						using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor(
							temporaryFeatureClass, true))
						{
							// One buffer is reused for every insert; every field and the shape are
							// overwritten each time.
							IFeatureBuffer featureBuffer = 
                                GdbUtils.CreateFeatureBuffer(temporaryFeatureClass);
							foreach (IFeature foundFeature in cursor.Features)
							{

                                double fromManholeLevel, toManholeLevel;
                                // A manhole missing from the dictionary leaves the level at 0.
                                manholesLevels.TryGetValue(pipeElement.GetRowValue<string>(foundFeature, "FromManholeID"), out fromManholeLevel);
                                manholesLevels.TryGetValue(pipeElement.GetRowValue<string>(foundFeature, "ToManholeID"), out toManholeLevel);
                                CopyFields(featureBuffer, foundFeature, map);
                                GdbUtils.SetRowValue(featureBuffer, fromManholeLevelIndex, fromManholeLevel);
                                GdbUtils.SetRowValue(featureBuffer, toManholeLevelIndex, toManholeLevel);
								insertCursor.InsertFeature(featureBuffer);
							}
						}

						// The layer is switched to the result class only when the class was
						// created.
						featureLayer.FeatureClass = temporaryFeatureClass;
					}
				}

				CommonUtils.ReleaseComObject(queryFilter);
			}

			// Show results
			featureLayer.Renderer = new SimpleRenderer();
			var symbol = GraphicalUtils.CreateCartographicLineSymbol(
				GraphicalUtils.CreateLineTemplateForSimpleStyle(
					esriSimpleLineStyle.esriSLSSolid), 5, GraphicalUtils.CreateColor(255, 170, 0), false);
			symbol.Join = esriLineJoinStyle.esriLJSRound;
			(featureLayer.Renderer as ISimpleRenderer).Symbol = symbol;

			return new LayerValidationResult()
			{
				AbleToValidate = true,
				InvalidItemsCount = numberOfInvalidFeatures
			};
		}

		/// <summary>
		/// Gets the manhole and pipe ids.
		/// </summary>
		/// <param name="manholeLevels">The manhole levels.</param>
		/// <param name="manholeIds">The manhole ids.</param>
		/// <param name="pipeIds">The pipe ids.</param>
		public void GetManholeAndPipeIds(out Dictionary<string, double> manholeLevels, out IList<string> manholeIds,
			out IList<string> pipeIds)
		{
			m_networkPrecision = FogPrecisionProvider.GetPrecision(Structure);
			HashSet<string> manholeIdHashSet = new HashSet<string>();
			List<string> pipeIdList = new List<string>();

			IFogElement pipeElement = Structure["Pipe"];

			// Manhole levels are loaded once, and each pipe end is then looked up in memory
			// instead of querying per pipe.
			manholeLevels = GetManholesLevels(m_manholeLevelField);

			if (manholeLevels.Count > 0)
			{
				IQueryFilter queryFilter = CreateQueryFilter();

				// Query filtered features
				using (FOGCursor pipeCursor = FOGCursor.MakeSearchCursor(
					pipeElement.ESRIFeatureClass, queryFilter, true))
				{
					int fromManholeIdIndex = pipeCursor.FindField(pipeElement.Fields.FindESRIName("FromManholeID"));
					int toManholeIdIndex = pipeCursor.FindField(pipeElement.Fields.FindESRIName("ToManholeID"));
					int fromLevelIndex = pipeCursor.FindField(pipeElement.Fields.FindESRIName("FromLevel"));
					int toLevelIndex = pipeCursor.FindField(pipeElement.Fields.FindESRIName("ToLevel"));

					foreach (IFeature currentFeature in pipeCursor.Features)
					{
						// Current means the from end and next means the to end.
						double currentManholeLevel, nextManholeLevel;

                        string currentManholeId = GdbUtils.GetRowValue(currentFeature, fromManholeIdIndex) as string;
						string nextManholeId = GdbUtils.GetRowValue(currentFeature, toManholeIdIndex) as string;
						// An end whose manhole has no stored level is skipped, not flagged.
						bool isCurrentValid = manholeLevels.TryGetValue(currentManholeId, out currentManholeLevel);
						bool isNextValid = manholeLevels.TryGetValue(nextManholeId, out nextManholeLevel);

						bool isCurrentValueOutside = isCurrentValid &&
													 !ValidateLevels(currentManholeLevel,
																	 GetPipeLevel(currentFeature, fromLevelIndex));
						bool isNextValueOutside = isNextValid &&
												  !ValidateLevels(nextManholeLevel,
																  GetPipeLevel(currentFeature, toLevelIndex));

						if (isCurrentValueOutside)
						{
							// A HashSet keeps each manhole once even if several pipes fail at it.
							manholeIdHashSet.Add(currentManholeId);
						}
						if (isNextValueOutside)
						{
							manholeIdHashSet.Add(nextManholeId);
						}
						if (isCurrentValueOutside || isNextValueOutside)
						{
							pipeIdList.Add(pipeElement.GetRowValue<string>(currentFeature, "PipeID"));
						}
					}
				}

				CommonUtils.ReleaseComObject(queryFilter);
			}

			manholeIds = manholeIdHashSet.ToList();
			pipeIds = pipeIdList;
		}
		#endregion
    }
}
