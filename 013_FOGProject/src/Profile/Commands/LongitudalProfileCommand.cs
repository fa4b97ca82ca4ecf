using System.Xml.Serialization;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.Profile.Interpolators;

namespace FOG.Project.Profile.Commands
{
    public abstract class LongitudalProfileCommand : ILongitudalProfileCommand
    {
        #region ѕол€
        /// <summary>
        /// “ип изменени€, инвариантный к любому исполнителю.
        /// </summary>
        protected ChangesMode m_typeMode;
        /// <summary>
        /// –едактор продольного профил€ обновленный.
        /// </summary>
        protected LongitudalProfileEditor m_profileEditor;
        /// <summary>
        /// “ип подключенного проекта, инвариантный к любому исполнителю.
        /// </summary>
        protected ProjectTypes m_engineType = (ProjectTypes)(-1);
        #endregion

        #region «аготовки
        /// <summary>
        /// —оздание экземпл€ра команды над продольным профилем.
        /// </summary>
        /// <param name="engineType"> “ип онтологии исполнител€ </param>
        /// <param name="precision"> “очность выбранных точек перекресчени€ геометрий </param>
        protected LongitudalProfileCommand(
            ProjectTypes engineType,
            int precision)
        {
            // The editor is created per command instance with the given level precision, so
            // commands do not share editor state.
            m_profileEditor = new LongitudalProfileEditor(engineType) { LevelPrecision = precision };
            // The default name is the runtime type name of the concrete command; derived classes
            // may replace it through the protected setter.
            Name = this.GetType().Name;
            m_engineType = engineType;
        }

        /// <summary>
        /// Ќазвание команды
        /// </summary>
        [XmlIgnore]
        public string Name { get; protected set; }
        #endregion
        
        #region Public
        /// <summary>
        /// Ќажата кнопка выполнить.
        /// </summary>
        /// <param name="profileDataset"> —умма активных и оригинальных слоев </param>
        /// <returns></returns>
        public abstract ICommandResult Apply(ILongitudinalProfileDataset profileDataset);
        #endregion
        
        #region Interpolations
        /// <summary>
        /// ѕолучение линейного интерпол€тора по уровню земли.
        /// </summary>
        /// <param name="groundLevel"> “очки земли </param>
        /// <returns> Ћинейный интерпол€тор, удовлетвор€ющий уровню земли </returns>
        protected LineInterpolator GetGroundLevelInterpolator(IGroundLevelObject groundLevel)
        {
            var result = new LineInterpolator();
            var objGroundLevel = groundLevel;
            // The list is new and therefore already empty; Clear does not change the result here.
            result.Clear();
            // Points are added in the ground-level object's order, and LineInterpolator.Add throws
            // if two consecutive abscissas do not strictly increase, so duplicated or unsorted
            // ground points make this method fail.
            for (int pointNumber = 0; pointNumber < objGroundLevel.Count; pointNumber++)
            {
                result.Add(objGroundLevel[pointNumber]);
            }
            return result;
        }
        #endregion
    }
}
