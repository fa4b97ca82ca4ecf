/*
 * Signals an inaccessible field. It carries the dataset and field names and can wrap the causing
 * exception under an empty message.
 */
using System;

namespace FOG.Project.ProjectManagement.Update.Abstract
{
    public class CantAccessFieldException : Exception
    {
        public CantAccessFieldException()
        { }

        public CantAccessFieldException(Exception innerEx)
            : base(string.Empty, innerEx)
        { }

        public string DatasetName { get; set; }
        public string FieldName { get; set; }
    }
}
