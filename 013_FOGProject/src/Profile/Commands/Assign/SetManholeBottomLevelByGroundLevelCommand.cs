/*
 * Sets the bottom level of manholes to the ground level interpolated at each manhole's position,
 * minus Height. The ground-line interpolator is built once before the loop. Each manhole that
 * passes the selection and assignment-mode checks then gets its new value written through the
 * profile editor.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Profile.Interpolators;
using FOG.Common.Properties;

namespace FOG.Project.Profile.Commands.Assign
{
    public class SetManholeBottomLevelByGroundLevelCommand : AssignInProfileCommand
    {
        public SetManholeBottomLevelByGroundLevelCommand(ProjectTypes engineType, int precision, AssignmentMode mode)
            : base(engineType, precision, mode)
        {
            Name = "SetManholeBottomLevelByGroundLevel";
        }

        public double Height { get; set; }

        public override ICommandResult Apply(ILongitudinalProfileDataset profileDataset)
        {
            FogCommandResult result = new FogCommandResult { CommandName = Name };
            LineInterpolator groundLevelInterpolator = GetGroundLevelInterpolator(profileDataset.GroundLevel);
            IManholeArray manholes = profileDataset.Manholes;
            // When the array reports no selection, every manhole is processed; otherwise only the
            // selected ones are.
            bool isSelectedAll = !manholes.IsSelected;
            try
            {
                foreach (IManholeObject manhole in manholes)
                {
                    if ((isSelectedAll || manhole.IsSelected))
                    {
                        // ==> Данные интерполируем только если значения нижних отметок по данным профиля не вычислены, 
                        // вычисление выполняем только в разрешенных режимах
                        if (m_profileEditor.GetBottomLevelManhole(manhole) == null || AssignmentMode != AssignmentMode.AssignOnlyToMissingValues)
                        {
                            // A measured bottom level is overwritten only in UpdateAllValues mode;
                            // with AssignOnlyToMissingValues, the outer check has already skipped
                            // any manhole that has a bottom level.
                            if (!m_profileEditor.GetBottomLevelMeasuredManhole(manhole) || AssignmentMode == AssignmentMode.UpdateAllValues)
                            {
                                // For example, ground 105.20 at FixUpX with Height 2.50 gives a
                                // bottom level of 102.70.
                                double groundLevel = groundLevelInterpolator.Get(manhole.FixUpX) - Height;
                                m_profileEditor.ChangeBottomLevelManhole(manhole, groundLevel);
                            }
                        }
                    }
                }
                // Success is set only after the full pass; an exception stops the loop with
                // earlier manholes already changed.
                result.Success = true;
            }
            catch (Exception ex)
            {
                result.AddIfNotReported(Resources.ERROR_COMMAND_BOTTOM_MANHOLE_TO_GROUND_LEVEL + ": " + ex.Message, true);
            }

            return result;
        }
    }
}
