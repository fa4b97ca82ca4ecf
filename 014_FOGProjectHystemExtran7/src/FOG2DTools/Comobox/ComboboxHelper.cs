/*
 * Fills a WinForms combo box with those fields of a feature layer's class that have one given
 * type, showing each by alias and binding it by field name. A "default" entry whose value is null
 * can be appended.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ArcGisSystem;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.FOG2DTools.Comobox
{
    static class ComboboxHelper
    {
        public static void FillColumnComboForLayer(ComboBox combo, IFeatureLayer layer, esriFieldType fieldType, bool addNull, bool addRecommended = false)
        {
            IFeatureClass featureClass = layer.FeatureClass;
            List<ComboboxFieldItem> items = new List<ComboboxFieldItem>();
            for (int fieldIndex = 0; fieldIndex < featureClass.Fields.FieldCount; fieldIndex++)
            {
                IField field = featureClass.Fields.get_Field(fieldIndex);
                // Only exact type matches are kept; for example, asking for string fields leaves
                // out integer and double fields.
                if (field.Type == fieldType)
                {
                    ComboboxFieldItem fieldItem = new ComboboxFieldItem()
                    {
                        DisplayName = field.AliasName,
                        Value = field.Name
                    };
                    items.Add(fieldItem);
                }
            }
            // The null-valued entry goes after all matching fields, and choosing it gives a
            // SelectedValue of null.
            if (addNull)
            {
                ComboboxFieldItem nullItem = new ComboboxFieldItem()
                {
                    DisplayName = "default",
                    Value = null
                };
                items.Add(nullItem);
            }
            // DisplayMember and ValueMember name the ComboboxFieldItem properties, so the alias is
            // shown and the field name is returned.
            combo.DataSource = items;
            combo.DisplayMember = "DisplayName";
            combo.ValueMember = "Value";
        }
    }
}
