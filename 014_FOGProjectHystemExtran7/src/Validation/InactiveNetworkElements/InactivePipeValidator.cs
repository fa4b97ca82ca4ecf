using System.Collections.Generic;

using ESRI.ArcGIS.Display;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Validation.InactiveNetworkElements
{
    /// <summary>
    /// Validates, if pipe's state can be set 
    /// </summary>
    internal sealed class InactivePipeValidator : InactiveNetworkElementValidator
    {
        /// <summary>
        /// Built once in the constructor and returned by every read of
        /// ConnectionFieldNameByElementName.
        /// </summary>
        private readonly Dictionary<string, string> m_connectionFieldNameByElementName;

        public InactivePipeValidator(IFogProject project)
            : base(project)
        {
            m_connectionFieldNameByElementName = ConnectionHelper.GetPipeAssigmentFieldsByElementName();
        }

        protected override string ElementName
        {
            get { return "Pipe"; }
        }

        protected override string PlanningStateFieldName
        {
            get { return "PlanningState"; }
        }

        protected override Dictionary<string, string> ConnectionFieldNameByElementName
        {
            get { return m_connectionFieldNameByElementName; }
        }

        protected override ISymbol Symbol
        {
            // A new symbol object is created on each read of this property.
            get
            {
                var lineSymbol = GraphicalUtils.CreateCartographicLineSymbol(GraphicalUtils.CreateLineTemplateForSimpleStyle(
                        ESRI.ArcGIS.Display.esriSimpleLineStyle.esriSLSSolid), 5.0, GraphicalUtils.CreateColor(255, 170, 0),
                        false);

                lineSymbol.Join = ESRI.ArcGIS.Display.esriLineJoinStyle.esriLJSRound;
                return (ISymbol)lineSymbol;
            }
        }
    }
}
