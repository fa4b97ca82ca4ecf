using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.Common.Utilities;
using FOG.Project.ProjectManagement.Update.Abstract;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    /// <summary>
    ///     The base class for single update tasks.
    /// </summary>
    public abstract class ProjectUpdateSubTask : ProgressBarLoggingTask, IUpdateTask, IUpdateTaskImpl,
        INotifyPropertyChanged, INotifyPropertyChanging
    {
        #region State

        bool m_isIncluded;

        #endregion

        #region Public API

        /// <summary>
        ///     The name of the task.
        /// </summary>
        public abstract string TaskName { get; }

        /// <summary>
        ///     The function called in Perform, which performs the actual update for the task.
        /// </summary>
        /// <param name="workspaceName"></param>
        protected abstract void DoPerform(IFogProjectWorkspaceName workspaceName);

        #endregion

        #region Implementation of IUpdateTask

        /// <summary>
        ///     Init, perform and teardown the task, including error and success handling.
        /// </summary>
        /// <param name="workspaceName">The project workspace.</param>
        public void Perform(IFogProjectWorkspaceName workspaceName)
        {
            // A new executor is created on every call, so Executor always refers to the most
            // recent run.
            Executor = CreateExecutor();
            Executor.PerformTask(this, workspaceName);
        }

        /// <summary>
        ///     Default implementation returns the default TaskExecutor
        /// </summary>
        /// <returns></returns>
        protected virtual TaskExecutor CreateExecutor()
        {
            return new TaskExecutor();
        }

        /// <summary>
        /// The Executor that is being used to perform the task.
        /// </summary>
        protected TaskExecutor Executor { get; private set; }

        #endregion

        #region IUpdateTask Members

        /// <summary>
        ///     Whether or not this update task should be run.
        /// </summary>
        public bool IsIncluded
        {
            get => m_isIncluded;
            set
            {
                // Both change events and a setter delegate are passed in. The expression
                // identifies the property being changed.
                PropertyChangeSupportExtensions.SetPropertyValue(
                    PropertyChanged, PropertyChanging,
                    value, () => IsIncluded, newValue => m_isIncluded = newValue);
            }
        }

        #endregion

        /// <summary>
        ///     Searches for a dataset in the target workspace with the same name as the provided dataset.
        ///     If one is found, it is opened up and returned, if no dataset is found, null is returned.
        ///     If a corresponding dataset is found, but cannot be opened, a CantAccessDatasetException is thrown.
        /// </summary>
        /// <param name="templateDataset">The dataset whose name will be used.</param>
        /// <param name="targetWorkspace">The workspace to search in for a matching dataset name.</param>
        /// <returns>The dataset in the target workspace with the same name as the template dataset, or null.</returns>
        protected IDataset FindTargetDataset(IDataset templateDataset, IWorkspace targetWorkspace)
        {
            // A null result means no dataset of that name and type exists. It is returned without
            // the access check.
            IDataset result = FindTargetDatasetNoValidation(templateDataset, targetWorkspace);
            if (result == null)
            {
                return null;
            }

            // Make sure we are able to access the dataset.
            try
            {
                // Reading Name is the access check itself: a dataset that opened but cannot be
                // read throws here and is rethrown as CantAccessDatasetException under the
                // template's name. The local is never used.
                string name = result.Name;
            }
            catch (Exception e)
            {
                throw new CantAccessDatasetException(e)
                {
                    DatasetName = templateDataset.Name
                };
            }

            return result;
        }

        /// <summary>
        ///     Searches for a dataset in the target workspace with the same name as the provided dataset.
        ///     If one is found, it is opened up and returned, if no dataset is found, null is returned.
        ///     If a corresponding dataset is found, but cannot be opened, a CantAccessDatasetException is thrown.
        /// </summary>
        /// <param name="templateDataset">The dataset whose name will be used.</param>
        /// <param name="targetWorkspace">The workspace to search in for a matching dataset name.</param>
        /// <returns>The dataset in the target workspace with the same name as the template dataset, or null.</returns>
        IDataset FindTargetDatasetNoValidation(IDataset templateDataset, IWorkspace targetWorkspace)
        {
            // Checking the name first means a missing dataset yields null instead of an exception
            // from the open call. The lookup matches both the template's dataset type and its
            // name.
            if (!((IWorkspace2)targetWorkspace).get_NameExists(templateDataset.Type, templateDataset.Name))
            {
                return null;
            }

            try
            {
                IFeatureWorkspace featureWorkspace = (IFeatureWorkspace)targetWorkspace;
                // Only feature classes go through OpenFeatureClass. Every other dataset type,
                // whatever it is, is opened with OpenTable.
                if (templateDataset.Type == esriDatasetType.esriDTFeatureClass)
                {
                    return (IDataset)featureWorkspace.OpenFeatureClass(templateDataset.Name);
                }

                return (IDataset)featureWorkspace.OpenTable(templateDataset.Name);
            }
            catch (SEHException e)
            {
                throw new CantAccessDatasetException(e)
                {
                    DatasetName = templateDataset.Name
                };
            }
        }

        /// <summary>
        /// Raised when the Property is changing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised when the Property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Explicit implementation of IUpdateTaskImpl.Perform

        /// <summary>
        /// The explicit implementation exposes DoPerform through IUpdateTaskImpl while it stays
        /// protected on the class itself.
        /// </summary>
        void IUpdateTaskImpl.Perform(IFogProjectWorkspaceName workspaceName)
        {
            this.DoPerform(workspaceName);
        }

        #endregion

        #region Dataset Hashing

        protected void LogUnopenedDatasets(SafeDatasetIterator processedIterator)
        {
            // One warning is logged per dataset that could not be opened; nothing is logged if
            // none failed.
            foreach (string failedDatasetName in processedIterator.FailedDatasetNames)
            {
                Log.AddEntry(TaskName, string.Format(Resources.CAN_T_ACCESS_DATASET_TEMPLATE, failedDatasetName),
                    EventType.Warning);
            }
        }

        #endregion

        #region General purpose DB Helpers

        /// <summary>
        ///     Finds all the dataset in a workspace and stores them in a dictionary based on their dataset name.
        /// </summary>
        /// <param name="workspace">The workspace to iterate over.</param>
        /// <returns>The datasets keyed by their name.</returns>
        protected static IDictionary<string, IDataset> CollectExistingDatasetNames(IWorkspace workspace)
        {
            IEnumDataset tmp = workspace.get_Datasets(esriDatasetType.esriDTAny);
            IDictionary<string, IDataset> result = new Dictionary<string, IDataset>();
            IDataset dataset;
            while ((dataset = tmp.Next()) != null)
            {
                // Add throws if two datasets report the same name, so names must be unique across
                // all dataset types. An empty workspace yields an empty dictionary.
                result.Add(dataset.Name, dataset);
            }

            return result;
        }

        /// <summary>
        ///     Removes a field from the specified table.
        /// </summary>
        /// <param name="table">The table to delete from.</param>
        /// <param name="fieldIndex">The index of the field to delete.</param>
        protected void DeleteField(IClass table, int fieldIndex)
        {
            IField field = table.Fields.get_Field(fieldIndex);
            // Every index that includes the field is deleted before the field itself, so no index
            // is left referring to a removed field.
            for (int i = 0; i < table.Indexes.IndexCount; i++)
            {
                IIndex index = table.Indexes.get_Index(i);
                bool isRelated = false;
                for (int j = 0; j < index.Fields.FieldCount; j++)
                {
                    // The string == operator is an ordinal, case-sensitive comparison, so an index
                    // listing the field under different casing is not matched.
                    if (index.Fields.get_Field(j).Name == field.Name)
                    {
                        isRelated = true;
                        break;
                    }
                }

                if (isRelated)
                {
                    table.DeleteIndex(index);
                    i--;
                }
            }

            table.DeleteField(field);
            // The field's COM object is released only after DeleteField has used it.
            CommonUtils.ReleaseComObject(field);
        }

        #endregion

        #region Cant Access Dataset Helpers

        /// <summary>
        ///     Gets a validated field id for a specified featureClass + fieldName.
        /// </summary>
        /// <param name="featureClass">the featureClass to fetch the field index from</param>
        /// <param name="fieldName">the fieldName to fetch the field index for</param>
        /// <returns>a validated FieldIndex</returns>
        /// <exception cref="FogValidationException">Can't find the specified field for the featureClass</exception>
        protected int GetExpectedFieldId(IFeatureClass featureClass, string fieldName)
        {
            // The feature class is cast to ITable so both overloads share one lookup and one error
            // message.
            return GetExpectedFieldId((ITable)featureClass, fieldName);
        }

        /// <summary>
        ///     Gets a validated field id for a specified featureClass + fieldName.
        /// </summary>
        /// <param name="featureClass">the featureClass to fetch the field index from</param>
        /// <param name="fieldName">the fieldName to fetch the field index for</param>
        /// <returns>a validated FieldIndex</returns>
        /// <exception cref="FogValidationException">Can't find the specified field for the featureClass</exception>
        protected int GetExpectedFieldId(ITable featureClass, string fieldName)
        {
            // FindField returns a negative index when the field is absent. That case becomes a
            // FogValidationException naming both the field and the dataset, so callers can use the
            // result without checking it.
            int unit2WeightIndex = featureClass.FindField(fieldName);
            if (unit2WeightIndex < 0)
            {
                // This cast assumes the table also implements IDataset, which it needs to supply
                // the name.
                throw new FogValidationException(string.Format(Resources.CANT_FIND_FIELD, fieldName,
                    ((IDataset)featureClass).Name));
            }

            return unit2WeightIndex;
        }

        #endregion
    }
}
