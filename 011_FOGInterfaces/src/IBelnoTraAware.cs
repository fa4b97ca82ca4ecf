/*
 * Lets an object receive and expose the IBelnoTra instance it works with.
 */
namespace FOG.Interfaces
{
    public interface IBelnoTraAware
    {
        IBelnoTra Extension { get; set; }
    }
}
