namespace FOG.Interfaces
{
    /// <summary>
    /// A validator of a validation definition: it checks single object values and whole layers.
    /// </summary>
    public interface IFogValidator : IFogObjectValidator, IFogLayerValidator
    {
    }
}
