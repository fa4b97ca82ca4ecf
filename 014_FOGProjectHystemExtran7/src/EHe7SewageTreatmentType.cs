/*
 * Public treatment kinds; None is -1, leaving 0 and 1 for the named types.
 */
namespace FOG.Project.HystemExtran7
{
    public enum EHe7SewageTreatmentType
    {
        None = -1,
        RunoffConcentration = 0,
        Reduction = 1
    }
}
