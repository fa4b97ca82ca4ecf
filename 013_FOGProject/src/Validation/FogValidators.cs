/*
 * Keeps named groups of validation definitions and runs them in two ways: field by field while an
 * object is edited (live warnings), or over whole layers to build a group of error layers in the
 * focus map. The per-definition switches for these two modes are read from and written to the
 * current user's settings along the path Validators task, then project type name, then group name,
 * then definition name. Load reads only nodes that already exist, while Store creates any node
 * that is missing before writing. The class never adds entries to the group dictionary itself; it
 * only reads and iterates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Common.Properties;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.Validation
{
    /// <summary>
    /// Group keys are shared between the settings tree and the in-memory dictionary, so a settings
    /// group only takes effect when a dictionary key has the same name.
    /// </summary>
    public abstract class FogValidators : IFogValidators
    {
        #region константы

        /// <summary>
        /// Task ID under which all validator settings of the current user are stored.
        /// </summary>
        private const string VALIDATORS_TASK_ID = "Validators";
        /// <summary>
        /// Name of the boolean setting mapped to IsObjectEditingWarningsOn.
        /// </summary>
        private const string SHOW_WARNINGS_PROPERTY_NAME = "ShowWarnings";
        /// <summary>
        /// Name of the boolean setting mapped to IsErrorLayerConstructionOn.
        /// </summary>
        private const string ERROR_CHECKING_PROPERTY_NAME = "ErrorChecking";

        #endregion

        #region Поля

        protected readonly IFogProject m_project;

        /// <summary>
        /// Maps a group name to its definitions. Load, Store and both validation modes iterate this
        /// dictionary, and GetAllGroups and GetGroupValidations expose it directly.
        /// </summary>
        protected readonly Dictionary<string, List<IFogValidationDefinition>> m_validations = new Dictionary<string, List<IFogValidationDefinition>>();

        /// <summary>
        /// Built once from the structure's application and then used for map lookups, the progress
        /// dialog's window handle and user messages.
        /// </summary>
        protected ApplicationContext m_appContext;
        #endregion

        #region Конструкторы

        /// <summary>
        /// A null project is rejected before any member of it is dereferenced, so the caller gets
        /// ArgumentNullException rather than a NullReferenceException from project.Structure.
        /// </summary>
        protected FogValidators(IFogProject project)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            m_project = project;

            m_appContext = new ApplicationContext(project.Structure.Application);
        }

        #endregion

        #region Свойства

        public IFogStructure Structure
        {
            get { return m_project.Structure; }
        }

        #endregion

        #region Вспомогательные методы

        /// <summary>
        /// Looks the task up by ID and, if it is absent, adds a new one with that ID. Repeated
        /// Store calls therefore reuse one task instead of creating duplicates.
        /// </summary>
        private static IFogTask GetOrCreateSettingsTask(IFOGTasks taskContainer, string taskName)
        {
            IFogTask task = taskContainer.GetTaskByID(taskName);
            if (task == null)
            {
                task = new FogTask {ID = taskName};
                taskContainer.AddTask(task);
            }
            return task;
        }

        /// <summary>
        /// Same get-or-add pattern for a named complex property, used at each level of the settings
        /// path.
        /// </summary>
        private static IFOGComplexProperty GetOrCreateComplexPropertyInSettings(IFOGComplexProperties complexPropertyContainer, string propertyName)
        {
            IFOGComplexProperty property = complexPropertyContainer.GetPropertyByName(propertyName);
            if (property == null)
            {
                property = new FOGComplexProperty { Name = propertyName };
                complexPropertyContainer.AddProperty(property);
            }
            return property;
        }

        /// <summary>
        /// Creates the named simple property when it is missing and then always overwrites its
        /// boolean value.
        /// </summary>
        private static void SetSimplePropertyValue(IFOGSimpleProperties simplePropertyContainer, string propertyName, bool value)
        {
            IFogSimpleProperty property = simplePropertyContainer.GetPropertyByName(propertyName);
            if (property == null)
            {
                property = new FogSimpleProperty { Name = propertyName };
                simplePropertyContainer.AddProperty(property);
            }
            property.ValueBool = value;
        }

        /// <summary>
        /// Applies stored switches to the definitions. At each missing level (no task container, no
        /// Validators task, no node for this project type) it returns without changes, so the
        /// definitions keep whatever values they already had.
        /// </summary>
        protected void Load()
        {
            IFOGTasks taskContainer = m_project.ConfigurationManager.CurrentUser.Settings.Tasks;
            if (taskContainer == null)
            {
                return;
            }

            IFogTask validatorsTask = taskContainer.GetTaskByID(VALIDATORS_TASK_ID);
            if (validatorsTask == null)
            {
                return;
            }

            // The project type configuration's Name is the settings key, so project types with the
            // same name share one settings node.
            string projectName = m_project.ConfigurationManager.GetProjectTypeConfiguration(m_project.ProjectType).Name;

            IFOGComplexProperty projectTypeValidators = validatorsTask.ComplexProperties.GetPropertyByName(projectName);
            if (projectTypeValidators == null)
            {
                return;
            }

            for (var projectTypeValidatorsGroupPropertyIndex = 0; projectTypeValidatorsGroupPropertyIndex < projectTypeValidators.ComplexProperties.Count; projectTypeValidatorsGroupPropertyIndex++)
            {
                IFOGComplexProperty currentProjectTypeValidatorsGroup = projectTypeValidators.ComplexProperties.GetProperty(projectTypeValidatorsGroupPropertyIndex);
                List<IFogValidationDefinition> currentGroupValidations;
                // The null name is tested first because Dictionary.TryGetValue throws
                // ArgumentNullException on a null key. Settings groups with no matching dictionary
                // key are ignored.
                if (currentProjectTypeValidatorsGroup.Name == null || !m_validations.TryGetValue(currentProjectTypeValidatorsGroup.Name, out currentGroupValidations))
                {
                    continue;
                }
                
                IFOGComplexProperties currentGroupValidatorPropertyContainer = currentProjectTypeValidatorsGroup.ComplexProperties;
                if (currentGroupValidatorPropertyContainer.Count <= 0)
                {
                    continue;
                }
                // load settings for special validators
                foreach (IFogValidationDefinition validationInfo in currentGroupValidations.Where(info => info.IsConfigurable))
                {
                    IFOGComplexProperty currentValidatorProperty = currentGroupValidatorPropertyContainer.GetPropertyByName(validationInfo.Name);
                    if (currentValidatorProperty == null)
                    {
                        continue;
                    }

                    IFogSimpleProperty showWarningsProperty = currentValidatorProperty.SimpleProperties.GetPropertyByName(SHOW_WARNINGS_PROPERTY_NAME);
                    if (showWarningsProperty != null)
                    {
                        validationInfo.IsObjectEditingWarningsOn = showWarningsProperty.ValueBool;
                    }

                    IFogSimpleProperty errorCheckingsProperty = currentValidatorProperty.SimpleProperties.GetPropertyByName(ERROR_CHECKING_PROPERTY_NAME);
                    if (errorCheckingsProperty != null)
                    {
                        validationInfo.IsErrorLayerConstructionOn = errorCheckingsProperty.ValueBool;
                    }
                }
            }
        }

        #endregion

        #region Пользовательские методы

        /// <summary>
        /// Walks every group and every definition whose live warnings are both configurable and
        /// switched on. It asks each validator that accepts the sender's group name and property,
        /// and returns the first non-null result, so later validators are not consulted. It returns
        /// null when nothing objects or no validator applies.
        /// </summary>
        public IFogValidationResult ValidateForLiveWarning(IFogObject sender, string propertyName, object value)
        {
            foreach (List<IFogValidationDefinition> validations in m_validations.Values)
            {
                foreach (IFogValidationDefinition validationInfo in validations)
                {
                    if (!validationInfo.IsObjectEditingWarningConfigurable || !validationInfo.IsObjectEditingWarningsOn)
                    {
                        continue;
                    }
                    foreach (IFogValidator validator in validationInfo.Validators)
                    {
                        if (!validator.CanValidateElementField(sender.Group.GroupName, propertyName))
                        {
                            continue;
                        }
                        IFogValidationResult result = validator.ValidateObject(sender, propertyName, value);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as the overload above, but each validator also receives predefinedValues
        /// through ValidateWithPredefinedValues.
        /// </summary>
        public IFogValidationResult ValidateForLiveWarning(IFogObject sender, string propertyName, object value, IFOGValuesDictionary predefinedValues)
        {
            foreach (List<IFogValidationDefinition> validations in m_validations.Values)
            {
                foreach (IFogValidationDefinition validationInfo in validations)
                {
                    if (!validationInfo.IsObjectEditingWarningConfigurable || !validationInfo.IsObjectEditingWarningsOn)
                    {
                        continue;
                    }
                    foreach (IFogValidator validator in validationInfo.Validators)
                    {
                        if (!validator.CanValidateElementField(sender.Group.GroupName, propertyName))
                        {
                            continue;
                        }
                        IFogValidationResult result = validator.ValidateWithPredefinedValues(sender, propertyName, value, predefinedValues);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Selects the definitions whose error-layer construction is both configurable and on.
        /// ToList materializes the selection once before the long-running check starts.
        /// </summary>
        public void ValidateForErrorChecking()
        {
            var openedValidations = from validations in m_validations.Values.Cast<List<IFogValidationDefinition>>() from validationInfo in validations.Cast<IFogValidationDefinition>() where validationInfo.IsErrorLayerConstructionConfigurable && validationInfo.IsErrorLayerConstructionOn select validationInfo;
            ValidateForErrorChecking(openedValidations.ToList());
        }

        /// <summary>
        /// Error-checking run. It first clears result layers left from earlier runs, then validates
        /// each named validator layer under a progress dialog. A layer goes into the group only
        /// when it has invalid items, and the group layer is finally added to or removed from the
        /// map depending on whether it holds anything.
        /// </summary>
        private void ValidateForErrorChecking(IEnumerable<IFogValidationDefinition> validationInfoCollection)
        {
            if (validationInfoCollection == null)
            {
                return;
            }

            string errorLayerName = m_project.Structure.Network.TemporaryGroupLayer;
            IGroupLayer errorLayer = m_appContext.DefaultMapContext.FindGroupLayer(errorLayerName);
            // True means the group layer was found in the map, so at the end it can only be
            // removed (if empty) and not added again.
            bool layersRemovingMode = false;
            if (errorLayer != null)
            {
                layersRemovingMode = true;
                if (((ICompositeLayer)errorLayer).Count > 0)
                {
                    // The cleanup goes through all definitions, not just the enabled ones, so
                    // layers from validators that have since been switched off are removed too. A
                    // layer is deleted from the group only when DeleteInfoTemporaryLayer returns
                    // true. The break inside the loop leaves only the definition loop, so the
                    // check after it is needed to stop the outer group loop as well.
                    foreach (List<IFogValidationDefinition> validations in m_validations.Values)
                    {
                        foreach (IFogValidationDefinition validationInfo in validations)
                        {
                            if (((ICompositeLayer)errorLayer).Count == 0)
                            {
                                break;
                            }
                            foreach (IFogValidator validator in validationInfo.Validators)
                            {
                                if (validator.LayerName == null)
                                {
                                    continue;
                                }
                                var validatorLayerInGroup = m_appContext.DefaultMapContext.FindFeatureLayer(validator.LayerName, errorLayer, errorLayerName, false);
                                if (validatorLayerInGroup != null && m_project.Structure.Network.DeleteInfoTemporaryLayer(validator.LayerName, (IGeoFeatureLayer)validatorLayerInGroup))
                                {
                                    errorLayer.Delete(validatorLayerInGroup);
                                }
                            }
                        }
                        if (((ICompositeLayer)errorLayer).Count == 0)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                // A newly created group layer is not in the map yet; it is added at the end only
                // if some layer with errors was put into it.
                errorLayer = CartoUtils.CreateGroupLayer(errorLayerName, true, true);
            }

            // Avoids enumerating the input twice when it is not already an array; a List input is
            // copied here.
            var validationInfos = validationInfoCollection as IFogValidationDefinition[] ?? validationInfoCollection.ToArray();

            // One progress share per validator that has a layer name, matching the validators
            // skipped in the loop below. Example: definitions whose validators have 2 and 1 named
            // layers give 3 shares.
            int totalLayersCount = validationInfos.Sum(validationInfo => validationInfo.Validators.Cast<IFogLayerValidator>().Count(validator => validator.LayerName != null));

            bool anyErrorFound = false;

            using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(m_appContext.Application.hWnd){ DialogTitle = Resources.VALIDATION })
            {
                progressBar.PrepareSimpleTaskSharing(totalLayersCount);
                foreach (IFogValidationDefinition validationInfo in validationInfos)
                {
                    foreach (IFogValidator validator in validationInfo.Validators)
                    {
                        if (validator.LayerName == null)
                        {
                            continue;
                        }
                        IFeatureLayer preparedFeatureLayer = validator.PrepareFeatureLayer();
                        // Renaming to LayerName lets the cleanup above find this layer by name on
                        // the next run.
                        preparedFeatureLayer.Name = validator.LayerName;
                        // Lets the message loop run between layers so the ArcMap window keeps
                        // repainting during a long check.
                        Application.DoEvents();
                      
                        // Each validator gets its own sub-progress covering one of the shares
                        // prepared above; disposing it closes that share.
                        using (IFogProgressBar shareCoverer = progressBar.CreateShareCoverer())
                        {
                            try
                            {
                                shareCoverer.Message = validator.LayerName;

                                ILayerValidationResult result = validator.ValidateLayer((IGeoFeatureLayer)preparedFeatureLayer, shareCoverer);
                                // anyErrorFound is set even when the layer has no feature class
                                // and so is not added to the group.
                                if (result.AbleToValidate && result.InvalidItemsCount > 0)
                                {
                                    anyErrorFound = true;
                                    if (preparedFeatureLayer.FeatureClass != null)
                                    {
                                        errorLayer.Add(preparedFeatureLayer);
                                    }
                                }
                            }
                            catch (OperationAbortedException)
                            {
                                // A cancellation is rethrown, so it ends the whole run and skips
                                // the map update and the final message. Any other exception is
                                // shown to the user, and the loop moves on to the next validator.
                                throw;
                            }
                            catch (Exception exception)
                            {
                                m_appContext.ShowUnknownErrorMessage(exception);
                            }
                        }
                    }
                }
            }

            // An existing group layer that is now empty is removed from the focus map. A new group
            // layer is added only if it holds at least one result layer.
            if (layersRemovingMode)
            {
                if (((ICompositeLayer)errorLayer).Count == 0)
                {
                    m_appContext.FocusMap.DeleteLayer(errorLayer);
                }
            }
            else
            {
                if (((ICompositeLayer)errorLayer).Count > 0)
                {
                    m_appContext.FocusMap.AddLayer(errorLayer);
                }
            }
            // The table of contents and the map view are refreshed so that added or removed layers
            // appear.
            m_appContext.MxDocument.UpdateContents();
            m_appContext.DefaultMapContext.Refresh();

            // The message only says whether any validator reported invalid items; it does not give
            // counts.
            m_appContext.ShowInfoMessage(anyErrorFound ? Resources.ERROR_CHECKING_READY : Resources.ERROR_CHECKING_READY_WITHOUT_ERRORS);
        }

        /// <summary>
        /// Returns the dictionary's live key collection, so it reflects later changes to the
        /// groups.
        /// </summary>
        public ICollection<string> GetAllGroups()
        {
            return m_validations.Keys;
        }

        /// <summary>
        /// Returns null for an unknown group. A known group returns the internal list itself, so
        /// changes the caller makes to it affect this object. A null groupName makes TryGetValue
        /// throw.
        /// </summary>
        public IList<IFogValidationDefinition> GetGroupValidations(string groupName)
        {
            List<IFogValidationDefinition> validations;
            m_validations.TryGetValue(groupName, out validations);
            return validations;
        }

        #endregion

        #region Методы сохранения/восстановления параметров

        /// <summary>
        /// Writes both switches of every configurable definition into the settings tree, creating
        /// missing nodes, and then saves. A node is created for every group, even one with no
        /// configurable definitions.
        /// </summary>
        public void Store()
        {
            IFogUser user = m_project.ConfigurationManager.CurrentUser;

            IFOGTasks taskContainer = user.Settings.Tasks;
            // With no task container nothing is written, but the user settings are still saved
            // before returning.
            if (taskContainer == null)
            {
                user.SaveSettings();
                return;
            }
            IFogTask validatorsTask = GetOrCreateSettingsTask(taskContainer, VALIDATORS_TASK_ID);

            string projectName = m_project.ConfigurationManager.GetProjectTypeConfiguration(m_project.ProjectType).Name;
            IFOGComplexProperty projectTypeValidators = GetOrCreateComplexPropertyInSettings(validatorsTask.ComplexProperties, projectName);

            foreach (KeyValuePair<string, List<IFogValidationDefinition>> validatorsGroup in m_validations)
            {
                string validatorsGroupName = validatorsGroup.Key;

                IFOGComplexProperty validators = GetOrCreateComplexPropertyInSettings(projectTypeValidators.ComplexProperties, validatorsGroupName);

                List<IFogValidationDefinition> infoList = validatorsGroup.Value;

                IFOGComplexProperties container = validators.ComplexProperties;

                foreach (IFogValidationDefinition validationInfo in infoList.Where(info => info.IsConfigurable))
                {
                    IFOGComplexProperty validatorProperty = GetOrCreateComplexPropertyInSettings(container, validationInfo.Name);

                    IFOGSimpleProperties simplePropertyContainer = validatorProperty.SimpleProperties;
                    SetSimplePropertyValue(simplePropertyContainer, SHOW_WARNINGS_PROPERTY_NAME, validationInfo.IsObjectEditingWarningsOn);
                    SetSimplePropertyValue(simplePropertyContainer, ERROR_CHECKING_PROPERTY_NAME, validationInfo.IsErrorLayerConstructionOn);
                }
            }
            user.SaveSettings();
        }

        #endregion
    }
}
