// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.BaseClasses (BaseTool).
using System.Windows.Forms;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.ADF.BaseClasses
{
    /// <summary>The base of a tool: a command that also takes the map's mouse and key events.</summary>
    public abstract class BaseTool : BaseCommand, ITool
    {
        protected Cursor m_cursor;
        protected bool m_deactivate = true;

        public virtual int Cursor => m_cursor == null ? 0 : m_cursor.Handle.ToInt32();

        public virtual bool Deactivate()
        {
            return m_deactivate;
        }

        public virtual bool OnContextMenu(int x, int y)
        {
            return false;
        }

        public virtual void OnDblClick()
        {
        }

        public virtual void OnKeyDown(int keyCode, int shift)
        {
        }

        public virtual void OnKeyUp(int keyCode, int shift)
        {
        }

        public virtual void OnMouseDown(int button, int shift, int x, int y)
        {
        }

        public virtual void OnMouseMove(int button, int shift, int x, int y)
        {
        }

        public virtual void OnMouseUp(int button, int shift, int x, int y)
        {
        }

        public virtual void Refresh(int hdc)
        {
        }
    }
}
