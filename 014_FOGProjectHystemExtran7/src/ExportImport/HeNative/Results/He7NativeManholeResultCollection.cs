namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Results
{
    /// <summary>
    /// <see cref="He7NativeStaticResultsCollection{TResult}"/> for <see cref="IHe7NativeManholeStaticResults"/>
    /// </summary>
    internal sealed class He7NativeManholeResultCollection : He7NativeStaticResultsCollection<IHe7NativeManholeStaticResults>
    {
    }
}
