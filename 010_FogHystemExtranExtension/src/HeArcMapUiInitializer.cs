/*
 * Customizes UI setup so that FogEvdaniaHelpMenu is added to the help menus when it is missing.
 */
namespace Fog.HystemExtran.Extension
{
   using Fog.Extension;
   using Fog.HystemExtran.Extension.Base;

   class HeArcMapUiInitializer : FogArcMapUiInitializer
   {
      #region Overrides of FogArcMapUiInitializer

      protected override void UpdateUi()
      {
         this.AddCommandToHelpMenuesIfNotExisted(typeof(FogEvdaniaHelpMenu));
      }
      #endregion
   }
}
