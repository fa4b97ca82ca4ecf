namespace FogHeInterfaces
{
    /// <summary>
    /// Implemented by the parameter set manager of a HystemExtran 7 project, which hands out the
    /// project's native assistants.
    /// </summary>
    public interface IHe7NativeAssistantsFactoryProvider
    {
        IHe7NativeAssistantsFactory NativeAssistantsFactory { get; }
    }
}
