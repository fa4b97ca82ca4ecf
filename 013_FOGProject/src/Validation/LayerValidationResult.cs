/*
 * Plain holder for a layer check's outcome and its invalid-item count.
 */
using FOG.Interfaces;

namespace FOG.Project.Validation
{
    public class LayerValidationResult : ILayerValidationResult
    {
        public bool AbleToValidate { get; set; }
        public int InvalidItemsCount { get; set; }
    }
}
