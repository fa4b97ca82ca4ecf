/*
 * Represents a basin feature as a project object with a fixed set of properties, and links it to
 * tabular data through a binding obtained from its group. Subclasses must call Initialize, which
 * registers the properties, creates the binding, replaces nulls and then hooks up the binding, in
 * that order. Property changes are forwarded: a new BasinID renames the binding's owner, and a new
 * SewageTreatment value raises TreatmentChanged. On Store the binding is cleaned up or saved
 * before the base object is stored.
 */
using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.BasinBase
{
	/// <summary>
	/// Base class for various types of basins.
	/// </summary>
	internal abstract class He7BasinBaseObject : He7FogObjectForGroupIntegration, IHe7SimpleTabularDataAssociated
	{
		#region Constructors

		protected He7BasinBaseObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
			: base(parentGroup, feature, objectGroup, project)
		{
		}

		protected He7BasinBaseObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
			: base(parentObject, objectGroup, project)
		{
		}
		#endregion Constructors

		#region Events

		public event TreatmentChangedEventHandler TreatmentChanged;

		public delegate void TreatmentChangedEventHandler(object sender, TreatmentChangedEventArgs e);
		#endregion Events

		#region Properties

		public He7DependentTabularDataBindingOnObject TabularDataBinding { get; private set; }
		#endregion Properties

		#region Methods

		protected virtual void Initialize()
		{
			AddProperty(new SecondaryKeyProperty("BasinID", FogObjectPropertyType.String, "Manhole", "ManholeID"));
			AddProperty(new InternalProperty("StartWaterLevel", FogObjectPropertyType.Double));
			AddProperty(new InternalProperty("OverflowArea", FogObjectPropertyType.Double));
			AddProperty(new InternalProperty("EvaporationFactor", FogObjectPropertyType.Double));
			AddProperty(new InternalProperty("Remobilisierung", FogObjectPropertyType.Boolean));
			AddProperty(new InternalProperty("RemobilisierungSchwelle", FogObjectPropertyType.Double));
			AddProperty(new ExternalProperty("SewageTreatment", FogObjectPropertyType.Boolean, "Manhole", "SewageTreatment"));

			// Group must implement IHe7SimpleTabularDataAssociatedGroup or this cast throws; the
			// binding has to exist before InitializeTabularDataBinding, which dereferences it.
			TabularDataBinding = ((IHe7SimpleTabularDataAssociatedGroup)Group).TabularDataBinding.CreateBindingForObject(this);

			InitReplacingNulls();
			InitializeTabularDataBinding();
		}

		private void InitializeTabularDataBinding()
		{
			// Any change in the dependent tabular data marks this object modified, so it is
			// written on the next Store.
			TabularDataBinding.DependencyModified += (sender, args) => IsModified = true;
			TabularDataBinding.InitializeForObject();
		}

		public override IFogValidationResult ValidateValue(string sName, object value, IFOGValuesDictionary additionalValues)
		{
			return null;
		}

		protected override void OnPropertyValueChanging(IObjectProperty property, object newValue)
		{
			base.OnPropertyValueChanging(property, newValue);

			// This runs before the new value is applied, so GetValue still returns the old ID;
			// renaming "B1" to "B2" passes "B1" and "B2" to the binding.
			if (property.Name == "BasinID")
			{
				TabularDataBinding.OnOwnerRenamed(GetValue<string>("BasinID"), (string)newValue);
			}

			if (property.Name == "SewageTreatment")
			{
				var newSewageTreatment = FogValuesConverter.ToBoolean(newValue, false);
				// Subscribers receive the converted boolean; the event is raised only when a
				// handler is attached.
				TreatmentChanged?.Invoke(this, new TreatmentChangedEventArgs(newSewageTreatment));
			}
		}

		public override bool Store()
		{
			// Deleted basins remove their associated curves, and all others let the binding
			// persist its data, both before base.Store runs.
			if (Status == FogObjectStatus.Deleted)
			{
				TabularDataBinding.DeleteAssociatedCurves();
			}
			else
			{
				TabularDataBinding.OnObjectSaved();
			}

			return base.Store();
		}
		#endregion Methods
	}
}
