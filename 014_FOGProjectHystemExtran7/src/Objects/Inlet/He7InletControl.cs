/*
 * Editor control for an inlet that binds the ID, manhole connection, surface area, capacity and
 * street fields to their widgets through control strategies. It also adds find and select buttons
 * and a parameter-set strategy for the street combobox. That strategy is created in the full
 * constructor, initialized on load and disposed from Dispose.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.Objects.Inlet
{
    public partial class He7InletControl : FogObjectControl
    {
        #region Initialization

        /// <summary>
        /// The parameterless constructor builds the designer layout and sets the help code; the
        /// full constructor chains to it.
        /// </summary>
        public He7InletControl()
        {
            InitializeComponent();
            ControlHelpCode = FogHelpCodes.InfoStreetInlet;
        }

        public He7InletControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : this()
        {
            InitializeControlBindingToElement(objectGroupFactory, groupName);
            #region Register Control Strategies

            AddControlStrategy(new FogDataControlStrategy("InletID", FogObjectPropertyType.String, txtName));
            AddControlStrategy(new FogDataControlStrategy("ManholeConnection", FogObjectPropertyType.String, textManhole));

            AddControlStrategy(new FogDataControlStrategy("SurfaceArea", FogObjectPropertyType.Integer, numSurfaceArea));
            AddControlStrategy(new FogDataControlStrategy("QmaxToSewer", FogObjectPropertyType.Integer, numCapacity));

            // The street combobox takes its entries from the Streets lookup source.
            AddControlStrategy(new FogDataControlStrategy("Street", FogObjectPropertyType.Field, cmbStreet)
            {
                Lookup = new FogControlLookupSource("Streets")
            }
            );

            AddControlStrategy(new FogFindControlStrategy("InletID", "Inlets", btnFind));

            AddControlStrategy(new FogFindControlStrategy("ManholeConnection", "Manhole", btnManholeIDFind));
            AddControlStrategy(new FogSelectControlStrategy("ManholeConnection", "Manhole", chcManholeIDSelect));

            #endregion

            InitializeParameterComboboxStrategies(objectGroupFactory);
            // Without an object, the name field and its find button are disabled, so no inlet ID
            // can be typed or searched.
            if (fogObject == null)
            {
                txtName.Enabled = btnFind.Enabled = false;
            }

            Init(fogObject);
        }

        #endregion

        #region Event handling

        private void He7InletControl_Load(object sender, EventArgs e)
        {
        }
        
        #endregion

        #region Parameter comboboxes
        private FogParameterSetComboboxStrategy m_segmentClassComboboxStrategy;
        
        private void InitializeParameterComboboxStrategies(IFogObjectGroupFactory objectGroupFactory)
        {
            // Links the street combobox and the edit-streets button to the Streets parameter
            // element, with this control as owner window.
            m_segmentClassComboboxStrategy = new FogParameterSetComboboxStrategy
            {
                EditorButton = btnEditStreets,
                ContentCombobox = cmbStreet,
                OwnerWindow = this,
                Structure = Structure,
                ParameterElementName = "Streets"
            };
        }

        private void DisposeParameterComboboxStrategies()
        {
            // Called from Dispose when managed resources are released.
            m_segmentClassComboboxStrategy.Dispose();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The strategy is initialized after the base load runs, not at construction time.
            base.OnLoad(e);
            m_segmentClassComboboxStrategy.Initialize();
        }

        #endregion

    }
}
