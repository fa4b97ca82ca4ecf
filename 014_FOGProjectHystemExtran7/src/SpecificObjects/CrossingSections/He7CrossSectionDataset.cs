/*
 * Base for one kind of stored cross section, covering the save cycle and conversion into another
 * kind. On save, OnSaving applies pending table edits and collects the names of sections flagged
 * for id-reference updates. OnSaved then recomputes the cross-section area of every pipe the
 * subclass filter links to those sections, in both the table row and any pipe object already
 * loaded. ConvertToDataset looks the target dataset up in the shared workspace and reuses or
 * creates an item with the source ID. It fills that item through the subclass hook and then lets
 * the target dataset validate it. OnSaving must run before OnSaved, because it creates the set
 * that OnSaved reads and then discards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.ExportImport;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    internal abstract class He7CrossSectionDataset :
        He7IndependentSpecificObjectDataset<IHe7CrossSection>
    {
        /// <summary>
        /// Computes each pipe's area from its feature row during RecalculateAreaValues.
        /// </summary>
        private readonly He7CrossSectionCalculator m_crossSectionAreaCalculator;

        /// <summary>
        /// Names collected in OnSaving; null outside a save, so OnSaved depends on OnSaving having
        /// run first.
        /// </summary>
        private HashSet<string> m_changedCrossSectionIds;

        /// <summary>
        /// Selects the pipes whose area depends on the given sections; returning null means this
        /// dataset needs no pipe updates.
        /// </summary>
        protected abstract IQueryFilter CreateFilterForPipeAreaUpdating(
            IFogElement pipeElement, IEnumerable<string> updatedCrossSectionIds);

        /// <summary>
        /// Fills the target's table from the source; ConvertToDataset calls it between BeginInit
        /// and EndInit on the target table.
        /// </summary>
        protected abstract void ConvertCrossSectionSpecificData(
            IHe7CrossSection sourceCrossSection, IHe7CrossSection targetCrossSection,
            He7ConvertCrossSectionArguments arguments);

        /// <summary>
        /// Whether a converted section may be kept; sections of this kind always may.
        /// </summary>
        public virtual bool Validate(IHe7CrossSection crossSection)
        {
            return true;
        }

        protected He7CrossSectionDataset(IFogStructure structure,
            He7CrossSectionWorkspace workspace)
            : base(structure)
        {
            // ConvertToDataset uses the workspace to find the target dataset by type code.
            Workspace = workspace;
            m_crossSectionAreaCalculator = new He7CrossSectionCalculator(CurrentStructure);
        }

        protected He7CrossSectionWorkspace Workspace { get; set; }

        public He7CrossSectionType CrossSectionType { get; protected set; }

        protected override void OnSaving()
        {
            // A fresh set each save; the HashSet keeps each name once, even if several items share
            // it.
            m_changedCrossSectionIds = new HashSet<string>();
            foreach (IHe7CrossSection crossSection in Items)
            {
                // Edits are applied before the flag is read, so the flag reflects the edited
                // table.
                crossSection.ApplyTableChanges();
                if (crossSection.NeedIdReferenceUpdate)
                {
                    m_changedCrossSectionIds.Add(crossSection.Name);
                }
            }
        }

        /// <summary>
        /// Recalculates areas for the collected names, then drops the set so a later OnSaved
        /// without OnSaving cannot reuse stale names.
        /// </summary>
        protected override void OnSaved()
        {
            RecalculateAreaValues(m_changedCrossSectionIds);
            m_changedCrossSectionIds.Clear();
            m_changedCrossSectionIds = null;
        }

        /// <summary>
        /// Each matched pipe row gets the newly computed area, which may be null, and the row is
        /// written back with UpdateCurrent. A pipe object already loaded gets the same value so it
        /// does not keep showing the old area.
        /// </summary>
        protected void RecalculateAreaValues(IEnumerable<string> updatedCrossSections)
        {
            // An empty name list returns before any filter or cursor is created.
            if (!updatedCrossSections.Any())
            {
                return;
            }
            IFogElement pipeElement =
                CurrentStructure[StructureConstants.Pipes.ELEMENT_NAME];
            IQueryFilter queryFilter =
                CreateFilterForPipeAreaUpdating(pipeElement, updatedCrossSections);
            // A null filter (as the original dataset returns) ends the update here.
            if (queryFilter == null)
            {
                return;
            }
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(pipeElement.ESRITable, queryFilter))
            {
                // The group is fetched once and then used only to find pipes that are already
                // loaded; no new objects are requested.
                IFogObjectGroup pipeGroup = CurrentStructure.ObjectGroupFactory.GetGroup(StructureConstants.Pipes.ELEMENT_NAME);
                foreach (IFeature esriFeature in cursor.Features)
                {
                    double? newArea = m_crossSectionAreaCalculator.GetArea(esriFeature);
                    pipeElement.SetRowValue(esriFeature, He7StructureConstants.Pipes.CROSS_SECTION_AREA, newArea);
                    IFogObject pipe = pipeGroup.FindObjectAmongAlreadyRequested(esriFeature);
                    // Pipes not yet loaded are skipped here; they read the updated row when
                    // loaded.
                    if (pipe != null)
                    {
                        pipe.SetValue(He7StructureConstants.Pipes.CROSS_SECTION_AREA, newArea);
                    }
                    cursor.UpdateCurrent();
                }
            }
            // The filter is released only after the cursor has been disposed.
            CommonUtils.ReleaseComObject(queryFilter);
        }

        /// <summary>
        /// Convenience overload that passes He7ConvertCrossSectionArguments.Empty.
        /// </summary>
        public void ConvertToDataset(IHe7CrossSection crossSection,
            CrossSectionClassType targetCrossSectionDatasetTypeCode)
        {
            ConvertToDataset(crossSection, targetCrossSectionDatasetTypeCode,
                He7ConvertCrossSectionArguments.Empty);
        }

        public void ConvertToDataset(IHe7CrossSection crossSection,
            CrossSectionClassType targetCrossSectionDatasetTypeCode,
            He7ConvertCrossSectionArguments arguments)
        {
            // Empty sources are rejected before the target dataset is touched.
            if (crossSection.TableValues.PointCount == 0)
            {
                throw new InvalidOperationException("Empty cross sections must not be converted");
            }
            // The workspace indexer throws KeyNotFoundException for a type code with no registered
            // dataset.
            He7CrossSectionDataset dataset = Workspace[targetCrossSectionDatasetTypeCode];
            IHe7CrossSection newCrossSection =
                dataset.Items.GetById(crossSection.ID);

            // An existing target with the same ID is reused and its table is cleared, so a
            // repeated conversion replaces the points instead of appending to them.
            if (newCrossSection == null)
            {
                newCrossSection = dataset.CreateNewItem();
                // The new item takes the source ID as its ID, so later conversions of the same
                // profile find and overwrite it.
                newCrossSection.AssignId(crossSection.ID);
                dataset.Items.Add(newCrossSection);
            }
            else
            {
                newCrossSection.TableValues.Clear();
            }
            newCrossSection.ShortDescription = crossSection.ShortDescription;
            newCrossSection.LongDescription = crossSection.LongDescription;
            // EndInit sits in finally so the target table leaves init mode even if the conversion
            // hook throws.
            try
            {
                newCrossSection.TableValues.BeginInit();
                ConvertCrossSectionSpecificData(crossSection, newCrossSection, arguments);
            }
            finally
            {
                newCrossSection.TableValues.EndInit();
            }
            // Validation belongs to the target dataset. A rejected item is removed, whether it was
            // new or reused, before the exception is thrown.
            if (!dataset.Validate(newCrossSection))
            {
                dataset.Items.Remove(newCrossSection);
                throw new CrossSectionConvertException(
                    Resources.CANT_CONVERT_TO_INVALID_CROSS_SECTION);
            }
        }
    }
}
