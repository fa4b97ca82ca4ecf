/*
 * Flags pipes whose top, the pipe level plus its diameter, rises above the top level of the
 * manhole at either end. Init picks the manhole TopLevel field and the message. ModifyPipeLevel
 * adds the diameter for single-object checks, while CreateQueryFilter and GetPipeLevel add it for
 * the base class's layer-wide scan.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Validation.Pipes
{
    internal class HEValidatorPipeTopAboveManholeTop : HeValidatorPipeLevelWithManhole
    {
        private IFogField m_heightField;
        public HEValidatorPipeTopAboveManholeTop(IFogProject project)
            : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();
            // Diameter edits are validated as well, since a larger diameter raises the pipe top.
            DeclareCanValidate("Pipe", "Diameter");
            m_manholeLevelField = "TopLevel";
            m_errorMessage = Resources.WARNING_PIPE_TOP_ABOVE_MANHOLE;
            m_heightField = Structure["Pipe"].Fields["Diameter"];
        }

        protected override bool ValidateLevels(double manholeLevel, double pipeLevel)
        {
            // Both sides are rounded to network precision first: with precision 2, manhole 10.004
            // and pipe top 10.001 both become 10.00 and pass.
            return Math.Round(manholeLevel, m_networkPrecision) >= Math.Round(pipeLevel, m_networkPrecision);
        }

        protected override double ModifyPipeLevel(IFOGValuesDictionary values, double level)
        {
            // Example: level 98.5 and diameter 1.2 give a top of 99.7.
            return values.GetDouble("Diameter") + level;
        }

        protected override List<IFogField> GetFieldsForErrorChecking()
        {
            List<IFogField> fogFields = base.GetFieldsForErrorChecking();
            fogFields.Add(Structure["Pipe"].Fields["Diameter"]);
            return fogFields;
        }

        protected override IQueryFilter CreateQueryFilter()
        {
            IQueryFilter queryFilter = base.CreateQueryFilter();
            queryFilter.SubFields += "," + m_heightField.ESRIName;
            // Pipes with a null or negative diameter are left out of the layer check.
            queryFilter.WhereClause += " AND (" + m_heightField.ESRIName + ">=0)";
            return queryFilter;
        }

	    protected override double GetPipeLevel(IFeature foundFeature, int levelIndex)
	    {
	        double pipeLevel = base.GetPipeLevel(foundFeature, levelIndex);
	        var indexOf = foundFeature.Fields.FindField(m_heightField.ESRIName);
            pipeLevel += FogValuesConverter.ToDouble(GdbUtils.GetRowValue(foundFeature, indexOf));
	        return pipeLevel;
	    }
    }
}
