/*
 * Defines the 2D results menu as a COM-visible menu. Its constructor adds five result commands in
 * display order: loading result shapefiles, loading control section results, exporting a movie,
 * generating an animation and building a flood hazard map. The caption is read from the project
 * resources.
 */
namespace Fog.HystemExtran.Flooding2D.Extension.Results
{
   using System.Runtime.InteropServices;

   using Fog.Extension.Impl;
   using Fog.HystemExtran.Extension._2DResults;

   [ComVisible(true)]
   [Guid("5472ff5a-7f52-4593-bb5e-ece5c01f715d")]
   [ClassInterface(ClassInterfaceType.None)]
   [ProgId("Fog.HystemExtran.Extension._2DResults.ResultsMenu")]
   public sealed class ResultsMenu : FogMenu
   {
      #region Constructors

      public ResultsMenu()
         : base()
      {
         this.AddItem(typeof(LoadResultShapefileCommand));
         this.AddItem(typeof(LoadControlSectionResultsCommand));
         this.AddItem(typeof(ExportMovieCommand));
         this.AddItem(typeof(GenerateAnimationCommand));
         this.AddItem(typeof(GenerateFloodHazardMapCommand));
      }

      #endregion
      #region Properties

      public override string Caption
      {
         get
         {
            return global::FOG.Project.HystemExtran7.Properties.Resources.RESULTS_MENU;
         }
      }

      /// <summary>
      /// Name is a fixed identifier, independent of the localized Caption above.
      /// </summary>
      public override string Name => "Flooding2D_ResultsMenu";

      #endregion
   }
}
