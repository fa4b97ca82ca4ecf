/*
 * Holds an XY outline validator and the dataset for original cross sections. The dataset is
 * editable, allows new items, offers an XY format with drawing and an HW format, and converts into
 * Special and OpenWaterChannel. Its Validate runs the outline validator only for XY tables and
 * accepts HW tables as they are. Conversion to special shifts heights so the lowest is zero. It
 * keeps HW widths and derives XY widths per distinct height from a trapezoid representation.
 * Conversion to open channel shifts XY points to a zero minimum, or mirrors HW widths around the
 * centre of the widest row into an XY outline. The pipe-area filter is null, so saving this
 * dataset updates no pipe areas.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Properties;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    /// <summary>
    /// Per-call state lives in fields that Validate resets on entry, so one instance can be reused
    /// for successive calls.
    /// </summary>
    internal class He7XyOriginalCrossSectionValidator
    {
        private int m_xDirectionChanges;
        private CoordinateDirection m_yDirection;
        private int m_yDirectionChanges;
        private CoordinateDirection m_xDirection;
        private bool m_needValidateSecondYRedirection;

        /// <summary>
        /// Walks consecutive point pairs, tracking the lowest and highest Y and counting reversals
        /// in the X and Y directions. Y may reverse at most twice, and a second Y reversal is
        /// allowed only after X has reversed. After two Y reversals Y must not move past the
        /// starting Y. Example of an open outline that passes: (0,2),(1,0),(2,2). Y goes down, then
        /// up (one reversal), the minimum 0 lies inside, and the maximum 2 equals the start.
        /// </summary>
        public bool Validate(IHe7OriginalCrossSection crossSection)
        {
            double previousX; double previousY;
            double yMinimalValue, yMaximumValue;
            double yStart;
            m_xDirectionChanges = m_yDirectionChanges = 0;
            m_yDirection = m_xDirection = CoordinateDirection.NoDirection;
            // With no or one point there is no step to check, so the table is valid.
            if (crossSection.TableValues.PointCount <= 1)
            {
                return true;
            }
            yStart = yMinimalValue = yMaximumValue = previousY = crossSection.TableValues[0].Y;
            previousX = crossSection.TableValues[0].X;
            for (int index = 0; index < crossSection.TableValues.PointCount - 1; index++)
            {
                double currentX = crossSection.TableValues[index + 1].X;
                double currentY = crossSection.TableValues[index + 1].Y;
                m_needValidateSecondYRedirection = false;
                // The else is sound: a value below the running minimum cannot also exceed the
                // running maximum.
                if (currentY < yMinimalValue)
                {
                    yMinimalValue = currentY;
                }
                else
                {
                    if (currentY > yMaximumValue)
                    {
                        yMaximumValue = currentY;
                    }
                }
                // X is analysed before Y, so the Y check below sees this step's X reversal count.
                AnalyzeNextStepX(previousX, currentX);
                if (!ValidateNextStepY(previousY, currentY, yStart))
                {
                    return false;
                }
                // The flag is set only when a second Y reversal occurs while X has not yet
                // reversed.
                if (m_needValidateSecondYRedirection && m_xDirectionChanges == 0)
                {
                    return false;
                }
                m_needValidateSecondYRedirection = false;
                previousX = currentX;
                previousY = currentY;
            }
            double yEnd = crossSection.TableValues[crossSection.TableValues.PointCount - 1].Y;
            // An open outline whose first or last point is its lowest is rejected. Example:
            // (0,0),(1,2),(2,0) fails because the start Y of 0 is the minimum.
            if ((yStart == yMinimalValue || yEnd == yMinimalValue) && crossSection.Opened)
            {
                return false;
            }
            // Both ends are never above the maximum, so once neither equals it the inner test
            // always holds. In effect, an open outline must reach its highest Y at its first or
            // last point.
            if (crossSection.Opened &&
                yMaximumValue != yStart && yMaximumValue != yEnd)
            {
                if (yStart < yMaximumValue || yEnd < yMaximumValue)
                {
                    return false;
                }
            }
            return true;
        }

        private CoordinateDirection AnalyzeCoordinateTrend(double previousY,
            double currentY, CoordinateDirection currentTrend)
        {
            // Equal values keep the current trend, so flat steps never count as a reversal.
            if (currentY < previousY)
            {
                return CoordinateDirection.Decrease;
            }
            if (currentY > previousY)
            {
                return CoordinateDirection.Increase;
            }
            return currentTrend;
        }

        private void AnalyzeNextStepX(double coorX, double coorXnew)
        {
            CoordinateDirection previousDirection = m_xDirection;
            m_xDirection = AnalyzeCoordinateTrend(coorX, coorXnew, m_xDirection);
            // The first step with a direction only sets that direction and is not counted as a
            // reversal.
            if (previousDirection == CoordinateDirection.NoDirection)
            {
                return;
            }
            if (previousDirection != m_xDirection)
            {
                ++m_xDirectionChanges;
            }
        }

        private bool ValidateNextStepY(double coorY, double coorYnew, double startY)
        {
            CoordinateDirection previousDirecion = m_yDirection;
            m_yDirection = AnalyzeCoordinateTrend(coorY, coorYnew, m_yDirection);
            if (previousDirecion != CoordinateDirection.NoDirection)
            {
                if (previousDirecion != m_yDirection)
                {
                    // The check happens before the increment, so the third Y reversal is the one
                    // rejected.
                    if (m_yDirectionChanges > 1)
                    {
                        return false;
                    }
                    if (m_yDirectionChanges == 1 && m_xDirectionChanges == 0)
                    {
                        m_needValidateSecondYRedirection = true;
                    }
                    ++m_yDirectionChanges;
                }
                // After two reversals, any step that rises above or drops below the starting Y is
                // rejected.
                if (m_yDirectionChanges > 1)
                {
                    if (m_yDirection == CoordinateDirection.Increase && coorYnew > startY)
                    {
                        return false;
                    }
                    if (m_yDirection == CoordinateDirection.Decrease && coorYnew < startY)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// NoDirection marks that no step has yet changed this coordinate.
        /// </summary>
        private enum CoordinateDirection
        {
            Increase, Decrease, NoDirection
        }
    }

    internal sealed class He7OriginalCrossSectionDataset :
        He7CrossSectionDataset<IHe7OriginalCrossSection>
    {
        public He7OriginalCrossSectionDataset(IFogStructure structure,
            He7CrossSectionWorkspace workspace) : base(structure, workspace)
        {
            CrossSectionType = new He7CrossSectionType(CrossSectionClassType.Original,
                Resources.ORIGINAL_DATA_CLASS);
            // These two targets match the two branches in ConvertCrossSectionSpecificData.
            CrossSectionType.TypesToConvertInto.Add(CrossSectionClassType.Special);
            CrossSectionType.TypesToConvertInto.Add(CrossSectionClassType.OpenWaterChannel);
            CrossSectionType.IsEditable = true;
            CrossSectionType.CanCreateNewItems = true;
            CrossSectionType.CanStandardize = false;
            CrossSectionType.AddDataFormat(
                new He7XyCrossSectionFormat(Resources.COORDINATE_TYPE_XY)
                {
                    AllowDrawing = true
                });
            CrossSectionType.AddDataFormat(new He7HwCrossSectionFormat(Resources.COORDINATE_TYPE_HW));
        }

        protected override string ElementName
        {
            get
            {
                return He7StructureConstants.OriginalCrossSections.ELEMENT_NAME;
            }
        }

        protected override IHe7CrossSection CreateNewItem(IFogRow newCrossSectionFogRow)
        {
            return new He7OriginalCrossSection(newCrossSectionFogRow);
        }

        /// <summary>
        /// A coordinate table must describe one valid outline; height/width tables are kept as
        /// they are.
        /// </summary>
        public override bool Validate(IHe7CrossSection crossSection)
        {
            // The || short-circuits, so HW tables never reach the cast or the validator.
            return crossSection.Format != CrossSectionFormat.XY ||
                   new He7XyOriginalCrossSectionValidator().Validate((IHe7OriginalCrossSection) crossSection);
        }

        protected override void ConvertCrossSectionSpecificData(
            IHe7OriginalCrossSection sourceCrossSection, IHe7CrossSection targetCrossSection,
            He7ConvertCrossSectionArguments arguments)
        {
            if (targetCrossSection is IHe7SpecialCrossSection)
            {
                ConvertSpecialCrossSectionSpecificData(sourceCrossSection,
                    (IHe7SpecialCrossSection) targetCrossSection);
            }
            else if (targetCrossSection is IHe7OpenChannel)
            {
                ConvertOpenChannelSpecificData(sourceCrossSection,
                    (IHe7OpenChannel) targetCrossSection,
                    arguments as He7ConvertToOpenChannelArguments);
            }
        }

        private void ConvertSpecialCrossSectionSpecificData(
            IHe7OriginalCrossSection sourceCrossSection,
            IHe7SpecialCrossSection targetCrossSection)
        {
            targetCrossSection.Closed = sourceCrossSection.Closed;
            // An HW table keeps its widths and shifts its heights down by the lowest one; for
            // example, heights 2, 3, 5 become 0, 1, 3. ConvertToDataset has already rejected empty
            // tables, so the fallback of 0.0 applies only to a table with no minimum.
            if (sourceCrossSection.Format == CrossSectionFormat.HW)
            {
                double depth = sourceCrossSection.TableValues.FindMinY() ?? 0.0;
                foreach (IFogCrossSectionTablePoint tabularPoint in
                    (IEnumerable<IFogSpecialTablePoint>) sourceCrossSection.TableValues)
                {
                    targetCrossSection.TableValues.AddValue(
                        targetCrossSection.CreateNewTabularPoint(tabularPoint.X, tabularPoint.Y - depth));
                }
            }
            else
            {
                ConvertTabularXyToSpecial(sourceCrossSection, targetCrossSection);
            }
        }

        private void ConvertTabularXyToSpecial(
            IHe7OriginalCrossSection sourceCrossSection,
            IHe7SpecialCrossSection targetCrossSection)
        {
            IHe7CrossSectionValues sourceXyValuesTable = sourceCrossSection.TableValues;
            IHe7CrossSectionValues targetHcSpecialTable = targetCrossSection.TableValues;
            // Each distinct height gets the widest horizontal span of the outline at that height,
            // with heights made relative to the lowest point.
            var areaRepresentation = new CrossSectionTrapezoidRepresentation();
            areaRepresentation.Initialize(sourceCrossSection);
            double minElementY = sourceXyValuesTable.FindMinY() ?? 0.0;
            foreach (double height in areaRepresentation.DifferentYValues)
            {
                var doubleHeight = (double) height;
                var width = areaRepresentation.GetMaxHorizontalSpan(doubleHeight);
                // Heights with a negative span are left out of the target table.
                if (width < 0.0)
                {
                    continue;
                }
                targetHcSpecialTable.AddValue(
                    targetCrossSection.CreateNewTabularPoint(width, doubleHeight - minElementY));
            }
        }

        private void ConvertOpenChannelSpecificData(
            IHe7OriginalCrossSection sourceCrossSection, IHe7OpenChannel targetCrossSection,
            He7ConvertToOpenChannelArguments arguments)
        {
            // Arguments of another type become null through the as cast, and the target's banks
            // are then left unchanged.
            if (arguments != null)
            {
                targetCrossSection.LeftBank = arguments.LeftBank;
                targetCrossSection.RightBank = arguments.RightBank;
            }
            // Points are shifted so that the smallest X and the smallest Y both become zero; for
            // example, (10,5),(12,3),(14,5) become (0,2),(2,0),(4,2).
            if (sourceCrossSection.Format == CrossSectionFormat.XY)
            {
                double minX = sourceCrossSection.TableValues.FindMinX() ?? 0.0;
                double minY = sourceCrossSection.TableValues.FindMinY() ?? 0.0;
                foreach (IFogCrossSectionTablePoint tabularPoint in
                    (IEnumerable<IFogSpecialTablePoint>) sourceCrossSection.TableValues)
                {
                    targetCrossSection.TableValues.AddValue(
                        targetCrossSection.CreateNewTabularPoint(tabularPoint.X - minX, tabularPoint.Y - minY));
                }
            }
            else if (sourceCrossSection.Format == CrossSectionFormat.HW)
            {
                // Each HW row of width w becomes a left point at (maxD-w)/2 and a right point at
                // (maxD+w)/2, both at the shifted height. Left points are inserted at the front
                // and right points appended, so rows in table order build an outline running from
                // the left edge through the base to the right edge. Example: maxD=4 with rows
                // (0,0),(4,2) gives (0,2),(2,0),(4,2).
                double maxD = sourceCrossSection.TableValues.FindMaxX() ?? 0.0;
                double minH = sourceCrossSection.TableValues.FindMinY() ?? 0.0;
                IHe7CrossSectionValues sourcedHwTable = sourceCrossSection.TableValues;
                IHe7CrossSectionValues xyTable = targetCrossSection.TableValues;
                bool first = true;
                foreach (IFogCrossSectionTablePoint hwTabularPoint in
                    (IEnumerable<IFogSpecialTablePoint>) sourcedHwTable)
                {
                    var targetTabularPoint = targetCrossSection.CreateNewTabularPoint((maxD - hwTabularPoint.X)/2.0,
                        hwTabularPoint.Y - minH);
                    var targetTabularPoint2 = targetCrossSection.CreateNewTabularPoint((maxD + hwTabularPoint.X)/2.0,
                        hwTabularPoint.Y - minH);
                    xyTable.InsertValue(0, targetTabularPoint);
                    // Only a first row whose left and right points compare equal, as for a zero
                    // width, adds a single point instead of two.
                    if (!first || !targetTabularPoint.Equals(targetTabularPoint2))
                    {
                        xyTable.AddValue(targetTabularPoint2);
                    }
                    first = false;
                }
            }
        }

        protected override IQueryFilter CreateFilterForPipeAreaUpdating(
            IFogElement pipeElement, IEnumerable<string> updatedCrossSectionIds)
        {
            // Null makes RecalculateAreaValues skip pipe area updates for original sections.
            return null;
        }
    }
}
