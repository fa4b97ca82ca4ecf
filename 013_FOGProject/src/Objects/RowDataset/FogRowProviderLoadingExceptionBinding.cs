/*
 * Pairs a row provider with the exception raised while it was being loaded.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.Objects.RowDataset
{
    public class FogRowProviderLoadingExceptionBinding : IFogRowProviderLoadingExceptionBinding
    {
        public IFogObservableRowProvider Provider { get; set; }
        public Exception LoadingException { get; set; }
    }
}
