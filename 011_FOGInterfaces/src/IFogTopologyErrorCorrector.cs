/*
 * Fixes one topology error definition against a settable structure and reports the outcome as
 * bool; the progress dialog is settable.
 */
namespace FOG.Interfaces
{
    public interface IFogTopologyErrorCorrector
    {
        IFogProgressBar ProgressDialog {get; set;}
        IFogStructure Structure { get; set; }
        bool FixTopologyError(IFogTopologyErrorDefinition error);
    }
}
