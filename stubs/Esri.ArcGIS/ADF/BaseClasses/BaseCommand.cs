// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.BaseClasses (BaseCommand).
using System.Drawing;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.ADF.BaseClasses
{
    /// <summary>The base of a command: caption, category, bitmap and state kept in fields a subclass sets.</summary>
    public abstract class BaseCommand : ICommand
    {
        protected Bitmap m_bitmap;
        protected string m_caption;
        protected string m_category;
        protected bool m_checked;
        protected bool m_enabled = true;
        protected string m_helpFile;
        protected int m_helpID;
        protected string m_message;
        protected string m_name;
        protected string m_toolTip;

        protected BaseCommand()
        {
        }

        protected BaseCommand(Bitmap bitmap, string caption, string category, int helpContextId, string helpFile, string message, string name, string toolTip)
        {
            m_bitmap = bitmap;
            m_caption = caption;
            m_category = category;
            m_helpID = helpContextId;
            m_helpFile = helpFile;
            m_message = message;
            m_name = name;
            m_toolTip = toolTip;
        }

        public virtual int Bitmap => m_bitmap == null ? 0 : m_bitmap.GetHbitmap().ToInt32();
        public virtual string Caption => m_caption;
        public virtual string Category => m_category;
        public virtual bool Checked => m_checked;
        public virtual bool Enabled => m_enabled;
        public virtual int HelpContextID => m_helpID;
        public virtual string HelpFile => m_helpFile;
        public virtual string Message => m_message;
        public virtual string Name => m_name;
        public virtual string Tooltip => m_toolTip;

        public virtual void OnClick()
        {
        }

        public abstract void OnCreate(object hook);

        protected void UpdateBitmap(Bitmap bitmap)
        {
            m_bitmap = bitmap;
        }
    }
}
