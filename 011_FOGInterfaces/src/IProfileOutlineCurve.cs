/*
 * A result element flagged as top curve or not.
 */
namespace FOG.Interfaces
{
    public interface IProfileOutlineCurve : IFOGBaseResultElement
    {
        bool TopCurve { get; set; }
    }
}
