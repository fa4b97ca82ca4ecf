using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Plugin method that supplies validation definitions grouped under a string key.
    /// </summary>
    public interface IValidationInfoProvider : IPluginMethodProvider
    {
        /// <summary>
        /// Получить правила валидации.
        /// </summary>
        /// <param name="structure">Структура.</param>
        /// <returns>Список правил.</returns>
        List<KeyValuePair<string, List<IFogValidationDefinition>>> GetValidationInfos(IFogStructure structure);
    }
}
