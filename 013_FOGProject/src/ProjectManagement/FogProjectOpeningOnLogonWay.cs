/*
 * Four ways of opening a project at logon, numbered from one.
 */
namespace FOG.Project.ProjectManagement
{
    public enum FogProjectOpeningOnLogonWay
    {
        Recent = 1,
        FromWorkspace = 2,
        FromProjectList = 3,
        CreateNew = 4
    }
}
