/*
 * Declares calls to start event listening and to switch events on or off.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroups
{
    internal interface IEventsBindingSwitchable
    {
        void StartEventListening();
        void SwitchEventsOn();
        void SwitchEventsOff();
    }
}
