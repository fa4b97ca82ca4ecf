namespace FogHeInterfaces
{
	/// <summary>
	/// Held by a project's parameter set manager: the factory of its assistants.
	/// </summary>
	public interface IHe7NativeAssistantsFactoryProvider
	{
		IHe7NativeAssistantsFactory NativeAssistantsFactory { get; }
	}
}
