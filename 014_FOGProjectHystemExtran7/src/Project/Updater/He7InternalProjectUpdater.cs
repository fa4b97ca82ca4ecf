/*
 * Builds a fixed set of project update subtasks and runs them in a set order when datasets are
 * completed. Each task is created once as a readonly field. The constructor marks each task
 * included and registers it in PrivateUpdateTasks. CompleteDatasets then calls PerformTask on each
 * task by name: three run before the base class step and the rest after it. The run order comes
 * from the sequence of PerformTask calls, not from the registration order, and the two differ. A
 * task that is only registered in the constructor is not run by CompleteDatasets; it also needs a
 * PerformTask call there.
 */
namespace FOG.Project.HystemExtran7.Project.Updater
{
    using ESRI.ArcGIS.Geodatabase;

    using FOG.Project.ProjectManagement.Update;
    using FOG.Project.ProjectManagement.Update.Subtasks;

    public class He7InternalProjectUpdater : SimpleProjectUpdater
    {
        private readonly He7RenameSpecifiedFieldsTask m_renameIncorrectFieldsTask = new He7RenameSpecifiedFieldsTask();

        private readonly He7MovePropertyToBaseElementTask m_movePropertyToBaseElementTask = new He7MovePropertyToBaseElementTask();

        private readonly He7MoveSettlementAttributesFromPointSourceToPipeTask m_moveSettlementTypeAttributesToPipeTask = new He7MoveSettlementAttributesFromPointSourceToPipeTask();

        /// <summary>
        /// Fills TW_Einzugsgebiet from catchments that carry a SchmutzAnschlussobjekt value, then
        /// removes that field from Einzugsflachen. If either dataset is missing, it logs an error
        /// instead of throwing.
        /// </summary>
        private readonly He7CreateSanitaryCatchmentsFromCatchmentsWithSanitaryConnectionTask m_createSanitaryCatchmentsTask = new He7CreateSanitaryCatchmentsFromCatchmentsWithSanitaryConnectionTask();

        private readonly He7ChangeOldFog73AreaTypesPartiallySealedAndUnsealedTask m_changeOldAreaTypesTask = new He7ChangeOldFog73AreaTypesPartiallySealedAndUnsealedTask();

        /// <summary>
        /// Turns each Neubauflachen feature into a Fiktivflaeche feature, repoints Gruppenzuordnung
        /// rows and deletes Neubauflachen. It returns at once if Neubauflachen is absent, so a
        /// later run finds nothing to do.
        /// </summary>
        private readonly He7MoveNewEstateAreasToVirtualAreasTask m_newEstatesToVirtualAreasTask = new He7MoveNewEstateAreasToVirtualAreasTask();

        private readonly He7ResetPointSourceInfiltrationTask m_resetPointSourceInfiltrationTask = new He7ResetPointSourceInfiltrationTask();
        
        /// <summary>
        /// Resets the Schacht and Haltung measurement flags to 0 wherever they are not 1. Unlike
        /// the catchment and new-estate tasks, its DoPerform throws FogValidationException itself
        /// when Schacht or Haltung is missing.
        /// </summary>
        private readonly He7MoveMeasurementTypeToMeasurementFlagTask m_moveMeasurementTypeToMeasurementFlagTask = new He7MoveMeasurementTypeToMeasurementFlagTask();
        
        private readonly He7UpdateToHe79EvaporationConceptTask m_updateToHe79EvaporationConceptTask = new He7UpdateToHe79EvaporationConceptTask();

        private readonly He8ChangeParameterResultFilesToHe8ResultDatabaseExtensions m_changeParameterResultFilesToHe8ResultDatabaseExtensionsTask = new He8ChangeParameterResultFilesToHe8ResultDatabaseExtensions();

        private readonly He82Set2DMinimumWaterlevelFromFog81SettingsTask m_set2DMinimumWaterlevelFromFog81SettingsTask = new He82Set2DMinimumWaterlevelFromFog81SettingsTask();

        private readonly He82CopyOld2DGroundclassesToNew2DGroundclassesUpdateTask m_copyOldGroundClassToNewGroundClassUpdateTask = new He82CopyOld2DGroundclassesToNew2DGroundclassesUpdateTask();
        
        private readonly HE82SetRegenrasterRepoTypeTask m_setRainRegenrasterRepoTypeTask = new HE82SetRegenrasterRepoTypeTask();
        
