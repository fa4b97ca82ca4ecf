/*
 * Internal choices for resolving loading errors: delete, rename or unload, numbered from one.
 */
using FOG.Project.SpecificObjects.TabularCommon;
using FOG.Interfaces;
using FOG.Project.ProjectManagement.Update;

namespace FOG.Project.SpecificObjects.Parameters.Errors
{
    internal enum LoadingErrorsReportSolutionType
    {
        Delete = 1,
        Rename = 2,
        Unload = 3
    }
}
