namespace Fog.HystemExtran.Extension
{
    /// <summary>
    /// Key under which the extension registers the dockable window of the native result viewer.
    /// </summary>
    public interface IHe7NativeResultViewer
    {
    }
}
