/*
 * Serves as the ArcMap property page tab for profile graphic elements, letting the user switch
 * their dataset and extent synchronization and convert them to plain graphics. The host first
 * calls Applies to decide whether to show the page, then SetObjects, which captures the element
 * and the active view and loads the check boxes from the element. Check box changes and a
 * replacing conversion set m_dirtyFlag, and Apply writes the check box state back to the element.
 * Apply also deletes the original element when the convert button ran with replacement. Both Apply
 * and the convert button depend on the fields that SetObjects filled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using FOG;
using FOG.Common;
using FOG.Common.Controls;
using FOG.GraphControls.Controls.Layout;
using FOG.Interfaces;
using FOG.Project;

using Fog.Extension.Impl;

using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Carto;

namespace Fog.Extension.Customization.LongitudinalProfile
{
    public abstract partial class ProfileElementPropertyPage : BasePropertyPage, ESRI.ArcGIS.Framework.IComEmbeddedPropertyPage, IProfileElementPropertyPage
    {
        /// <summary>
        /// Element being edited; SetObjects sets it and Deactivate clears it, and every method that
        /// uses it checks it for null first.
        /// </summary>
        private IProfileGraphicElement m_profileElement;

        /// <summary>
        /// View that holds the element; Apply refreshes it and casts it to IGraphicsContainer to
        /// delete the element, and the convert button draws into it. Deactivate does not clear it.
        /// </summary>
        private IActiveView m_activeView;

        protected ProfileElementPropertyPage()
        {
            // Creates the check boxes and button whose handlers and Checked values the rest of the
            // class uses.
            InitializeComponent();

            // Resource name of the tab bitmap, resolved by the base page.
            BitmapName = "Fog.Extension.Customization.LongitudinalProfile.ProfileElementPropertyPage.bmp";

            // Caption the host shows on the page tab.
            m_pageTitle = "Profile";
        }

        #region BasePropertyPage Members

        public override bool Applies(ESRI.ArcGIS.esriSystem.ISet objects)
        {
            // A null or empty set yields false, so the page is hidden for an empty selection.
            if (objects == null || objects.Count == 0 )
            {
                return false;
            }

            bool check = false;

            // Resets the set's cursor so the scan starts at the first item even if another page
            // has already iterated the same set.
            objects.Reset();

            object current;

            // Next returns null after the last item, which ends the loop.
            while ((current = objects.Next()) != null)
            {
                // One profile element anywhere in the set is enough for the page to apply; the
                // loop stops at the first match.
                if (current is IProfileGraphicElement)
                {
                    check = true;

                    break;
                }
            }

            return check;
        }

        public override void SetObjects(ESRI.ArcGIS.esriSystem.ISet objects)
        {
            // An empty set leaves the previously captured element, view and check boxes unchanged.
            if (objects == null || objects.Count == 0)
            {
                return;
            }

            // Only the element is reset; if the set has no IActiveView, the view from an earlier
            // call is kept.
            m_profileElement = null;

            objects.Reset();

            object current;

            while ((current = objects.Next()) != null)
            {
                if (current is IProfileGraphicElement)
                {
                    // If the set holds several profile elements, the last one found is the one
                    // edited.
                    m_profileElement = current as IProfileGraphicElement;
                }
                else if (current is IActiveView)
                {
                    m_activeView = current as IActiveView;
                }
            }

            if (m_profileElement != null)
            {
                // Only independent elements expose the synchronization flags, so other profile
                // elements get disabled check boxes.
                chkLinkToExtent.Enabled = m_profileElement is IIndependentProfileGraphicElement;
                chkLinkToData.Enabled = m_profileElement is IIndependentProfileGraphicElement;

                if (m_profileElement is IIndependentProfileGraphicElement)
                {
                    IIndependentProfileGraphicElement element = (IIndependentProfileGraphicElement)m_profileElement;

                    // Assigning these properties sets the check boxes, whose CheckedChanged
                    // handlers set m_dirtyFlag whenever the value actually changes.
                    SynchronizeByDataset = element.SynchronizeByDataset;
                    // Extent sync is only shown as on when dataset sync is also on; for example
                    // dataset false and extent true loads as both unchecked.
                    SynchronizeByExtent = element.SynchronizeByDataset && element.SynchronizeByExtent;
                }
                else
                {
                    // Non-independent elements show both boxes checked but disabled, so their
                    // state cannot be edited.
                    SynchronizeByDataset = true;
                    SynchronizeByExtent = true;
                }
            }
        }

        public override void Deactivate()
        {
            // Dropping the element makes a later Apply or convert click skip the element-specific
            // work until SetObjects runs again.
            m_profileElement = null;
        }

        public override void Apply()
        {
            // Nothing is written when neither a check box change nor a replacing conversion marked
            // the page dirty.
            if (!m_dirtyFlag)
            {
                return;
            }

            try
            {
                bool activeView = m_activeView != null;

                // Only independent elements carry the two flags and are candidates for deletion.
                bool independentElement = m_profileElement != null && m_profileElement is IIndependentProfileGraphicElement;

                if (activeView)
                {
                    // Redraws the graphics phase of the whole view; passing null for data and
                    // envelope means no single object or area limit.
                    m_activeView.PartialRefresh(esriViewDrawPhase.esriViewGraphics,
                                                 null,
                                                 null);

                    // ContentsChanged is called on the view after the refresh.
                    m_activeView.ContentsChanged();
                }

                if (independentElement)
                {
                    IIndependentProfileGraphicElement element = (IIndependentProfileGraphicElement)m_profileElement;

                    element.SynchronizeByDataset = SynchronizeByDataset;
                    // Writes the same dependency as SetObjects: extent sync is stored as true only
                    // when dataset sync is also true.
                    element.SynchronizeByExtent = SynchronizeByDataset && SynchronizeByExtent;
                }

                // ReplaceCurrentElement is only set by the convert button, so the original element
                // is removed just after a conversion that asked for replacement.
                if (ReplaceCurrentElement && activeView && independentElement)
                {
                    ((IGraphicsContainer)m_activeView).DeleteElement((IElement)m_profileElement);
                }

                // Clearing the flag and the dirty state stops a second Apply from deleting again;
                // if an exception occurs before this, both stay set.
                ReplaceCurrentElement = false;
                SetPageDirty(false);
            }
            catch (Exception exc)
            {
                // Errors are shown to the user rather than propagated to the property sheet.
                CommonUtils.ShowErrorMessage(this, exc.Message);
            }
        }

        public override void QueryObject(object theObject)
        {
            // The host passes an object; when it implements IClone and an element is held, its
            // state is overwritten with the edited element through Assign.
            ESRI.ArcGIS.esriSystem.IClone cloneElement = theObject as ESRI.ArcGIS.esriSystem.IClone;

            if (cloneElement != null && m_profileElement != null)
            {
                cloneElement.Assign((ESRI.ArcGIS.esriSystem.IClone)m_profileElement);
            }
        }

        #endregion

        #region IComEmbeddedPropertyPage Members

        /// <summary>
        /// Explicit COM interface members forward to the IPropertyPageContext implementation on the
        /// same object, so both interfaces share one implementation.
        /// </summary>
        object ESRI.ArcGIS.Framework.IComEmbeddedPropertyPage.CreateCompatibleObject(object kind)
        {
            return ((ESRI.ArcGIS.Framework.IPropertyPageContext)this).CreateCompatibleObject(kind);
        }

        void ESRI.ArcGIS.Framework.IComEmbeddedPropertyPage.QueryObject(object theObject)
        {
            ((ESRI.ArcGIS.Framework.IPropertyPageContext)this).QueryObject(theObject);
        }

        #endregion

        #region IProfileElementPropertyPage Members

        /// <summary>
        /// No backing field: the check box is the only storage, so reading or writing goes straight
        /// to the control.
        /// </summary>
        public bool SynchronizeByDataset
        {
            get
            {
                return chkLinkToData.Checked;
            }
            set
            {
                chkLinkToData.Checked = value;
            }
        }

        /// <summary>
        /// Like SynchronizeByDataset, stored only in its check box.
        /// </summary>
        public bool SynchronizeByExtent
        {
            get
            {
                return chkLinkToExtent.Checked;
            }
            set
            {
                chkLinkToExtent.Checked = value;
            }
        }

        #endregion

        /// <summary>
        /// Any toggle, including one made by SetObjects, makes the next Apply write the flags.
        /// </summary>
        private void chkLinkToData_CheckedChanged(object sender, EventArgs e)
        {
            m_dirtyFlag = true;
        }

        /// <summary>
        /// Same dirty marking for the extent check box.
        /// </summary>
        private void chkLinkToExtent_CheckedChanged(object sender, EventArgs e)
        {
            m_dirtyFlag = true;
        }

        private void btnConvertToGraphics_Click(object sender, EventArgs e)
        {
            // The button does nothing without a captured view and an element that supports
            // conversion.
            if (m_activeView != null &&
                    m_profileElement != null &&
                    m_profileElement is IConvertableToGraphics)
            {
                try
                {
                    IConvertableToGraphics element = (IConvertableToGraphics)m_profileElement;

                    // Remembered so Apply can delete the original element later.
                    ReplaceCurrentElement = chkReplaceCurrentElement.Checked;

                    // Both options come straight from the check boxes; grouping starts checked in
                    // the designer.
                    ConvertToGraphicsSettings settings = new ConvertToGraphicsSettings()
                    {
                        GroupGraphicsElements = chkGroupGraphics.Checked,
                        ReplaceCurrentElement = ReplaceCurrentElement
                    };

                    // The conversion receives the active view and the settings built above.
                    element.ConvertToGraphics(m_activeView, settings);

                    m_activeView.PartialRefresh(esriViewDrawPhase.esriViewGraphics,
                                                 null,
                                                 null);

                    // Only a replacing conversion dirties the page, so that Apply runs and removes
                    // the original; a plain conversion leaves the element alone.
                    if (ReplaceCurrentElement)
                    {
                        m_dirtyFlag = true;
                    }
                }
                catch (Exception exc)
                {
                    CommonUtils.ShowErrorMessage(this, exc.Message);
                }
            }
        }

        /// <summary>
        /// Set by the convert button and cleared by Apply; it links those two steps.
        /// </summary>
        private bool ReplaceCurrentElement { get; set; }

        #region COMRegistration

        /// <summary>
        /// Called by COM registration to add the page to the frame element property page category.
        /// </summary>
        [System.Runtime.InteropServices.ComRegisterFunction()]
        [System.Runtime.InteropServices.ComVisible(false)]
        private static void RegisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryRegistration(registerType);
        }

        /// <summary>
        /// Called on COM unregistration to remove the category entry.
        /// </summary>
        [System.Runtime.InteropServices.ComUnregisterFunction()]
        [System.Runtime.InteropServices.ComVisible(false)]
        private static void UnregisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryUnregistration(registerType);
        }

        #region ArcGIS Component Category Registrar generated code

        /// <summary>
        /// Required method for ArcGIS Component Category registration -
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private static void ArcGISCategoryRegistration(Type registerType)
        {
            // The doubled braces in the format string become literal braces, giving the class key
            // under HKEY_CLASSES_ROOT\CLSID with the GUID wrapped in braces.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);

            // Adds the class to the category that ArcMap reads for frame element property pages.
            FrameElementPropertyPages.Register(regKey);
        }

        /// <summary>
        /// Required method for ArcGIS Component Category unregistration -
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            // Builds the same key as registration so the matching entry is removed.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);

            FrameElementPropertyPages.Unregister(regKey);
        }

        #endregion
        #endregion
    }
}
