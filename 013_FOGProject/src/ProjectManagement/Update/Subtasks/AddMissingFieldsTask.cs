/*
 * Brings each table of a project workspace up to its template's schema. DoPerform iterates every
 * dataset of the template workspace and skips those that are not tables or have no counterpart in
 * the project. For each template field it either adds the field to the target table, when the
 * field is editable and absent, or binds the template's domain to an existing target field that
 * has none. Domains are created in the target workspace when needed. Non-null defaults of added
 * fields are collected in DefaultsForNewFields for the caller.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Project.ProjectManagement.Update.Abstract;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public class AddMissingFieldsTask : ProjectUpdateSubTask
    {
        public AddMissingFieldsTask()
        {
            // Created here so DefaultsForNewFields is never null, even before the first run.
            DefaultsForNewFields = new List<InsertedFieldDefault>();
        }

        public IFogProjectTemplateDataset TemplateDataset { get; set; }
        public IList<InsertedFieldDefault> DefaultsForNewFields { get; private set; }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            // Cleared at the start so the list describes only the fields added by this run.
            DefaultsForNewFields.Clear();
            IWorkspace templateWorkspace = TemplateDataset.OpenTemplateWorkspace(workspaceName.GetTemplateName());
            using (var iterator = new SafeDatasetIterator())
            {
                iterator.Initalize(templateWorkspace, esriDatasetType.esriDTAny);
                foreach (IDataset templateDataset in iterator)
                {
                    // A dataset that cannot be opened is logged as a warning, and the loop moves
                    // on to the next template dataset.
                    try
                    {
                        if (CanPerformFieldCopyingFor(templateDataset))
                        {
                            IDataset targetDataset = FindTargetDataset(templateDataset, workspaceName.Workspace);
                            if (targetDataset != null)
                            {
                                CopyMissingFields(templateDataset, targetDataset);
                            }
                        }
                    }
                    catch (CantAccessDatasetException ex)
                    {
                        Log.AddEntry(TaskName,
                                     string.Format(Resources.CAN_T_ACCESS_DATASET_TEMPLATE, ex.DatasetName),
                                     EventType.Warning);
                    }
                }
                LogUnopenedDatasets(iterator); // must be called within "using" statement
            }
        }

        /// <summary>
        /// Any dataset implementing ITable qualifies; other dataset types, such as feature
        /// datasets, are skipped.
        /// </summary>
        bool CanPerformFieldCopyingFor(IDataset dataset) { return dataset is ITable; }
        
        void CopyMissingFields(IDataset templateDataset, IDataset targetDataset)
        {
            // An exception on one field stops the copying for the rest of this table and is logged
            // as critical; DoPerform then continues with the next dataset.
            try
            {
                var templateTable = (ITable) templateDataset;
                var targetTable = (ITable) targetDataset;

                for (int i = 0; i < templateTable.Fields.FieldCount; i++)
                {
                    IField templateField = templateTable.Fields.get_Field(i);
                   
                    CopyMissingField(templateField, targetTable);
                }
            }
            catch (System.Exception ex)
            {
                Log.AddEntry(TaskName, ex.Message, EventType.Critical);
            }
        }

        private void CopyMissingField(IField templateField, ITable targetTable)
        {
            var targetDataset = (IDataset) targetTable;
            // Only editable fields missing from the target are added. Every other case, including
            // a non-editable field that is missing, goes to the else branch, which returns early
            // when the field does not exist.
            if (templateField.Editable && targetTable.FindField(templateField.Name) < 0)
            {
                IDomain newTargetDomain = null;
                // Domains are handled only when the template field has one and the target
                // workspace supports domains.
                if (NeedToCheckDomainAvailability(templateField, targetDataset))
                {
                    newTargetDomain = CreateNewDomainIfRequired(targetDataset, templateField);
                }
                CopyFieldToTable(templateField, targetTable, newTargetDomain);
                // Called after the field has been added, so only fields that were actually added
                // have their default recorded.
                RequestDefaultValueSettingIfNecessary(targetDataset, templateField);
               
            }
            else
            {
                int fieldIndex = targetTable.FindField(templateField.Name);
                if (fieldIndex < 0)
                {
                    return;
                }
                IField targetField = targetTable.Fields.get_Field(fieldIndex);
                // An existing field gets the template's domain only when it has none; a different
                // domain already bound to it is left alone.
                if (NeedToUpdateDomainBindingToField(templateField, targetField))
                {
                    UpdateDomain(templateField, targetTable, targetField);
                }
            }
        }

        void RequestDefaultValueSettingIfNecessary(IDataset targetDataset, IField templateField)
        {
            var fieldDefault = new InsertedFieldDefault
                                   {
                                       Dataset = new DatasetConnection(targetDataset),
                                       FieldName = templateField.Name,
                                       DefaultValue = templateField.DefaultValue
                                   };
            // Null and DBNull defaults are dropped, so only fields with a real default value are
            // reported.
            if (fieldDefault.DefaultValue != null && !System.Convert.IsDBNull(fieldDefault.DefaultValue))
            {
                DefaultsForNewFields.Add(fieldDefault);
            }
        }

        /// <summary>
        /// Returns the clone it added when the workspace has no domain of that name, and null when
        /// one already exists. Cloning means the template's own domain object is not the one added
        /// to the target workspace.
        /// </summary>
        private static IDomain CreateNewDomainIfRequired(IDataset targetDataset, IField templateField)
        {
            var targetWorkspace = (IWorkspaceDomains) targetDataset.Workspace;
            if (targetWorkspace.get_DomainByName(templateField.Domain.Name) == null)
            {
                var newDomain = (IDomain) ((IClone) templateField.Domain).Clone();
                targetWorkspace.AddDomain(newDomain);
                return newDomain;
            }
            return null;
        }

        bool NeedToCheckDomainAvailability(IField templateField, IDataset targetDataset)
        {
            return templateField.Domain != null && (targetDataset.Workspace is IWorkspaceDomains);
        }

        bool NeedToUpdateDomainBindingToField(IField templateField, IField targetField)
        {
            return templateField.Domain != null && targetField.Domain == null;
        }

        void UpdateDomain(IField templateField, ITable targetTable, IField targetField)
        {
            // The domain is fetched by name from the target workspace, so only a domain already
            // present there can be bound; a missing one is logged as critical.
            var classSchema = (IClassSchemaEdit) targetTable;
            var dataset = (IDataset) targetTable;
            var workspaceDomains = (IWorkspaceDomains) dataset.Workspace;
            IDomain domain = workspaceDomains.get_DomainByName(templateField.Domain.Name);
            if (domain == null)
            {
                Log.AddEntry(TaskName,
                             string.Format(Resources.DOMAIN_IS_NOT_ACCESSIBLE_TEMPLATE, templateField.Domain.Name),
                             EventType.Critical);
            }
            try
            {
                classSchema.AlterDomain(targetField.Name, domain);
            }
            catch (System.Exception ex)
            {
                Log.AddEntry(TaskName,
                             string.Format(Resources.CAN_T_ASSIGN_DOMAIN_TO_FIELD_TEMPLATE, templateField.Domain.Name,
                                           dataset.Name, targetField.Name) + System.Environment.NewLine + ex.Message,
                             EventType.Critical);
            }
        }

        void CopyFieldToTable(IField templateField, ITable targetTable, IDomain newTargetDomain)
        {
            // The template field is cloned, so replacing the domain below changes only the copy
            // added to the target.
            var targetField = (IField) ((IClone) templateField).Clone();
            // When no new domain was created, either because the target already has one with that
            // name or because it does not support domains, a fresh clone of the template's domain
            // is attached. A field without a domain gets null.
            if (templateField.Domain != null && newTargetDomain == null)
            {
                newTargetDomain = (IDomain) ((IClone) templateField.Domain).Clone();
            }
            ((IFieldEdit) targetField).Domain = newTargetDomain;
            targetTable.AddField(targetField);
        }

        public override string TaskName
        {
            get
            {
                return Resources.ADD_MISSING_FIELDS_TASK_NAME;
            }
        }
    }
}
