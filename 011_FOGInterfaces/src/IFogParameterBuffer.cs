/*
 * An observable row provider that can also be marked as modified.
 */
namespace FOG.Interfaces
{
    public interface IFogParameterBuffer : IFogObservableRowProvider
    {
        void SetModified();
    }
}
