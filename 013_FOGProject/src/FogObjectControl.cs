/*
 * A WinForms user control that binds registered control strategies (data, find, select and an
 * optional delete button) either to one project object or, when no object is given, to a group of
 * objects edited together. Subclasses first call InitializeControlBindingToElement, then add
 * strategies, then call Init, and finally AfterInit; change events stay ignored until AfterInit,
 * so the initial filling of controls is not written back. In single-object mode each edit is
 * written to the object with validation and reverted if rejected. In group mode edits are raised
 * through OnChangeGroupValue, and incoming group values fill the controls and build per-field
 * context menus of statistics and per-OID values. Map selection and find buttons are routed
 * through selection and search processors, and their errors are shown as message boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.GUI.EsriStrategies;
using FOG.Project.Objects;
using FOG.Project.Objects.FromMap;
using FOG.Project.Objects.ObjectControl;
using FOG.Project.Objects.ObjectControl.Events;
using FOG.Project.Structure;

namespace FOG.Project
{
    /// <summary>
    /// GroupControl returns the control itself, so group-editing hosts can place this instance
    /// directly.
    /// </summary>
    public class FogObjectControl : UserControl, IFogObjectControl, IFogObjectControlImpl, IFogGroupObjectControl
    {
        /// <summary>
        /// Null means group editing; IsGroupEditing and IsSingleItemEditing depend only on this
        /// field.
        /// </summary>
        protected IFogObject m_object;
        /// <summary>
        /// Re-entrancy guard for applying group values: while it is set, OnValueApplied does not
        /// raise OnChangeGroupValue. This keeps values pushed in by SetGroupValue or
        /// ResetGroupValues from being echoed back as user edits.
        /// </summary>
        private bool m_updating;
        private IContainer components;

        /// <summary>
        /// Raised only in group mode, with the field name and the control's current value.
        /// </summary>
        public event ChangeGroupValueEventHandler OnChangeGroupValue;
        /// <summary>
        /// Carries a modifier delegate from UpdateGroupParameter to whatever host applies group
        /// parameters.
        /// </summary>
        public event EventHandler<ChangeParameterEventArgs> ParameterChangeRequested;

        #region Constructor and Dispose

        public FogObjectControl()
        {
            InitializeComponent();

            SetStyle(ControlStyles.ContainerControl, false);

            // The control starts in ignore mode and stays there until AfterInit calls
            // EndControlUpdateByObject.
            StartControlUpdateByObject();
            ControlHelpCode = FogHelpCodes.Unknown;
        }

        #endregion //Constructor and Dispose

        #region Structure Binding

        protected IFogObjectGroupFactory ObjectGroupFactory { get; private set; }

        /// <summary>
        /// Creates a simple map selection processor;
        /// can be overriden by complex one
        /// </summary>
        protected IFogObjectMapSelectionProcessor SelectionProcessor { get; set; }
        /// <summary>
        /// Created in Init and used by OnFindClicked; it is null before Init runs.
        /// </summary>
        IFogObjectMapSearchProcessor FlashFeatureProcessor { get; set; }

        /// <summary>
        /// Must run before any data strategy is added, because AddControlStrategy reads GroupName.
        /// It also sets Structure and AppContext, which Init and the select strategies use later.
        /// </summary>
        protected void InitializeControlBindingToElement(IFogObjectGroupFactory objectFactory, string groupName)
        {
            this.ObjectGroupFactory = objectFactory;
            Structure = objectFactory.Project.Structure;
            GroupName = groupName;

            this.AppContext = new FOG.Common.ApplicationContext(this.ObjectGroupFactory.Project.ConfigurationManager.Application);
        }

        protected IFogStructure Structure { get; private set; }


        /// <summary>
        /// Called from Init; it reads ObjectGroupFactory, so binding initialization must already
        /// have happened.
        /// </summary>
        protected virtual IFogObjectMapSelectionProcessor CreateMapSelectionProcessor()
        {
            return new FogObjectSimpleMapSelectionProcessor() { Structure = this.ObjectGroupFactory.Project.Structure };
        }

        protected FOG.Common.ApplicationContext AppContext { get; private set; }

        #endregion //Structure Binding

        #region Object Binding

        protected bool IsGroupEditing { get { return m_object == null; } }
        protected bool IsSingleItemEditing { get { return m_object != null; } }

        /// <summary>
        /// Strategies have to be added before Init, because SubscribeToEvents only hooks the
        /// strategies present at that moment.
        /// </summary>
        protected PropertyControlStrategyCollection m_controlStrategyCollection = new PropertyControlStrategyCollection();
        readonly PropertyControlEvents m_propertyControlEvents = new PropertyControlEvents();
        /// <summary>
        /// Kept in step with m_propertyControlEvents by StartControlUpdateByObject and
        /// EndControlUpdateByObject, and starts as true.
        /// </summary>
        protected bool m_ignoreChangeEvents = true;

        /// <summary>
        /// Data strategies are tagged with the group name as their target element, so binding must
        /// be initialized first or this throws.
        /// </summary>
        protected void AddControlStrategy(FogDataControlStrategy dataControl)
        {
            if (string.IsNullOrEmpty(GroupName))
            {
                throw new InvalidOperationException("GroupName is not specified");
            }

            dataControl.TargetElementName = GroupName;

            m_controlStrategyCollection.Add(dataControl);
        }

        protected void AddControlStrategy(FogFindControlStrategy findControl)
        {
            m_controlStrategyCollection.Add(findControl);
        }

        protected void AddControlStrategy(FogSelectControlStrategy selectControl)
        {
            m_controlStrategyCollection.Add(selectControl);
        }

        /// <summary>
        /// Properties with no matching data control are silently skipped.
        /// </summary>
        public void InitializePropertyControl(IObjectProperty property, IFogStructure structure)
        {
            string name = property.Name;

            FogDataControlStrategy control = m_controlStrategyCollection.TryGetDataControlByName(name);
            if (control != null)
            {
                control.Initialize(property, structure);
            }
        }

        /// <summary>
        /// Pair this with EndControlUpdateByObject inside try/finally, as
        /// OnObjectPropertiesExternallyUpdated does, so events are not left switched off.
        /// </summary>
        public void StartControlUpdateByObject()
        {
            m_propertyControlEvents.SetIgnoreAllChangeEvents();

            m_ignoreChangeEvents = true;
        }


        public void EndControlUpdateByObject()
        {
            m_propertyControlEvents.ListenToAllChangeEvents();

            m_ignoreChangeEvents = false;
        }

        public FogHelpCodes ControlHelpCode { get; protected set; }

        protected FogDataControlStrategy GetDataControl(string name)
        {
            return m_controlStrategyCollection.TryGetDataControlByName(name);
        }

        /// <summary>
        /// Returns null for names that have no data control, as well as the control's own value
        /// otherwise.
        /// </summary>
        public virtual object GetValue(string name)
        {
            FogDataControlStrategy dataControl = GetDataControl(name);
            if (dataControl == null)
            {
                return null;
            }

            return dataControl.GetValue();
        }

        /// <summary>
        /// Dereferences m_object, so it is usable only in single-item editing; the validation
        /// result returned by SetValue is discarded.
        /// </summary>
        protected void UpdateObjectValueByControl(string name)
        {
            m_object.SetValue(name, GetValue(name));
        }

        /// <summary>
        /// Validates control's value, and if value is not valid returns validation result
        /// with actual error for specified property
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public virtual IFogValidationResult ValidateValue(string sName, object value)
        {
            // The base implementation reports no error for any value.
            return null;
        }

        /// <summary>
        /// Applies this value to corresponding controls, bypassing control's change event
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public virtual void ApplyValueToControl(string name, object value)
        {
            // Unknown names do nothing. m_object is passed through and is null in group mode.
            FogDataControlStrategy dataControl = GetDataControl(name);
            dataControl?.SetValue(value, m_object);
        }

        /// <summary>
        /// This method works only for object editing, it doesn't work for group editing
        /// </summary>
        /// <param name="propertyNames"></param>
        protected void OnObjectPropertiesExternallyUpdated(params string[] propertyNames)
        {
            if (m_object == null)
            {
                throw new InvalidOperationException("This function requires object and can't work for group editing");
            }

            // Change events are suppressed so that pushing object values into controls does not
            // trigger writing them back to the object.
            StartControlUpdateByObject();

            try
            {
                foreach (string propertyName in propertyNames)
                {
                    ApplyValueToControl(propertyName, m_object.GetValue(propertyName));
                }
            }
            finally
            {
                EndControlUpdateByObject();
            }
        }

        public void SetLookupBindingToControl(string controlName, IFogElement tableElement, string lookupFieldName, string idFieldName)
        {
            FogDataControlStrategy dataControl = GetDataControl(controlName);
            dataControl?.SetLookupBindingToControl(tableElement, lookupFieldName, idFieldName);
        }

        /// <summary>
        /// Only checks the matching control and never unchecks the others; controls that are
        /// already checked are left alone.
        /// </summary>
        public void CheckSelectControlExternally(string groupName, string controlName)
        {
            foreach (FogSelectControlStrategy selectControlStrategy in m_controlStrategyCollection.SelectControls)
            {
                CheckBox control = selectControlStrategy.Control;

                if (selectControlStrategy.GroupName == groupName
                    && selectControlStrategy.Name == controlName
                    && !control.Checked)
                {
                    control.Checked = true;
                }
            }
        }

        /// <summary>
        /// Radio-like behaviour: the matching control ends up checked and every other select
        /// control unchecked. Strategies whose Control is null are skipped.
        /// </summary>
        public void CheckSelectControlExternallyWithDeactivationOfOthers(string groupName, string controlName)
        {
            foreach (FogSelectControlStrategy selectControlStrategy in m_controlStrategyCollection.SelectControls)
            {
                CheckBox control = selectControlStrategy.Control;
                if (control != null)
                {
                    if (selectControlStrategy.GroupName == groupName
                         && selectControlStrategy.Name == controlName)
                    {
                        if (!control.Checked)
                        {
                            control.Checked = true;
                        }
                    }
                    else
                    {
                        if (control.Checked)
                        {
                            control.Checked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Touches only controls that are currently checked.
        /// </summary>
        public void UncheckAllSelectControlsExternally()
        {
            foreach (FogSelectControlStrategy selectControlStrategy in m_controlStrategyCollection.SelectControls)
            {
                if (selectControlStrategy.Control.Checked)
                {
                    selectControlStrategy.Control.Checked = false;
                }
            }
        }

        void OnSelectionDoneInMap(object sender, SelectedEventArgs e)
        {
            OnMapSelected(e.Selection, e.Keys);
        }

        /// <summary>
        /// keys carry the group name at index 0 and the target field at index 1. Any exception,
        /// including the one thrown for missing keys, is shown as a message rather than propagated.
        /// </summary>
        void OnMapSelected(ESRI.ArcGIS.Geometry.IGeometry selection, string[] keys)
        {
            try
            {
                if (keys == null || keys.Length == 0)
                {
                    throw new InvalidOperationException("Invalid key from the tool");
                }

                // The processor receives the target object (null in group mode), the group and
                // this control, so it can push results back through the control.
                this.SelectionProcessor.Target = this.m_object;                
                this.SelectionProcessor.TargetGroup = this.ObjectGroupFactory.GetGroup(this.GroupName);
                this.SelectionProcessor.TargetControl = this;

                var selectionDef = new FogObjectMapSelectionDefinition()
                {
                    GroupName = keys[0],
                    TargetFieldName = keys[1],
                    Selection = selection
                };

                var result = this.SelectionProcessor.ProcessMapSelection(selectionDef);
                // The message box appears only when the processor's result asks for it.
                if (result != null && result.ShowMessage)
                {
                    CommonUtils.ShowInfoMessage(this, result.Message);
                }

            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        #endregion //Object Binding

        /// <summary>
        /// Replaces any existing context menu on the control; unknown names are ignored.
        /// </summary>
        public void AssignContextMenuToControl(string controlName, ContextMenu contextMenu)
        {
            FogDataControlStrategy dataControl = GetDataControl(controlName);
            if (dataControl != null)
            {
                dataControl.Control.ContextMenu = contextMenu;
            }
        }

        /// <summary>
        /// Brings control into the view by scrolling (and selecting propper tab, if used)
        /// </summary>
        /// <returns></returns>
        public bool FocusIntoView(bool originOnly)
        {
            // Assumes a fixed hosting chain: a FlowLayoutPanel inside a TabPage inside a
            // TabControl, whose grandparent is a FogObjectInfoTabDialog. Any other layout makes a
            // cast throw, and the method then returns false.
            if (Parent == null)
            {
                return false;
            }
            
            try
            {
                var panel = (FlowLayoutPanel)Parent;
                var tabPage = (TabPage)panel.Parent;
                var tabControl = (TabControl)tabPage.Parent;
                var infoTabDialog = (FogObjectInfoTabDialog)tabControl.Parent.Parent;

                // With originOnly set, nothing is focused unless the dialog reports this control's
                // object as its origin object.
                if (originOnly && !infoTabDialog.IsOriginObject(m_object))
                {
                    return false;
                }

                infoTabDialog.Focus();
                tabControl.SelectedTab = tabPage;

                panel.ScrollControlIntoView(this);

                return true;
            }
            catch
            {
                //never mind
                return false;
            }
        }

        /// <summary>
        /// Pass null to set up group editing. Order matters: the selection processor is created
        /// after ObjectGroupFactory is set, and subscription happens after all strategies are
        /// registered.
        /// </summary>
        protected void Init(IFogObject fogObject)
        {
            m_object = fogObject;

            SelectionProcessor = CreateMapSelectionProcessor();

            FlashFeatureProcessor = new FogObjectMapSearchProcessor()
            {
                Structure = this.Structure,
                Target = m_object
            };

            SubscribeToEvents();
        }

        /// <summary>
        /// Select tool strategies are disposed before base disposal, whatever the value of
        /// disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UnsubscribeFromEvents();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Data controls are hooked through m_propertyControlEvents, so the ignore switch applies
        /// to them. Find and delete buttons are hooked directly, so they react even while updates
        /// are suppressed.
        /// </summary>
        void SubscribeToEvents()
        {
            //data controls change events are handled via property control events strategy object
            m_propertyControlEvents.ControlChanged += OnDataChanged;
            m_propertyControlEvents.AdditionalEditorRequested += OnTableDataEdit;

            foreach (FogDataControlStrategy dataControlStrategy in m_controlStrategyCollection.DataControls)
            {
                m_propertyControlEvents.SubscribeControl(dataControlStrategy);
            }

            foreach (FogFindControlStrategy dataControlStrategy in m_controlStrategyCollection.FindControls)
            {
                dataControlStrategy.Control.Click += OnFindClicked;
            }

            foreach (FogSelectControlStrategy selControlStrategy in m_controlStrategyCollection.SelectControls)
            {
                // Selection handling is initialized with the application context before
                // SelectionToolStrategy is read on the next line.
                selControlStrategy.InitilizeSelectionHandling(this.AppContext);
                
                //subscribe to selection event
                selControlStrategy.SelectionToolStrategy.SelectionInMap += OnSelectionDoneInMap;
            }

            // Subscribe to delete event
            if (m_controlStrategyCollection.DeleteControl.Control != null)
            {
                // The delete button is optional; it is hooked only when its strategy holds a
                // control.
                m_controlStrategyCollection.DeleteControl.Control.Click += OnDeleted;
            }

        }

        /// <summary>
        /// Only the select tools are disposed; the other handlers are left attached.
        /// </summary>
        void UnsubscribeFromEvents()
        {
            foreach (FogSelectControlStrategy selControlStrategy in m_controlStrategyCollection.SelectControls)
            {
                //unsubscribe the event - just for sure
                selControlStrategy.SelectionToolStrategy.Dispose();
            }
        }

        /// <summary>
        /// Overrides should fill their controls first and then call the base method, so that change
        /// events are enabled last.
        /// </summary>
        public virtual void AfterInit()
        {
            EndControlUpdateByObject();
        }

        #region Internal communcation

        /// <summary>
        /// The sender is mapped back to its strategy by control reference; senders that are not
        /// registered data controls are ignored.
        /// </summary>
        protected void OnDataChanged(object sender, EventArgs e)
        {
            Control control = sender as Control;

            FogDataControlStrategy dataControl = FindDataControlByControl(control);
            if (dataControl == null)
            {
                return;
            }

            OnValueApplied(dataControl);
        }


        /// <summary>
        /// This method allows to change control value from outside,
        /// it doesn't work for control value change by user
        /// </summary>
        /// <param name="controlName"></param>
        /// <param name="controlValue"></param>
        public void SetValueExternally(string controlName, object controlValue)
        {
            // Takes the same path as a user edit after the value is applied, so object validation
            // or group raising still happens.
            var dataControl = GetDataControl(controlName);
            if (dataControl == null)
            {
                return;
            }

            ApplyValueToControl(controlName, controlValue);

            OnValueApplied(dataControl);
        }

        /// <summary>
        /// In single-item mode the value is always pushed to the object. In group mode nothing is
        /// raised while m_updating is set, because those changes come from incoming group values.
        /// </summary>
        private void OnValueApplied(FogDataControlStrategy dataControl)
        {
            //integrity check
            if (IsSingleItemEditing)
            {
                SetValueToObjectWithValidation(dataControl);
            }
            else if (!m_updating)
            {
                SetValueToGroupEditing(dataControl.Name, GetValue(dataControl.Name));
            }
        }

        /// <summary>
        /// Boolean properties may be stored in a non-bool form, so the object value is normalized
        /// before comparison. For example, a stored short -1 becomes true, matches a checked
        /// checkbox's true, and causes no write.
        /// </summary>
        void SetValueToObjectWithValidation(FogDataControlStrategy dataControl)
        {
            object objValue = m_object.GetValue(dataControl.Name);

            if (dataControl.DataType == FogObjectPropertyType.Boolean)
            {
                objValue = objValue != null
                    ? (object)Convert.ToBoolean(objValue)
                    : null;
            }

            var controlValue = GetValue(dataControl.Name);

            // A write happens only when the values differ. Null on both sides writes nothing,
            // while a non-null object value against a null control value does write.
            if (((objValue == null) && (controlValue != null))
                || 
                ((objValue != null) && !objValue.Equals(controlValue)))
            {
                //now, objValue != attrValue
                var valRes = this.m_object.SetValue(dataControl.Name, controlValue);
                // When the object rejects the value, the control is reset to the previous
                // (possibly normalized) object value.
                if (valRes != null && valRes.Validated == false)
                {
                    //revert the value in control
                    ApplyValueToControl(dataControl.Name, objValue);
                }
            }
        }

        /// <summary>
        /// Virtual hook for subclasses; the base implementation only raises OnChangeGroupValue.
        /// </summary>
        protected virtual void SetValueToGroupEditing(string field, object value)
        {
            RaiseOnChangeGroupValueEvent(field, value);
        }

        void RaiseOnChangeGroupValueEvent(string field, object value)
        {
            // The delegate is copied before invocation, and exceptions from handlers are shown as
            // messages instead of escaping into the control's event chain.
            var ev = OnChangeGroupValue;
            try
            {
                ev?.Invoke(field, value);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Has no effect when nothing is subscribed to ParameterChangeRequested.
        /// </summary>
        protected void UpdateGroupParameter(Action<IFogGroupEditedObjectParameters> modifier)
        {
            OnGroupEditedObjectParameterChangeRequested(modifier);
        }

        void OnGroupEditedObjectParameterChangeRequested(Action<IFogGroupEditedObjectParameters> modifier)
        {
            var evt = ParameterChangeRequested;
            try
            {
                evt?.Invoke(this, new ChangeParameterEventArgs() { Modifier = modifier });
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        #endregion //Internal communcation

        private FogDataControlStrategy FindDataControlByControl(Control control)
        {
            if (control == null)
            {
                return null;
            }

            // Matched by reference equality on the WinForms control.
            return m_controlStrategyCollection.DataControls.FirstOrDefault(dataControl => dataControl.Control == control);
        }

        protected void OnTableDataEdit(object sender, EventArgs e)
        {
            try
            {
                // Finds the table-field strategy whose lookup button raised the event, then opens
                // the lookup element's editor filtered by the current id and the control's
                // filtering value.
                FogDataControlStrategy dataControl =
                    m_controlStrategyCollection.DataControls.Where(
                        d => d.Control is FOGTableFieldControl && d.Lookup != null)
                                               .Where(d => d.Lookup.InvokingButton == sender)
                                               .FirstOrDefault();

                if (dataControl == null)
                {
                    throw new InvalidOperationException("Can't find data control corresponding to sender");
                }

                var editorFilter = new FogItemEditorFilter
                {
                    ElementName = dataControl.Lookup.ElementName,
                    Id = (string)GetValue(dataControl.Name),
                    FilteringFieldValue = ((FOGTableFieldControl)dataControl.Control).FilteringFieldValue
                };

                var senderButton = dataControl.Lookup.InvokingButton;
                
                this.ObjectGroupFactory.Project.Structure.Editors.ShowEditor(senderButton.FindForm(), editorFilter);
            }
            catch (Exception ex)
            {
                // The error is shown with the project's owner window rather than this control.
                CommonUtils.ShowUnknownErrorMessage(this.ObjectGroupFactory.Project.OwnerHWnd, ex);
            }
        }

        void OnFindClicked(object sender, EventArgs e)
        {
            var control = sender as Control;
            if (control == null)
            {
                return;
            }

            // The sender is expected to be a registered find button; this lookup sits outside the
            // try block.
            FogFindControlStrategy findControlStrategy = m_controlStrategyCollection.FindControls.First(c => c.Control == control);

            try
            {
                FlashFeatureProcessor.FlashItemInMap(findControlStrategy.GroupName, findControlStrategy.Name);
            }
            catch(FogValidationException ex)
            {
                // Validation exceptions show their own message, while any other exception is
                // reported as an unknown error.
                CommonUtils.ShowErrorMessage(this.ObjectGroupFactory.Project.OwnerHWnd, ex.Message);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this.ObjectGroupFactory.Project.OwnerHWnd, ex);
            }
        }

        protected void OnDeleted(object sender, EventArgs e)
        {
            // Has no effect in group mode, where there is no single object to delete.
            if (IsSingleItemEditing)
            {
                this.m_object.Group.DeleteObject(this.m_object);
            }
        }

        #region Group editing

        public string GroupName { get; private set; }

        /// <summary>
        /// Each data control is reset against the structure and then cleared to null. Exceptions
        /// are swallowed, and m_updating is still cleared afterwards because the catch absorbs
        /// everything.
        /// </summary>
        public void ResetGroupValues()
        {
            if (m_updating)
            {
                return;
            }

            m_updating = true;

            try
            {
                foreach (FogDataControlStrategy dataControl in m_controlStrategyCollection.DataControls)
                {
                    dataControl.ResetControl(this.ObjectGroupFactory.Project.Structure);
                    ApplyValueToControl(dataControl.Name, null);
                }
            }
            catch
            {
            }

            m_updating = false;
        }

        /// <summary>
        /// Always returns null here.
        /// </summary>
        public object GetGroupValue(string field)
        {
            return null;
        }

        /// <summary>
        /// One m_updating scope covers the whole batch, so the group change events are not raised
        /// per field. A nested call made while updating returns immediately.
        /// </summary>
        public void SetAllGroupValues(IFogGroupEditingValue[] values)
        {
            if (m_updating)
            {
                return;
            }

            m_updating = true;

            try
            {
                foreach (IFogGroupEditingValue value in values)
                {
                    SetGroupValue(value);
                }
            }
            finally
            {
                m_updating = false;
            }
        }

        public void UpdateSingleGroupValue(IFogGroupEditingValue value)
        {
            if (m_updating)
            {
                return;
            }

            m_updating = true;

            try
            {
                SetGroupValue(value);
            }
            finally
            {
                m_updating = false;
            }
        }

        /// <summary>
        /// Does not set m_updating itself, so callers outside SetAllGroupValues or
        /// UpdateSingleGroupValue get the echo through OnChangeGroupValue. The control shows the
        /// common value only when every object shares it; otherwise it shows null.
        /// </summary>
        public void SetGroupValue(IFogGroupEditingValue value)
        {
            ApplyValueToControl(value.FieldName, value.IsSameValueForAll ? (object)value.SameValueForAll : null);

            Control control = null;
            FogDataControlStrategy dataControl = m_controlStrategyCollection.TryGetDataControlByName(value.FieldName);
            if (dataControl != null)
            {
                control = dataControl.Control;
            }

            var contextMenu = new ContextMenu();

            // NaN marks a statistic that is not available, so only the available ones get menu
            // entries.
            if (!double.IsNaN(value.Average))
            {
                contextMenu.MenuItems.Add(CreateMenuItem(Resources.AVERAGE_VALUE, null, value.Average, value.FieldName));
            }

            if (!double.IsNaN(value.Min))
            {
                contextMenu.MenuItems.Add(CreateMenuItem(Resources.MINIMUM_VALUE, null, value.Min, value.FieldName));
            }

            if (!double.IsNaN(value.Max))
            {
                contextMenu.MenuItems.Add(CreateMenuItem(Resources.MAXIMUM_VALUE, null, value.Max, value.FieldName));
            }

            if (contextMenu.MenuItems.Count > 0)
            {
                contextMenu.MenuItems.Add("-");
            }

            // Display names let the menu show a domain or lookup label instead of the raw stored
            // value.
            IDictionary<object, string> valuesAndNames = null;
            if (control != null)
            {
                if (control is FOGDomainControl)
                {
                    valuesAndNames = ((FOGDomainControl)dataControl.Control).ValuesAndNames;
                }
                else if (control is FOGTableFieldControl)
                {
                    valuesAndNames = ((FOGTableFieldControl)dataControl.Control).ValuesAndNames;
                }
                else if (control is CheckBox)
                {
                    // Covers both short and bool storage, and treats both -1 and 1 as true.
                    valuesAndNames = new Dictionary<object, string>
                    {
                        { (short)0, Resources.FALSE_TEXT },
                        { (short)-1, Resources.TRUE_TEXT },
                        { (short)1, Resources.TRUE_TEXT },
                        { false, Resources.FALSE_TEXT },
                        { true, Resources.TRUE_TEXT }
                    };
                }
            }

            int count = 0;
            var allValuesItem = new MenuItem(Resources.ALL_VALUES);

            foreach (KeyValuePair<int, object> pair in value.Values)
            {
                count++;

                string faceValue = null;
                if (pair.Value != null && valuesAndNames != null)
                {
                    valuesAndNames.TryGetValue(pair.Value, out faceValue);
                }

                // Example with 150 values: values 1 to 9 go straight into the menu. At value 10 a
                // separator and the all-values submenu are added. The submenu receives values 1 to
                // 99 (count below 100), so values 100 to 150 are not listed. With 5 values the
                // submenu is built but never attached.
                if (count < 10)
                {
                    contextMenu.MenuItems.Add(CreateMenuItem("For OID " + pair.Key.ToString() + " value", faceValue, pair.Value, value.FieldName));
                }
                else if (count == 10)
                {
                    contextMenu.MenuItems.Add("-");
                    contextMenu.MenuItems.Add(allValuesItem);
                }

                if (count < 100)
                {
                    allValuesItem.MenuItems.Add(CreateMenuItem("For OID " + pair.Key.ToString() + " value", faceValue, pair.Value, value.FieldName));
                }
            }

            AssignContextMenuToControl(value.FieldName, contextMenu);
        }

        public Control GroupControl
        {
            get { return this; }
        }

        /// <summary>
        /// Builds the label from the face value if there is one, otherwise from the raw value. A
        /// double is rounded to 5 places, so 2.1234567 gives "= 2.12346", while NaN or null uses
        /// the null template and an empty string uses the empty-string template.
        /// </summary>
        private MenuItem CreateMenuItem(string text, string faceValue, object value, string field)
        {
            var menuItem = new MenuItem();

            if (faceValue != null)
            {
                text = text + " '" + faceValue + "'";
            }
            else if (value != null)
            {
                if (value is double)
                {
                    if (!double.IsNaN((double)value))
                    {
                        text = text + " = " + Math.Round((double)value, 5).ToString();
                    }
                    else
                    {
                        text = string.Format(Resources.IS_NULL_TEMPLATE, text);
                    }
                }
                else if (value is string)
                {
                    if (((string)value).Length > 0)
                    {
                        text = text + " = '" + (string)value + "'";
                    }
                    else
                    {
                        text = string.Format(Resources.IS_EMPTY_STRING_TEMPLATE, text);
                    }
                }
                else
                {
                    text = text + " = " + value.ToString();
                }
            }
            else
            {
                text = string.Format(Resources.IS_NULL_TEMPLATE, text);
            }

            menuItem.Text = text;
            // The tag keeps the field name and the raw value, not the label, so a click applies
            // the exact stored value.
            menuItem.Tag = new object[] { field, value };
            menuItem.Click += OnContextMenuClick;

            return menuItem;
        }

        /// <summary>
        /// Applies the tagged value to the control and then runs OnDataChanged as if the user had
        /// edited it. In group mode this raises OnChangeGroupValue unless m_updating is set, and
        /// disabled controls are left unchanged.
        /// </summary>
        private void OnContextMenuClick(object sender, EventArgs e)
        {
            try
            {
                var menuItem = (MenuItem)sender;
                if (menuItem.Tag == null)
                {
                    return;
                }

                var tag = (object[])menuItem.Tag;
                string field = (string)tag[0];
                object value = tag[1];

                FogDataControlStrategy dataControl = m_controlStrategyCollection.TryGetDataControlByName(field);
                if (field == null || dataControl == null || !dataControl.Control.Enabled)
                {
                    return;
                }

                ApplyValueToControl(field, value);
                OnDataChanged(dataControl.Control, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        #endregion //Group editing

        /// <summary>
        /// Designer-style setup that applies localized resources to the control itself.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FogObjectControl));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "FogObjectControl";
            this.ResumeLayout(false);
        }
    }
}
