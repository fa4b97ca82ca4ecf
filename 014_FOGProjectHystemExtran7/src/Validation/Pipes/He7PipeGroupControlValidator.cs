using System;
using System.Collections;
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Validation.Pipes
{
    /// <summary>
    /// Validates edited objects of the pipe group.
    /// </summary>
    internal class He7PipeGroupControlValidator : He7GroupControlValidator
    {
        // ====================================================================

        #region - constructors -

        /// <summary>
        /// Gets a new validator instance.
        /// </summary>
        /// <param name="groupName">
        /// The group name of the managed object group
        /// for which this validator is to be used.
        /// </param>
        /// <param name="structure">
        /// The application om structure where various parts of this validator
        /// derive from.
        /// </param>
        public He7PipeGroupControlValidator(string groupName, IFogStructure structure)
        :base(groupName, structure)
        {
        }

        #endregion

        // ====================================================================

        #region - members of the IFogObjectGroupControlValidator interface -

        /// <inheritdoc />
        public override IFogObjectValidationResult ValidateItemFromGroupEditing(IFogGroupEditedObject groupEditedObject)
        {
            // Both checks always run independently, so one edited object can carry the
            // cross-section error and the type-change warning together; the result is returned
            // even when empty.
            FOGObjectValidationResult overallResult = new FOGObjectValidationResult();

            IFogValidationResult crossValidationResult = this.ValidateCrossSectionId(groupEditedObject.Values);
            if (crossValidationResult != null)
            {
                overallResult.AddValidationResult(crossValidationResult);
            }

            IFogValidationResult pipeValidationResult = this.ValidatePipeTypeChange(groupEditedObject);

            if (pipeValidationResult != null)
            {
                overallResult.AddValidationResult(pipeValidationResult);
            }

            return overallResult;
        }

        #endregion

                // ====================================================================

        #region - auxiliaries -

        /// <summary>
        /// Validates the cross section part.
        /// </summary>
        /// <param name="rowValues">Attribute values of the edited object as provided by the group editing data.</param>
        /// <returns>A validation result or null in case no validation result is to be provided.</returns>
        private IFogValidationResult ValidateCrossSectionId(IDictionary<int, object> rowValues)
        {
            He7CrossSectionName crossSectionName = this.CreateCrossSectionName(rowValues);
            // Both a missing name and a valid one yield null, so only a name that is present and
            // invalid produces an error.
            if (crossSectionName == null || !crossSectionName.IsInvalid)
            {
                return null;
            }

            IFogValidationResult result =
                new FOGValidationResult(
                    Resources.ERROR_INVALID_CROSS_SECTION, false, FogValidationResultTypes.Critical,
                    "CrossSectionType", crossSectionName.SectionType,
                    ObjectGroupFactory.GetGroup(this.GroupName).TabTitle);

            return result;
        }

        /// <summary>
        /// Creates a cross section id instance based upon provided edited values.
        /// </summary>
        /// <param name="rowValues">The values to be used to create the cross section name.</param>
        private He7CrossSectionName CreateCrossSectionName(IDictionary<int, object> rowValues)
        {
            IFogElement element = ObjectGroupFactory.Project.Structure[this.GroupName];
            int index = element.Fields.FindESRIIndex("CrossSectionType");

            object sectionType;
            // TryGetValue leaves sectionType null when the edited values hold no entry for this
            // field index, so an unedited cross-section type counts as absent.
            rowValues.TryGetValue(index, out sectionType);
            index = element.Fields.FindESRIIndex("SpecialCrossSectionId");
            object customSectionId;
            // A custom section id that is not a string becomes null through the "as" cast instead
            // of throwing.
            rowValues.TryGetValue(index, out customSectionId);

            // Without a section type no name can be built, and the cross-section check then
            // reports nothing, even when a custom id was supplied.
            if (sectionType == null)
            {
                return null;
            }

            return new He7CrossSectionName
            {
                SectionTypeAsObject = sectionType,
                CustomSectionId = customSectionId as string
            };
        }

        /// <summary>
        /// Validation of pipe type change.
        /// </summary>
        /// <param name="groupEditedObject">The attribute row of edited attributes.</param>
        /// <returns>A warning result in case the pipe type has been changed, null otherwise.</returns>
        private IFogValidationResult ValidatePipeTypeChange(IFogGroupEditedObject groupEditedObject)
        {
            IFogElement element = ObjectGroupFactory.Project.Structure[this.GroupName];

            object pipeId;
            groupEditedObject.Values.TryGetValue (element.Fields.FindESRIIndex("PipeID"), out pipeId);
            object pipeType;
            groupEditedObject.Values.TryGetValue (element.Fields.FindESRIIndex("Type"), out pipeType);
            // The warning depends only on whether Type changed, not on its new value; pipeType may
            // be null if the values hold no Type entry.
            if (groupEditedObject.IsChanged("Type"))
            {
                return new FOGValidationResult(Resources.WARNING_PIPE_TYPE_CHANGE_MIGHT_LEAD_TO_FAULTY_CONNECTIONS,
                                               false,
                                               FogValidationResultTypes.Warning,
                                               "Type", pipeType, ObjectGroupFactory.GetGroup(this.GroupName).TabTitle);
            }
            return null;
        }
        #endregion //auxiliaries

    }
}
