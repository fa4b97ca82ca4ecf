using System;
using System.ComponentModel;
using System.Windows.Forms;
using FOG.Common.Controls;
using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.Parameters
{
	/// <summary>
	/// Base for the control that edits one parameter set. It passes list renames on as ItemRenamed.
	/// </summary>
	public class FogParameterControl : UserControl, IFogParameterControl
	{
		private IContainer components;

		public FogParameterControl()
		{
			InitializeComponent();
			// Clearing the container style stops the control from taking focus as a container.
			SetStyle(ControlStyles.ContainerControl, false);
		}

		public event RenameDatasetItemEventHandler ItemRenamed;

		public string ElementName
		{
			get { return ParameterSet.ElementName; }
		}

		protected void ListMediatorOnItemRenamed(object sender, RenameDatasetItemEventArgs e)
		{
			// Re-raised with this control as sender, because the dialog reads ElementName from the
			// sender.
			ItemRenamed?.Invoke(this, new RenameDatasetItemEventArgs(e.OldName, e.NewName));
		}

		protected IFogParameterSet ParameterSet { get; private set; }

        protected string DefaultItemId { get; private set; }

        public void Initialize(IFogParameterSet parameterSet)
		{
			this.ParameterSet = parameterSet;
		}

		/// <summary>
		/// A Value indicating, wether the contol has been initialized
		/// </summary>
		/// <returns><see langword="true"/> if the control has been initialized. otherwise, <see langword="false"/>.</returns>
        public bool IsInitialized => false;

        /// <summary>
		/// Displays the dataset with the given id
		/// </summary>
		/// <param name="id">ID of the dataset to display</param>
		public void SelectItemById(string id)
        {
            // The id is kept so that a subclass can select it again later, for example after
            // loading.
            this.DefaultItemId = id;
			SelectDefaultItem();
		}

		/// <summary>
		/// Selects the remembered item in the parameter control. If there
		/// is no item to be selected, nothing happens.
		/// </summary>
		protected virtual void SelectDefaultItem()
		{
		}

		public Control AsControl()
		{
			return this;
		}

		public virtual void OnActivated()
		{
			// The control is disabled when it has no set or its set is unloaded.
			Enabled = this.ParameterSet != null && !this.ParameterSet.IsUnloaded;
		}

		protected void InitializeParameterSetIdsDropDown(FogIdEnumerationComboBox combobox, string elementName)
		{
			if (this.ParameterSet == null)
				return;

			// The current choice is read before replacing Ids, then restored if it still exists.
			var selectedId = combobox.GetSelectedValue() as string;

			var ids = this.ParameterSet.Parent.GetElementIds(elementName);
			combobox.Ids = ids;
			combobox.Sorted = true;

			combobox.SelectItemByValue(selectedId);
		}

		/// <summary>
		/// Tears down binding between the parameter control and the items binded into it.
		/// </summary>
		public virtual void UnbindFromItems()
		{ }

		/// <summary>
		/// Current local time, truncated to the whole minute; seconds and ticks are zero.
		/// </summary>
		protected DateTime DateTimeNowMinutePrecision
		{
			get 
			{
				return new DateTime(
					DateTime.Now.Year,
					DateTime.Now.Month,
					DateTime.Now.Day,
					DateTime.Now.Hour,
					DateTime.Now.Minute,
					0);
			}
		}

        protected override void Dispose(bool disposing)
        {
	        // Removes every handler, so subscribers are not held by a disposed control.
	        if (ItemRenamed != null)
	        {
				foreach (var item in ItemRenamed.GetInvocationList())
					ItemRenamed -= (RenameDatasetItemEventHandler)item;
	        }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FogParameterControl));
			this.SuspendLayout();
			// 
			// FogParameterControl
			// 
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "FogParameterControl";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
	}
}