        private readonly He83ConvertLongitudinalSectionDefinitionTask m_convertLongitudinalSectionFormatTask = new He83ConvertLongitudinalSectionDefinitionTask();
        
        private readonly He84CopyOldSegmentClassesToNewSegmentClassesUpdateTask m_copyOldSegmentClassToNewSegmentClassUpdateTask = new He84CopyOldSegmentClassesToNewSegmentClassesUpdateTask();

        private readonly He84CopyInfoPointsToNotes m_copyInfoPointsToNotesTask = new He84CopyInfoPointsToNotes();

        private readonly HE85SewageTreatmentTask m_sewageTreatmentTask = new HE85SewageTreatmentTask();

        private readonly HE85CreateBauwerkGeometrieTask m_createBauwerkGeometryTask = new HE85CreateBauwerkGeometrieTask();

        private readonly He85ManholeBuildingClassToRiskClassTask m_createRiskClassTask = new He85ManholeBuildingClassToRiskClassTask();

        /// <summary>
        /// The three CopyIdFieldFromOidTask instances share one class and differ only in
        /// DatasetName. Each one is given Name as its IdFieldName in the initializer.
        /// </summary>
        private readonly CopyIdFieldFromOidTask m_2DbuildingCopyIdTask = new CopyIdFieldFromOidTask { DatasetName = "Gebaeude_2D", IdFieldName = "Name" };

        private readonly CopyIdFieldFromOidTask m_breaklinesCopyIdTask = new CopyIdFieldFromOidTask { DatasetName = "Bruchkante", IdFieldName = "Name" };

        private readonly CopyIdFieldFromOidTask m_2DGroundClassAreaCopyIdTask = new CopyIdFieldFromOidTask { DatasetName = "BodenklasseBereich_2D", IdFieldName = "Name" };

        /// <summary>
        /// All 22 tasks are set to IsIncluded = true here, so none of them is optional in this
        /// updater. The registration order below does not decide when a task runs.
        /// </summary>
        public He7InternalProjectUpdater()
        {
            this.m_renameIncorrectFieldsTask.IsIncluded = true;
            this.m_movePropertyToBaseElementTask.IsIncluded = true;
            this.m_moveSettlementTypeAttributesToPipeTask.IsIncluded = true;
            this.m_newEstatesToVirtualAreasTask.IsIncluded = true;
            this.m_createSanitaryCatchmentsTask.IsIncluded = true;
            this.m_resetPointSourceInfiltrationTask.IsIncluded = true;
            this.m_moveMeasurementTypeToMeasurementFlagTask.IsIncluded = true;
            this.m_2DbuildingCopyIdTask.IsIncluded = true;
            this.m_breaklinesCopyIdTask.IsIncluded = true;
            this.m_2DGroundClassAreaCopyIdTask.IsIncluded = true;
            this.m_changeOldAreaTypesTask.IsIncluded = true;
            this.m_updateToHe79EvaporationConceptTask.IsIncluded = true;
            this.m_changeParameterResultFilesToHe8ResultDatabaseExtensionsTask.IsIncluded = true;
            this.m_set2DMinimumWaterlevelFromFog81SettingsTask.IsIncluded = true;
            this.m_copyOldGroundClassToNewGroundClassUpdateTask.IsIncluded = true;
            this.m_setRainRegenrasterRepoTypeTask.IsIncluded = true;
            this.m_convertLongitudinalSectionFormatTask.IsIncluded = true;
            this.m_copyOldSegmentClassToNewSegmentClassUpdateTask.IsIncluded = true;
            this.m_copyInfoPointsToNotesTask.IsIncluded = true;
            this.m_sewageTreatmentTask.IsIncluded = true;
            this.m_createBauwerkGeometryTask.IsIncluded = true;
            this.m_createRiskClassTask.IsIncluded = true;

            // PrivateUpdateTasks receives the same 22 tasks, but in a different order from
            // CompleteDatasets. For example, infiltration reset is registered before sanitary
            // catchments, while CompleteDatasets runs sanitary catchments first.
            this.PrivateUpdateTasks.Add(this.m_renameIncorrectFieldsTask);
            this.PrivateUpdateTasks.Add(this.m_movePropertyToBaseElementTask);
            this.PrivateUpdateTasks.Add(this.m_moveSettlementTypeAttributesToPipeTask);
            this.PrivateUpdateTasks.Add(this.m_resetPointSourceInfiltrationTask);
            this.PrivateUpdateTasks.Add(this.m_createSanitaryCatchmentsTask);
            this.PrivateUpdateTasks.Add(this.m_moveMeasurementTypeToMeasurementFlagTask);
            this.PrivateUpdateTasks.Add(this.m_newEstatesToVirtualAreasTask);
            this.PrivateUpdateTasks.Add(this.m_2DbuildingCopyIdTask);
            this.PrivateUpdateTasks.Add(this.m_breaklinesCopyIdTask);
            this.PrivateUpdateTasks.Add(this.m_2DGroundClassAreaCopyIdTask);
            this.PrivateUpdateTasks.Add(this.m_changeOldAreaTypesTask);
            this.PrivateUpdateTasks.Add(this.m_updateToHe79EvaporationConceptTask);
            this.PrivateUpdateTasks.Add(this.m_changeParameterResultFilesToHe8ResultDatabaseExtensionsTask);
            this.PrivateUpdateTasks.Add(this.m_set2DMinimumWaterlevelFromFog81SettingsTask);
            this.PrivateUpdateTasks.Add(this.m_copyOldGroundClassToNewGroundClassUpdateTask);
            this.PrivateUpdateTasks.Add(this.m_setRainRegenrasterRepoTypeTask);
            this.PrivateUpdateTasks.Add(this.m_convertLongitudinalSectionFormatTask);
            this.PrivateUpdateTasks.Add(this.m_copyOldSegmentClassToNewSegmentClassUpdateTask);
            this.PrivateUpdateTasks.Add(this.m_copyInfoPointsToNotesTask);
            this.PrivateUpdateTasks.Add(this.m_sewageTreatmentTask);
            this.PrivateUpdateTasks.Add(this.m_createBauwerkGeometryTask);
            this.PrivateUpdateTasks.Add(this.m_createRiskClassTask);
        }

