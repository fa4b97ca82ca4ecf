/*
 * A single-call contract that visualizes one validation result.
 */
namespace FOG.Interfaces
{
    public interface IFogVisualizer
    {
        void VisualizeValidationResult(IFogValidationResult validationResult);
    }
}
