/*
 * Builds the 2D flooding toolbar as a COM-visible class. The constructor adds four menus, then
 * starts a separate group that holds the inlet creation tool. The caption joins the application
 * name with a localized suffix.
 */
namespace Fog.HystemExtran.Flooding2D.Extension
{
   using System.Runtime.InteropServices;

   using Fog.Application;
   using Fog.Extension.Base;
   using Fog.HystemExtran.Extension._2DModel;
   using Fog.HystemExtran.Extension._2DTools;
   using Fog.HystemExtran.Extension.Properties;
   using Fog.HystemExtran.Flooding2D.Extension.Results;
   using Fog.HystemExtran.Flooding2D.Extension.Simulation;

   [ComVisible(true)]
   [Guid("2aeec159-9622-43ab-b55d-3801bb7a5763")]
   [ClassInterface(ClassInterfaceType.None)]
   [ProgId("Fog.HystemExtran.Flooding2D.Extension.Flooding2DToolbar")]
   public sealed class Flooding2DToolbar : FogApplicationToolbar
   {
      #region Constructor

      public Flooding2DToolbar()
         : base()
      {
         this.AddItem(typeof(ModelMenu));
         this.AddItem(typeof(SimulationMenu));
         this.AddItem(typeof(ResultsMenu));
         this.AddItem(typeof(ToolsMenu));

         this.BeginGroup();
         this.AddItem(typeof(CreateInletTool));
      }
      #endregion

      public override string Caption
      {
         get
         {
            string suffix = Resources.FLOODING_2D_TOOLBAR_CAPTION;

            // The resource suffix is trimmed so that exactly one space separates it from the
            // application name, whatever whitespace the resource text carries.
            return AbstractApplicationDescription.ApplicationName + " " + suffix.Trim();
         }
      }

      public override string Name => "Flooding2DToolbar";

      /// <summary>
      /// Returns the class Guid in braced "B" form, here "{2aeec159-9622-43ab-b55d-3801bb7a5763}",
      /// so changing the Guid attribute also changes this value.
      /// </summary>
      public string Toolbar_GUID => this.GetType().GUID.ToString("B");
   }
}
