using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace Fog.LegacySupport.Updater
{
    internal partial class AttributeIndicesUpdater
    {
        /// <summary>
        /// Copies the definitions (name, fields, order, uniqueness) of the indexes the updater handles,
        /// so they can be added again after the originals are deleted.
        /// </summary>
        private List<IIndex> CopyHandlableIndices(ITable table)
        {
            var indices = table.Indexes;
            var copies = new List<IIndex>();
            for (int i = 0; i < indices.IndexCount; i++)
            {
                var index = indices.get_Index(i);
                if (!CanHandleIndex(index, table))
                {
                    continue;
                }

                IFieldsEdit fields = new FieldsClass();
                for (int f = 0; f < index.Fields.FieldCount; f++)
                {
                    fields.AddField(index.Fields.get_Field(f));
                }

                IIndexEdit copy = new IndexClass();
                copy.Name_2 = index.Name;
                copy.Fields_2 = fields;
                copy.IsAscending_2 = index.IsAscending;
                copy.IsUnique_2 = index.IsUnique;
                copies.Add((IIndex)copy);
            }

            return copies;
        }
    }
}
