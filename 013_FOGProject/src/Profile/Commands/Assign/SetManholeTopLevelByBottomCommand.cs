/*
 * Sets the top levels of selected manholes to their bottom level plus Height. A first pass stops
 * at the first chosen manhole with no bottom level and reports it. The write pass runs only while
 * the result still shows success, so the writes depend on that check.
 */
using System;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Properties;

namespace FOG.Project.Profile.Commands.Assign
{
    public class SetManholeTopLevelByBottomCommand : AssignInProfileCommand
    {
        /// <summary>
        /// Always passes ProjectTypes.Unknown as the engine type to the base, unlike the other
        /// assignment commands.
        /// </summary>
        public SetManholeTopLevelByBottomCommand(int precision, AssignmentMode mode)
            : base(ProjectTypes.Unknown, precision, mode)
        {
            Name = "SetManholeTopLevelByBottom";
        }

        public double Height { get; set; }

        public override ICommandResult Apply(ILongitudinalProfileDataset profileDataset)
        {
            // Success starts true, and the check below decides whether any writing happens.
            FogCommandResult result = new FogCommandResult { CommandName = Name, Success = true };
            IManholeArray manholes = profileDataset.Manholes;
            bool isSelectedAll = !manholes.IsSelected;
            try
            {
                
                foreach (IManholeObject manhole in manholes)
                {
                    if ((isSelectedAll || manhole.IsSelected))
                    {
                        if (m_profileEditor.GetBottomLevelManhole(manhole) == null)
                        {
                            result.AddIfNotReported(Resources.SOME_BOTTOM_LEVELS_ARE_NULL, true);
                            break;
                        }
                    }
                }
                if (result.Success)
                {
                    foreach (IManholeObject manhole in manholes)
                    {
                        if ((isSelectedAll || manhole.IsSelected))
                        {
                            // Existing top levels are kept in AssignOnlyToMissingValues mode, and
                            // measured ones are replaced only in UpdateAllValues mode.
                            if (m_profileEditor.GetTopLevelManhole(manhole) == null || AssignmentMode != AssignmentMode.AssignOnlyToMissingValues)
                            {
                                if (!m_profileEditor.GetTopLevelMeasuredManhole(manhole) || AssignmentMode == AssignmentMode.UpdateAllValues)
                                {
                                    // For example, bottom 101.50 with Height 2.50 gives a top
                                    // level of 104.00.
                                    m_profileEditor.ChangeTopLevelManhole(manhole, (m_profileEditor.GetBottomLevelManhole(manhole) ?? 0) + Height);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.AddIfNotReported(Resources.ERROR_COMMAND_HIGHT_MANHOLE_BY_BOTTOM + ex.Message, true);
            }

            return result;
        }
    }
}
