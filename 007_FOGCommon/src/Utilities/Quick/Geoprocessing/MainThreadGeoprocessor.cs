/*
 * Runs a tool synchronously on the calling thread and passes the progress bar's cancel tracker to
 * the geoprocessor, so the run can be stopped.
 */
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geoprocessor;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using IGeoProcessor = ESRI.ArcGIS.Geoprocessor.IGeoProcessor;

namespace FOG.Common.Utilities.Quick.Geoprocessing
{
    public class MainThreadGeoprocessor : FogQuickGeoprocessor
    {
        public override void Execute(IGPProcess process, IFogProgressBar progressBar)
        {
            if (progressBar == null)
            {
                progressBar = new DummyProgressBar();
            }

            progressBar.Initialize(null, 100);
            ITrackCancel cancelTracker = progressBar.CreateCancelTracker();

            try
            {
                var gpResult = (IGeoProcessorResult)m_geoprocessor.Execute(process, cancelTracker);

                // Cancellation is checked after the run, and again when the run throws. A failure
                // caused by cancelling therefore surfaces as OperationAbortedException rather than
                // as the raw error.
                if (!cancelTracker.Continue()) throw new OperationAbortedException();

                ValidateToolExecution(gpResult);
            }
            catch (OperationAbortedException)
            {
                throw;
            }
            catch (System.Exception)
            {
                if (!cancelTracker.Continue()) throw new OperationAbortedException();
                throw;
            }
        }

        public override void SetEnvironmentValue(string property, string value)
        {
            // The base ignores environment values; this override forwards them to the
            // geoprocessor.
            m_geoprocessor.SetEnvironmentValue(property, value);
        }
    }
}
