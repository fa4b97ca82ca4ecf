/*
 * The settable outcome of a layer validation: whether validation was possible, and the count of
 * invalid items.
 */
namespace FOG.Interfaces
{
    public interface ILayerValidationResult
    {
        bool AbleToValidate { get; set; }

        int InvalidItemsCount { get; set; }
    }
}
