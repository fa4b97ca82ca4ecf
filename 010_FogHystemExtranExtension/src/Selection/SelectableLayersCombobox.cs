/*
 * Provides the Hystem Extran version of the selectable-layers combo box, registered with COM. It
 * makes the rectangle selection tool the default selection tool and sets the box to a width of 170
 * once it is created.
 */
namespace Fog.HystemExtran.Extension.Selection
{
  using System;
  using System.Runtime.InteropServices;
  using ESRI.ArcGIS.Geodatabase;
  using Fog.Extension.Impl;
  using Fog.HystemExtran.Extension.Properties;
  using FOG.Interfaces;

  /// <summary>
  ///   Implementation of <see cref="Fog.Extension.Selection.SelectableLayersCombobox" />
  /// </summary>
  [Guid("523d2926-222e-4f11-bad7-dc881c97ec13")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Selection.SelectableLayersCombobox")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class SelectableLayersCombobox : Fog.Extension.Selection.SelectableLayersCombobox
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="SelectableLayersCombobox" /> class.
    /// </summary>
    public SelectableLayersCombobox()
    {
      this.CommandName = "Fog_HystemExtran_Extension_Selection_SelectableLayersCombobox";
    }

    protected override void ActivateDefaultSelectionTool()
    {
      // The tool's command item is looked up by the COM GUID of RectSelectionTool, formatted with
      // braces by the "B" specifier.
      Context.CurrentTool = Context.GetCommandItem(typeof(RectSelectionTool).GUID.ToString("B"));
    }

    /// <summary>
    ///   <see cref="OnCreated" />.
    /// </summary>
    protected override void OnCreated()
    {
      base.OnCreated();
      // The width is applied after the base creation step has run.
      m_combobox.Width = 170;
    }
  }
}
