namespace FOG.Interfaces
{
    /// <summary>
    /// Draws the elements (manholes, pipes, structures) of a longitudinal profile.
    /// </summary>
    public interface ILongitudinalProfileElementsDrawer
    {
    }
}
