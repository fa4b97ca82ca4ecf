namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Results
{
    /// <summary>
    /// <see cref="He7NativeStaticResultsCollection{TResult}"/> for <see cref="IHe7NativeInletStaticResults"/>
    /// </summary>
    internal sealed class He7NativeInletResultCollection : He7NativeStaticResultsCollection<IHe7NativeInletStaticResults>
    {
    }
}
