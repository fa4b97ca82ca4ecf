/*
 * Two project initialization calls: an age check and a hook before becoming current.
 */
namespace FOG.Interfaces
{
    public interface IFogProjectInitialize
    {
        void CheckIfProjectRelativeAge();

        void OnBeforeAssignedAsCurrent();
    }
}
