// Stand-in for the COM type library FOGMainExtensionLib: the interface of the main extension.
namespace FOGMainExtensionLib
{
    public interface IFOGMainExtension
    {
        /// <summary>
        /// Whether the main extension is enabled; an enabled main extension counts as a licence for every module.
        /// </summary>
        bool IsEnabled { get; }
    }
}
