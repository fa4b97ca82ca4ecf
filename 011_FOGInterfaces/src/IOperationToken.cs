using System;

namespace FOG.Interfaces
{
    /// <summary>
    /// Holds a temporary drawing state; disposing the token restores the previous state.
    /// </summary>
    public interface IOperationToken : IDisposable
    {
    }
}
