/*
 * Builds the model comparison menu from five command types with no BeginGroup call. They come in
 * the order compare, load layers, statistics, select by changed attribute, apply differences. The
 * caption uses the same MODEL_COMPARISON resource text as the toolbar.
 */
using Fog.Extension.Impl;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ModelComparison
{
  [ComVisible(true)]
  [Guid("BEEF72C8-15CD-4CA0-A58C-CD83DB847EC5")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.ModelComparison.ModelComparisonMenue")]
  public class ModelComparisonMenue : FogMenu
  {
    public ModelComparisonMenue()
    {
      AddItem(typeof (CompareModelsCommand));
      AddItem(typeof (LoadComparisonLayersCommand));
      AddItem(typeof (ShowStatisticsCommand));
      AddItem(typeof (CreateSelectionByAttributeChangeCommand));
      AddItem(typeof (ApplyDifferencesCommand));
    }

    public override string Caption => Fog.HystemExtran.Extension.Properties.Resources.MODEL_COMPARISON;

    public override string Name => "ModelComparisonMenue";
  }
}
