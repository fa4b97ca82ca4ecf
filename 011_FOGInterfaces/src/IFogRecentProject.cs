/*
 * Recent project entry: name, file path and whether it exists.
 */
namespace FOG.Interfaces
{
    public interface IFogRecentProject
    {
        string Name { get; }
        string MxdFilePath { get; }
        bool Exists { get; }
    }
}
