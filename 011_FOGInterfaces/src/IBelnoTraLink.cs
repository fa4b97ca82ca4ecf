/*
 * Accepts an IBelnoTraEnvironment so the receiver can use its lookups and factory methods.
 */
namespace FOG.Interfaces
{
    public interface IBelnoTraLink
    {
        void RegisterExtensionEnvironment(IBelnoTraEnvironment extensionEnvironment);
    }
}
