/*
 * Signals an inaccessible dataset. It carries the dataset name and can wrap the causing exception
 * under an empty message.
 */
using System;

namespace FOG.Project.ProjectManagement.Update.Abstract
{
    public class CantAccessDatasetException : Exception
    {
        public CantAccessDatasetException()
        { }

        public CantAccessDatasetException(Exception innerEx)
            : base(string.Empty, innerEx)
        { }

        public string DatasetName { get; set; }
    }
}
