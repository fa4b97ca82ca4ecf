/*
 * Binds a Measure object's ID, elevation change and absolute flag to the edit fields, and keeps
 * the elevation unit label in step with the absolute checkbox. The object-based constructor
 * registers one data strategy per field, adds a find strategy for the ID, and calls Init only
 * after all of these.
 */
namespace FOG.Project.HystemExtran7.Objects.Measure
{
  using System;
  using System.Windows.Forms;

  using FOG.Common;
  using FOG.Common.Properties;
  using FOG.Interfaces;
  using FOG.Project.Objects;

  /// <summary>
  /// UserControl for a Measure dockable window
  /// </summary>
  public partial class He7MeasureControl : FogObjectControl
  {
    public He7MeasureControl()
    {
      this.InitializeComponent();
      this.ControlHelpCode = FogHelpCodes.InfoMeasure;
    }

    public He7MeasureControl(
      IFogObject obrerexObject,
      string groupName,
      IFogObjectGroupFactory objectGroupFactory)
      : this()
    {
      // Required to support data binding
      this.InitializeControlBindingToElement(objectGroupFactory, groupName);
      this.AddControlStrategy(new FogDataControlStrategy(
        "MeasureID",
        FogObjectPropertyType.String,
        this.txtMeasureID));
      this.AddControlStrategy(new FogDataControlStrategy(
        "ElevationChange",
        FogObjectPropertyType.Double,
        this.numOverflowHeight));
      this.AddControlStrategy(new FogDataControlStrategy(
        "Absolute",
        FogObjectPropertyType.Boolean,
        this.chkAbsolute));

      // The find button targets the same "MeasureID" property as the text field, searching in
      // "Measures".
      this.AddControlStrategy(new FogFindControlStrategy(
        "MeasureID",
        "Measures",
        this.btnMeasureIDFind));

      // Without an object, only the ID field and its find button are disabled.
      if (obrerexObject == null)
      {
        this.txtMeasureID.Enabled =
          this.btnMeasureIDFind.Enabled = false;
      }

      // The label is set here because the CheckedChanged handler runs only when the checkbox state
      // changes.
      this.lblUnitElevationChange.Text =
        this.chkAbsolute.Checked ? Resources.UNIT_M_NN : Resources.UNIT_M;

      this.Init(obrerexObject);
    }

    private void chkAbsolute_CheckedChanged(object sender, EventArgs e)
    {
      this.lblUnitElevationChange.Text =
        this.chkAbsolute.Checked ? Resources.UNIT_M_NN : Resources.UNIT_M;
    }
  }
}
