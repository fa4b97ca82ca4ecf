/*
 * Keeps a group of WinForms controls in step with one current data item of type T. The mediator
 * collects bindings through its Bind helpers. At Initialize it checks that no two value-affecting
 * bindings share a control name, then initializes each binding. Assigning CurrentItem pushes the
 * item into every binding in three passes (disconnect, load, reconnect) and then raises
 * CurrentItemChanged. Edits flow back to the item when OnControlUpdated is called or, for
 * multi-control bindings, when a control raises Validated. FogMultipleControlBinding is a base for
 * bindings spread over several controls and leaves the actual copying to subclasses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;

namespace FOG.Project.GUI.RowProviderStrategies
{
    /// <summary>
    /// Mediates <typeparamref name="T"/> item controls in a strategy provider window
    /// </summary>
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public class FogDataItemControlMediator<T> : IDisposable where T : class
    {
        /// <summary>
        /// Item shown by all bindings; null means no item, and it is only changed through the
        /// CurrentItem setter or Dispose.
        /// </summary>
        private T m_currentItem;
        /// <summary>
        /// Bindings in the order they were added; every pass over them keeps this order.
        /// </summary>
        private readonly List<IFogControlBinding<T>> m_controlBindings = new List<IFogControlBinding<T>>();

        /// <summary>
        /// Call after all Bind calls and before assigning CurrentItem, so the duplicate check sees
        /// the full set and each binding subscribes to its controls once.
        /// </summary>
        public void Initialize()
        {
            Validate();
            foreach (var binding in m_controlBindings)
            {
                binding.Initialize();
            }
        }

        /// <summary>
        /// Every binding must implement IFogControlBindingImpl, or the Cast throws
        /// InvalidCastException. Only bindings with IsAffectingControlValue take part, so two
        /// bindings both naming "txtName" throw here, but a second one that only reads that control
        /// is allowed.
        /// </summary>
        private void Validate()
        {
            var controlNames = new HashSet<string>();
            foreach (IFogControlBindingImpl currentBinding in m_controlBindings.Cast<IFogControlBindingImpl>())
            {
                if (!currentBinding.IsAffectingControlValue) continue;
                foreach (var controlName in currentBinding.ControlNames)
                {
                    if (controlNames.Contains(controlName))
                    {
                        throw new InvalidOperationException(
                            "It is not allowed to add two bindings for one control (can cause overflow if they provide different values)"
                            + Environment.NewLine + "Failure for control " + controlName);
                    }

                    controlNames.Add(controlName);
                }
            }
        }

        /// <summary>
        /// Setting null is allowed; bindings then fall back to their default control values, and
        /// multi-control bindings also disable their controls.
        /// </summary>
        public virtual T CurrentItem
        {
            get { return m_currentItem; }
            // The event fires only after every binding has been reconnected, so handlers see
            // controls that already show the new item.
            set
            {
                m_currentItem = value;
                TransferItemToBindings();
                OnCurrentItemChanged();
            }
        }

        public event EventHandler CurrentItemChanged;

        private void OnCurrentItemChanged()
        {
            CurrentItemChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reloads every binding from the unchanged current item, for when the item was modified
        /// outside the controls; CurrentItemChanged is not raised.
        /// </summary>
        public void UpdateControlValues()
        {
            TransferItemToBindings();
        }

        /// <summary>
        /// Refreshes only the bindings whose ItemMemberNames contain propertyName, matched by exact
        /// string. Bindings that do not implement IFogControlBindingImpl are skipped by the "as"
        /// cast rather than failing, and nothing happens while no item is set.
        /// </summary>
        public void UpdateControlValuesForProperty(string propertyName)
        {
            if (CurrentItem == null) return;
            foreach (var binding in m_controlBindings)
            {
                var impl = binding as IFogControlBindingImpl;
                if (impl != null && impl.ItemMemberNames.Contains(propertyName))
                {
                    binding.OnItemPropertyChanged(CurrentItem);
                }
            }
        }

        /// <summary>
        /// All bindings are disconnected before any is loaded. While one binding writes its
        /// controls, Validated events from the others are then ignored, so control values left from
        /// the previous item are not copied into the new one. For FogMultipleControlBinding,
        /// OnItemChanged already reconnects that binding, and the last pass reconnects any others.
        /// </summary>
        private void TransferItemToBindings()
        {
            foreach (var binding in m_controlBindings)
            {
                binding.DisconnectCurrentItem();
            }
            foreach (var binding in m_controlBindings)
            {
                binding.OnItemChanged(CurrentItem);
            }
            foreach (var binding in m_controlBindings)
            {
                binding.ConnectToCurrentItem();
            }
        }

        /// <summary>
        /// Each Bind...ToProperty helper wraps the control in the matching binding type. The
        /// controlSetter and controlGetter delegates are stored on it unchanged, and the binding is
        /// added with Bind.
        /// </summary>
        public void BindDomainComboboxToProperty(FOGDomainControl control, Action<FOGDomainControl, T> controlSetter,
            Action<FOGDomainControl, T> controlGetter)
        {
            Bind(new FogDomainComboboxBinding<T>(control) {ControlSetter = controlSetter, ControlGetter = controlGetter});
        }

        public void BindKeyValueComboboxToProperty(FOGKeyValueCombobox control,
            Action<FOGKeyValueCombobox, T> controlSetter, Action<FOGKeyValueCombobox, T> controlGetter)
        {
            Bind(new FogKeyValueComboboxBinding<T>(control)
            {
                ControlSetter = controlSetter,
                ControlGetter = controlGetter
            });
        }

        public void BindComboboxToProperty(ComboBox control, Action<ComboBox, T> controlSetter,
            Action<ComboBox, T> controlGetter)
        {
            Bind(new FogComboboxBinding<T>(control)
            {
                ControlSetter = controlSetter,
                ControlGetter = controlGetter
            });
        }

        public void BindTableFieldComboboxToProperty(FOGTableFieldControl control,
            Action<FOGTableFieldControl, T> controlSetter, Action<FOGTableFieldControl, T> controlGetter)
        {
            Bind(new FogTableFieldControlBinding<T>(control)
            {
                ControlSetter = controlSetter,
                ControlGetter = controlGetter
            });
        }

        public void BindDateTimeControlToProperty(DateTimePicker control, Action<DateTimePicker, T> controlSetter,
            Action<DateTimePicker, T> controlGetter)
        {
            Bind(new FogDateTimePickerBinding<T>(control)
            {
                ControlSetter = controlSetter,
                ControlGetter = controlGetter
            });
        }

        /// <summary>
        /// noItemValue is stored as the binding's DefaultValue for when there is no current item.
        /// </summary>
        public void BindNumericControlToProperty(FogNumericControl control, Action<FogNumericControl, T> controlSetter,
            Action<FogNumericControl, T> controlGetter, double noItemValue)
        {
            Bind(new FogNumericControlBinding<T>(control)
            {
                ControlSetter = controlSetter,
                ControlGetter = controlGetter,
                DefaultValue = noItemValue
            });
        }

        /// <summary>
        /// A null array is replaced by an empty one, so ItemMemberExpressions is never null for
        /// this overload; calling with no expressions also yields an empty array through params.
        /// </summary>
        public void BindNumericControlToProperty(FogNumericControl control, Action<FogNumericControl, T> controlSetter,
            Action<FogNumericControl, T> controlGetter, params System.Linq.Expressions.Expression<Func<T, object>>[] initMemberExpressions)
        {
            Bind(new FogNumericControlBinding<T>(control)
            {
                ControlSetter = controlSetter,
                ControlGetter = controlGetter,
                ItemMemberExpressions = initMemberExpressions ?? new System.Linq.Expressions.Expression<Func<T, object>>[0]
            });
        }

        public void BindTextBoxToProperty(TextBox control, Action<TextBox, T> controlSetter,
            Action<TextBox, T> controlGetter)
        {
            Bind(new FogTextBoxBinding<T>(control) {ControlSetter = controlSetter, ControlGetter = controlGetter});
        }

        public void BindTextBoxToProperty(Common.Controls.FilePathControl control, Action<Common.Controls.FilePathControl, T> controlSetter,
            Action<Common.Controls.FilePathControl, T> controlGetter)
        {
            Bind(new FogFilePathControlBinding<T>(control)
            {
                ControlSetter = controlSetter,
                ControlGetter = controlGetter
            });
        }
        
        public void BindTextBoxToProperty(Common.Controls.FolderPathControl control, Action<Common.Controls.FolderPathControl, T> controlSetter,
            Action<Common.Controls.FolderPathControl, T> controlGetter)
        {
            Bind(new FogFolderPathControlBinding<T>(control)
            {
                ControlSetter = controlSetter,
                ControlGetter = controlGetter
            });
        }

        public void BindTextBoxToProperty(TextBox control, Action<TextBox, T> controlSetter,
            Action<TextBox, T> controlGetter, string noItemValue)
        {
            Bind(new FogTextBoxBinding<T>(control)
            {
                ControlSetter = controlSetter,
                ControlGetter = controlGetter,
                DefaultValue = noItemValue
            });
        }

        /// <summary>
        /// The single expression names the item members this binding follows, which
        /// UpdateControlValuesForProperty relies on.
        /// </summary>
        public void BindTextBoxToProperty(TextBox control, Action<TextBox, T> controlSetter,
            Action<TextBox, T> controlGetter,
            System.Linq.Expressions.Expression<Func<T, object>> initMemberExpression)
        {
            Bind(new FogTextBoxBinding<T>(control)
            {
                ControlSetter = controlSetter,
                ControlGetter = controlGetter,
                ItemMemberExpression = initMemberExpression
            });
        }

        public void BindCheckBoxToProperty(CheckBox control, Action<CheckBox, T> controlSetter,
            Action<CheckBox, T> controlGetter, bool noItemValue)
        {
            Bind(new FogCheckBoxBinding<T>(control)
            {
                ControlSetter = controlSetter,
                ControlGetter = controlGetter,
                DefaultValue = noItemValue
            });
        }

        public void BindCheckBoxToProperty(CheckBox control, Action<CheckBox, T> controlSetter,
            Action<CheckBox, T> controlGetter)
        {
            Bind(new FogCheckBoxBinding<T>(control) {ControlSetter = controlSetter, ControlGetter = controlGetter});
        }

        /// <summary>
        /// Unlike the numeric overload, this is not a params array, and a null argument is passed
        /// through as is.
        /// </summary>
        public void BindCheckBoxToProperty(CheckBox control, Action<CheckBox, T> controlSetter,
            Action<CheckBox, T> controlGetter,
            System.Linq.Expressions.Expression<Func<T, object>>[] initMemberExpressions)
        {
            Bind(new FogCheckBoxBinding<T>(control)
            {
                ControlSetter = controlSetter,
                ControlGetter = controlGetter,
                ItemMemberExpressions = initMemberExpressions
            });
        }

        public void BindCheckBoxToProperty(CheckBox control, Action<CheckBox, T> controlSetter,
            Action<CheckBox, T> controlGetter,
            System.Linq.Expressions.Expression<Func<T, object>> initMemberExpression)
        {
            Bind(new FogCheckBoxBinding<T>(control)
            {
                ControlSetter = controlSetter,
                ControlGetter = controlGetter,
                ItemMemberExpression = initMemberExpression
            });
        }

        public void BindScrollerToProperty(TrackBar control, Action<TrackBar, T> controlSetter,
            Action<TrackBar, T> controlGetter)
        {
            Bind(new FogScrollerBinding<T>(control)
            {
                ControlSetter = controlSetter,
                ControlGetter = controlGetter
            });
        }

        /// <summary>
        /// No checks are made here; duplicates on the same control are only detected when
        /// Initialize calls Validate.
        /// </summary>
        public void Bind(IFogControlBinding<T> binding)
        {
            m_controlBindings.Add(binding);
        }

        /// <summary>
        /// Copies control values into the item for every binding whose control set contains the
        /// given control. Each binding is cast to IFogControlBindingImpl inside the filter, so one
        /// that does not implement it makes the call throw.
        /// </summary>
        public void OnControlUpdated(Control control)
        {
            foreach (var binding in
            m_controlBindings.Where(b => ((IFogControlBindingImpl)b).DependsOnControl(control)).Cast<IFogControlBindingImpl>())
            {
                binding.UpdateItemByControl();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the explicit Dispose path disposes the bindings, and each binding must be
        /// IDisposable or the foreach cast throws. The finalizer path only drops the references.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (IDisposable binding in m_controlBindings)
                    binding.Dispose();
            }
            m_controlBindings.Clear();
            m_currentItem = null;
        }

        ~FogDataItemControlMediator()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Base for a binding that reads and writes one item across several controls. Subclasses supply
    /// the copy in each direction and the empty state.
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public abstract class FogMultipleControlBinding<T> : IFogControlBinding<T>, IDisposable, IFogControlBindingImpl where T : class
    {
        
        protected abstract void TransferControlValuesToItem();
        protected abstract void TransferItemValuesToControl();
        protected abstract void SetControlToDefault();

        /// <summary>
        /// Exactly one control is rejected here, because single-control bindings exist for that
        /// case. The HashSet also collapses a control passed twice.
        /// </summary>
        protected FogMultipleControlBinding(params Control[] controls)
        {
            if (controls.Length == 1)
            {
                throw new ArgumentException("More than one control is expected. Use Single control bindings instead",
                    nameof(controls));
            }
            Controls = new HashSet<Control>(controls);
            // Makes the binding take part in the mediator's duplicate-control check unless a
            // subclass clears it.
            IsAffectingControlValue = true; // by default
        }

        ~FogMultipleControlBinding()
        {
            Dispose(false);
        }
        
        protected HashSet<Control> Controls { get; }
        protected T Item { get; private set; }

        public IEnumerable<string> ControlNames => Controls.Select(control => control.Name);
        public bool IsAffectingControlValue { get; protected set; }
        public IEnumerable<string> ItemMemberNames { get; set; }
        public IEnumerable<System.Linq.Expressions.Expression<Func<T, object>>> ItemMemberExpressions { get; set; }
        /// <summary>
        /// Write-only shortcut that replaces ItemMemberExpressions with a one-element array.
        /// </summary>
        public System.Linq.Expressions.Expression<Func<T, object>> ItemMemberExpression {
            set => ItemMemberExpressions = new[]{value};
        }
        /// <summary>
        /// True between the mediator's DisconnectCurrentItem and the next OnItemChanged or
        /// ConnectToCurrentItem; while set, control edits are not written to the item.
        /// </summary>
        protected bool IsDisconnected { get; private set; }

        public bool DependsOnControl(Control control)
        {
            return Controls.Contains(control);
        }
        
        /// <summary>
        /// Order matters: names are resolved only after subclass validation, and controls are
        /// disabled here when no item has been set yet.
        /// </summary>
        public void Initialize()
        {
            Validate();
            SubscribeChangeEvent();
            UpdateMemeberNamesParticipatingInBinding();
            UpdateEnabledStatus();
        }

        /// <summary>
        /// Names set explicitly take precedence. Otherwise they are derived from the expressions
        /// through GetPropertyNames and made distinct, or left empty so that later Contains calls
        /// never see null.
        /// </summary>
        private void UpdateMemeberNamesParticipatingInBinding()
        {
            if (ItemMemberNames == null && ItemMemberExpressions != null)
            {
                ItemMemberNames = ItemMemberExpressions.SelectMany(e => e.GetPropertyNames<T>()).Distinct();
            }
            if (ItemMemberNames == null)
            {
                ItemMemberNames = Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// Controls are editable only while an item is set.
        /// </summary>
        private void UpdateEnabledStatus()
        {
            foreach (var control in Controls)
            {
                control.Enabled = Item != null;
            }
        }

        protected virtual void Validate()
        {
        }

        protected virtual void SubscribeChangeEvent()
        {
            foreach (var control in Controls)
                control.Validated += OnControlValidated;
        }

        protected virtual void UnsubscribeChangeEvent()
        {
            foreach (var control in Controls)
                if (control != null)
                    control.Validated -= OnControlValidated;
        }

        /// <summary>
        /// Handler for each control's Validated event. Errors are reported against the form of the
        /// first control instead of propagating out of the event.
        /// </summary>
        protected void OnControlValidated(object sender, EventArgs e)
        {
            try
            {
                if (IsDisconnected) return;
                UpdateItemByControl();
            }
            catch (Exception exc)
            {
                CommonUtils.ShowUnknownErrorMessage(Controls.First().FindForm(), exc);
            }
        }

        /// <summary>
        /// Public so the mediator's OnControlUpdated can trigger it. It does nothing without an
        /// item or while disconnected.
        /// </summary>
        public void UpdateItemByControl()
        {
            try
            {
                if (Item == null || IsDisconnected) return;
                TransferControlValuesToItem();
            }
            catch (Exception exc)
            {
                CommonUtils.ShowUnknownErrorMessage(Controls.First(), exc);
            }
        }

        /// <summary>
        /// Reconnects this binding itself after loading, so it no longer ignores its controls even
        /// before the mediator's reconnect pass.
        /// </summary>
        public void OnItemChanged(T item)
        {
            OnItemPropertyChanged(item);
            UpdateEnabledStatus();
            IsDisconnected = false;
        }

        /// <summary>
        /// After loading the controls, their values are written straight back to the item without
        /// the IsDisconnected check, so any normalisation done by the controls reaches the item at
        /// once.
        /// </summary>
        public void OnItemPropertyChanged(T item)
        {
            Item = item;
            if (Item == null)
            {
                SetControlToDefault();
                return;
            }
            TransferItemValuesToControl();
            TransferControlValuesToItem();
        }

        public void DisconnectCurrentItem()
        {
            IsDisconnected = true;
        }

        public void ConnectToCurrentItem()
        {
            IsDisconnected = false;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Handlers are removed before Controls is cleared; the other order would leave the
        /// Validated subscriptions on the controls. The finalizer path skips unsubscribing and only
        /// drops references.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnsubscribeChangeEvent();
                GC.SuppressFinalize(this);
            }
            Controls.Clear();
            Item = null;
        }

    }
}
