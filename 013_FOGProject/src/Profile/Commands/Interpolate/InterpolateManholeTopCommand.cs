/*
 * Interpolates manhole top levels along a longitudinal profile. Apply first builds a
 * LineInterpolator from the manholes in range. It then walks the same manholes, asks the
 * interpolator for a level at each FixUpX and writes that level as a pending top level through the
 * profile editor. Both passes decide the range the same way: every manhole when the collection
 * reports no selection, otherwise only the selected ones. Errors while building the points are
 * swallowed, and errors while applying are reported on the returned result.
 */
using System.Linq;
using FOG.Interfaces;
using SysProg=System;
using FOG.Project.Profile.Interpolators;
using FOG.Common;

namespace FOG.Project.Profile.Commands.Interpolate
{
    public class InterpolateManholeTopCommand : InterpolateInProfileCommand
    {
        public InterpolateManholeTopCommand(ProjectTypes engineType, int precision, InterpolationMode mode)
            :base(engineType, precision,mode)
        {
            this.Name = "CommandInterpolateTopManhole";
        }

        #region ILongitudalProfileCommand Members

        public override ICommandResult Apply(ILongitudinalProfileDataset profileDataset)
        {
            FogCommandResult result = new FogCommandResult() { CommandName = this.Name };

            // The interpolator is built before the loop, so its points come from the levels as
            // they were before any manhole in this pass changed.
            var interpolator = this.GetTopManholeInterpolator(profileDataset);

            var manholes = profileDataset.Manholes;
            // When the collection's IsSelected is false, every manhole is processed; otherwise
            // only manholes whose own IsSelected is true are processed.
            bool allSelected = !manholes.IsSelected;
            try
            {
                foreach (var manhole in manholes)
                {
                    if (allSelected == false && manhole.IsSelected == false) continue;

                    double topLevel = interpolator.Get(manhole.FixUpX);
                    // A measured top is only overwritten in BetweenFirstAndLastValue mode.
                    if (this.m_profileEditor.GetTopLevelMeasuredManhole(manhole) == false || this.InterpolationMode == InterpolationMode.BetweenFirstAndLastValue)
                        this.m_profileEditor.ChangeTopLevelManhole(manhole, topLevel);

                    // In BetweenFirstAndLastValue mode, a committed measured flag is cleared when
                    // the unrounded interpolated level differs at all from the committed TopLevel;
                    // an exactly equal value keeps the flag.
                    if (this.InterpolationMode == InterpolationMode.BetweenFirstAndLastValue && manhole.TopLevelMeasured == true)
                    {
                        if (topLevel != manhole.TopLevel)
                            manhole.TopLevelMeasured = false;
                    }
                }
                // Success is reached only when every in-range manhole was processed without an
                // exception.
                result.Success = true;
            }
            catch (SysProg.Exception ex)
            {
                // Manholes changed before the exception keep their new pending levels, and Success
                // is not set on this path.
                result.AddIfNotReported(FOG.Common.Properties.Resources.ERROR_COMMAND_INTERPOLATE_TOP_MANHOLE + ": " + ex.Message, true);
            }
            return result;
        }


        /// <summary>
        /// BetweenFirstAndLastValue puts a line through the first and last manhole in range. NotExistingFromExisting takes
        /// every in-range manhole that has a level, and other modes take measured ones only.
        /// Exceptions are swallowed, and the points collected up to the failure are returned.
        /// </summary>
        private LineInterpolator GetTopManholeInterpolator(ILongitudinalProfileDataset profileDataset)
        {
            var interpolator=new LineInterpolator();
            var manholes = profileDataset.Manholes;
            try
            {
                bool allSelected=!manholes.IsSelected;
                interpolator.Clear();
                // In this mode the points come only from the two end manholes, and the manholes
                // between them add nothing to the line.
                if (this.InterpolationMode == InterpolationMode.BetweenFirstAndLastValue)
                {
                    // The ends are the first and last manholes in collection order, limited to
                    // selected ones when a selection exists.
                    var firstManhole = allSelected
                        ? manholes.FirstOrDefault()
                        : manholes.FirstOrDefault(m => m.IsSelected == true);
                    var lastManhole = allSelected
                        ? manholes.LastOrDefault()
                        : manholes.LastOrDefault(m => m.IsSelected == true);
                    // An empty range or a single manhole in range gives no points, because both
                    // ends would be the same object.
                    if (firstManhole != null && lastManhole != null && lastManhole != firstManhole)
                    {
                        var firstLevel = this.m_profileEditor.GetTopLevelManhole(firstManhole);
                        var lastLevel = this.m_profileEditor.GetTopLevelManhole(lastManhole);
                        // Both ends need a level as read by the editor; if either is missing, the
                        // interpolator stays empty.
                        if (firstLevel.HasValue && lastLevel.HasValue)
                        {
                            interpolator.Add(new Common.Point2D(firstManhole.FixUpX, firstLevel.Value));
                            interpolator.Add(new Common.Point2D(lastManhole.FixUpX, lastLevel.Value));
                        }
                    }
                }
                else
                {
                    foreach (var manhole in manholes)
                    {
                        var level = this.m_profileEditor.GetTopLevelManhole(manhole);
                        var measured = this.m_profileEditor.GetTopLevelMeasuredManhole(manhole);
                        if (level.HasValue)
                        {
                            if (allSelected == false && manhole.IsSelected == false) continue;
                            // add points if linear or arch interpolation and the level is measured or if the level is not null an the interpolation is arch
                            if (this.InterpolationMode == InterpolationMode.NotExistingFromExisting || measured)
                                interpolator.Add(new Common.Point2D(manhole.FixUpX, level.Value));
                        }
                    }
                }
            }
            catch (SysProg.Exception) 
            {}
            // The result may be empty or hold one point, and Apply still queries it for every
            // manhole in range.
            return interpolator;
        }

        #endregion
    }
}
