/*
 * Editor panel for a 2D ground class area that binds the Groundtype combo box, with values from
 * Groundtypes, and the Name text box to the object's properties. It also wires a find button that
 * searches GroundtypeAreas by name. A parameter-set combobox strategy links the combo box and its
 * edit button to the Groundtypes parameters. The three-argument constructor creates this strategy,
 * OnLoad initializes it, and Dispose releases it.
 */
namespace FOG.Project.HystemExtran7.Objects.Groundclass2DArea
{
  using System;
  using System.Windows.Forms;
  using FOG.Common;
  using FOG.Interfaces;
  using FOG.Project.HystemExtran7.SpecificObjects.Parameters;
  using FOG.Project.Objects;
  using FOG.Project.SpecificObjects.Parameters;

  /// <summary>
  /// User interface for editing 2D ground class area objects
  /// </summary>
  public partial class He7Groundclass2DAreaControl : FogObjectControl
  {
    /// <summary>
    /// Drives the ground class combo box and its edit button; set only by the three-argument
    /// constructor.
    /// </summary>
    private FogParameterSetComboboxStrategy m_groundClassComboboxStrategy;

    /// <summary>
    /// Standard constructor
    /// </summary>
    public He7Groundclass2DAreaControl()
    {
      InitializeComponent();

      ControlHelpCode = FogHelpCodes.InfoGroundClassArea;
    }

    /// <summary>
    /// Initializing the controls
    /// </summary>
    /// <param name="fogObject"></param>
    /// <param name="groupName"></param>
    /// <param name="objectGroupFactory"></param>
    public He7Groundclass2DAreaControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
      : this()
    {
      InitializeControlBindingToElement(objectGroupFactory, groupName);

      var groundclassLookup = new FogControlLookupSource(
        "Groundtypes");

      // Groundtype and Name match the property names He7Groundclass2DAreaObject registers.
      AddControlStrategy(new FogDataControlStrategy("Groundtype", FogObjectPropertyType.Field, cmbGroundclass) { Lookup = groundclassLookup });
      AddControlStrategy(new FogDataControlStrategy("Name", FogObjectPropertyType.String, txtName));

      // Searches the GroundtypeAreas group by the Name property, which is the group
      // He7Groundclass2DAreaObjectGroup creates.
      AddControlStrategy(new FogFindControlStrategy("Name", "GroundtypeAreas", btnNameFind));

      InitializeParameterComboboxStrategies(objectGroupFactory);

      // With no object, the name box and its find button are disabled, but the ground class combo
      // box stays enabled.
      if (fogObject == null)
      {
        txtName.Enabled = btnNameFind.Enabled = false;
      }

      Init(fogObject);
    }

    #region Parametersets
    private void InitializeParameterComboboxStrategies(IFogObjectGroupFactory objectGroupFactory)
    {
      // ParameterElementName uses the same Groundtypes name as the lookup above, so the edit
      // button and the combo box refer to the same parameter table.
      m_groundClassComboboxStrategy = new FogParameterSetComboboxStrategy
      {
        EditorButton = btnEditGroundclass,
        ContentCombobox = cmbGroundclass,
        OwnerWindow = this,
        Structure = Structure,
        ParameterElementName = "Groundtypes"
      };
    }

    private void DisposeParameterComboboxStrategies()
    {
      m_groundClassComboboxStrategy.Dispose();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // The strategy is initialized only after base loading has run.
      m_groundClassComboboxStrategy.Initialize();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
        // The strategy is disposed only when disposing is true and components is non-null.
        DisposeParameterComboboxStrategies();
      }
      base.Dispose(disposing);
    }
    #endregion Parametersets
  }
}
