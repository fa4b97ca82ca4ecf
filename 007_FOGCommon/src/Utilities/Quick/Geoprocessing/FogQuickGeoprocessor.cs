/*
 * Base class for geoprocessor wrappers that run a tool and turn its result into exceptions. The
 * constructor sets up a shared Geoprocessor that overwrites existing outputs and adds nothing to
 * the map. Subclasses implement Execute and pass the tool's result to ValidateToolExecution.
 */
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geoprocessor;
using FOG.Common.ProgressBars;
using FOG.Interfaces;

namespace FOG.Common.Utilities.Quick.Geoprocessing
{
    public abstract class FogQuickGeoprocessor : IDisposable
    {
        protected Geoprocessor m_geoprocessor;
        protected IFogProgressBar m_progressBar;

        public abstract void Execute(IGPProcess process, IFogProgressBar progressBar);

        protected FogQuickGeoprocessor()
        {
            m_geoprocessor = new Geoprocessor
            {
                AddOutputsToMap = false,
                OverwriteOutput = true,
            };
        }

        protected void ValidateToolExecution(IGeoProcessorResult geoprocessorResult)
        {
            // A null result passes silently. A cancelled job becomes OperationAbortedException. A
            // maximum severity above 1 raises FogGeoprocessingException with the error messages,
            // but only when that text is non-empty.
            if (geoprocessorResult == null) return;

            if (geoprocessorResult.Status == esriJobStatus.esriJobCancelled)
                throw new OperationAbortedException();

            if (geoprocessorResult.MaxSeverity > 1)
            {
                string message = geoprocessorResult.GetMessages((int)esriMessageSeverity.esriMessageSeverityError);
                if (!string.IsNullOrEmpty(message)) throw new FogGeoprocessingException(message);
            }
        }

        public virtual void  Dispose()
        {
 	        m_geoprocessor = null;
        }

        public virtual void SetEnvironmentValue(string property, string value)
        {
        }

    }
}
