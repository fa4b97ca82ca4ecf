/*
 * Marks a parameter as essential or not through one read-only flag.
 */
namespace FOG.Interfaces
{
    public interface IFogEssentialParameter
    {
        bool IsEssential { get; }
    }
}
