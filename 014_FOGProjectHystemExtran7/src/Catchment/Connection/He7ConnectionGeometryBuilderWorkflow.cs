/*
 * Sets up connection geometry building for this model. The constructor fills the area and target
 * element sets from the connection line types. A dialog asks whether only selected areas are used;
 * with that choice, area elements that have no selection are dropped. CreateBuilder supplies the
 * element-wise builder that does the work. CanBuild also allows a run when connection lines
 * already exist.
 */
using System.Linq;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.Catchment.Connection.Line;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    internal class He7ConnectionGeometryBuilderWorkflow : FogConnectionGeometryBuilderWorkflow<He7ConnectionGeometryBuilderParameters>
    {
        private readonly He7ConnectionLineBuilder m_connectionLineBuilder;

        public He7ConnectionGeometryBuilderWorkflow(IFogStructure structure, string operationName)
            : base(structure, operationName)
        {
            m_connectionLineBuilder = new He7ConnectionLineBuilder(structure);
            // Must run after m_connectionLineBuilder is assigned, because it reads that builder's
            // ConnectionLineTypes.
            DefineSourceAndTargets();
        }

        protected override FogConnectionGeometryBuilder<He7ConnectionGeometryBuilderParameters> CreateBuilder(IFogStructure structure, string operationName)
        {
            return new He7ConnectionGeometryBuilder(structure, operationName);
        }

        private void DefineSourceAndTargets()
        {
            // UnionWith adds to whatever the sets already hold, and an element listed by several
            // line types appears only once.
            m_areaElements.UnionWith(m_connectionLineBuilder.ConnectionLineTypes.GetAllSourceElements());
            m_targetElements.UnionWith(m_connectionLineBuilder.ConnectionLineTypes.GetAllTargetElements());
        }

        protected override He7ConnectionGeometryBuilderParameters ShowSettingDialog(IWin32Window parent)
        {
            // The dialog is told whether at least one area element has a selected feature.
            using (var dlg = new HystemExtranBuildConnectionGeometriesDialog(m_areaElements.Any(areaElement => areaElement.SelectedFeatureCount > 0)))
            {
                if (dlg.ShowDialog(parent) != DialogResult.OK)
                {
                    return null;
                }

                return new He7ConnectionGeometryBuilderParameters
                {
                    UseSelectedAreasOnly = dlg.OnlySelectedAreas
                };
            }
        }

        protected override He7ConnectionGeometryBuilderParameters GetDefaultParameters()
        {
            // Without the dialog, all areas are used.
            return new He7ConnectionGeometryBuilderParameters {UseSelectedAreasOnly = false};
        }

        protected override void PostValidateSourcesAndTargets(He7ConnectionGeometryBuilderParameters parameters)
        {
            if (parameters.UseSelectedAreasOnly)
            {
                // Example: areas A with 3 selected features and B with none leave only A to
                // process.
                m_areaElements.RemoveWhere(areaElement => areaElement.SelectedFeatureCount == 0);
            }
        }
        public override bool CanBuild()
        {
            // Existing lines allow a rebuild even when the base check would refuse.
            if (!Structure["ConnectionLine"].IsEmpty)
            {
                return true; // If Connection Lines already exist -> Rebuilding possible
            }

            return base.CanBuild();
        }
    }
}
