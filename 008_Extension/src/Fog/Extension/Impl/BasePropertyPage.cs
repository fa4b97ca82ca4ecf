using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace Fog.Extension.Impl
{
    /// <summary>
    /// Abstract FOG property page: a user control that ArcMap shows as a page of its property sheets
    /// (title, bitmap, dirty state reported to the page site).
    /// </summary>
    public abstract class BasePropertyPage : UserControl, IComPropertyPage, IPropertyPageContext
    {
        /// <summary>
        /// Bitmap of the page with the handle ArcMap asks for.
        /// </summary>
        protected sealed class PageBitmap
        {
            private readonly Bitmap m_image;

            public PageBitmap(Bitmap image)
            {
                m_image = image;
            }

            /// <summary>
            /// Gets the GDI handle of the bitmap, 0 without bitmap.
            /// </summary>
            public int Hbitmap
            {
                get
                {
                    try
                    {
                        return m_image == null ? 0 : m_image.GetHbitmap().ToInt32();
                    }
                    catch (Exception)
                    {
                        return 0;
                    }
                }
            }
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        private IComPropertyPageSite m_pageSite;
        private string m_bitmapName;

        /// <summary>
        /// Title of the page.
        /// </summary>
        protected string m_pageTitle = string.Empty;

        /// <summary>
        /// Whether the page holds changes not applied yet.
        /// </summary>
        protected bool m_dirtyFlag;

        protected BasePropertyPage()
        {
            Bitmap = new PageBitmap(null);
        }

        /// <summary>
        /// Gets or sets the name of the manifest resource of the page bitmap (in the assembly of the derived class).
        /// </summary>
        public string BitmapName
        {
            get { return m_bitmapName; }
            set
            {
                m_bitmapName = value;
                Bitmap image = null;

                if (!string.IsNullOrEmpty(m_bitmapName))
                {
                    try
                    {
                        var stream = GetType().Assembly.GetManifestResourceStream(m_bitmapName);
                        if (stream != null)
                        {
                            image = new Bitmap(stream);
                            image.MakeTransparent(image.GetPixel(0, 0));
                        }
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteLine(exc.Message, string.Format("Invalid bitmap: '{0}'", m_bitmapName));
                    }
                }

                Bitmap = new PageBitmap(image);
            }
        }

        /// <summary>
        /// Gets the bitmap of the page.
        /// </summary>
        protected PageBitmap Bitmap { get; private set; }

        /// <summary>
        /// Marks the page as changed or unchanged and tells the page site, so it can enable its Apply button.
        /// </summary>
        protected void SetPageDirty(bool dirty)
        {
            m_dirtyFlag = dirty;

            if (dirty && m_pageSite != null)
            {
                m_pageSite.PageChanged();
            }
        }

        #region Page members for the derived pages

        /// <summary>
        /// Whether the page applies to the given objects.
        /// </summary>
        public virtual bool Applies(ISet objects)
        {
            return false;
        }

        /// <summary>
        /// Hands the objects the page edits.
        /// </summary>
        public virtual void SetObjects(ISet objects)
        {
        }

        /// <summary>
        /// Writes the changes of the page to its objects.
        /// </summary>
        public virtual void Apply()
        {
        }

        /// <summary>
        /// Drops the changes of the page.
        /// </summary>
        public virtual void Cancel()
        {
            m_dirtyFlag = false;
        }

        /// <summary>
        /// Called when the page is closed.
        /// </summary>
        public virtual void Deactivate()
        {
        }

        /// <summary>
        /// Gets an object the page can edit in place of the given one.
        /// </summary>
        public virtual object CreateCompatibleObject(object kind)
        {
            return kind;
        }

        /// <summary>
        /// Copies the settings of the given object into the object of the page.
        /// </summary>
        public virtual void QueryObject(object theObject)
        {
        }

        #endregion

        #region IComPropertyPage Members

        string IComPropertyPage.Title
        {
            get { return m_pageTitle; }
            set { m_pageTitle = value; }
        }

        int IComPropertyPage.Priority { get; set; }

        int IComPropertyPage.Height
        {
            get { return Height; }
        }

        int IComPropertyPage.Width
        {
            get { return Width; }
        }

        string IComPropertyPage.HelpFile
        {
            get { return string.Empty; }
        }

        int IComPropertyPage.get_HelpContextID(int controlID)
        {
            return 0;
        }

        bool IComPropertyPage.IsPageDirty
        {
            get { return m_dirtyFlag; }
        }

        IComPropertyPageSite IComPropertyPage.PageSite
        {
            set { m_pageSite = value; }
        }

        /// <summary>
        /// Puts the page into the window of the property sheet.
        /// </summary>
        int IComPropertyPage.Activate(int parentHWnd, ESRI.ArcGIS.Carto.tagRECT rect, bool bModal)
        {
            SetParent(Handle, new IntPtr(parentHWnd));
            Location = new Point(rect.left, rect.top);
            Show();
            return Handle.ToInt32();
        }

        void IComPropertyPage.Deactivate()
        {
            Deactivate();
        }

        bool IComPropertyPage.Applies(ISet objects)
        {
            return Applies(objects);
        }

        void IComPropertyPage.SetObjects(ISet objects)
        {
            SetObjects(objects);
        }

        void IComPropertyPage.Apply()
        {
            Apply();
        }

        void IComPropertyPage.Cancel()
        {
            Cancel();
        }

        void IComPropertyPage.Show()
        {
            Show();
        }

        void IComPropertyPage.Hide()
        {
            Hide();
        }

        #endregion

        #region IPropertyPageContext Members

        int IPropertyPageContext.Priority
        {
            get { return 0; }
        }

        bool IPropertyPageContext.Applies(object unkArray)
        {
            return Applies(unkArray as ISet);
        }

        void IPropertyPageContext.Cancel()
        {
            Cancel();
        }

        object IPropertyPageContext.CreateCompatibleObject(object kind)
        {
            return CreateCompatibleObject(kind);
        }

        void IPropertyPageContext.GetHelpFile(int controlID, out string helpFile, out int contextID)
        {
            helpFile = string.Empty;
            contextID = 0;
        }

        void IPropertyPageContext.QueryObject(object theObject)
        {
            QueryObject(theObject);
        }

        #endregion
    }
}
