namespace FOG.Interfaces
{
    /// <summary>
    /// A class of objects that runoff sources can be assigned to by hand.
    /// </summary>
    public interface IFogAssignTargetClass : IFogManualAssignmentClass
    {
    }
}
