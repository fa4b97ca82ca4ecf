/*
 * Sets the bottom levels of selected manholes to their top level minus Height, in two passes. The
 * first pass checks the chosen manholes and stops at the first one whose top level is unset, zero
 * or lower than Height, and reports it. The second pass writes only while the result still shows
 * success. After each write, the virtual OnBottomLevelSet hook receives the manhole's index and
 * the new value.
 */
using System;
using FOG.Interfaces;
using FOG.Project.Profile.Interpolators;
using FOG.Common;
using FOG.Common.Properties;


namespace FOG.Project.Profile.Commands.Assign
{
    public class SetManholeBottomLevelByTopCommand : AssignInProfileCommand
    {
        public SetManholeBottomLevelByTopCommand(ProjectTypes engineType, int precision, AssignmentMode mode)
            : base(engineType, precision, mode)
        {
            Name = "SetManholeBottomLevelByTop";
        }

        public double Height { get; set; }

        public override ICommandResult Apply(ILongitudinalProfileDataset profileDataset)
        {
            // Success starts true, so the write pass runs unless validation reports a problem.
            FogCommandResult result = new FogCommandResult { CommandName = Name, Success = true };
            IManholeArray manholes = profileDataset.Manholes;
            bool isSelectedAll = !manholes.IsSelected;
            try
            {
                IManholeObject manhole = null;
                foreach (IManholeObject Tmanhole in manholes)
                {
                    manhole = Tmanhole;
                    if( isSelectedAll || manhole.IsSelected)
                    {
                        // ==> Значения верхних отметок по данным профиля должны быть установлены для всех выбранных элементов
                        if ((m_profileEditor.GetTopLevelManhole(manhole) ?? 0) == 0)
                        {
                            // A null top level counts as zero here, so both unset and zero tops
                            // fail the check.
                            result.AddIfNotReported(Resources.SOME_MANHOLE_TOP_LEVELS_ARE_ZERO, true);
                            break;
                        }
                        // A top below Height would give a bottom under zero; for example, top 1.80
                        // and Height 2.00 give -0.20.
                        if (m_profileEditor.GetTopLevelManhole(manhole) < Height)
                        {
                            result.AddIfNotReported(Resources.SOME_MANHOLE_TOP_LEVELS_ARE_LESS_THAN_HEIGHT, true);
                            break;
                        }
                    }
                }

                if (result.Success) // ==> Если такого нет то выполняем преобразования
                {
                    // An index loop is used here so that OnBottomLevelSet can be told each
                    // manhole's position.
                    for (int i = 0; i < manholes.Count; i++)
                    {
                        if ((isSelectedAll || manholes[i].IsSelected))
                        {
                            // ==> Данные заменяем только если значения нижних отметок по данным профиля не вычислены, 
                            // вычисление выполняем только в разрешенных режимах
                            if (m_profileEditor.GetBottomLevelManhole(manholes[i]) == null || AssignmentMode != AssignmentMode.AssignOnlyToMissingValues)
                            {
                                if (!m_profileEditor.GetBottomLevelMeasuredManhole(manholes[i]) || AssignmentMode == AssignmentMode.UpdateAllValues)
                                {
                                    // For example, top 104.00 with Height 2.50 gives 101.50.
                                    double newValue = (m_profileEditor.GetTopLevelManhole(manholes[i]) ?? 0) - Height;
                                    m_profileEditor.ChangeBottomLevelManhole(manholes[i], newValue);
                                    OnBottomLevelSet(profileDataset, i, newValue);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.AddIfNotReported(Resources.ERROR_COMMAND_HIGHT_MANHOLE_BY_TOP + ": " + ex.Message, true);
            }

            return result;
        }

        /// <summary>
        /// Empty extension point, called after each bottom level change with the dataset, the
        /// manhole index and the value written.
        /// </summary>
        protected virtual void OnBottomLevelSet(ILongitudinalProfileDataset profileDataset, int i, double newValue)
        {
        }
    }
}
