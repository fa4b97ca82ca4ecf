using FOG.Common;
using FOG.Interfaces;
using System.Collections.Generic;

namespace FOG.Project.Network
{
    /// <summary>
    /// Класс, осуществляющий расчет уровней узла и трубы в определенном колодце при связывании существующих колодцев трубами. <para/>
    /// Вызывается из NetworkChartFeaturesCreator.
    /// </summary>
    public class NetworkExistingPipeBindingCalculator
    {
        /// <summary>
        /// Указывает, выполнять ли привязку труб к верхнему уровню (true) или к нижнему (false).
        /// </summary>
        public bool TopManholePipeBinding { get; set; }

        /// <summary>
        /// Определяет уровни узла и трубы, которые необходимо подставить в создаваемую трубу при привязке ее к уровню люка. <para/>
        /// Вызывается из ChartFeaturesCreator.CreateChartConnection.
        /// </summary>
        /// <param name="manholeLevels">уровни колодца, куда необходимо привязать трубу</param>
        /// <param name="manholeIndex">индекс колодца, куда привязывается труба</param>
        /// <returns>объект, хранящий уровни узла и трубы, которую необходимо создать в графе карты</returns>
        public virtual ILevelInManhole GetPipeBindingAtManhole(IManholeLevels manholeLevels, int manholeIndex)
        {
            // The manhole index is ignored here, so every manhole along the route gets the same
            // rule; subclasses use it to treat the first and last manholes differently.
            return TopManholePipeBinding ?
                new LevelInManhole
                {
                    Level = manholeLevels.TopLevel
                } :
                new LevelInManhole()
                {
                    Level = manholeLevels.BottomLevel
                };
        }

        /// <summary>
        /// Подготавливает расчетный класс перед началом работы
        /// </summary>
        /// <param name="manholes">коллекция колодцев, к которым необходимо проложить трубопровод</param>
        public virtual void Prepare(IList<IManholeToCreate> manholes)
        {

        }
    }
}