        /// <summary>
        /// Runs each of the 22 tasks once through PerformTask, in the order written. Reordering
        /// these calls changes which project state each task sees.
        /// </summary>
        protected override void CompleteDatasets()
        {
            // Need to constraint the order of the performance
            this.PerformTask(this.m_changeOldAreaTypesTask);
            this.PerformTask(this.m_renameIncorrectFieldsTask);
            this.PerformTask(this.m_movePropertyToBaseElementTask);

            base.CompleteDatasets();
            this.PerformTask(this.m_moveSettlementTypeAttributesToPipeTask);

            // Runs before the sanitary catchment and ID copy tasks. It deletes the Neubauflachen
            // dataset, so any later lookup of that name finds nothing.
            this.PerformTask(this.m_newEstatesToVirtualAreasTask);

            // Needs both Einzugsflachen and TW_Einzugsgebiet. If either is missing, the task only
            // logs an error and CompleteDatasets goes on to the next call.
            this.PerformTask(this.m_createSanitaryCatchmentsTask);
            this.PerformTask(this.m_resetPointSourceInfiltrationTask);
            this.PerformTask(this.m_moveMeasurementTypeToMeasurementFlagTask);

            this.PerformTask(this.m_2DbuildingCopyIdTask);
            this.PerformTask(this.m_breaklinesCopyIdTask);
            this.PerformTask(this.m_2DGroundClassAreaCopyIdTask);
            this.PerformTask(this.m_updateToHe79EvaporationConceptTask);

            this.PerformTask(this.m_changeParameterResultFilesToHe8ResultDatabaseExtensionsTask);
            this.PerformTask(this.m_set2DMinimumWaterlevelFromFog81SettingsTask);
            this.PerformTask(this.m_copyOldGroundClassToNewGroundClassUpdateTask);
            this.PerformTask(this.m_setRainRegenrasterRepoTypeTask);
            this.PerformTask(this.m_convertLongitudinalSectionFormatTask);
            this.PerformTask(this.m_copyOldSegmentClassToNewSegmentClassUpdateTask);
            this.PerformTask(this.m_copyInfoPointsToNotesTask);
            this.PerformTask(this.m_sewageTreatmentTask);
            this.PerformTask(this.m_createBauwerkGeometryTask);
            this.PerformTask(this.m_createRiskClassTask);
        }
    }
}
