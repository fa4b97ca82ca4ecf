namespace FOG.Interfaces
{
    /// <summary>
    /// The window in which the values of several objects of a group are edited at once.
    /// </summary>
    public interface IFOGGroupEditingForm
    {
    }
}
