/*
 * Runs every report that the simulation's result reports manager selects, in the order it returns
 * them.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.Results.ResultReports
{
    public class FogResultReportsWorkflow
    {
        public IFogStructure Structure { get; set; }

        public FogResultReportsWorkflow(IFogStructure structure)
        {
            if (structure == null) {throw new ArgumentNullException("structure");}
            
            this.Structure = structure;
        }

        public void Generate()
        {
            // Any missing link from structure to reports manager yields null, and the method then
            // returns without making reports.
            IFogResultReportsManager reportsManager = this.Structure?.Simulation?.ResultManager?.ResultReportsManager;
            if (reportsManager == null) { return; }
            
            foreach (IFogResultReport reportToMake in reportsManager.SelectReportsToMake())
            {
                reportToMake.Execute();
            }
        }
    }
}
