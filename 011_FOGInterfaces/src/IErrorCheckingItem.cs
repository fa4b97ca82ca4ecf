namespace FOG.Interfaces
{
/// <summary>
/// Summary description for IErrorCheckingItem.
/// </summary>
public interface IErrorCheckingItem
{
    /// <summary>
    /// Describes one error check and the layer it writes to.
    /// </summary>
    string Name { get ; set ; }

    string FeatureClass { get ; set ; }

    /// <summary>
    /// Tells whether the output must be rebuilt before reuse.
    /// </summary>
    bool NeedRecreate { get ; set ; }

    string FeatureLayer { get ; set ; }

    string Title { get ; set ; }
}
}
