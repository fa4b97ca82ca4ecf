/*
 * Renderer property page for directed-line renderers: the user picks a direction field, an
 * inversion field and an arrow symbol. SetObjects takes the active view, renderer and feature
 * class from the host set, fills both combo boxes with numeric and string field names, and
 * preselects the renderer's current fields and a clone of its arrow. Any edit marks the page
 * dirty, and Apply then refreshes the view, writes the selections back to the renderer and clears
 * the flag. CreateCompatibleObject and QueryObject hand renderers to and from the host, and the
 * static COM functions add or remove the class in the renderer property page category.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.SystemUI;
using FOG.Interfaces;
using ESRI.ArcGIS.esriSystem;
using FOG.Common;
using FOG.Common.Properties;
using Fog.Extension.Impl;

namespace Fog.Extension.Customization.DirectionLine
{
    /// <summary>
    /// Summary description for FogDirectionLineRendererPropertyPage.
    /// </summary>  
    public abstract class FogDirectionLineRendererPropertyPage : BasePropertyPage, IRendererPropertyPage, IComEmbeddedPropertyPage
    {
        /// <summary>
        /// Each concrete page provides the class id of the renderer it edits.
        /// </summary>
        abstract public UID RendererClassID { get; }

        private readonly string m_description;
        private readonly string m_rendererPropertyPageType;

        /// <summary>
        /// Set by SetObjects, written by Apply and read by QueryObject; Deactivate leaves it in
        /// place.
        /// </summary>
        private IFOGDirectionLineRenderer m_featureRenderer;
        private IActiveView m_activeView;
        /// <summary>
        /// Holds the working copy of the arrow symbol edited through the button until Apply writes
        /// it to the renderer.
        /// </summary>
        private ArrowButtonManager m_arrowSymbolButton;

        #region Class Constructors Destructors
        protected FogDirectionLineRendererPropertyPage()
        {
            InitializeComponent();                      
            
            // A default arrow shows on the button until SetObjects replaces it with a clone of the
            // renderer's arrow.
            m_arrowSymbolButton = new ArrowButtonManager(btnArrow, this) { ArrowSymbol = new ArrowMarkerSymbolClass() };  

            m_pageTitle = Resources.FLOW_DIRECTION_RENDERER_PAGE_TITLE;
            m_description = "Indicates flow direction.";
            m_rendererPropertyPageType = "Arrowed line"; // must be displayed in ArcMap renderer's type combobox as a type of supported renderer

            this.BitmapName = "Fog.Extension.Customization.DirectionLine.FOGDirectionLineRendererPropertyPageBitmap.bmp";
            // Every field or arrow change sets the dirty flag, which Apply needs before it writes
            // anything.
            cmbDirectionField.SelectedIndexChanged  += SelectedFieldChanged;
            cmbInversionField.SelectedIndexChanged += SelectedFieldChanged;
            m_arrowSymbolButton.SymbolChanged += OnArrowSymbolChanged;
        }

        private void SelectedFieldChanged(object sender, EventArgs e)
        {
            this.SetPageDirty(true);
        }

        private void OnArrowSymbolChanged(object sender, EventArgs e)
        {
            this.SetPageDirty(true);
        }

        /// <summary>
        /// Applies if at least one object in the set is a layer, and a null or empty set never
        /// applies; the scan stops at the first layer.
        /// </summary>
        public override bool Applies(ISet objects)
        {
            if (objects == null || objects.Count == 0)
                return false;

            bool bApplies = false;
            objects.Reset();
            object obj;
            while ((obj = objects.Next()) != null)
            {
                if (obj is ILayer)
                {
                    bApplies = true;
                    break;
                }
            }

            return bApplies;
        }

        /// <summary>
        /// объекты, которые сюда могут передать: IFOGDirectionLineRenderer, IFeatureClass, IActiveView
        /// </summary>
        /// <param name="objects"></param>
        public override void SetObjects(ISet objects)
        {
            // An empty set returns early and keeps the state from the previous call.
            if (objects == null || objects.Count == 0)
                return;

            // The view is cleared on each call, but a renderer from an earlier call is kept if
            // this set has none.
            m_activeView = null;
            IFeatureClass Fclass = null;

            objects.Reset();
            object obj;
            // When the set holds several objects of one kind, the last one read wins.
            while ((obj = objects.Next()) != null)
            {
                if (obj is IActiveView)
                {
                    m_activeView = obj as IActiveView;
                    continue;
                }
                if (obj is IFOGDirectionLineRenderer)
                {
                    m_featureRenderer = (IFOGDirectionLineRenderer)obj;
                    continue;
                }
                if (obj is IFeatureClass)
                {
                    Fclass = obj as IFeatureClass;
                    continue;
                }
            }
            // Without a feature class the combo boxes stay empty and no current values are
            // selected.
            if (Fclass != null)
            {
                int maxWidth = 0;
                IFields FClsFields = Fclass.Fields;
                for (int i = 0; i < FClsFields.FieldCount; i++)
                {
                    IField F = FClsFields.Field[i];
                    // Only integer, small integer, double, single and string fields are listed,
                    // and each goes into both combo boxes.
                    if (F.Type == esriFieldType.esriFieldTypeInteger || F.Type == esriFieldType.esriFieldTypeString || F.Type == esriFieldType.esriFieldTypeDouble || F.Type == esriFieldType.esriFieldTypeSmallInteger || F.Type == esriFieldType.esriFieldTypeSingle)
                    {
                        string s = F.Name;
                        int width = TextRenderer.MeasureText(s, cmbDirectionField.Font).Width;
                        if (width > maxWidth)
                            maxWidth = width;
                        cmbDirectionField.Items.Add(s);
                        cmbInversionField.Items.Add(s);
                    }
                }
                // Both drop-downs get the widest name's width plus a scroll bar when the list is
                // longer than MaxDropDownItems; for example, a 220-pixel name with 12 items and 8
                // visible becomes 220 plus the system scroll bar width.
                if (maxWidth > cmbDirectionField.DropDownWidth)
                    cmbDirectionField.DropDownWidth = cmbInversionField.DropDownWidth = maxWidth + (cmbDirectionField.Items.Count > cmbDirectionField.MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0);

                if (m_featureRenderer != null)
                {
                    if (m_featureRenderer.DirectionField != null)
                    {
                        // FindField gives -1 for a missing name, and only an index above zero
                        // changes the selection.
                        int i1 = Fclass.FindField(m_featureRenderer.DirectionField);
                        if (i1 > 0)
                        {
                            string n = Fclass.Fields.Field[i1].Name;
                            cmbDirectionField.SelectedItem = n;
                        }

                    }
                    if (m_featureRenderer.InversionField != null)
                    {
                        int i1 = Fclass.FindField(m_featureRenderer.InversionField);
                        if (i1 > 0)
                        {
                            string n = Fclass.Fields.Field[i1].Name;
                            cmbInversionField.SelectedItem = n;
                        }
                    }
                    // A clone is used so that changes on the button do not affect the renderer
                    // before Apply; the renderer's DirectedSymbol must be set.
                    m_arrowSymbolButton.ArrowSymbol = (IMarkerSymbol) ((IClone) m_featureRenderer.DirectedSymbol.ArrowSymbol).Clone();
                   
                }
            }
        }

        public override void Deactivate()
        {
            // Only the view reference is dropped, so Apply after Deactivate skips the refresh.
            m_activeView = null;
        }

        public override void Apply()
        {
            // Nothing is written unless a field or arrow change marked the page dirty.
            if (m_dirtyFlag)
            {
                if (m_activeView != null)
                {
                    
                    // The map is redrawn and its contents marked changed before the renderer
                    // receives the new values.
                    m_activeView.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);
                    m_activeView.ContentsChanged();
                }

                if (m_featureRenderer != null)
                {
                    // An empty selection yields null, which clears the renderer's field.
                    m_featureRenderer.DirectionField = (string)cmbDirectionField.SelectedItem;
                    m_featureRenderer.InversionField = (string)cmbInversionField.SelectedItem;
                    m_featureRenderer.DirectedSymbol.ArrowSymbol = m_arrowSymbolButton.ArrowSymbol;
                }

                // Clearing the flag makes a second Apply without new edits do nothing.
                this.SetPageDirty(false);
            }
        }

        #endregion

        #region "Custom code"
        bool IRendererPropertyPage.CanEdit(IFeatureRenderer renderer)
        {
            // The host offers this page only for directed-line renderers.
            return (renderer is IFOGDirectionLineRenderer);
        }
        #endregion

        #region "IRendererPropertyPage"
        UID IRendererPropertyPage.ClassID
        {
            get
            {
                var objId = new UIDClass();
                // The page's class id is the runtime type's GUID in braced B format.
                objId.Value = GetType().GUID.ToString("B");
                return objId;
            }
        }

        string IRendererPropertyPage.Description
        {
            get { return m_description; }
        }

        string IRendererPropertyPage.Name
        {
            get { return m_pageTitle; }
        }

        int IRendererPropertyPage.PreviewImage
        {
            // The preview is the handle of the page bitmap named in the constructor.
            get { return this.Bitmap.Hbitmap; }
        }

        string IRendererPropertyPage.Type
        {
            get { return m_rendererPropertyPageType; }
        }
        #endregion

        public override object CreateCompatibleObject(object kind)
        {
            // A renderer passed in is reused as is; any other kind gets a new renderer from the
            // subclass.
            IFOGDirectionLineRenderer result = null;

            if (!(kind is IFOGDirectionLineRenderer))
            {
                result = CreateRenderer();
            }
            else 
                result = (IFOGDirectionLineRenderer)kind;
            return result;
        }
        /// <summary>
        /// Each concrete page creates its own renderer type here.
        /// </summary>
        abstract protected IFOGDirectionLineRenderer CreateRenderer();

        public override void QueryObject(object theObject)
        {
            IFOGDirectionLineRenderer lineRen = theObject as IFOGDirectionLineRenderer;
            // Nothing is copied unless the target is a directed-line renderer and SetObjects has
            // supplied one.
            if (lineRen != null && m_featureRenderer != null)
            {
                // Copies the base renderer and both field names from the page's renderer into the
                // given one; the arrow symbol is not copied here.
                lineRen.BaseRenderer = m_featureRenderer.BaseRenderer;
                lineRen.DirectionField = m_featureRenderer.DirectionField;
                lineRen.InversionField = m_featureRenderer.InversionField;
            }
        }

        #region IComEmbeddedPropertyPage Members

        object IComEmbeddedPropertyPage.CreateCompatibleObject(object kind)
        {
            return CreateCompatibleObject(kind);
        }

        void IComEmbeddedPropertyPage.QueryObject(object theObject)
        {
            QueryObject(theObject);
        }

        #endregion

        #region "COM Registration functions"
        [System.Runtime.InteropServices.ComRegisterFunction(), System.Runtime.InteropServices.ComVisible(false)]
        private static void RegisterFunction(Type registerType)
        {
            // Runs during COM registration of the assembly and adds the class to the renderer
            // property page category.
            ArcGISCategoryRegistration(registerType);                      
        }

        [System.Runtime.InteropServices.ComUnregisterFunction(), System.Runtime.InteropServices.ComVisible(false)]
        private static void UnregisterFunction(Type registerType)
        {
            ArcGISCategoryUnregistration(registerType);
        }

        private static void ArcGISCategoryRegistration(Type registerType)
        {
            // The doubled braces write literal braces around the default GUID text, for example
            // HKEY_CLASSES_ROOT\CLSID\{xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}.
            RendererPropertyPages.Register(String.Format(@"HKEY_CLASSES_ROOT\CLSID\{{{0}}}", registerType.GUID));
        }

        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            RendererPropertyPages.Unregister(String.Format(@"HKEY_CLASSES_ROOT\CLSID\{{{0}}}", registerType.GUID));
        }
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDirectionField = new System.Windows.Forms.Label();
            this.lblInversionField = new System.Windows.Forms.Label();
            this.cmbDirectionField = new System.Windows.Forms.ComboBox();
            this.cmbInversionField = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnArrow = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDirectionField
            // 
            this.lblDirectionField.AutoSize = true;
            this.lblDirectionField.Location = new System.Drawing.Point(15, 36);
            this.lblDirectionField.Name = "lblDirectionField";
            this.lblDirectionField.Size = new System.Drawing.Size(71, 13);
            this.lblDirectionField.TabIndex = 0;
            this.lblDirectionField.Text = "Direction field";
            this.toolTip1.SetToolTip(this.lblDirectionField, "Field containing direction information. Nagative or \'false\' means backward direct" +
        "ion and positive or \'true\' - forward. Zero means no direction.");
            // 
            // lblInversionField
            // 
            this.lblInversionField.AutoSize = true;
            this.lblInversionField.Location = new System.Drawing.Point(15, 83);
            this.lblInversionField.Name = "lblInversionField";
            this.lblInversionField.Size = new System.Drawing.Size(72, 13);
            this.lblInversionField.TabIndex = 2;
            this.lblInversionField.Text = "Inversion field";
            this.toolTip1.SetToolTip(this.lblInversionField, "Optional string or nummeric field containing if the geometry of the feature goes " +
        "in the correct (\'true\', positive) or in the inversed (\'false\', zero, negative) dir" +
        "ection");
            // 
            // cmbDirectionField
            // 
            this.cmbDirectionField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDirectionField.FormattingEnabled = true;
            this.cmbDirectionField.Location = new System.Drawing.Point(119, 32);
            this.cmbDirectionField.Name = "cmbDirectionField";
            this.cmbDirectionField.Size = new System.Drawing.Size(189, 21);
            this.cmbDirectionField.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cmbDirectionField, "Field containing direction information. Nagative or \'false\' means backward direct" +
        "ion and positive or \'true\' - forward. Zero means no direction.");
            // 
            // cmbInversionField
            // 
            this.cmbInversionField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInversionField.FormattingEnabled = true;
            this.cmbInversionField.Location = new System.Drawing.Point(119, 79);
            this.cmbInversionField.Name = "cmbInversionField";
            this.cmbInversionField.Size = new System.Drawing.Size(189, 21);
            this.cmbInversionField.TabIndex = 3;
            this.toolTip1.SetToolTip(this.cmbInversionField, "Optional string or nummeric field containing if the geometry of the feature goes " +
        "in the correct (\'true\', positive) or in the inversed (\'false\', zero, negative) dir" +
        "ection");
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "Description";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 128);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Arrow symbol";
            // 
            // btnArrow
            // 
            this.btnArrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnArrow.Location = new System.Drawing.Point(120, 121);
            this.btnArrow.Name = "btnArrow";
            this.btnArrow.Size = new System.Drawing.Size(71, 31);
            this.btnArrow.TabIndex = 5;
            this.btnArrow.UseVisualStyleBackColor = true;
            // 
            // FogDirectionLineRendererPropertyPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnArrow);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbInversionField);
            this.Controls.Add(this.cmbDirectionField);
            this.Controls.Add(this.lblInversionField);
            this.Controls.Add(this.lblDirectionField);
            this.Name = "FogDirectionLineRendererPropertyPage";
            this.Size = new System.Drawing.Size(341, 224);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The arrow button manager is disposed whether or not disposing is true, while designer
        /// components are disposed only when it is.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (m_arrowSymbolButton != null)
                m_arrowSymbolButton.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        #region "Controls"
        private Label lblDirectionField;
        private Label lblInversionField;
        private ComboBox cmbDirectionField;
        private ComboBox cmbInversionField;
        private IContainer components;
        private ToolTip toolTip1;
        private Label label1;
        private Button btnArrow;
        #endregion
    }
}
