/*
 * Edits a boundary condition in a form control. Name is bound to a text box with a find button,
 * and SegmentClass to a combobox backed by a lookup. A parameter-set strategy shares that same
 * combobox together with an edit button. The constructor adds the strategies before Init loads the
 * object, while the parameter strategy is initialized only in OnLoad.
 */
using System;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.SpecificObjects.Parameters;
namespace FOG.Project.HystemExtran7.Objects.BoundaryCondition
{
    public partial class He7BoundaryConditionControl : FogObjectControl
	{
		#region Properties

        private FogParameterSetComboboxStrategy m_segmentClassComboboxStrategy;
		#endregion Properties

		#region Constructors

		public He7BoundaryConditionControl()
		{
			InitializeComponent();
			ControlHelpCode = FogHelpCodes.Unknown;
		}

		public He7BoundaryConditionControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
			: this()
		{
			InitializeControlBindingToElement(objectGroupFactory, groupName);

			AddControlStrategy(new FogDataControlStrategy("Name", FogObjectPropertyType.String, txtBoundaryId));
			AddControlStrategy(new FogFindControlStrategy("Name","BoundaryConditions",btnBoundaryIDFind));


			FogControlLookupSource lookup = new FogControlLookupSource("SegmentClass");
			AddControlStrategy(new FogDataControlStrategy("SegmentClass", FogObjectPropertyType.Field, cmbSegmentclass) { Lookup = lookup });
			

			InitializeParameterComboboxStrategies(objectGroupFactory);
			if (fogObject == null)
			{
				// Without an object to edit, the name box and its find button are disabled.
				txtBoundaryId.Enabled = btnBoundaryIDFind.Enabled = false;
			}
			
			Init(fogObject);

		
		
		}
		#endregion Constructors

		#region Methods

		private void InitializeParameterComboboxStrategies(IFogObjectGroupFactory objectGroupFactory)
		{
			// Uses cmbSegmentclass, the same combobox bound above, so selection and parameter
			// editing act on one control.
			m_segmentClassComboboxStrategy = new FogParameterSetComboboxStrategy()
			{
				EditorButton = btnEditSegmentclass,
				ContentCombobox = cmbSegmentclass,
				OwnerWindow = this,
				Structure = Structure,
				ParameterElementName = "SegmentClass"
			};
			
		}



		private void DisposeParameterComboboxStrategies()
		{
			m_segmentClassComboboxStrategy.Dispose();
		
           
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
          
			// Deferred to load time, after base.OnLoad, rather than done in the constructor.
			m_segmentClassComboboxStrategy.Initialize();
		}

		protected override void Dispose(bool disposing)
		{
			// components holds the designer-created image list and the FOG controls that were
			// constructed with it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion Methods
	}
}
