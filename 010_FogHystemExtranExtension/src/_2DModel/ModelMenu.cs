/*
 * Builds the COM-registered "Model" menu by adding command types in a fixed order, including
 * commands from other namespaces. Two entries, SnapGeometriesCommand and
 * ExportModelDefinitionCommand, are added only when the HE7intern environment variable is set to
 * 1. The variable is read once in the constructor, so a change to it takes effect only when the
 * menu is next constructed.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Project.HystemExtran7.Properties;
using Fog.Extension.Impl;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("99428f49-1265-4c95-b0a6-8c438083468b")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.ModelMenu")]
    public sealed class ModelMenu : FogMenu
    {
        public ModelMenu()
        {
            // GetEnvironmentVariable returns null when the variable is not defined, which the next
            // line checks.
            var envVar = Environment.GetEnvironmentVariable("HE7intern");
            // Surrounding whitespace is ignored, but the value must be exactly "1": " 1 " counts
            // as set, while "true", "0" or an undefined variable do not.
            bool isIntern = envVar != null && envVar.Trim() == "1";

            AddItem(typeof(Fog.HystemExtran.Flooding2D.Extension.Model.ImportCommand));
            AddItem(typeof(ClipToModelBoundaryCommand));
            AddItem(typeof(AggregateBuildingsCommand));
            AddItem(typeof(CleanBreaklineTopologyCommand));
            AddItem(typeof(SimplifyGeometriesCommand));
            if (isIntern)
            {
                // Added only when the flag is set, between simplify and remove-breaklines.
                AddItem(typeof(SnapGeometriesCommand));
            }
            AddItem(typeof(RemoveBreaklinesCloseToBuildingsCommand));
            AddItem(typeof(DivideSiteAreasByModelBoundariesCommand));
            AddItem(typeof(SelectSiteAreasInsideModelBounariesCommand));
            AddItem(typeof(SegmentClassesCommand));
            AddItem(typeof(GroundClassesCommand));
            AddItem(typeof(SelectManholesWithinModelBoundaryCommand));
            // Commands from the Network, Catchment and Flooding2D namespaces appear in this menu
            // alongside the local commands.
            AddItem(typeof(Fog.HystemExtran.Extension.Network.Identify.GroupEditingCommand));
            AddItem(typeof(GenerateInletsCommand));
            AddItem(typeof(AssignInletsToManholes));
            AddItem(typeof(AssignBuildingsTo2DBuildingsCommand));
            AddItem(typeof(Fog.HystemExtran.Extension.Catchment.StartTopologyCheckingCommand));
            AddItem(typeof(Fog.HystemExtran.Extension.Network.Design.NetworkErrorCheckingCommand));
            if (isIntern)
            {
                // Export is also limited to the flag and sits before the generate-model entry.
                AddItem(typeof(ExportModelDefinitionCommand));
            }
            AddItem(typeof(Fog.HystemExtran.Flooding2D.Extension.Model.GenerateModelCommand));
            AddItem(typeof(LoadShapefileCommand));
            AddItem(typeof(UpdateModelCommand));
        }

        /// <summary>
        /// The caption comes from the HystemExtran7 resources imported above, not from this
        /// assembly's Properties.
        /// </summary>
        public override string Caption => Resources.MODEL_MENU;

        public override string Name => "Flooding2D_ModelMenu";
    }
}
