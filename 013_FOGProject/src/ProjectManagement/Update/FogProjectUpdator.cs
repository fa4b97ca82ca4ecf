using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.ProjectManagement.Update.Subtasks;

namespace FOG.Project.ProjectManagement.Update
{
    /// <summary>
    /// Base class for implementing of logic of synchronization of the old project file structure of FOG project
    /// with the actual one for concrete thematic extension.
    /// </summary>
    public abstract class FogProjectUpdator : ProgressBarLoggingTask, IFogProjectUpdator, IFogProjectUpdaterImpl
    {
        protected FogProjectUpdator()
        {
            // Private tasks are always counted for progress and cannot be switched off from the
            // update GUI.
            this.PrivateUpdateTasks = new List<ProjectUpdateSubTask> { this.m_synchronizeFieldDataWithFieldFormatTask };
            // List order is the order shown in the GUI; the run order is fixed by Perform, not by
            // this list.
            this.UpdateTasks = new List<ProjectUpdateSubTask>
            {
                this.m_missingDatasetsAndFieldsTask,
                this.m_replaceMapTask,
                this.m_recreateAttributeIndicesTask,
                this.m_changeTabularCoordinateSystemTask,
                this.m_useMapProjectionAsDistanceProjectionTask
            };
        }

        /// <summary>
        /// Gets details required for accessing project database workspace.
        /// </summary>
        public IFogProjectWorkspaceName WorkspaceName { get; set; }

        /// <summary>
        /// Gets caption of a project.
        /// </summary>
        public string Caption { get; protected set; }

        /// <summary>
        /// Gets name of a project.
        /// </summary>
        public string TypeName { get; protected set; }

        /// <summary>
        /// Gets version of a project.
        /// </summary>
        public int DatabaseVersion { get; set; }

        /// <summary>
        /// Gets the template associated with this object.
        /// </summary>
        public IFogProjectTemplateDataset TemplateDataset { get; set; }

        /// <summary>
        /// Gets the extension attached to project that defines allowed files and directories in it.
        /// </summary>
        public FogInvariantRepositoryDescription RepositoryLayout { get; set; }

        /// <summary>
        /// Gets the list of tasks that should be performed during update procedure.
        /// </summary>
        public IList<ProjectUpdateSubTask> UpdateTasks { get; set; }

        /// <summary>
        /// Gets the list of private update tasks not visible for update GUI and cannot be ignored.
        /// </summary>
        public IList<ProjectUpdateSubTask> PrivateUpdateTasks { get; set; }

        /// <summary>
        /// Gets the external update procedure properties.
        /// </summary>
        public FogProjectUpdaterProjectContext ProjectContext { get; set; }

        /// <summary>
        /// Adds object via ArcObject API.
        /// </summary>
        protected UpdateFieldsAndDatasetsTask m_missingDatasetsAndFieldsTask = new UpdateFieldsAndDatasetsTask();

        /// <summary>
        /// Adds data via ArcObject API.
        /// </summary>
        protected SynchronizeFieldDataWithFieldFormatTask m_synchronizeFieldDataWithFieldFormatTask = new SynchronizeFieldDataWithFieldFormatTask();

        /// <summary>
        /// Resets all attribute indices on all object classes including SDE system tables.
        /// </summary>
        protected readonly RecreateAttributeIndicesTask m_recreateAttributeIndicesTask = new RecreateAttributeIndicesTask();

        /// <summary>
        /// Replaces the map document with the default one.
        /// </summary>
        protected ReplaceMapDocumentWithDefaultTask m_replaceMapTask = new ReplaceMapDocumentWithDefaultTask();

        /// <summary>
        /// Sets map projection as distance projection for all maps.
        /// </summary>
        protected UseMapProjectionAsDistanceProjectionTask m_useMapProjectionAsDistanceProjectionTask = new UseMapProjectionAsDistanceProjectionTask();

        /// <summary>
        /// Updates the project metadata.
        /// </summary>
        protected UpdateProjectMetadataTask m_updateProjectMetadataTask = new UpdateProjectMetadataTask();

        /// <summary>
        /// Performs coordinate system changing for tabular datasets appeared via import.
        /// </summary>
        protected ChangeCoordinateSystemForTabularTask m_changeTabularCoordinateSystemTask = new ChangeCoordinateSystemForTabularTask();

