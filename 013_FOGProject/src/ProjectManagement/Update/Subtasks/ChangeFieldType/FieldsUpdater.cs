/*
 * Makes each project table's fields match the template's, creating missing fields and updating
 * existing ones. Perform opens the template workspace and builds one DomainsProvider shared by a
 * NewFieldConstructor and an ExistingFieldUpdater. It then walks every template dataset that is a
 * table with a counterpart in the target. For each editable template field, a field absent from
 * the target is added as a clone, and a field already present is handed to ExistingFieldUpdater.
 * Non-null defaults of added fields are collected as InsertedFieldDefault requests and exposed
 * through DefaultsForNewFields once the walk finishes.
 */
using FOG.Common;
using FOG.Common.Properties;
using FOG.Project.ProjectManagement.Update.Abstract;
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.ProjectManagement.Update.Subtasks.ChangeFieldType
{
    internal class FieldsUpdater
    {
        NewFieldConstructor m_newFieldConstructor;
        ExistingFieldUpdater m_existingFieldUpdater;

        public FieldsUpdater(IFogProjectTemplateDataset templateDataset, IEventLog log, string taskName)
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
        private IEventLog Log { get; }
        private string TaskName { get; }

        /// <summary>
        /// Null until Perform finishes; each run replaces it with the list built by that run's
        /// constructor.
        /// </summary>
        public IList<InsertedFieldDefault> DefaultsForNewFields { get; private set; }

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

            var templateWorkspace = TemplateDataset.OpenTemplateWorkspace(workspaceName.GetTemplateName());

            var domainProvider = new DomainsProvider(plannedDomainChanges, (IWorkspaceDomains2)workspaceName.Workspace);

            // Both helpers are rebuilt on each Perform call, so they use the current workspace's
            // domains and start with an empty list of defaults.
            m_newFieldConstructor = new NewFieldConstructor(domainProvider);
            m_existingFieldUpdater = new ExistingFieldUpdater(domainProvider, Log, TaskName);

            using (var datasetIterator = new SafeDatasetIterator())
            {
                datasetIterator.Initalize(templateWorkspace, esriDatasetType.esriDTAny);
                foreach (var templateDataset in datasetIterator)
                {
                    try
                    {
                        if (!CanPerformFieldTypeChangeFor(templateDataset))
                        {
                            continue;
                        }

                        var targetDataset = workspaceName.FindCorrespondentTargetDataset(templateDataset);
                        if (targetDataset == null)
                        {
                            continue;
                        }

                        CreateOrUpdateFields(templateDataset, targetDataset);
                    }
                    catch (CantAccessDatasetException ex)
                    {
                        Log.AddEntry(TaskName, string.Format(Resources.CAN_T_ACCESS_DATASET_TEMPLATE, ex.DatasetName), EventType.Warning);
                    }
                }

                // Datasets the iterator could not open are reported here as warnings, after the
                // walk.
                LogUnopenedDatasets(datasetIterator);
            }

            DefaultsForNewFields = m_newFieldConstructor.DefaultsForNewFields;
        }

        bool CanPerformFieldTypeChangeFor(IDataset dataset)
        {
            return dataset is ITable;
        }

        void CreateOrUpdateFields(IDataset templateDataset, IDataset targetDataset)
        {
            var templateTable = (ITable)templateDataset;
            var targetTable = (ITable)targetDataset;
            for (int i = 0; i < templateTable.Fields.FieldCount; i++)
            {
                var field = templateTable.Fields.get_Field(i);
                try
                {
                    // Fields the template marks as not editable are neither added nor changed.
                    if (!field.Editable)
                    {
                        continue;
                    }

                    var targetFieldIndex = targetTable.FindField(field.Name);
                    if (targetFieldIndex < 0)
                    {
                        m_newFieldConstructor.CreateMissingField(targetTable, field);
                    }
                    else
                    {
                        m_existingFieldUpdater.MaybeUpdateOutdatedField(targetTable, field);
                    }
                }
                catch (Exception ex)
                {
                    throw new FogProjectUpdateCriticalException("Cannot create/update field " + field.Name + " of dataset " + templateDataset.Name, ex);
                }
            }
        }

        void LogUnopenedDatasets(SafeDatasetIterator processedIterator)
        {
            foreach (var name in processedIterator.FailedDatasetNames)
            {
                Log.AddEntry(TaskName, string.Format(Resources.CAN_T_ACCESS_DATASET_TEMPLATE, name), EventType.Warning);
            }
        }
    }

    /// <summary>
    /// Adds a template field that is missing from a target table and records its default value for
    /// the caller.
    /// </summary>
    internal sealed class NewFieldConstructor
    {
        readonly DomainsProvider m_domainsProvider;

        public IList<InsertedFieldDefault> DefaultsForNewFields { get; } = new List<InsertedFieldDefault>();

        public NewFieldConstructor(DomainsProvider domainsProvider)
        {
            m_domainsProvider = domainsProvider;
        }

        public void CreateMissingField(ITable targetTable, IField templateField)
        {
            IDomain templateDomain = templateField.Domain;
            // Gives null for a domain planned for update, so the new field is added without it. An
            // unplanned domain that is missing from the target throws.
            IDomain newTargetDomain = m_domainsProvider.GetTargetDomain(templateDomain);

            CopyFieldToTable(templateField, targetTable, newTargetDomain);
            RequestDefaultValueSettingIfNecessary((IDataset)targetTable, templateField);
        }

        static void CopyFieldToTable(IField templateField, ITable targetTable, IDomain newTargetDomain = null)
        {
            // The template field is cloned, so its domain can be swapped for the target's without
            // changing the template field object.
            var copyOfTemplateField = (IField)((IClone)templateField).Clone();
            ((IFieldEdit)copyOfTemplateField).Domain = newTargetDomain;

            using (new DatasetSchemaLock((IDataset)targetTable))
            {
                targetTable.AddField(copyOfTemplateField);
            }
        }

        /// <summary>
        /// Only non-null defaults are recorded. Each request pairs the target dataset with the
        /// field name and the template default.
        /// </summary>
        void RequestDefaultValueSettingIfNecessary(IDataset targetDataset, IField templateField)
        {
            var req = new InsertedFieldDefault()
            {
                Dataset = new DatasetConnection(targetDataset),
                FieldName = templateField.Name,
                DefaultValue = templateField.DefaultValue,
            };
            if (!CommonUtils.IsNull(req.DefaultValue))
            {
                DefaultsForNewFields.Add(req);
            }
        }
    }
}
