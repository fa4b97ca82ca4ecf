/*
 * Declares warning operations: adding and clearing warnings and resetting the control that shows
 * them.
 */
namespace FOG.Project.Catchment.Assignment.Manual
{
    public interface IWarningReportingStrategy
    {
        void ResetWarningControlIfEmpty();
        void ResetWarningControl();
        void AddWarning(string warning);
        void ClearWarnings();
    }
}
