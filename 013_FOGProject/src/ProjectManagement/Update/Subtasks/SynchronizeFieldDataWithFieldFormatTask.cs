/*
 * Runs two child tasks in a fixed order. First the new fields are filled with the defaults from
 * DefaultsForNewFields, then string fields are expanded using TemplateDataset. Both properties are
 * handed to the children at perform time, so they must be set beforehand. A null default list
 * makes the first child return without editing.
 */
using System.Collections.Generic;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public class SynchronizeFieldDataWithFieldFormatTask : CompositeUpdateTask
    {
        public SynchronizeFieldDataWithFieldFormatTask()
        {
            IsIncluded = true;
        }

        public IList<InsertedFieldDefault> DefaultsForNewFields { get; set; }
        /// <summary>
        /// The child tasks are created once, and each run reassigns their inputs.
        /// </summary>
        private readonly InitializeInsertedFieldsWithDefaultsTask m_intializeFieldsWithDefaultsTask = new InitializeInsertedFieldsWithDefaultsTask();
        private readonly ExpandStringFieldTask m_expandStringFieldTask = new ExpandStringFieldTask();
        public IFogProjectTemplateDataset TemplateDataset { get; set; }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            m_intializeFieldsWithDefaultsTask.DefaultsToInsert = DefaultsForNewFields;
            PerformTask(m_intializeFieldsWithDefaultsTask, workspaceName);
            m_expandStringFieldTask.TemplateDataset = TemplateDataset;
            PerformTask(m_expandStringFieldTask, workspaceName);
        }

        public override string TaskName
        {
            get { return Resources.SYNCHRONIZE_FIELD_FORMAT_AND_DATA_TASK; }
        }
    }
}
