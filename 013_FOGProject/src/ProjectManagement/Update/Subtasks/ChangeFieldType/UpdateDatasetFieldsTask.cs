/*
 * Brings a project workspace's fields and domains in line with its template in four ordered steps
 * that share one PlannedDomainChanges. Domain differences are collected first and the plan is
 * passed to each later step: fields are added or updated, then domains are updated, then field
 * references to domains are reconnected. Each helper gets the template dataset, the log and the
 * task name. The fields step's defaults for new fields are exposed after the run.
 */
using System.Collections.Generic;

namespace FOG.Project.ProjectManagement.Update.Subtasks.ChangeFieldType
{
    /// <summary>
    /// Add fields to project. Takes template which contains resulting data set structure.
    /// Insert only fields which are different between template and project.
    /// </summary>
    public class UpdateDatasetFieldsTask : ProjectUpdateSubTask
    {
        public IFogProjectTemplateDataset TemplateDataset { get; set; }

        /// <summary>
        /// Holds the fields updater's defaults once DoPerform has run, and is null before that.
        /// </summary>
        public IList<InsertedFieldDefault> DefaultsForNewFields { get; private set; }

        /// <summary>
        /// The order matters because each later step reads the plan built by the first.
        /// </summary>
        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            PlannedDomainChanges plannedDomainChanges = CollectDomainsToUpdate(workspaceName);
            AddOrUpdateFieldsIgnoringDomainsToUpdate(workspaceName, plannedDomainChanges);
            UpdateDomains(workspaceName, plannedDomainChanges);
            UpdateFieldReferencesToDomains(workspaceName, plannedDomainChanges);
        }

        private PlannedDomainChanges CollectDomainsToUpdate(IFogProjectWorkspaceName workspaceName)
        {
            PlannedDomainChangesFactory changesFactory = new PlannedDomainChangesFactory(TemplateDataset, Log, TaskName);
            return changesFactory.FindDomainsToChange(workspaceName);
        }

        private void AddOrUpdateFieldsIgnoringDomainsToUpdate(IFogProjectWorkspaceName workspaceName, PlannedDomainChanges plannedDomainChanges)
        {
            FieldsUpdater fieldsUpdater = new FieldsUpdater(TemplateDataset, Log, TaskName);
            fieldsUpdater.Perform(workspaceName, plannedDomainChanges);
            DefaultsForNewFields = fieldsUpdater.DefaultsForNewFields;
        }

        private void UpdateDomains(IFogProjectWorkspaceName workspaceName, PlannedDomainChanges plannedDomainChanges)
        {
            DomainUpdater domainUpdater = new DomainUpdater(TemplateDataset, Log, TaskName);
            domainUpdater.Perform(workspaceName, plannedDomainChanges);
        }

        private void UpdateFieldReferencesToDomains(IFogProjectWorkspaceName workspaceName, PlannedDomainChanges plannedDomainChanges)
        {
            DomainsReconnector domainReconnector = new DomainsReconnector(TemplateDataset, Log, TaskName);
            domainReconnector.Perform(workspaceName, plannedDomainChanges);

        }

        /// <summary>
        /// Localized task name, also passed to each helper as the source of its log entries.
        /// </summary>
        public override string TaskName
        {
            get { return Common.Properties.Resources.ADD_MISSING_FIELDS_TASK_NAME; }
        }
    }
}
