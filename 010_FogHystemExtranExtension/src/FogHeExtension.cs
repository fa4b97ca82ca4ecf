/*
 * Registers the extension with the host. The COM-visible FogHeExtension starts logging, builds a
 * FogHeExtensionEnvironment around a locator for itself, hands that environment to the application
 * and supplies HeArcMapUiInitializer for UI setup. The environment maps dataset and viewer
 * interfaces to the dockable window types that display them. It also acts as a factory for the
 * renderers, result layers, symbols and profile elements used here, and exposes the coordinate and
 * selection tool Guids as braced strings.
 */
namespace Fog.HystemExtran.Extension
{
   using System.Runtime.InteropServices;

   using Fog.Application.EsriEnvironment;
   using Fog.Extension;
   using Fog.Extension.Impl;
   using FogLongitudinalProfile = FOG.Extension.FOGLongitudinalProfile;
   using FogTimeSeriesEditorWindow = FOG.Extension.FOGTimeSeriesEditor;
   using Fog.HystemExtran.Extension.Customization.DirectionLine;
   using Fog.HystemExtran.Extension.Customization.DynamicLayer;
   using Fog.HystemExtran.Extension.Customization.LongitudinalProfile;
   using FogTimeSeriesViewer = FOG.Extension.Dockables.FOGTimeSeriesViewer;
   using Fog.HystemExtran.Extension.Selection;

   using TabularDataEditorWindow = FOG.Extension.TabularDataEditorWindow;
   using FOG.Project.HystemExtran7.ExportImport;
   using He7ResultViewerDockableWindow = FOG.Project.HystemExtran7.Results.TimeSerieViewer.He7ViewerManagerWindow;

   using global::Evdania.Logger;

   [FogMxExtension]
   [FogGxExtension]
   [ProgId("Fog.HystemExtran.Extension.FogHeExtension")]
   [ComVisible(true)]
   [Guid("2b2be55a-1bd4-432d-b096-8a01cd643b40")]
   [ClassInterface(ClassInterfaceType.None)]
   public sealed class FogHeExtension : BelnoTra
   {
      #region Constructor

      public FogHeExtension()
      {
         // Logger setup comes first so that the info message below, and any logging during
         // environment construction, has a configured logger.
         Logger.InitializeFromCallingAssembly();
         Logger.Log.Info("FOG Extension geladen");

         // The environment is fully built, including its dockable registrations, before it is
         // handed to the application.
         FogHeExtensionEnvironment environment = new FogHeExtensionEnvironment(new BelnoTraLocator(this));
         this.FogApplication.RegisterExtensionEnvironment(environment);
      }

      #endregion

      public override string Name => "FOG Hystem Extran Extension";

      /// <summary>
      /// Returns a new initializer on each call; this variant adds the help menu when the UI is
      /// updated.
      /// </summary>
      protected override FogArcMapUiInitializer CreateArcMapUiInitializer()
      {
         return new HeArcMapUiInitializer();
      }
   }

   class FogHeExtensionEnvironment : BelnoTraEnvironment
   {
      #region Constructors

      public FogHeExtensionEnvironment(FOG.Interfaces.IBelnoTraLocator extensionLocator)
         : base(extensionLocator)
      {
         // Each call pairs an interface with the window type that Dockables uses for it, so adding
         // a new dockable kind means adding a line here.
         this.Dockables.RegisterImplementation<FOG.Interfaces.ILongitudinalProfileDataset>(typeof(FogLongitudinalProfile));
         this.Dockables.RegisterImplementation<FOG.Interfaces.IFogTabularDataDataset>(typeof(TabularDataEditorWindow));

         this.Dockables.RegisterImplementation<FOG.Interfaces.IFogTimeSeries>(typeof(FogTimeSeriesEditorWindow));
         // The cross section collection finds its editor window under the editor's settings.
         this.Dockables.RegisterImplementation<FOG.Interfaces.Settings.ICrossSectionEditorFormSetting>(typeof(FOG.Extension.Dockables.FOGCrossingSectionsEditor));
         this.Dockables.RegisterImplementation<FOG.Interfaces.IFogTimeSeriesViewer>(typeof(FogTimeSeriesViewer));
         this.Dockables.RegisterImplementation<IHe7NativeResultViewer>(typeof(He7ResultViewerDockableWindow));
      }

      #endregion
      #region Properties

      public override string ExtensionCategory => global::Fog.HystemExtran.Extension.Properties.Resources.EXTENSION_CATEGORY;

      public override string CoordinateToolGuid
      {
         get
         {
            // ToString("B") gives the braced form, such as "{xxxxxxxx-xxxx-...}", taken from the
            // tool type's Guid attribute when it has one.
            return typeof(FogCoordinateTool).GUID.ToString("B");
         }
      }

      public override string Name => "FOG Hystem Extran Extension";

      public override string SelectionToolGuid
      {
         get
         {
            return typeof(FogSelectionTool).GUID.ToString("B");
         }
      }


      /// <summary>
      /// Each factory method returns a new instance on every call, and nothing is cached.
      /// </summary>
      public override FOG.Interfaces.IFOGDirectionLineRenderer CreateDirectionLineRenderer()
      {
         return new FogDirectionLineRendererWithDirectedSymbol();
      }

      public override FOG.Interfaces.IDynamicResultLayer CreateDynamicLiveLinkResultLayer()
      {
         return new DynamicLiveLinkResultLayer();
      }

      public override FOG.Interfaces.IDynamicResultLayer CreateDynamicPresetDataResultLayer()
      {
         return new DynamicPresetDataResultLayer();
      }

      public override FOG.Interfaces.IFogDirectedLineSymbol CreateDirectedLineSymbol()
      {
         return new HystemExtranDirectionLineSymbol();
      }

      public override FOG.Interfaces.IIndependentProfileGraphicElement CreateLongitudinalProfileDispayElement()
      {
         return new LongitudinalProfileDispayElement();
      }
      #endregion
   }
}
