/*
 * Reattaches fields in the project workspace to the domains planned for update. Perform opens the
 * template workspace and walks its datasets, skipping those that are not tables or have no
 * counterpart in the target. For each template field whose domain PlannedDomainChanges marks for
 * update, it finds the target field of the same name and assigns it the target domain of the same
 * name. Datasets that cannot be accessed only produce warnings, but any failure on a field becomes
 * a critical exception that ends the run. This is the counterpart to GetTargetDomain, which leaves
 * fields built from the template without such domains.
 */
using FOG.Common;
using FOG.Common.Properties;
using FOG.Project.ProjectManagement.Update.Abstract;
using System;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.ProjectManagement.Update.Subtasks.ChangeFieldType
{
    internal class DomainsReconnector
    {
        public DomainsReconnector(IFogProjectTemplateDataset templateDataset, IEventLog log, string taskName)
        {
            if (templateDataset == null)
            {
                throw new ArgumentNullException("templateDataset");
            }
            if (log == null)
            {
                throw new ArgumentNullException("log");
            }
            if (taskName == null)
            {
                throw new ArgumentNullException("taskName");
            }

            TemplateDataset = templateDataset;
            Log = log;
            TaskName = taskName;
        }

        private IFogProjectTemplateDataset TemplateDataset { get; }
        public IEventLog Log { get; set; }
        public string TaskName { get; set; }

        public void Perform(IFogProjectWorkspaceName workspaceName, PlannedDomainChanges plannedDomainChanges)
        {
            if (workspaceName == null)
            {
                throw new ArgumentNullException("workspaceName");
            }
            if (plannedDomainChanges == null)
            {
                throw new ArgumentNullException("plannedDomainChanges");
            }

            // One provider, reading domains from the target workspace, serves every table in the
            // run.
            var domainProvider = new DomainsProvider(plannedDomainChanges, (IWorkspaceDomains2)workspaceName.Workspace);

            var templateWorkspace = TemplateDataset.OpenTemplateWorkspace(workspaceName.GetTemplateName());
            using (var datasetIterator = new SafeDatasetIterator())
            {
                datasetIterator.Initalize(templateWorkspace, esriDatasetType.esriDTAny);
                foreach (var templateDataset in datasetIterator)
                {
                    try
                    {
                        // Only tables carry a field collection to walk; other dataset types are
                        // skipped without any log entry.
                        if (!CanPerformFieldTypeChangeFor(templateDataset))
                        {
                            continue;
                        }

                        var targetDataset = workspaceName.FindCorrespondentTargetDataset(templateDataset);
                        if (targetDataset == null)
                        {
                            continue;
                        }

                        ConnectFieldsToDomains(templateDataset, targetDataset, domainProvider);
                    }
                    catch (CantAccessDatasetException ex)
                    {
                        Log.AddEntry(TaskName, string.Format(Resources.CAN_T_ACCESS_DATASET_TEMPLATE, ex.DatasetName), EventType.Warning);
                    }
                }
            }
        }

        void ConnectFieldsToDomains(IDataset templateDataset, IDataset targetDataset, DomainsProvider domainProvider)
        {
            var templateTable = (ITable)templateDataset;
            var targetTable = (ITable)targetDataset;
            for (int i = 0; i < templateTable.Fields.FieldCount; i++)
            {
                var field = templateTable.Fields.get_Field(i);
                try
                {
                    // Fields with no domain, or with an unplanned one, are left alone. The domain
                    // is read from the template field, not the target field, so the decision
                    // follows the template.
                    if (!domainProvider.ShouldBeUpdated(field.Domain))
                    {
                        continue;
                    }

                    var targetFieldIndex = targetTable.FindField(field.Name);
                    var targetField = targetTable.Fields.get_Field(targetFieldIndex);

                    // The target domain is looked up by the template domain's name and must
                    // already exist in the target. Otherwise the lookup throws, and the field
                    // fails through the catch below.
                    ConnectFieldToDomain(targetTable, targetField, domainProvider.GetTargetDomainIncludingUpdating(field.Domain));
                }
                catch (Exception ex)
                {
                    throw new FogProjectUpdateCriticalException("Cannot create/update field " + field.Name + " of dataset " + templateDataset.Name, ex);
                }
            }
        }

        bool CanPerformFieldTypeChangeFor(IDataset dataset)
        {
            return dataset is ITable;
        }

        void ConnectFieldToDomain(ITable targetTable, IField targetField, IDomain targetDomain)
        {
            // A table that does not implement IClassSchemaEdit keeps its current domain, and no
            // log entry is written.
            if (targetTable is IClassSchemaEdit targetSchemaEdit)
            {
                targetSchemaEdit.AlterDomain(targetField.Name, targetDomain);
            }
        }
    }
}
