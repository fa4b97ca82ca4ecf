/*
 * Configures the shared inactive-network-element check for manholes. The element is Manhole and
 * its state is read from PlanningState. The elements linking to it come from the ConnectionHelper
 * manhole table: ExternalAreas through ManholeId and Inlets through ManholeConnection. The map is
 * built once in the constructor, whereas Symbol creates a new red 12-point circle marker on every
 * read.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Validation.InactiveNetworkElements
{
    internal sealed class InactiveManholeValidator : InactiveNetworkElementValidator
    {
        private readonly Dictionary<string, string> m_connectionFieldNameByElementName;

        public InactiveManholeValidator(IFogProject project) : base(project)
        {
            m_connectionFieldNameByElementName =
                ConnectionHelper.GetManholeAssignmentFieldsByElementName();
        }

        protected override string ElementName => "Manhole";

        protected override string PlanningStateFieldName => "PlanningState";

        protected override Dictionary<string, string> ConnectionFieldNameByElementName =>
            m_connectionFieldNameByElementName;

        protected override ISymbol Symbol => GraphicalUtils.CreateSimpleMarkerSymbol(
            esriSimpleMarkerStyle.esriSMSCircle, 12.0d,
            GraphicalUtils.GetRGBColor(255, 0, 0), 0, 1.0d);
    }
}
