/*
 * Writes edited manhole and pipe levels from a longitudinal profile dataset back into the
 * project's object groups, with a validation step the user can reject.
 * WriteToDatabaseWithValidation preloads the changed objects, copies the edited values into them
 * without validation, then validates those values. When any validation result comes back, a yes/no
 * warning dialog decides whether the objects are stored or the dataset's edits are rolled back.
 * Pipes whose profile runs against their orientation are written with from and to swapped.
 * CurrentProject must be set before writing, since every step reads its structure.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;

using System.Linq;
using FOG.Interfaces;
using FOG.Project;
using FOG.GraphControls;
using FOG.GraphControls.ConstructPrimitive;
using FOG.GraphControls.Management;
using FOG.Common.Properties;

namespace FOG.GraphControls
{
    public class ProfileDatasetWriter
    {
        public ProfileDatasetWriter(ILongitudinalProfileDataset profileDataset)
        {
            this.ProfileDatasetObject = profileDataset;
        }

        /// <summary>
        /// Any failure inside the sequence is wrapped in ProfileDatasetConstructionException. This
        /// includes the wrapped exceptions the helper methods throw, which end up nested one level
        /// deeper. A declined dialog ends instead in OperationAbortedException, thrown after the
        /// try block so it is not wrapped.
        /// </summary>
        public void WriteToDatabaseWithValidation()
        {
            var rollback = false;
            try
            {
                // Ids come from the dataset's own change tracking; with empty lists the save,
                // validate and store steps do nothing and no dialog appears.
                var listChangedManholes = ProfileDatasetObject.GetIdsForChangedManholes();
                var manholeGroup = CurrentProject.Structure.ObjectGroupFactory.GetGroup("Manhole");

                // Loads the changed objects into the group in one call, ahead of the per-id
                // GetObject lookups in the steps below.
                manholeGroup.PreloadObjects(listChangedManholes);

                var listChangedPipes = ProfileDatasetObject.GetIdsForChangedPipes();
                var pipeGroup = CurrentProject.Structure.ObjectGroupFactory.GetGroup("Pipe");

                pipeGroup.PreloadObjects(listChangedPipes);

                // Values are set on the group objects before validation; Store is only called
                // later, in StoreObjects, and only when the user does not reject.
                SaveManholes(manholeGroup, listChangedManholes);
                SavePipes(pipeGroup, listChangedPipes);

                var validatedPipes = this.ValidatePipes(pipeGroup, listChangedPipes);
                var validatedManholes = this.ValidateManholes(manholeGroup, listChangedManholes);

                // Pipe results come first, so the dialog lists pipe warnings before manhole
                // warnings.
                var allValidations = new List<IFogValidationResult>(validatedPipes.Count + validatedManholes.Count);
                allValidations.AddRange(validatedPipes);
                allValidations.AddRange(validatedManholes);

                // Every non-null result counts here, whatever its Validated flag. Each warning
                // line reads as the group's display name, a space, the object ID, a colon and the
                // message.
                if (allValidations.Any())
                {
                    using (var questionForm = new DetailedWarningForm { Buttons = System.Windows.Forms.MessageBoxButtons.YesNo })
                    {
                        questionForm.Message = FOG.Common.Properties.Resources.PROFILE_VALIDATION_QUESTION_APPLY;
                        questionForm.Warnings =
                            allValidations.Select(
                                m =>
                                    CurrentProject.Structure[m.FogObject.Group.GroupName].DisplayName + " " +
                                    m.FogObject.ID + ": " + m.Message)
                                .ToList();
                        // Any answer other than Yes, including closing the dialog, reverts the
                        // dataset's pipe and manhole edits and skips storing.
                        if (questionForm.ShowDialog(CurrentProject.OwnerHWnd) != System.Windows.Forms.DialogResult.Yes)
                        {
                            RollbackPipes(listChangedPipes);
                            RollbackManholes(listChangedManholes);
                            rollback = true;
                        }
                    }
                }

                if (!rollback)
                {
                    StoreObjects(manholeGroup, listChangedManholes);
                    StoreObjects(pipeGroup, listChangedPipes);
                }

                // Runs whether or not the edits were stored, after values have already been set on
                // the group objects.
                CurrentProject.Structure.ObjectGroupFactory.DisposeAllFogObjects();
            }
            catch (Exception e)
            {
                throw new ProfileDatasetConstructionException(
                    Resources.ERROR_PROFILE_CONVERTER_CONVERT_FROM_PROFILE,
                    e);
            }

            if (rollback)
            {
                throw new OperationAbortedException();
            }
        }
        /// <summary>
        /// Checks each changed manhole's edited top and bottom levels against the network's model
        /// level fields and collects only non-null results. Null or empty ids, or a null group,
        /// give an empty list.
        /// </summary>
        private List<IFogValidationResult> ValidateManholes(IFogObjectGroup objectGroup, IList<string> manholeIds)
        {
            var profileDataset = ProfileDatasetObject;

            var validatedValues = new List<IFogValidationResult>();

            try
            {
                if (manholeIds != null && manholeIds.Count > 0 && objectGroup != null)
                {
                    var network = CurrentProject.Structure.Network;
                    var networkEntryEnum = manholeIds.GetEnumerator();

                    while (networkEntryEnum.MoveNext())
                    {
                        var id = networkEntryEnum.Current;

                        // An object that does not implement IFogAdvancedValidation, or an id
                        // missing from the dataset, raises an exception here; it is wrapped by the
                        // catch below.
                        var fogObject = (IFogAdvancedValidation)objectGroup.GetObject(id);
                        var manholeObject = profileDataset.Manholes.FindFirstById(id);

                        var res = fogObject.ValidateValue(network.ModelTopLevelFieldName, manholeObject.ChangedTopLevel, null);
                        if (res != null)
                        {
                            validatedValues.Add(res);
                        }

                        res = fogObject.ValidateValue(network.ModelBottomLevelFieldName, manholeObject.ChangedBottomLevel, null);
                        if (res != null)
                        {
                            validatedValues.Add(res);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new ProfileDatasetConstructionException(
                    Resources.ERROR_PROFILE_CONVERTER_SAVE_MANHOLES,
                    e);
            }

            return validatedValues;
        }
        /// <summary>
        /// Copies each changed manhole's edited top and bottom levels, and their measured flags,
        /// into the network's four model fields on the group object. Null or empty ids, or a null
        /// group, do nothing.
        /// </summary>
        private void SaveManholes(IFogObjectGroup objectGroup, IList<string> manholeIds)
        {
            try
            {
                if (manholeIds == null || manholeIds.Count == 0)
                {
                    return;
                }

                if (objectGroup != null)
                {
                    objectGroup.PreloadObjects(manholeIds);

                    var network = CurrentProject.Structure.Network;
                    var networkEntryEnum = manholeIds.GetEnumerator();

                    while (networkEntryEnum.MoveNext())
                    {
                        var id = networkEntryEnum.Current;

                        var fogObject = objectGroup.GetObject(id);
                        var manholeObject = ProfileDatasetObject.Manholes.FindFirstById(id);
                        fogObject.SetValueNoValidation(network.ModelTopLevelFieldName, manholeObject.ChangedTopLevel);
                        fogObject.SetValueNoValidation(network.ModelTopStatusFieldName, manholeObject.ChangedTopLevelMeasured);
                        fogObject.SetValueNoValidation(network.ModelBottomLevelFieldName, manholeObject.ChangedBottomLevel);
                        fogObject.SetValueNoValidation(network.ModelBottomStatusFieldName, manholeObject.ChangedBottomLevelMeasured);
                    }
                }
            }
            catch (Exception e)
            {
                throw new ProfileDatasetConstructionException(
                    Resources.ERROR_PROFILE_CONVERTER_SAVE_MANHOLES,
                    e);
            }
        }
        /// <summary>
        /// Reverts top and bottom level edits on the dataset's manhole objects only; the group
        /// objects that already received the values are not touched here.
        /// </summary>
        private void RollbackManholes(IList<string> manholeIds)
        {
            try
            {
                var manholeEnum = manholeIds.GetEnumerator();

                while (manholeEnum.MoveNext())
                {
                    var manholeObject = ProfileDatasetObject.Manholes.FindFirstById(manholeEnum.Current);

                    manholeObject.RallbackBottomLevel();
                    manholeObject.RallbackTopLevel();
                }
            }
            catch (Exception e)
            {
                throw new ProfileDatasetConstructionException(
                    Resources.ERROR_PROFILE_CONVERTER_SAVE_MANHOLES,
                    e, true);
            }
        }
        /// <summary>
        /// Checks FromLevel and ToLevel for each changed pipe, passing the edited statuses as extra
        /// values to each check.
        /// </summary>
        private List<IFogValidationResult> ValidatePipes(IFogObjectGroup objectGroup, IList<string> pipeIds)
        {
            var profileDataset = ProfileDatasetObject;

            var validatedValues = new List<IFogValidationResult>();

            try
            {
                if (pipeIds != null && pipeIds.Count > 0 && objectGroup != null)
                {
                    var pipeEnum = pipeIds.GetEnumerator();

                    while (pipeEnum.MoveNext())
                    {
                        var id = pipeEnum.Current;
                        var fogObject = (IFogAdvancedValidation)objectGroup.GetObject(id);
                        var pipeObject = profileDataset.Pipes.FindFirstById(id);

                        // The statuses are swapped for reversed pipes in the same way as the
                        // levels below, so FromStatus refers to the feature's from end.
                        IFOGValuesDictionary pipeValidationActual = new FOGValuesDictionary(new object[]
                        {
                            "FromStatus", !pipeObject.IsReverseOrientation
                                ? pipeObject.FromLevelMeasuredChanged
                                : pipeObject.ToLevelMeasuredChanged,
                            "ToStatus", !pipeObject.IsReverseOrientation
                                ? pipeObject.ToLevelMeasuredChanged
                                : pipeObject.FromLevelMeasuredChanged
                        });

                        IFogValidationResult res;

                        // Example: a reversed pipe with FromLevelChanged 12.3 and ToLevelChanged
                        // 11.8 is checked as FromLevel 11.8 and ToLevel 12.3.
                        if (!pipeObject.IsReverseOrientation)
                        {
                            res = fogObject.ValidateValue("FromLevel", pipeObject.FromLevelChanged,
                                pipeValidationActual);
                            if (res != null)
                            {
                                validatedValues.Add(res);
                            }

                            res = fogObject.ValidateValue("ToLevel", pipeObject.ToLevelChanged, pipeValidationActual);
                            if (res != null)
                            {
                                validatedValues.Add(res);
                            }
                        }
                        else
                        {
                            res = fogObject.ValidateValue("FromLevel", pipeObject.ToLevelChanged, pipeValidationActual);
                            if (res != null)
                            {
                                validatedValues.Add(res);
                            }

                            res = fogObject.ValidateValue("ToLevel", pipeObject.FromLevelChanged, pipeValidationActual);
                            if (res != null)
                            {
                                validatedValues.Add(res);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new ProfileDatasetConstructionException(
                    Resources.ERROR_CANT_PERFORM_ITERATION_ON_CHANGED_PIPES,
                    e, true);
            }

            return validatedValues;
        }

        /// <summary>
        /// Writes the edited levels and statuses into the pipe's fields, swapping from and to for
        /// reversed pipes.
        /// </summary>
        private void SavePipes(IFogObjectGroup objectGroup, IList<string> pipeIds)
        {
            try
            {
                if (pipeIds == null || pipeIds.Count == 0)
                {
                    return;
                }

                if (objectGroup != null)
                {
                    var pipeEnum = pipeIds.GetEnumerator();

                    while (pipeEnum.MoveNext())
                    {
                        var id = pipeEnum.Current;

                        var fogObject = objectGroup.GetObject(id);
                        var pipeObject = ProfileDatasetObject.Pipes.FindFirstById(id);
                        // For a normal pipe the profile's from end is the feature's from end; for
                        // a reversed one the profile's to end is.
                        double? fromLevel = !pipeObject.IsReverseOrientation
                            ? pipeObject.FromLevelChanged
                            : pipeObject.ToLevelChanged;
                        double? toLevel = !pipeObject.IsReverseOrientation
                            ? pipeObject.ToLevelChanged
                            : pipeObject.FromLevelChanged;
                        var fromStatus = !pipeObject.IsReverseOrientation
                            ? pipeObject.FromLevelMeasuredChanged
                            : pipeObject.ToLevelMeasuredChanged;
                        var toStatus = !pipeObject.IsReverseOrientation
                            ? pipeObject.ToLevelMeasuredChanged
                            : pipeObject.FromLevelMeasuredChanged;

                        fogObject.SetValueNoValidation("FromLevel", fromLevel);
                        fogObject.SetValueNoValidation("FromStatus", fromStatus);
                        fogObject.SetValueNoValidation("ToLevel", toLevel);
                        fogObject.SetValueNoValidation("ToStatus", toStatus);
                        // The edited height goes to Diameter unchanged in either orientation.
                        fogObject.SetValueNoValidation("Diameter", pipeObject.HeightChanged);
                    }
                }
            }
            catch (Exception e)
            {
                throw new ProfileDatasetConstructionException(
                     Resources.ERROR_CANT_PERFORM_ITERATION_ON_CHANGED_PIPES,
                     e, true);
            }
        }

        /// <summary>
        /// Calls Store on each group object for the given ids. The error message for a failure
        /// depends on whether the group is named Manhole.
        /// </summary>
        private void StoreObjects(IFogObjectGroup objectGroup, IList<string> ids)
        {
            try
            {
                if (ids == null || ids.Count == 0)
                {
                    return;
                }

                if (objectGroup != null)
                {
                    var idEnumerator = ids.GetEnumerator();
                    while (idEnumerator.MoveNext())
                    {
                        var id = idEnumerator.Current;

                        var fogObject = objectGroup.GetObject(id);
                        fogObject.Store();
                    }
                }
            }
            catch (Exception e)
            {
                throw new ProfileDatasetConstructionException(
                   objectGroup?.GroupName == "Manhole" ? Resources.ERROR_PROFILE_CONVERTER_SAVE_MANHOLES : Resources.ERROR_CANT_PERFORM_ITERATION_ON_CHANGED_PIPES,
                   e, true);
            }
        }

        /// <summary>
        /// Reverts from and to level edits on the dataset's pipes, and resets the edited height by
        /// copying Height back into HeightChanged.
        /// </summary>
        private void RollbackPipes(IList<string> pipeIds)
        {
            try
            {
                var pipeEnum = pipeIds.GetEnumerator();

                while (pipeEnum.MoveNext())
                {
                    var pipeObject = ProfileDatasetObject.Pipes.FindFirstById(pipeEnum.Current);

                    pipeObject.RallbackFromLevel();
                    pipeObject.RallbackToLevel();

                    pipeObject.HeightChanged = pipeObject.Height;
                }
            }
            catch (Exception e)
            {
                throw new ProfileDatasetConstructionException(
                    Resources.ERROR_CANT_PERFORM_ITERATION_ON_CHANGED_PIPES,
                    e, true);
            }
        }

        /// <summary>
        /// Joins group name and ID with ": " and then appends the property name directly: group
        /// Pipe, ID 7 and FromLevel give "Pipe: 7FromLevel".
        /// </summary>
        private static string GetValidationKey(IFogObject fogObject, string propertyName)
        {
            return fogObject.Group.GroupName + ": " + fogObject.ID + propertyName;
        }

        /// <summary>
        /// Indexes results by that key, keeping the first result for each key and ignoring later
        /// duplicates.
        /// </summary>
        private static Dictionary<string, IFogValidationResult> MakeDictionaryForValidationResults(
            IEnumerable<IFogValidationResult> validationResults)
        {
            var hashtable = new Dictionary<string, IFogValidationResult>();

            foreach (var validationResult in validationResults)
            {
                string key = GetValidationKey(validationResult.FogObject, validationResult.PropertyName);

                if (!hashtable.ContainsKey(key))
                {
                    hashtable.Add(key, validationResult);
                }
            }

            return hashtable;
        }

        /// <summary>
        /// A missing result counts as valid, as does one whose Validated flag is set.
        /// </summary>
        private static bool IsValidResult(IFogValidationResult validationResult)
        {
            return validationResult == null || validationResult.Validated;
        }

        /// <summary>
        /// Returns null for a null dictionary, a null key or a key that is not present, since
        /// TryGetValue leaves entry at its default.
        /// </summary>
        private static IFogValidationResult GetEntryFromValidationDictionary(IDictionary<string, IFogValidationResult> hashtable, string key)
        {
            IFogValidationResult entry = null;

            if (hashtable != null && key != null)
            {
                hashtable.TryGetValue(key, out entry);
            }

            return entry;
        }
        /// <summary>
        /// The constructor does not set this; assign it before calling
        /// WriteToDatabaseWithValidation, which dereferences it in every step.
        /// </summary>
        public IFogProject CurrentProject { get; set; }

        /// <summary>
        /// Set by the constructor; every save, validate and rollback step looks up manholes and
        /// pipes here by id.
        /// </summary>
        private ILongitudinalProfileDataset ProfileDatasetObject { get; set; }
    }
}
