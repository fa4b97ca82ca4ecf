/*
 * Defines a shared-geometry layer check as a list of layer validators plus flags for whether
 * error-layer construction is configurable and switched on. The second interface adds a title and
 * a recreate flag.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Определение проверки слоя общей геометрии.
    /// </summary>
    public interface IFogLayerValidationDefinition : IFogAnyValidationDefinition
    {
        bool IsErrorLayerConstructionConfigurable { get; set; }
        bool IsErrorLayerConstructionOn { get; set; }
        IList<IFogLayerValidator> Validators { get; }
    }

	public interface IFogLayerValidationDefinition2 : IFogLayerValidationDefinition
    {
		bool IsLayerRequiringRecreate { get; }
		string Title { get; }
	}
}
