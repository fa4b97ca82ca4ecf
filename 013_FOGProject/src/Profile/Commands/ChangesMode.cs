/*
 * Chooses whether changes are added or replace existing ones, stored as 0 and 1.
 */
namespace FOG.Project.Profile.Commands
{
    public enum ChangesMode
    {
        Add = 0,
        Replace = 1
    }
}