        /// <summary>
        /// Goes to next step on the progress bar.
        /// </summary>
        protected void StepProgressBar()
        {
            // Without a progress bar or workspace the step is silently skipped.
            if (this.ProgressBar != null && this.WorkspaceName.Workspace != null)
            {
                // A zero maximum means the bar has not been set up yet; the first step initializes
                // it to the task count and takes one step.
                if (this.ProgressBar.Maximum == 0)
                {
                    var maxPosition = this.GetMaxProgressPosition();
                    if (maxPosition == 0)
                    {
                        // With no tasks counted the bar is dropped so later steps do nothing.
                        this.ProgressBar = null;
                        return;
                    }

                    this.ProgressBar.Initialize(string.Empty, maxPosition);
                    this.ProgressBar.Step();
                }
                else
                {
                    this.ProgressBar.Step();
                }
            }
        }

        /// <summary>
        /// Entry point for the protected update procedure.
        /// </summary>
        public void Perform()
        {
            // Validation throws before any task runs, so a failed check leaves the database
            // untouched.
            this.Validate();
            this.InitializeLogByDefaultIfNull();

            // Structure first: the content task fills fields that the structure task may have just
            // added.
            this.UpdateDatabaseStructure();
            this.OnDatabaseStructureUpdated();

            this.UpdateDatabaseContent();

            // Nothing can be done to repair metadata if any entry has critical error.
            if (this.Log.All(e => e.Type != EventType.Critical))
            {
                // The version is raised only when no task failed, so a failed project is offered
                // for update again.
                this.UpdateProjectVersion();
            }
        }

        /// <summary>
        /// Checks whether the data required for update is present.
        /// </summary>
        protected virtual void Validate()
        {
            if (this.TemplateDataset == null)
            {
                throw new InvalidOperationException("Template is not specified");
            }

            if (this.RepositoryLayout == null)
            {
                throw new InvalidOperationException("RepositoryLayout is not specified");
            }

            if (this.ProjectContext == null)
            {
                throw new InvalidOperationException("ProjectContext is not specified");
            }

            this.ValidateAnnotationFeatureClasses();
        }

        private void ValidateAnnotationFeatureClasses()
        {
            var aoInitialize = new AoInitializeClass();

            // Check annotation that connected to annotation feature classes via basic advanced license. 
            var licenseProductCode = aoInitialize.InitializedProduct();
            CommonUtils.ReleaseComObject(aoInitialize);

            // The annotation check only matters under a Basic license; other licenses skip it.
            if (licenseProductCode != esriLicenseProductCode.esriLicenseProductCodeBasic)
            {
                return;
            }

            var datasets = this.WorkspaceName.Workspace.get_Datasets(esriDatasetType.esriDTAny);

            IDictionary<string, IDataset> datasetByName = new Dictionary<string, IDataset>();
            IDataset dataset;
            while ((dataset = datasets.Next()) != null)
            {
                // Add throws on a duplicate dataset name.
                datasetByName.Add(dataset.Name, dataset);
            }

            foreach (var currentDataset in datasetByName.Values)
            {
                var objClass = currentDataset as IObjectClass;
                if (objClass != null)
                {
                    var enumRelClass = objClass.RelationshipClasses[esriRelRole.esriRelRoleOrigin];
                    var relClass = enumRelClass.Next();
                    while (relClass != null)
                    {
                        var destObjClass = relClass.DestinationClass as IFeatureClass;
                        if (destObjClass != null && destObjClass.FeatureType == esriFeatureType.esriFTAnnotation)
                        {
                            // Any origin relationship to an annotation feature class stops the
                            // whole update before any change.
                            throw new InvalidOperationException(string.Format(Resources.CANNOT_UPDATE_PROJECT_WITH_LINKED_ANNOTATION_USING_BASIC, currentDataset.Name, Environment.NewLine));
                        }

                        relClass = enumRelClass.Next();
                    }
                }
            } 
        }

        /// <summary>
        /// Updates the structure of the project according to the template.
        /// </summary>
        protected virtual void UpdateDatabaseStructure()
        {
            // Runs before datasets are completed, as the first structural step.
            if (this.m_useMapProjectionAsDistanceProjectionTask.IsIncluded)
            {
                this.PerformTask(this.m_useMapProjectionAsDistanceProjectionTask);
            }

            this.CompleteDatasets();
        }

