/*
 * Toolbar holding the model comparison menu and then the show-difference map tool. Its caption is
 * built by MakeFullToolbarCaption from the MODEL_COMPARISON resource text.
 */
using Fog.Extension.Base;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ModelComparison
{
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("4711EE96-45AB-4F0D-B38A-461CDDEF3B66")]
  [ProgId("Fog.HystemExtran.Extension.ModelComparison.ModelComparisonToolbar")]
  public class ModelComparisonToolbar : FogApplicationToolbar
  {
    public ModelComparisonToolbar()
    {
      AddItem(typeof (ModelComparisonMenue));
      AddItem(typeof (ShowDifferenceTool));
    }

    public override string Caption => MakeFullToolbarCaption(Fog.HystemExtran.Extension.Properties.Resources.MODEL_COMPARISON);

    /// <summary>
    /// Fixed name, not taken from resources like the caption.
    /// </summary>
    public override string Name => "ModelComparisonToolbar";
  }
}
