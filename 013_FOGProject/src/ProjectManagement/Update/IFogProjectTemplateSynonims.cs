/*
 * Registers an alternative name for a usual spatial reference name.
 */
namespace FOG.Project.ProjectManagement.Update
{
    public interface IFogProjectTemplateSynonims
    {
        void AddSpatialReferenceSynonim(string usualName, string synonim);
    }
}
