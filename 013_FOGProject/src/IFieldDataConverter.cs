using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project
{
    /// <summary>
    /// Finds the source field that fills a project field and converts its values by the rule of
    /// that source field.
    /// </summary>
    public interface IFieldDataConverter
    {
        ICollection<string> CorrespondingFields { get; }

        object ConvertFieldValue(object value, IField sourceField, IField targetField, bool tryToConvertValues);

        int GetAppropriateFieldIndex(IFields fields);

        int GetAppropriateFieldIndex(IList<string> fields);

        void AddField(string fieldName, object rule);

        void AddField(string fieldName);
    }
}
