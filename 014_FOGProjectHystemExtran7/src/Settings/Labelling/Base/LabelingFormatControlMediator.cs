/*
 * Fills a horizontal-alignment combo box with three caption and alignment pairs (center, left,
 * right). Binding by data source makes the box show the localized captions while its selected
 * value is the matching ArcGIS text alignment.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Settings.Labelling.Base
{
    internal class HorizontalAlignmentItem
    {
        public HorizontalAlignmentItem(string caption, esriTextHorizontalAlignment alignment)
        {
            Caption = caption;
            Alignment = alignment;
        }

        public esriTextHorizontalAlignment Alignment { get; private set; }
        public string Caption { get; private set; }
    }
    public class LabelingFormatControlMediator
    {
        public ComboBox HorizontalAlignmentCombobox { get; set; }

        public void InitializeControl()
        {
            // Nothing happens when no combo box has been assigned, so the property must be set
            // before InitializeControl is called.
            if (HorizontalAlignmentCombobox != null)
            {
                var suppliedItems = new List<HorizontalAlignmentItem>()
                {
                    new HorizontalAlignmentItem(Resources.TEXT_HORIZONTAL_ALIGN_CENTER, esriTextHorizontalAlignment.esriTHACenter),
                    new HorizontalAlignmentItem(Resources.TEXT_HORIZONTAL_ALIGN_LEFT, esriTextHorizontalAlignment.esriTHALeft),
                    new HorizontalAlignmentItem(Resources.TEXT_HORIZONTAL_ALIGN_RIGHT, esriTextHorizontalAlignment.esriTHARight)
                };
                HorizontalAlignmentCombobox.DataSource = suppliedItems;
                // DisplayMember and ValueMember name the HorizontalAlignmentItem properties as
                // strings, so renaming Caption or Alignment breaks the binding without any compile
                // error.
                HorizontalAlignmentCombobox.DisplayMember = "Caption";
                HorizontalAlignmentCombobox.ValueMember = "Alignment";
            }
        }
    }
}
