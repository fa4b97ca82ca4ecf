using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.Info
{
    /// <summary>
    /// What the info item tool does with a click or a dragged rectangle, on the given "Info"
    /// element.
    /// </summary>
    public class InfoObjectWorkflow
    {
        private readonly InfoObjectDataset m_dataset;

        public InfoObjectWorkflow(IFogElement infoElement)
        {
            m_dataset = new InfoObjectDataset(infoElement);
        }

        public void CreateNewItem(IPoint location, IWin32Window owner)
        {
            m_dataset.CreateNewItem(location, owner);
        }

        public void EditExistingItem(IEnvelope envelope, IWin32Window owner)
        {
            m_dataset.EditExistingItem(envelope, owner);
        }
    }
}
