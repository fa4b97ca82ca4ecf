/*
 * A table area drawer whose Initialize takes only its table body area, with no settings factory.
 */
namespace FOG.Interfaces
{
    public interface IProfileTableBodyAreaDrawer : IProfileTableAreaDrawer, IProfileAreaDrawer
    {
        void Initialize(IProfileTableBodyArea parentArea);
    }
}
