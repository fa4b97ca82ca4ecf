/*
 * Binds one form control to a typed object property. Initialize configures the control from the
 * structure's metadata: a lookup table binding, a geodatabase domain, a text box maximum length or
 * a numeric precision. GetValue and SetValue move values between the control and the property,
 * switching on DataType and then on the control's concrete kind. ResetControl re-applies a domain,
 * a lookup binding or a custom fill. TargetElementName must be assigned before Initialize or
 * ResetControl is called, because both index the structure with it. Delegate-typed strategies do
 * not use the built-in control handling and rely only on the three custom callbacks.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using System;
using System.Windows.Forms;

namespace FOG.Project.Objects
{
    /// <summary>
    /// Name comes from the base class, and ResetControl uses it as the field name to look up in the
    /// target element.
    /// </summary>
    public class FogDataControlStrategy : FogNamedControlStrategy
    {
        /// <summary>
        /// Only the name, the type and the control are set here; TargetElementName, Lookup and the
        /// custom callbacks have to be assigned afterwards.
        /// </summary>
        public FogDataControlStrategy(string name, FogObjectPropertyType dataType, Control control)
            : base(name)
        {
            DataType = dataType;
            Control = control;
        }

        /// <summary>
        /// Selects the branch taken by GetValue, SetValue and ResetControl; Initialize does not
        /// read it and checks the DataType of the property passed to it instead.
        /// </summary>
        public FogObjectPropertyType DataType { get; set; }

        /// <summary>
        /// Each DataType recognizes only certain control kinds, and a control of any other kind is
        /// silently ignored by GetValue and SetValue.
        /// </summary>
        public Control Control { get; set; }

        /// <summary>
        /// Name of element in <see cref="IFogStructure"/>.
        /// This is also name of control that must be found in form for current element.
        /// </summary>
        public string TargetElementName { get; set; }

        /// <summary>
        /// Lookup table for control that has lookup.
        /// </summary>
        public FogControlLookupSource Lookup { get; set; }

        /// <summary>
        /// Get value from control by custom function.
        /// </summary>
        public Func<object> CustomGetValueFromControlFunction { get; set; }

        /// <summary>
        /// Assign some value to control by custom function.
        /// </summary>
        public Action<object> CustomAssignToControlAction { get; set; }

        /// <summary>
        /// Fill control by custom function.
        /// </summary>
        public Action CustomFillControlAction { get; set; }

        #region Interaction with Windows Forms controls and different lookups

        /// <summary>
        /// Runs once for a property. The lookup table takes priority over domain handling, while
        /// the max length and precision steps run independently of both.
        /// </summary>
        public void Initialize(IObjectProperty property, IFogStructure structure)
        {
            // Checked before any structure access so that a missing target name fails with a clear
            // message instead of a failed lookup.
            if (string.IsNullOrEmpty(TargetElementName))
            {
                throw new Exception("TargetElementName is not specified");
            }

            // Used for local-field domains, the text box length and the decimal places; the lookup
            // and external-domain branches use other elements.
            IFogElement targetElement = structure[TargetElementName];

            // Setup control
            if (property.LookupTable != null)
            {
                ILookupTableReference lookup = property.LookupTable;
                // The lookup table is resolved by its name in the same structure as the target
                // element.
                IFogElement lookupElement = structure[lookup.TableName];

                // If the lookup table is not in the structure, the control is left unbound and no
                // error is raised.
                if (lookupElement != null)
                {
                    // lookup field controls
                    SetLookupBindingToControl(lookupElement, lookup.LookupFieldName, lookup.IdFieldName);
                }
            }
            else if (property.DataType == FogObjectPropertyType.Domain)
            {
                // value lookup domain controls
                if (property.ValueSource is IExternalPropertyValueSource)
                {
                    var source = (IExternalPropertyValueSource)property.ValueSource;
                    // The domain comes from a field in another group of the structure, named by
                    // the value source; the element found here is used without a null check.
                    IFogElement sourceElement = structure[source.GroupName];
                    SetDomainToControl(sourceElement.Fields.FindESRIField(source.PropertyName).Domain);
                }
                else if (property.ValueSource is ILocalFieldValueSource)
                {
                    var source = (ILocalFieldValueSource)property.ValueSource;
                    // A local value source reads the domain from the target element's own field.
                    SetDomainToControl(targetElement.Fields.FindESRIField(source.FieldName).Domain);
                }
            }

            // set textbox maxlength
            if (property.DataType == FogObjectPropertyType.String &&
                Control is TextBox &&
                property.ValueSource is ILocalFieldValueSource)
            {
                var source = (ILocalFieldValueSource)property.ValueSource;
                var textBox = (TextBox)Control;
                // The text box accepts no more characters than the geodatabase field holds, so a
                // field of length 50 gives MaxLength 50.
                textBox.MaxLength = targetElement.Fields.FindESRIField(source.FieldName).Length;
            }

            // set decimal places
            if (property.DataType == FogObjectPropertyType.Double &&
                Control is FogNumericControl &&
                property.ValueSource is ILocalFieldValueSource)
            {
                var source = (ILocalFieldValueSource)property.ValueSource;
                var nunericControl = (FogNumericControl)Control;
                // A negative Precision means none was set on the control, so an explicit precision
                // is never overwritten.
                if (nunericControl.Precision < 0)
                {
                    // Reads the field through the structure's own field indexer rather than
                    // FindESRIField.
                    short decimalPlaces = targetElement.Fields[source.FieldName].DecimalPlaces;
                    // For example, Precision -1 and a field with 3 decimal places give Precision
                    // 3; a negative field value leaves Precision at -1.
                    if (decimalPlaces >= 0)
                    {
                        nunericControl.Precision = decimalPlaces;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the control kind does not match DataType, or for Delegate without a
        /// getter.
        /// </summary>
        public object GetValue()
        {
            Control c = Control;
            FogObjectPropertyType dataType = DataType;

            switch (dataType)
            {
                case FogObjectPropertyType.Boolean:
                    {
                        if (c is CheckBox)
                        {
                            return ((CheckBox)c).Checked;
                        }
                        else if (c is RadioButton)
                        {
                            return ((RadioButton)c).Checked;
                        }
                    }
                    break;
                case FogObjectPropertyType.Short:
                case FogObjectPropertyType.Integer:
                case FogObjectPropertyType.Float:
                case FogObjectPropertyType.Double:
                    {
                        // To avoid compiler warning of flow after return statement, I had to wrap these blocks into brackets
                        // this can be avoided but structure of the function will be ugly that way
                        if (c is FogNumericControl)
                        {
                            // The custom numeric control's Value is returned as it is, with no
                            // conversion to the property's type.
                            return ((FogNumericControl)c).Value;
                        }
                        if (c is NumericUpDown)
                        {
                            // The decimal is converted to the property's own type, so Integer returns
                            // an Int32, not the decimal the control holds.
                            decimal val = ((NumericUpDown)c).Value;
                            switch (dataType)
                            {
                                // Convert.ToInt16 rounds a decimal to the nearest even integer, so
                                // 2.5 gives 2, and it throws OverflowException for values beyond
                                // the Int16 range.
                                case FogObjectPropertyType.Short: return Convert.ToInt16(val);
                                case FogObjectPropertyType.Integer: return Convert.ToInt32(val);
                                case FogObjectPropertyType.Float: return Convert.ToSingle(val);
                                case FogObjectPropertyType.Double: return Convert.ToDouble(val);
                            }
                        }
                    }
                    break;
                case FogObjectPropertyType.String:
                    {
                        if (c is TextBox)
                        {
                            return c.Text;
                        }
                        else if (c is FOGTableFieldControl)
                        {
                            // The as cast turns any non-string selection into null, whereas the
                            // Field branch returns the selection uncast.
                            return ((FOGTableFieldControl)c).SelectedValue as string;
                        }
                    }
                    break;
                case FogObjectPropertyType.Date:
                    {
                        if (c is DateTimePicker)
                        {
                            return ((DateTimePicker)c).Value;
                        }
                    }
                    break;
                case FogObjectPropertyType.Domain:
                    {
                        if (c is FOGDomainControl)
                        {
                            return ((FOGDomainControl)c).SelectedDomainValue;
                        }
                    }
                    break;
                case FogObjectPropertyType.Field:
                    {
                        if (c is FOGTableFieldControl)
                        {
                            return ((FOGTableFieldControl)c).SelectedValue;
                        }
                    }
                    break;
                case FogObjectPropertyType.Delegate:
                    {
                        if (this.CustomGetValueFromControlFunction != null)
                        {
                            // Whatever the callback returns, including null, is passed straight
                            // back to the caller.
                            return CustomGetValueFromControlFunction();
                        }
                    }
                    break;
            }

            // Reached when the control kind does not match DataType or no getter is set, so
            // callers cannot tell that case apart from a real null value.
            return null;
        }

        /// <summary>
        /// A null sourceObject means no single source row; for Boolean properties that lets a CheckBox
        /// show Indeterminate.
        /// </summary>
        public void SetValue(object value, IFogObject sourceObject)
        {
            Control c = Control;
            FogObjectPropertyType dataType = DataType;

            // CommonUtils.IsNull is used for the single-row branches and the no-source Bit
            // branches alike.
            bool isValueNull = CommonUtils.IsNull(value);

            // Each branch writes to the control only if its kind matches; any other combination
            // leaves the control unchanged.
            switch (dataType)
            {
                case FogObjectPropertyType.Boolean:
                    {
                        if (c is CheckBox)
                        {
                            // set checkbox as Indeterminate for multiple records or if value is null
                            if (sourceObject != null)
                            {
                                ((CheckBox)c).Checked = isValueNull ? false : Convert.ToBoolean(value);
                            }
                            else
                            {
                                // With no source row, the value is read as a number, so 0 gives
                                // Unchecked and any non-zero value gives Checked; a non-numeric
                                // string makes Convert.ToInt16 throw FormatException.
                                if (!isValueNull)
                                {
                                    ((CheckBox)c).CheckState = Convert.ToInt16(value) == 0 ? CheckState.Unchecked : CheckState.Checked;
                                }
                                else
                                {
                                    ((CheckBox)c).CheckState = CheckState.Indeterminate;
                                }
                            }
                        }
                        else if (c is RadioButton)
                        {
                            // set radiobutton as Indeterminate for multiple records or if value is null
                            if (sourceObject != null)
                            {
                                ((RadioButton)c).Checked = isValueNull ? false : Convert.ToBoolean(value);
                            }
                            else
                            {
                                ((RadioButton)c).Checked = isValueNull || Convert.ToInt16(value) == 0 ? false : true;
                            }
                        }
                    }
                    break;
                case FogObjectPropertyType.Short:
                case FogObjectPropertyType.Integer:
                case FogObjectPropertyType.Float:
                case FogObjectPropertyType.Double:
                    {
                        // Null is not special-cased here, unlike the String and Date branches.
                        // NumericUpDown throws ArgumentOutOfRangeException for a value outside its
                        // Minimum and Maximum.
                        if (c is FogNumericControl)
                        {
                            ((FogNumericControl)c).Value = value;
                        }
                        else if (c is NumericUpDown)
                        {
                            ((NumericUpDown)c).Value = Convert.ToDecimal(value);
                        }
                    }
                    break;
                case FogObjectPropertyType.String:
                    {
                        if (c is TextBox)
                        {
                            // A null value shows as an empty box instead of stale text.
                            c.Text = isValueNull ? string.Empty : Convert.ToString(value);
                        }
                        // lookup tables manage own cycle of obtaining data handled by these controls
                        if (c is FOGTableFieldControl)
                        {
                            ((FOGTableFieldControl)c).SelectedValue = value;
                        }
                    }
                    break;
                case FogObjectPropertyType.Date:
                    {
                        // A null date shows as today's date, because a DateTimePicker cannot
                        // display an empty value.
                        if (c is DateTimePicker)
                        {
                            ((DateTimePicker)c).Value = isValueNull ? DateTime.Today : Convert.ToDateTime(value);
                        }
                    }
                    break;
                case FogObjectPropertyType.Domain:
                    {
                        if (c is FOGDomainControl)
                        {
                            ((FOGDomainControl)c).SelectedDomainValue = value;
                        }
                    }
                    break;
                case FogObjectPropertyType.Field:
                    {
                        if (c is FOGTableFieldControl)
                        {
                            ((FOGTableFieldControl)c).SelectedValue = value;
                        }
                    }
                    break;
                case FogObjectPropertyType.Delegate:
                    {
                        if (this.CustomAssignToControlAction != null)
                        {
                            CustomAssignToControlAction(value);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Set domain for FOGDomainControl.
        /// </summary>
        public void SetDomainToControl(IDomain domain)
        {
            // Does nothing for other kinds of control, so Initialize and ResetControl can call it
            // without first checking the type.
            var fogDomainControl = Control as FOGDomainControl;
            if (fogDomainControl != null)
            {
                fogDomainControl.Domain = domain;
            }
        }

        /// <summary>
        /// Set lookup table for FOGTableFieldControl.
        /// </summary>
        public void SetLookupBindingToControl(IFogDataLayerSet tableElement, string lookupFieldName, string idFieldName)
        {
            // The value and id columns are located by name in the element's fields before the
            // table is assigned to the control.
            var fogTableFieldControl = Control as FOGTableFieldControl;
            if (fogTableFieldControl != null)
            {
                fogTableFieldControl.ValueFieldIndex = tableElement.Fields.FindESRIIndex(lookupFieldName);
                fogTableFieldControl.IDFieldIndex = tableElement.Fields.FindESRIIndex(idFieldName);
                fogTableFieldControl.Table = tableElement.ESRITable;
            }
        }

        /// <summary>
        /// Unlike Initialize, this does not check TargetElementName. It finds the field by the
        /// strategy's Name rather than by the property's value source.
        /// </summary>
        public void ResetControl(IFogStructure structure)
        {
            // reset domains always because we need to reset them if new domain was set
            IFogElement targetElement = structure[TargetElementName];
            // set lookup table values if assigned
            if (DataType == FogObjectPropertyType.Domain)
            {
                // Any failure, such as a missing element or field, is swallowed and leaves the
                // control as it was.
                try
                {
                    IField domainField = targetElement.Fields.FindESRIField(Name);
                    if (domainField != null)
                    {
                        SetDomainToControl(domainField.Domain);
                    }
                }
                catch { }
            }
            else if (DataType == FogObjectPropertyType.Field)
            {
                try
                {
                    IFogField lookupField = targetElement.Fields[Name];
                    if (lookupField == null)
                        return;
                    // The field's origin relationship supplies the lookup: the values come from
                    // the origin field's internal name, and the ids come from the origin element's
                    // face id field.
                    IFogRelationship lookupShip = lookupField.Origin;
                    if (lookupShip != null)
                    {
                        SetLookupBindingToControl(lookupShip.OriginElement, lookupShip.OriginField.InternalName, lookupShip.OriginElement.Fields.FaceIDFieldName);
                    }
                }
                catch { }
            }
            else if (DataType == FogObjectPropertyType.Delegate)
            {
                // Delegate strategies fill the control only through the callback, and no callback
                // means no reset.
                if (this.CustomFillControlAction != null)
                {
                    CustomFillControlAction();
                }
            }
        }
        #endregion
    }
}
