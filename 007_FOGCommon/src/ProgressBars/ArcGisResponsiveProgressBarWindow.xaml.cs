/*
 * Declares an internal progress bar class whose parameterless constructor does nothing.
 */
namespace FOG.Common.ProgressBars
{
    internal class ResponsiveProgressBar
    {
        public ResponsiveProgressBar()
        {
        }
    }
}
