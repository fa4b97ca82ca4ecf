/*
 * Registers through MEF an updater for HystemExtran7 projects that sets the caption, type name and
 * project type, adds a fixed set of update tasks and points the template at its map document.
 * CompleteDatasets runs those tasks in a set order around the base completion step. The area-type
 * change runs first. The field rename and property move run only when the inherited
 * m_missingDatasetsAndFieldsTask is included. The settlement-attribute move and the three ID
 * copies run after base completion.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects;
using FOG.Project.ProjectManagement.Update;
using System.ComponentModel.Composition;

namespace FOG.Project.HystemExtran7.Project.Updater
{
    /// <summary>
    /// MEF exports this class as an IFogExternalProjectUpdator so the host can discover it
    /// without referencing the assembly directly.
    /// </summary>
    [Export(typeof(IFogExternalProjectUpdator))]
    public class He7ExternalProjectUpdater : FogExternalProjectUpdator
    {

        /// <summary>
        /// Tasks live in fields so the instances registered in PrivateUpdateTasks are the same ones
        /// PerformTask runs later.
        /// </summary>
        private readonly He7RenameSpecifiedFieldsTask m_renameIncorrectFieldsTask = new He7RenameSpecifiedFieldsTask();
        private readonly He7MovePropertyToBaseElementTask m_movePropertyToBaseElementTask = new He7MovePropertyToBaseElementTask();
        private readonly He7MoveSettlementAttributesFromPointSourceToPipeTask m_moveSettlementTypeAttributesToPipeTask 
            = new He7MoveSettlementAttributesFromPointSourceToPipeTask();
        private readonly He7ChangeOldFog73AreaTypesPartiallySealedAndUnsealedTask m_changeAreaTypesTask 
            = new He7ChangeOldFog73AreaTypesPartiallySealedAndUnsealedTask();
        /// <summary>
        /// Three instances of one task type, each bound to a different dataset and writing into its
        /// "Name" field.
        /// </summary>
        private readonly CopyIdFieldFromOidTask m_2DbuildingCopyIdTask = new CopyIdFieldFromOidTask() { DatasetName = "Gebaeude_2D", IdFieldName = "Name" };
        private readonly CopyIdFieldFromOidTask m_breaklinesCopyIdTask = new CopyIdFieldFromOidTask() { DatasetName = "Bruchkante", IdFieldName = "Name" };
        private readonly CopyIdFieldFromOidTask m_2DGroundClassAreaCopyIdTask = new CopyIdFieldFromOidTask() { DatasetName = "BodenklasseBereich_2D", IdFieldName = "Name" };

        public He7ExternalProjectUpdater()
        {
            Caption = "Hystem Extran 7";
            TypeName = "HystemExtran7";
            ProjectType = ProjectTypes.HystemExtran7;

            // Registration order here differs from the order CompleteDatasets performs the tasks;
            // the area-type change is added last but performed first.
            PrivateUpdateTasks.Add(m_renameIncorrectFieldsTask);
            PrivateUpdateTasks.Add(m_movePropertyToBaseElementTask);
            PrivateUpdateTasks.Add(m_moveSettlementTypeAttributesToPipeTask);

            PrivateUpdateTasks.Add(m_2DbuildingCopyIdTask);
            PrivateUpdateTasks.Add(m_breaklinesCopyIdTask);
            PrivateUpdateTasks.Add(m_2DGroundClassAreaCopyIdTask);

            PrivateUpdateTasks.Add(m_changeAreaTypesTask);
        }
        protected override void InitializeTemplateDataset(IFogProjectTemplateDatasetInitialize templateDatasetInitialize)
        {
            templateDatasetInitialize.MapDocument = "HystemExtran7.mxd";
        }
        protected override void Validate()
        {
            // After base validation, adds "WGS" as a synonym for the spatial reference
            // "GCS_WGS_1984"; the cast requires TemplateDataset to implement
            // IFogProjectTemplateSynonims.
            base.Validate();

            ((IFogProjectTemplateSynonims)TemplateDataset).AddSpatialReferenceSynonim("GCS_WGS_1984", "WGS");
        }

        protected override void CompleteDatasets()
        {
            PerformTask(m_changeAreaTypesTask);
            if (m_missingDatasetsAndFieldsTask.IsIncluded)
            {
                PerformTask(m_renameIncorrectFieldsTask);
                PerformTask(m_movePropertyToBaseElementTask);
            }

            // Renames and the property move must finish before base completion; the
            // settlement-attribute move and ID copies depend on it having run.
            base.CompleteDatasets();

            PerformTask(m_moveSettlementTypeAttributesToPipeTask);

            PerformTask(m_2DbuildingCopyIdTask);
            PerformTask(m_breaklinesCopyIdTask);
            PerformTask(m_2DGroundClassAreaCopyIdTask);
        }
    }
}
