/*
 * Runs a geoprocessing tool asynchronously while the calling thread polls for completion and
 * relays progress to a progress bar. Handlers attached in the constructor feed shared state:
 * progress events update the bar, and the tool-executed event stores the result that ends the
 * polling loop. Execute clears that result, starts the tool, checks for cancellation every half
 * second, and then validates the stored result. Dispose detaches the handlers before the base
 * clears the geoprocessor.
 */
using System.Threading;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geoprocessor;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using IGeoProcessor = ESRI.ArcGIS.Geoprocessor.IGeoProcessor;

namespace FOG.Common.Utilities.Quick.Geoprocessing
{
    public class BackgroundGeoprocessor : FogQuickGeoprocessor
    {
        const int MAX_PERCENTAGE = 100;
        private IGeoProcessorResult2 m_result;

        public BackgroundGeoprocessor()
        {
            // Keeps background runs out of geoprocessing history and out of the results list.
            m_geoprocessor.LogHistory = false;
            ((ESRI.ArcGIS.Geoprocessing.IGeoProcessor2) m_geoprocessor.IGeoProcessor).AddToResults = false;
            m_geoprocessor.ProgressChanged += OnProgressChanged;
            m_geoprocessor.MessagesCreated += OnMessagesCreated;
            m_geoprocessor.ToolExecuted += OnToolExecuted;
            m_geoprocessor.ToolExecuting += OnToolExecuting;
        }

        private void OnToolExecuting(object sender, ToolExecutingEventArgs e)
        {
            var result = (IGeoProcessorResult2) e.GPResult;
        }

        private void OnToolExecuted(object sender, ToolExecutedEventArgs e)
        {
            // A non-null result is the signal that ends the polling loop in Execute.
            m_result = (IGeoProcessorResult2)e.GPResult;
        }

        private void OnMessagesCreated(object sender, MessagesCreatedEventArgs e)
        {
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Message updates replace the bar's text. Progress updates move the bar, which Execute
            // initializes with MAX_PERCENTAGE.
            if (e.ProgressChangedType == ESRI.ArcGIS.Geoprocessor.ProgressChangedType.Message)
            {
                m_progressBar.Message = e.Message;
            }
            else if (e.ProgressChangedType == ESRI.ArcGIS.Geoprocessor.ProgressChangedType.Progress)
            {
                m_progressBar.SetPosition(e.ProgressPercentage);
            }
        }

        public override void Dispose()
        {
            if (m_geoprocessor != null)
            {
                m_geoprocessor.ProgressChanged -= OnProgressChanged;
                m_geoprocessor.MessagesCreated -= OnMessagesCreated;
                m_geoprocessor.ToolExecuted -= OnToolExecuted;
                m_geoprocessor.ToolExecuting -= OnToolExecuting;
            }

            base.Dispose();
        }

        public override void Execute(IGPProcess process, IFogProgressBar progressBar)
        {
            if (progressBar == null)
            {
                progressBar = new DummyProgressBar();
            }

            // Cleared first, so that a result left over from an earlier run cannot end this loop
            // at once.
            m_result = null;
            m_progressBar = progressBar;
            m_progressBar.Initialize(null, MAX_PERCENTAGE);
            var operationResult = m_geoprocessor.ExecuteAsync(process);

            while (m_result == null)
            {
                try
                {
                    // On cancel, the asynchronous run is cancelled and given a second to wind
                    // down, and then the abort is rethrown to the caller.
                    progressBar.ValidateCanceledOnce();
                }
                catch (OperationAbortedException ex)
                {
                    operationResult.Cancel();

                    //wait until cancellation propagate to underlying geoprocessor run
                    Thread.Sleep(1000);

                    throw;
                }

                Thread.Sleep(500);//Update every 500 msec
            }

            ValidateToolExecution(m_result);
        }
    }
}
