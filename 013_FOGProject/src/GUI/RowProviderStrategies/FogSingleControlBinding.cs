/*
 * Base binding between a single WinForms control and an item of type T, driven by caller-supplied
 * setter and getter delegates. OnItemChanged enables the control only when an item is present,
 * then either pushes the item into the control or resets the control to its default. The control's
 * Validated event, hooked in Initialize, pulls the control's value back into the item. A
 * disconnected flag suppresses that pull, and Dispose unhooks the events and drops every
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public abstract class FogSingleControlBinding<TControl, T> : IFogControlBinding<T>, IDisposable, IFogControlBindingImpl
        where TControl : Control
        where T : class
    {
        protected FogSingleControlBinding(TControl control)
        {
            Control = control;
        }

        ~FogSingleControlBinding() => Dispose(false);

        protected abstract void SetControlToDefault();

        public Action<TControl, T> ControlSetter { get; set; }
        public Action<TControl, T> ControlGetter { get; set; }

        protected TControl Control { get; private set; }
        protected T Item { get; private set; }
        public object DefaultValue { get; set; }
        public IEnumerable<string> ControlNames => new[] {Control.Name};
        /// <summary>
        /// This is true only when a getter is set, meaning control edits are written to the item.
        /// </summary>
        public bool IsAffectingControlValue => ControlGetter != null;
        public IEnumerable<string> ItemMemberNames { get; private set; }
        public IEnumerable<Expression<Func<T, object>>> ItemMemberExpressions { get; set; }
        protected bool IsDisconnected { get; private set; }

        public Expression<Func<T, object>> ItemMemberExpression
        {
            // Replaces any existing expression list with this single expression.
            set => ItemMemberExpressions = new[] {value};
        }

        public bool DependsOnControl(Control control) => control == Control;
        public void Initialize()
        {
            SubscribeChangeEvent();
            // Member names are computed only once, so expressions assigned after the first
            // Initialize are not picked up.
            UpdateMemberNamesParticipatingInBinding();
            // Item is still null unless an item was delivered before Initialize, so the control
            // normally starts disabled.
            UpdateControlEnabledStatus(Item);
        }

        private void UpdateControlEnabledStatus(T item) => Control.Enabled = item != null;
        private void UpdateMemberNamesParticipatingInBinding()
        {
            if(ItemMemberNames == null && ItemMemberExpressions != null)
            {
                // Duplicate property names across expressions are collapsed. With no expressions,
                // the result is an empty sequence rather than null.
                ItemMemberNames = ItemMemberExpressions.SelectMany(e => e.GetPropertyNames<T>())
                    .Distinct()
                    .ToList();
            }
            if(ItemMemberNames == null)
                ItemMemberNames = Enumerable.Empty<string>();
        }

        protected virtual void SubscribeChangeEvent()
        {
            Control.Validated += OnControlValidated;
        }

        protected virtual void UnsubscribeChangeEvent()
        {
            // Control is null after Dispose, so a second Dispose skips the unhooking.
            if(Control != null)
            {
                Control.Validated -= OnControlValidated;
            }
        }

        protected void OnControlValidated(object sender, EventArgs e)
        {
            try
            {
                if(IsDisconnected) return;
                UpdateItemByControl();
            }
            catch(Exception ex)
            {
                // Reports errors instead of letting them escape the event handler.
                CommonUtils.ShowUnknownErrorMessage(Control.FindForm(), ex);
            }
        }

        public void UpdateItemByControl()
        {
            try
            {
                // This reads as (no item and a getter is set) or disconnected, so the getter is
                // never called without an item.
                if(Item == null && ControlGetter != null || IsDisconnected) return;
                ControlGetter?.Invoke(Control, Item);
            }
            catch(Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(Control, ex);
            }
        }

        public void OnItemPropertyChanged(T item)
        {
            Item = item;
            // A null item resets the control, so the setter never receives null.
            if(Item == null)
            {
                SetControlToDefault();
                return;
            }
            ControlSetter?.Invoke(Control, Item);
        }

        public void DisconnectCurrentItem()
        {
            // With no item the flag stays unset, so disconnecting does nothing until an item
            // exists.
            if(Item == null) return;
            IsDisconnected = true;
        }

        public void ConnectToCurrentItem()
        {
            IsDisconnected = false; 
        }

        public void OnItemChanged(T item)
        {
            UpdateControlEnabledStatus(item);
            OnItemPropertyChanged(item);
        }

        public void Dispose() => Dispose(true);
        public void Dispose(bool disposing)
        {
            if(disposing)
            {
                UnsubscribeChangeEvent();
                // The finalizer path skips unhooking and only clears the references.
                GC.SuppressFinalize(this);
            }

            Control = null;
            Item = null;
            ControlSetter = null;
            ControlGetter = null;
        }
    }
}
