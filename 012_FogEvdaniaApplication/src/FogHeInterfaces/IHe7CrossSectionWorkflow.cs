namespace FogHeInterfaces
{
	/// <summary>
	/// A cross section editor workflow that can open directly on one section.
	/// </summary>
	public interface IHe7CrossSectionWorkflow : IHe7NativeAssistant
	{
		void RunForSection(string sectionName);
	}
}
