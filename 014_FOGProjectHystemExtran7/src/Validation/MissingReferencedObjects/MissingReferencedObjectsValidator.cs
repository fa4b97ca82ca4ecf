/*
 * Checks every reference field in the structure for values that name no existing origin record,
 * and lists them in a dialog. For each field with an Origin, ValidateLayer loads the origin's
 * values. Each value the field holds that is not among them is passed to GetOids, which fetches
 * the rows holding it, and one ReferenceError is recorded per row. The Pipe field
 * SpecialCrossSectionId goes to ValidatePipeCrossSectionId instead, because its origin table
 * depends on the pipe's cross-section type. Collected errors go to ShowErrorDialog, and their
 * count becomes the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using FOG.Project.Structure;
using FOG.Project.Validation;
using FOG.Project.Validation.Layers;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Validation.MissingReferencedObjects
{
    internal class MissingReferencedObjectsValidator : FogErrorLayerValidator
    {
        public FOG.Common.ApplicationContext Context { get; set; }

        /// <summary>
        /// Caps the lines shown in the dialog; longer lists get an extra message with the total and
        /// this cap.
        /// </summary>
        private const int MAX_MESSAGE_LINES_COUNT = 1000;

        public MissingReferencedObjectsValidator(IFogStructure structure) : base(structure)
        {
        }

        public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
            List<ReferenceError> errors = new List<ReferenceError>();
            foreach (var element in Structure.Elements)
            {
                foreach (IFogField field in element.Fields.Cast<IFogField>())
                {
                    // This field is matched by name before the Origin test, so any Origin it has
                    // is not checked here.
                    if (element.InternalName == "Pipe" && field.InternalName == "SpecialCrossSectionId")
                        ValidatePipeCrossSectionId(element, field, errors);
                    else
                    {
                        if (field.Origin != null)
                        {
                            var originElement = (IFogElement)field.Origin.OriginElement;
                            string originFieldName = field.Origin.OriginFieldName;
                            // Origin values are loaded once per field and reused for every value
                            // below.
                            var originValues = originElement.GetAllValuesInStringField(originFieldName, null, null);
                            // Example: with origin values {A, B} and field values {A, C}, A is
                            // skipped, and every row holding C becomes one error with its own OID.
                            foreach (var destinationFieldReferenceName in element.GetAllValuesInStringField(field.InternalName, null, null))
                            {
                                if (originValues.Contains(destinationFieldReferenceName))
                                    continue;
                                // The clause selects by the exact referencing value, so all rows
                                // that share it come back in one query.
                                string whereClause = FogQueryConstructor.FieldEquals(element, field.InternalName, destinationFieldReferenceName);
                                List<int> oids = GetOids(element, whereClause);
                                foreach (var oid in oids)
                                {
                                    errors.Add(new ReferenceError
                                    {
                                        DestinationElementName = element.InternalName,
                                        DestinationFieldName = field.InternalName,
                                        OriginElementName = originElement.InternalName,
                                        OriginFieldName = originFieldName,
                                        ReferenceName = destinationFieldReferenceName,
                                        OID = oid
                                    });
                                }
                            }
                        }
                    }
                }
            }
            // No dialog opens when nothing is missing.
            if (errors.Count > 0)
            {
                ShowErrorDialog(errors);
            }
            // The count is of rows, not of distinct missing values.
            return new LayerValidationResult { InvalidItemsCount = errors.Count, AbleToValidate = true };
        }

        /// <summary>
        /// Checks pipes that have a SpecialCrossSectionId against the table chosen by
        /// CrossSectionType. SpecialSection is checked against SpecialCrossSection.CrossSectionId,
        /// and OpenChanel against OpenWaterChannel.CrossSectionId.
        /// </summary>
        private void ValidatePipeCrossSectionId(IFogElement pipeElement, IFogField specialCrossSectionIdField, List<ReferenceError> errors)
        {
            var specialCrossSectionElement = Structure["SpecialCrossSection"];
            var openWaterChannelElement = Structure["OpenWaterChannel"];
            var specialCrosssectionIds = specialCrossSectionElement.GetAllValuesInStringField("CrossSectionId", null, null);
            var openWaterIds = openWaterChannelElement.GetAllValuesInStringField("CrossSectionId", null, null);
            // Pipes with a null id are left out by the query, and the field list asks for the two
            // fields read below.
            var whereClause = FogQueryConstructor.FieldIsNotNull(pipeElement, "SpecialCrossSectionId");
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(pipeElement, true, false, new[] { "CrossSectionType", "SpecialCrossSectionId" }), whereClause);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pipeElement, queryFilter))
            {
                foreach (var row in cursor.Rows)
                {
                    He7StandardCrossSections? crosssectionType = pipeElement.GetNullableRowValue<He7StandardCrossSections>(row, "CrossSectionType");
                    string specialCrosssectionId = pipeElement.GetRowValue<string>(row, "SpecialCrossSectionId");
                    // Pipes with any other cross-section type, or none, are not checked even when
                    // an id is set.
                    if (crosssectionType == He7StandardCrossSections.SpecialSection)
                    {
                        if (!specialCrosssectionIds.Contains(specialCrosssectionId))
                        {
                            errors.Add(new ReferenceError
                            {
                                DestinationElementName = pipeElement.InternalName,
                                DestinationFieldName = specialCrossSectionIdField.InternalName,
                                OriginElementName = specialCrossSectionElement.InternalName,
                                OriginFieldName = "CrossSectionId",
                                ReferenceName = specialCrosssectionId,
                                OID = row.OID
                            });
                        }
                    }
                    else if (crosssectionType == He7StandardCrossSections.OpenChanel)
                    {
                        if (!openWaterIds.Contains(specialCrosssectionId))
                        {
                            errors.Add(new ReferenceError
                            {
                                DestinationElementName = pipeElement.InternalName,
                                DestinationFieldName = specialCrossSectionIdField.InternalName,
                                OriginElementName = openWaterChannelElement.InternalName,
                                OriginFieldName = "CrossSectionId",
                                ReferenceName = specialCrosssectionId,
                                OID = row.OID
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one message per error and turns internal names into database table names and ESRI
        /// field names for display. All messages are shown in one dialog.
        /// </summary>
        private void ShowErrorDialog(List<ReferenceError> errors)
        {
            FogSimpleMessages messages = new FogSimpleMessages();
            foreach (ReferenceError error in errors)
            {
                string originElementName = Structure[error.OriginElementName].DBName;
                string originFieldName = Structure[error.OriginElementName].Fields.FindESRIName(error.OriginFieldName);
                string destinationElementName = Structure[error.DestinationElementName].DBName;
                string destinationFieldName = Structure[error.DestinationElementName].Fields.FindESRIName(error.DestinationFieldName);
                // Template arguments in order: missing value, referencing table, referencing
                // field, OID, origin table, origin field.
                string errorMessage = string.Format(Resources.MISSING_REFERENCES_TEMPLATE, error.ReferenceName, destinationElementName, destinationFieldName, error.OID, originElementName, originFieldName);
                messages.Add(errorMessage);
            }
            string messageText = Resources.MISSING_REFERENCED_OBJECTS_LAYER_NAME;
            var warningDialog = new DetailedWarningForm { Buttons = MessageBoxButtons.OK, MaxMessageLinesCount = MAX_MESSAGE_LINES_COUNT, Errors = messages.ToList(), Text = messageText };
            // Example: 1500 messages exceed the cap of 1000, so the template is filled with 1500
            // and 1000.
            if (messages.Count > MAX_MESSAGE_LINES_COUNT)
            {
                warningDialog.Message = string.Format(Resources.TOO_MANY_ERRORS_TEMPLATE, messages.Count, MAX_MESSAGE_LINES_COUNT);
            }
            // Disposal is tied to the Closed event, since this method keeps no reference to the
            // form after Show.
            warningDialog.Closed += (sender, args) => warningDialog.Dispose();
            // The project's owner window handle is passed as the dialog's owner.
            warningDialog.Show(Structure.Project.OwnerHWnd);
        }

        /// <summary>
        /// Returns the OIDs of all rows matching the where clause and disposes the cursor when
        /// reading ends.
        /// </summary>
        private List<int> GetOids(IFogElement element, string whereClause)
        {
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            List<int> oids = new List<int>();
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element, queryFilter))
            {
                foreach (var row in cursor.Rows)
                {
                    oids.Add(row.OID);
                }
            }
            return oids;
        }

        /// <summary>
        /// Holds internal element and field names, which ShowErrorDialog resolves to display names
        /// only when it builds messages.
        /// </summary>
        private class ReferenceError
        {
            public string DestinationElementName { get; set; }
            public string OriginElementName { get; set; }
            public string DestinationFieldName { get; set; }
            public string OriginFieldName { get; set; }
            public string ReferenceName { get; set; }
            public int OID { get; set; }
        }
    }
}