        /// <summary>
        /// Adds missing datasets and converts the tables to ones required by application.
        /// </summary>
        protected virtual void CompleteDatasets()
        {
            if (this.m_missingDatasetsAndFieldsTask.IsIncluded)
            {
                // Tasks get the template just before running, so a template replaced after
                // construction is still used.
                this.m_missingDatasetsAndFieldsTask.TemplateDataset = this.TemplateDataset;
                this.m_missingDatasetsAndFieldsTask.ProjectContext = this.ProjectContext;
                this.PerformTask(this.m_missingDatasetsAndFieldsTask);
            }

            if (this.m_changeTabularCoordinateSystemTask.IsIncluded)
            {
                this.m_changeTabularCoordinateSystemTask.TemplateDataset = this.TemplateDataset;
                this.PerformTask(this.m_changeTabularCoordinateSystemTask);
            }
        }

        protected virtual void OnDatabaseStructureUpdated()
        {
            this.UpdateAttributeIndices();
            this.ReplaceMapDocument();
        }

        private void UpdateAttributeIndices()
        {
            if (this.m_recreateAttributeIndicesTask.IsIncluded)
            {
                this.PerformTask(this.m_recreateAttributeIndicesTask);
            }
        }

        private void ReplaceMapDocument()
        {
            if (this.m_replaceMapTask.IsIncluded)
            {
                this.m_replaceMapTask.TemplateDataset = this.TemplateDataset;
                this.PerformTask(this.m_replaceMapTask);
            }
        }

        /// <summary>
        /// Updates the records in project attribute tables to match theirs fields.
        /// </summary>
        protected virtual void UpdateDatabaseContent()
        {
            if (this.m_missingDatasetsAndFieldsTask.IsIncluded)
            {
                // The content task reuses defaults collected by the structure task, which only
                // exist when it was included.
                this.m_synchronizeFieldDataWithFieldFormatTask.DefaultsForNewFields = this.m_missingDatasetsAndFieldsTask.DefaultsForNewFields;
                this.m_synchronizeFieldDataWithFieldFormatTask.TemplateDataset = this.TemplateDataset;
                this.PerformTask(this.m_synchronizeFieldDataWithFieldFormatTask);
            }
        }

        /// <summary>
        /// Updates the project structure to the actual one on extension.
        /// </summary>
        private void UpdateProjectVersion()
        {
            // Metadata is updated only together with the datasets task, so skipping that task
            // leaves the project version unchanged.
            if (this.m_missingDatasetsAndFieldsTask.IsIncluded)
            {
                this.m_updateProjectMetadataTask.ProjectContext = this.ProjectContext;
                this.PerformTask(this.m_updateProjectMetadataTask);
            }
        }

        /// <summary>
        /// Calculates the maximal maximum that can be shown on the progress bar.
        /// </summary>
        /// <returns>Maximal position of progress bar.</returns>
        protected virtual int GetMaxProgressPosition()
        {
            // One step per included public task plus every private task, matching one
            // StepProgressBar call per PerformTask.
            return this.UpdateTasks.Count(task => task.IsIncluded) + this.PrivateUpdateTasks.Count;
        }

        protected void PerformTask(IUpdateTask task)
        {
            // All tasks write into the updator's log so one report covers the whole run.
            task.Log = this.Log;

            try
            {
                task.Perform(this.WorkspaceName);
            }
            catch (Exception ex)
            {
                var message = CascadeCollectMessages(ex);
                this.Log.AddEntry(task.TaskName, message, EventType.Critical);
            }
            finally
            {
                // Stepped on success and on failure, keeping the progress in line with the number
                // of tasks performed.
                this.StepProgressBar();
            }
        }

        private static string CascadeCollectMessages(Exception ex)
        {
            if (ex == null)
            {
                throw new ArgumentNullException("ex");
            }

            // Joins the message chain outer to inner, one per line; for example "Save failed" over
            // "Lock held" gives two lines.
            return ex.Message + (ex.InnerException != null ? Environment.NewLine + CascadeCollectMessages(ex.InnerException) : string.Empty);
        }
    }
}
