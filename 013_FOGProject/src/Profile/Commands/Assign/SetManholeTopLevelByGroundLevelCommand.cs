/*
 * Sets the top levels of selected manholes to the ground level interpolated at each manhole's
 * FixUpX, with no offset. The interpolator is built from the dataset's ground line before the
 * loop. Each manhole that passes the selection and assignment-mode checks is then written through
 * the profile editor.
 */
using System;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.Profile.Interpolators;
using FOG.Common.Properties;

namespace FOG.Project.Profile.Commands.Assign
{
    public class SetManholeTopLevelByGroundLevelCommand : AssignInProfileCommand
    {
        public SetManholeTopLevelByGroundLevelCommand(ProjectTypes engineType, int precision, AssignmentMode mode)
            : base(engineType, precision, mode)
        {
            Name = "SetManholeTopLevelByGroundLevel";
        }

        public override ICommandResult Apply(ILongitudinalProfileDataset profileDataset)
        {
            FogCommandResult result = new FogCommandResult { CommandName = Name };
            LineInterpolator groundLevelInterpolator = GetGroundLevelInterpolator(profileDataset.GroundLevel);
            IManholeArray manholes = profileDataset.Manholes;
            // When the array reports no selection, every manhole is processed.
            bool isSelectedAll = !manholes.IsSelected;
            try
            {
                
                foreach (IManholeObject manhole in manholes)
                {
                    if ((isSelectedAll || manhole.IsSelected))
                    {
                        // ==> Данные интерполируем только если значения верхних отметок по данным профиля не вычислены, 
                        // вычисление выполняем только в разрешенном режиме
                        if (m_profileEditor.GetTopLevelManhole(manhole) == null || AssignmentMode != AssignmentMode.AssignOnlyToMissingValues)
                        {
                            // An existing top is kept in AssignOnlyToMissingValues mode; a
                            // measured top is replaced only in UpdateAllValues mode.
                            if (!m_profileEditor.GetTopLevelMeasuredManhole(manhole) || AssignmentMode == AssignmentMode.UpdateAllValues)
                            {
                                m_profileEditor.ChangeTopLevelManhole(manhole, groundLevelInterpolator.Get(manhole.FixUpX));
                            }
                        }
                    }
                }
                // Success is set only after the full pass; an exception leaves earlier manholes
                // already changed.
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
