/*
 * Defines the 2D simulation menu. The constructor adds the segment and ground class editor and the
 * simulation start command, then a separate group with two commands that build rain series data.
 * The caption comes from the project's resources.
 */
namespace Fog.HystemExtran.Flooding2D.Extension.Simulation
{
   using System.Runtime.InteropServices;

   using Fog.Extension.Impl;
   using Fog.HystemExtran.Extension._2DSimulation;

   [ComVisible(true)]
   [Guid("9a1d3e8b-cfc3-42ce-92e8-a675953ce56f")]
   [ClassInterface(ClassInterfaceType.None)]
   [ProgId("Fog.HystemExtran.Extension._2DSimulation.SimulationMenu")]
   public sealed class SimulationMenu : FogMenu
   {
      #region Constructors

      public SimulationMenu()
         : base()
      {
         this.AddItem(typeof(EditSegmentAndGroundClassesCommand));
         this.AddItem(typeof(StartSimulationCommand));

         // Items added after this call form their own group, apart from the two commands above.
         this.BeginGroup();
         this.AddItem(typeof(CreateRainSeriesFromGalmevikRastersCommand));
         this.AddItem(typeof(CreateTableFromRainSeriesFileCommand));
      }

      #endregion
      #region Properties

      public override string Caption
      {
         get
         {
            return global::FOG.Project.HystemExtran7.Properties.Resources.SIMULATION_MENU;
         }
      }

      public override string Name => "Flooding2D_SimulationMenu";

      #endregion
   }
}
