/*
 * Write side of the layer validation definitions: adds one definition.
 */
namespace FOG.Interfaces
{
    public interface IFogOldStyleValidationsEdit
    {
        void Add(IFogLayerValidationDefinition validationDefinition);
    }
}
