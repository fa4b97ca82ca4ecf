using System.Drawing;

namespace FogHeInterfaces
{
    /// <summary>
    /// An assistant or workflow that works on the project's data through the native HystemExtran
    /// object model.
    /// </summary>
    public interface IHe7NativeAssistant
    {
        /// <summary>
        /// Icon shown in the assistant's window.
        /// </summary>
        Icon AssistentIcon { get; }

        /// <summary>
        /// Runs the assistant.
        /// </summary>
        void Run();
    }
}
