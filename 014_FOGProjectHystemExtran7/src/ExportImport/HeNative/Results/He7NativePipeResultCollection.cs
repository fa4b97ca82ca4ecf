namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Results
{
    /// <summary>
    /// <see cref="He7NativeStaticResultsCollection{TResult}"/> for <see cref="IHe7NativePipeStaticResults"/>
    /// </summary>
    internal sealed class He7NativePipeResultCollection : He7NativeStaticResultsCollection<IHe7NativePipeStaticResults>
    {
    }
}
