// Stands in for the maker's library Evdania.Gui.Forms (class EvdaniaControlContainer).
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gui.Forms
{
    /// <summary>Panel of EvdaniaUserControls that all show and edit one data object.</summary>
    public class EvdaniaControlContainer : UserControl
    {
        public object DataObject { get; private set; }

        public void SetDataObject(object dataObject)
        {
            DataObject = dataObject;
            foreach (var control in Controls.OfType<EvdaniaUserControl>())
            {
                control.SetDataObject(dataObject);
            }
        }

        public void Apply()
        {
            foreach (var control in Controls.OfType<EvdaniaUserControl>())
            {
                control.Apply();
            }
        }
    }
}
