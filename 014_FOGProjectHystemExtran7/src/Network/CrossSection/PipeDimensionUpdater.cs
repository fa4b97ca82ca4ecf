/*
 * Recomputes stored pipe dimensions from each pipe's cross-section definition inside a single
 * workspace edit. UpdatePipeDimensions walks every pipe row with an update cursor. For each row it
 * builds an He7CrossSectionName from CrossSectionType and SpecialCrossSectionId, writes Diameter
 * and/or Width, then calls UpdateCurrent. Special sections take both sizes from the section
 * definition, and sections with a width-to-height ratio derive Width from Diameter. Any exception
 * aborts the edit operation and is rethrown.
 */
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using System;

using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.Network.CrossSection {
    public class PipeDimensionUpdater {
        private readonly IFogStructure m_structure;

        public PipeDimensionUpdater(IFogStructure structure) {
            m_structure = structure;
        }

        public void UpdatePipeDimensions() {
            FogWorkspaceEditingOperation crossSectionEditing = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
            try {
                crossSectionEditing.StartEditing();

                using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd)) {
                    IFogElement pipeElement = m_structure[FogPredefinedLayerNames.PIPE];
                    // The progress bar steps once per row, including rows that are later skipped.
                    progressBar.Initialize("processing pipes", pipeElement.FeatureCount);

                    using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(pipeElement.ESRIFeatureClass, null)) {
                        foreach (IRow row in cursor.Rows) {
                            progressBar.Step();
                            He7StandardCrossSections? crossSectionType = pipeElement.GetNullableRowValue<He7StandardCrossSections>(row, @"CrossSectionType");
                            string specialCrossSectionId = pipeElement.GetRowValue<string>(row, @"SpecialCrossSectionId");
                            He7CrossSectionName sectionName = new He7CrossSectionName { SectionTypeAsObject = crossSectionType, CustomSectionId = specialCrossSectionId };
                            sectionName.Initialize(m_structure);
                            double? widthToHeightRatio = sectionName.WidthToHeightRatio;

                            // With no ratio and no pipeline, the row is handled as a special
                            // section, and rows whose special section does not exist are skipped
                            // without UpdateCurrent.
                            if (widthToHeightRatio == null && !sectionName.IsPipeline) {
                                if (!sectionName.IsExistingSpecialCrossSection) {
                                    continue;
                                }

                                // special section per FREEFORM or UNKNOWN type
                                double width;
                                double height;
                                if (!sectionName.IsStandardizedSpecialSection) {
                                    // A non-standardized special section is sized with 1.0 as the
                                    // last argument instead of the row's Diameter.
                                    sectionName.GetSpecialSectionSize(m_structure, out width, out height, 1.0);
                                } else {
                                    // A standardized special section is sized from the row's
                                    // current Diameter, and a null Diameter skips the row without
                                    // writing it.
                                    object heightObj = pipeElement.GetNullableRowValue<double>(row, @"Diameter");
                                    if (heightObj == null) {
                                        continue;
                                    }
                                    sectionName.GetSpecialSectionSize(m_structure, out width, out height, (double)heightObj);
                                }

                                // Both sizes must be positive to be written; otherwise the row
                                // still reaches UpdateCurrent with its values unchanged.
                                if (width > 0 && height > 0) {
                                    pipeElement.SetRowValue(row, "Diameter", height);
                                    pipeElement.SetRowValue(row, "Width", width);
                                }
                            } else {
                                widthToHeightRatio = sectionName.WidthToHeightRatio;

                                // A null ratio compares false here, so a pipeline without a ratio
                                // writes nothing. For example, Diameter 0.8 and ratio 1.5 give
                                // Width 1.2, and a null Diameter writes null into Width.
                                if (widthToHeightRatio > 0) {
                                    double? width = pipeElement.GetNullableRowValue<double>(row, @"Diameter");
                                    if (width.HasValue) {
                                        widthToHeightRatio = sectionName.WidthToHeightRatio;
                                        width = width.Value * widthToHeightRatio;
                                    }
                                    pipeElement.SetRowValue(row, "Width", width);
                                }
                            }

                            cursor.UpdateCurrent();
                        }
                    }
                }

                crossSectionEditing.StopEditing(Resources.UPDATE_PIPE_DIMENSIONS_COMMAND);
            } catch (Exception) {
                crossSectionEditing.AbortEditing();
                throw;
            }
        }
    }
}
