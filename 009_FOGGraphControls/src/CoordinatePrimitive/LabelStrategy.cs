/*
 * Builds the tick marks for one chart axis. It fills a labelled mark array and a minor mark array
 * with device positions taken from a viewport's physical interval. GenerateMarks handles plain
 * numbers and GenerateTimeMark handles seconds shown as day and time. Both clear the arrays,
 * choose a labelled step, choose a minor-mark count from the step's pixel length, and walk from
 * about three steps below the visible minimum to three above the maximum, adding only the visible
 * marks. Any exception is swallowed, which can leave the arrays partly filled. The returned mark
 * amount may have been recalculated from text sizes.
 */
using System;
using System.Drawing;
using FOG.Common;
using FOG.GraphControls.AxisArea;
using FOG.Interfaces;

namespace FOG.GraphControls.CoordinatePrimitive
{
    internal sealed class LabelStrategy
    {
        #region Const

        /// <summary>
        /// Исключает значения после 6-й цифры после запятой
        /// </summary>
        private const int EPSILON_ZERO_EXPONENT = 6; // 0.000001

        /// <summary>
        /// Значение для корректировки границ
        /// </summary>
        private const double EPSILON_ZERO = 0.00001;

        #endregion Const

        #region Methods

        internal int GenerateTimeMark(ISimpleDrawer simpleDrawer, Font font, IViewPort1D viewPort,
            ISignedAxisMarkArray signedAxisMarks,
            IAxisMarkArray axisMarks, int suggestedMarksAmount, bool isVertical, IFogTimeInfoConverter timeConverter, string titleText)
        {
            try
            {
                signedAxisMarks.Clear();
                axisMarks.Clear();

                double marksStep;
                if (simpleDrawer != null)
                {
                    // Uses a fixed sample date, formatted with the short-date pattern, as an
                    // estimate of label size. Vertical axes use 1.75 times its height, horizontal
                    // axes its width, converted into a physical step. For example, a range of 3600
                    // s with a 250 s label step gives ceil(14.4) = 15 marks.
                    var stringSize = simpleDrawer.GetStringSize(new DateTime(2008, 10, 30, 0, 0, 0).ToString("d"), font);
                    marksStep = isVertical
                                    ? Math.Abs(viewPort.ConvertToPhysicalInterval((int)(stringSize.Height * 1.75)))
                                    : Math.Abs(viewPort.ConvertToPhysicalInterval(stringSize.Width));
                    suggestedMarksAmount = (int)Math.Ceiling(Math.Abs(viewPort.PhysicalInterval.SizeX / marksStep));
                }
                else
                {
                    // With no drawer, the step comes from the caller's amount. The amount is then
                    // returned unchanged.
                    marksStep = Math.Abs(viewPort.PhysicalInterval.SizeX / suggestedMarksAmount);
                }

                // A zero step, from a zero-sized range or a zero label size, returns early with
                // both arrays already cleared.
                if (marksStep == 0)
                {
                    return suggestedMarksAmount;
                }

                // Rounds the step up to the next time-ladder value, for example 250 s becomes 360
                // s.
                var signedMarkStep = AdjustTimeStep(marksStep);
                var unsignedMarkCount = GetUnsignedMarksCount(Math.Abs(viewPort.ConvertToDeviceInterval(signedMarkStep)));
                // When the count is 0 this value is not finite, but AddUnsignedMarks then runs no
                // iterations, so it is never used.
                var unsignedMarkStep = signedMarkStep / unsignedMarkCount;

                // The start is padded three steps below the minimum, so minor marks that follow a
                // labelled mark just left of the view are still produced.
                var startPhysicalMarkValue = FormatingString.RoundedValueByBase(viewPort.PhysicalInterval.MinX - 3 * signedMarkStep, signedMarkStep);
                var endPhysicalMarkValue = FormatingString.RoundedValueByBase(viewPort.PhysicalInterval.MaxX + 3 * signedMarkStep, signedMarkStep);

                var physicalMarkValue = startPhysicalMarkValue;

                if (signedMarkStep > 0)
                {
                    var currentStartDate = string.Empty;
                    bool doNotPrintDate;

                    // Decides once, from the end value only, whether any date line is printed.
                    // Without a converter it checks whether the whole range stays within day 0.
                    // With a converter it checks whether the trimmed date part is "0".
                    if (timeConverter == null)
                    {
                        TimeSpan lastTime = TimeSpan.FromSeconds(endPhysicalMarkValue);
                        doNotPrintDate = (lastTime.Days == 0);
                    }
                    else
                    {
                        doNotPrintDate = timeConverter.GetDatePartAsStringFromSeconds(endPhysicalMarkValue).Trim() == "0";
                    }

                    while (physicalMarkValue < endPhysicalMarkValue && physicalMarkValue >= startPhysicalMarkValue)
                    {
                        // Rounding to six decimals removes the drift that builds up from repeated
                        // addition of the step.
                        physicalMarkValue = Math.Round(physicalMarkValue, EPSILON_ZERO_EXPONENT);

                        if (viewPort.IsVisibleInPhysical(physicalMarkValue))
                        {
                            // Snaps values within 0.00001 of zero to exactly 0 before the label is
                            // formatted.
                            if (Math.Abs(physicalMarkValue) < EPSILON_ZERO)
                            {
                                physicalMarkValue = 0;
                            }

                            // block to calculate text items
                            string datePart;
                            string timePart;
                            // Without a converter, the seconds are split into a whole-day count
                            // and the time of day left after those days.
                            if (timeConverter == null)
                            {
                                TimeSpan time = TimeSpan.FromSeconds(physicalMarkValue);
                                datePart = time.Days.ToString();
                                timePart = CommonUtils.TimeSpanToString(time.Subtract(TimeSpan.FromDays(time.Days)), true);
                            }
                            else
                            {
                                datePart = timeConverter.GetDatePartAsStringFromSeconds(physicalMarkValue);
                                timePart = timeConverter.GetTimePartAsStringFromSeconds(physicalMarkValue);
                            }

                            // currentStartDate never leaves the empty string in this case, so the
                            // date line below is never appended.
                            if (doNotPrintDate)
                            {
                                datePart = currentStartDate;
                            }

                            // The date is appended on a second line only on the first visible mark
                            // and whenever the day changes. For example, marks at day 0 23:00 and
                            // day 1 00:00 give the second mark its time followed by a new line and
                            // 1.
                            if (datePart != currentStartDate)
                            {
                                timePart = timePart + Environment.NewLine + datePart;
                            }

                            // Only visible marks update the remembered date, so the day comparison
                            // spans the labels actually drawn.
                            currentStartDate = datePart;

                            // block to calculate area for text
                            var markTextSafetyArea = CalculateSafetyAreasForAxisLabels(viewPort, simpleDrawer, font, timePart,
                                                                                      titleText, isVertical);
                            AddSignedMark(signedAxisMarks, physicalMarkValue, timePart, markTextSafetyArea,
                                          signedMarkStep, viewPort, isVertical);
                        }
                        // Minor marks are generated for every walked value, visible or not.
                        // AddUnsignedMarks filters them itself.
                        AddUnsignedMarks(axisMarks, physicalMarkValue, unsignedMarkCount, unsignedMarkStep, signedMarkStep,
                                         viewPort);
                        var prevoiusMarkValue = physicalMarkValue;
                        physicalMarkValue += signedMarkStep;
                        // Stops when adding the step no longer changes the value, for example a
                        // tiny step on a huge value, so the loop always ends.
                        if (prevoiusMarkValue == physicalMarkValue)
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // ignoring exceptions
            }

            return suggestedMarksAmount;
        }

        internal int GenerateMarks(ISimpleDrawer simpleDrawer, Font font, IViewPort1D viewPort, ISignedAxisMarkArray signedAxisMarks,
                                   IAxisMarkArray axisMarks, int suggestedMarksAmount, bool isVertical, string titleText)
        {
            try
            {
                // Inits
                signedAxisMarks.Clear();
                axisMarks.Clear();

                if (simpleDrawer != null)
                {
                    // Replaces the caller's amount with one fitted to the measured label widths or
                    // heights.
                    suggestedMarksAmount = DeriveAppropriateAmountOfSignedMarks(
                        simpleDrawer, font, viewPort, isVertical, suggestedMarksAmount);
                }

                // Horizontal axes snap to 1, 2 or 5 times a power of ten. For example, a size of
                // 100 with 7 marks gives 14.28, which becomes 20. Vertical axes round the mantissa
                // to a tenth, so the same input becomes 10.
                var signedMarkStep = GetNormalizedUnitStep(Math.Abs(viewPort.PhysicalInterval.SizeX / suggestedMarksAmount), !isVertical);
                var unsignedMarkCount = GetUnsignedMarksCount(Math.Abs(viewPort.ConvertToDeviceInterval(signedMarkStep)));
                var unsignedMarkStep = signedMarkStep / unsignedMarkCount;

                var startPhysicalMarkValue = FormatingString.RoundedValueByBase(viewPort.PhysicalInterval.MinX - 3 * signedMarkStep, signedMarkStep);
                var endPhysicalMarkValue = FormatingString.RoundedValueByBase(viewPort.PhysicalInterval.MaxX + 3 * signedMarkStep, signedMarkStep);

                var physicalMarkValue = startPhysicalMarkValue;

                // Skips the walk when the step is zero or NaN. Only the cleared arrays are left.
                if (signedMarkStep > 0)
                {
                    while (physicalMarkValue < endPhysicalMarkValue && physicalMarkValue >= startPhysicalMarkValue)
                    {
                        physicalMarkValue = Math.Round(physicalMarkValue, EPSILON_ZERO_EXPONENT);

                        if (viewPort.IsVisibleInPhysical(physicalMarkValue))
                        {
                            var stringToAdd = FormatingString.ToString(physicalMarkValue);
                            var markTextSafetyArea = CalculateSafetyAreasForAxisLabels(viewPort, simpleDrawer, font,
                                                                                      stringToAdd, titleText, isVertical);
                            AddSignedMark(signedAxisMarks, physicalMarkValue, stringToAdd, markTextSafetyArea,
                                          signedMarkStep, viewPort, isVertical);
                        }

                        AddUnsignedMarks(axisMarks, physicalMarkValue, unsignedMarkCount, unsignedMarkStep, signedMarkStep, viewPort);
                        var prevoiusMarkValue = physicalMarkValue;
                        physicalMarkValue += signedMarkStep;
                        if (prevoiusMarkValue == physicalMarkValue)
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // ignoring exceptions
            }

            return suggestedMarksAmount;
        }

        /// <summary>
        /// Returns a point half the title's text size inside the area's edge. Vertical titles sit
        /// at the right edge at the area's local middle height. Horizontal titles sit at the top
        /// edge at the local middle X.
        /// </summary>
        internal Point GetAxisTitleLocationPoint(AxisMarkTitle axisTitleArea, ISimpleDrawer simpleDrawer, string title)
        {
            var size = simpleDrawer.GetStringSize(title, axisTitleArea.Settings.Text.Font.Font);

            var x = axisTitleArea.Type == TypesForMarks.VerticalAxisMark
                        ? axisTitleArea.AreaBoundary.Right - size.Width / 2
                        : axisTitleArea.LocalMiddle.X;

            var y = axisTitleArea.Type == TypesForMarks.VerticalAxisMark
                        ? axisTitleArea.LocalMiddle.Y
                        : axisTitleArea.AreaBoundary.Top + size.Height / 2;

            return new Point(x, y);
        }

        /// <summary>
        /// Rounds a step in seconds up to the next entry of a fixed ladder. The comparisons are
        /// strict, so 10 becomes 15 and 60 becomes 90. From 43200 upward the result is whole days,
        /// for example 100000 becomes 172800.
        /// </summary>
        private static double AdjustTimeStep(double baseValue)
        {
            double adjustedValue;

            if (baseValue < 10)
            {
                adjustedValue = 10;
            }
            else if (baseValue < 15)
            {
                adjustedValue = 15;
            }
            else if (baseValue < 20)
            {
                adjustedValue = 20;
            }
            else if (baseValue < 30)
            {
                // 30 секунд
                adjustedValue = 30;
            }
            else if (baseValue < 60)
            {
                // 1 минута
                adjustedValue = 60;
            }
            else if (baseValue < 90)
            {
                adjustedValue = 90;
            }
            else if (baseValue < 120)
            {
                adjustedValue = 120;
            }
            else if (baseValue < 180)
            {
                adjustedValue = 180;
            }
            else if (baseValue < 360)
            {
                adjustedValue = 360;
            }
            else if (baseValue < 720)
            {
                adjustedValue = 720;
            }
            else if (baseValue < 1200)
            {
                adjustedValue = 1200;
            }
            else if (baseValue < 1800)
            {
                adjustedValue = 1800;
            }
            else if (baseValue < 3600)
            {
                // 1 час
                adjustedValue = 3600;
            }
            else if (baseValue < 5400)
            {
                // 1.5 часа
                adjustedValue = 5400;
            }
            else if (baseValue < 7200)
            {
                // 2 часа
                adjustedValue = 7200;
            }
            else if (baseValue < 10800)
            {
                // 3 часа
                adjustedValue = 10800;
            }
            else if (baseValue < 14400)
            {
                // 4 часа
                adjustedValue = 14400;
            }
            else if (baseValue < 21600)
            {
                // 6 часов
                adjustedValue = 21600;
            }
            else if (baseValue < 28800)
            {
                // 8 часов
                adjustedValue = 28800;
            }
            else if (baseValue < 43200)
            {
                // 12 часов
                adjustedValue = 43200;
            }
            else
            {
                // 24 часа
                adjustedValue = 86400;

                while (adjustedValue < baseValue)
                    adjustedValue += 86400;
            }

            return adjustedValue;
        }

        /// <summary>
        /// Chooses how many minor divisions fit inside one labelled step of the given pixel length,
        /// after 2 pixels are kept free. A 40 px step leaves 38, giving 10. A 15 px step gives 5, 8
        /// px gives 1, and anything up to 7 px gives 0.
        /// </summary>
        private static int GetUnsignedMarksCount(int signedMarkStepInDeviceUnits)
        {
            int unsignedMarkCount = 0;

            try
            {
                int availableDeviceSpace = signedMarkStepInDeviceUnits - 2;

                if (availableDeviceSpace > 30)
                {
                    unsignedMarkCount = 10;
                }
                else if (availableDeviceSpace > 10)
                {
                    unsignedMarkCount = 5;
                }
                else if (availableDeviceSpace > 5)
                {
                    unsignedMarkCount = 1;
                }
                else
                {
                    unsignedMarkCount = 0;
                }
            }
            catch (Exception)
            {
                // ignoring exceptions
            }

            return unsignedMarkCount;
        }

        /// <summary>
        /// Repeats step estimation until the mark count settles. Each pass snaps the step to a nice
        /// value, then measures the padded start and end values as text. The larger size, times
        /// 1.75 for height or 1.5 for width, becomes the next physical step. The count is the range
        /// divided by that step, rounded up.
        /// </summary>
        private static int DeriveAppropriateAmountOfSignedMarks(ISimpleDrawer simpleDrawer, Font font, IViewPort1D viewPort,
                                                                bool isVertical, int suggestedMarksAmount)
        {
            var intervalStep = Math.Abs(viewPort.PhysicalInterval.SizeX / suggestedMarksAmount);

            bool isValidAMountOfMarks = false;
            var iterationCounter = 0;

            while (!isValidAMountOfMarks)
            {
                var newIntervalNormStep = GetNormalizedUnitStep(intervalStep, !isVertical);

                var startPhysicalMarkValue = FormatingString.RoundedValueByBase(viewPort.PhysicalInterval.MinX - 3 * newIntervalNormStep, newIntervalNormStep);
                var endPhysicalMarkValue = FormatingString.RoundedValueByBase(viewPort.PhysicalInterval.MaxX + 3 * newIntervalNormStep, newIntervalNormStep);

                // These strings use plain double formatting, not FormatingString.ToString, so they
                // only approximate the drawn labels.
                var startStringSize = simpleDrawer.GetStringSize(startPhysicalMarkValue.ToString(), font);
                var endStringSize = simpleDrawer.GetStringSize(endPhysicalMarkValue.ToString(), font);

                intervalStep = isVertical
                                   ? Math.Abs(viewPort.ConvertToPhysicalInterval((int)(Math.Max(startStringSize.Height, endStringSize.Height) * 1.75)))
                                   : Math.Abs(viewPort.ConvertToPhysicalInterval((int)(Math.Max(startStringSize.Width, endStringSize.Width) * 1.5)));

                var newSuggestedMarksAmount = (int)Math.Ceiling(Math.Abs(viewPort.PhysicalInterval.SizeX / intervalStep));
                // Stops when the count changes by at most one, or after at most 12 passes, because
                // the counter must exceed 10.
                isValidAMountOfMarks = Math.Abs(newSuggestedMarksAmount - suggestedMarksAmount) <= 1 || iterationCounter > 10;
                suggestedMarksAmount = newSuggestedMarksAmount;
                ++iterationCounter;
            }

            return suggestedMarksAmount;
        }

        /// <summary>
        /// The exponent is ceil(log10(unit)), so the mantissa falls in (0.1, 1]. With
        /// beautification it snaps up to 0.1, 0.2 or 0.5, and anything larger stays 1. For example,
        /// 37 gives exponent 2, mantissa 0.37, result 50, and 0.3 gives 0.5. Without it the
        /// mantissa is rounded to a tenth, so 37 gives 40 and 14 gives 10.
        /// </summary>
        private static double GetNormalizedUnitStep(double unit, bool beautification)
        {
            // Calculate an approximation for a normalized unit
            double normalUnit = 0;
            try
            {
                int exponent = (int)Math.Ceiling(Math.Log10(unit));
                double zoomPromotion = Math.Pow(10d, exponent);
                double mantissa = Math.Abs(unit / zoomPromotion);
                normalUnit = zoomPromotion;

                if (!beautification)
                {
                    mantissa = (int)Math.Round(mantissa * 10) / (double)10; // Must be rounded to 0.1, 0.2(!), 0.3 ... -- 0.2 may be lost sometimes.
                    normalUnit *= mantissa;
                }
                else
                {
                    if (mantissa <= 0.1)
                    {
                        normalUnit *= 0.1;
                    }
                    else if (mantissa <= 0.2)
                    {
                        normalUnit *= 0.2;
                    }
                    else if (mantissa <= 0.5)
                    {
                        normalUnit *= 0.5;
                    }
                }
            }
            catch (Exception)
            {
                // ignoring exceptions
            }

            return normalUnit;
        }

        /// <summary>
        /// Estimates, in device pixels, how far a label and the axis title reach beyond the mark.
        /// Without a drawer it returns 0, so only the mark position decides whether text is kept.
        /// For example, a horizontal mark 40 px wide with a 50 px title gives 12 + 60 = 72.
        /// </summary>
        private static int CalculateSafetyAreasForAxisLabels(IViewPort1D viewPort, ISimpleDrawer simpleDrawer, Font font, string markText, string titleText, bool isVertical)
        {
            if (simpleDrawer == null)
            {
                return 0;
            }

            var markTextDeviceSize = simpleDrawer.GetStringSize(markText, font);
            var titleTextDeviceSize = simpleDrawer.GetStringSize(titleText, font);

            return Math.Abs(isVertical
                        ? (int)(markTextDeviceSize.Height * 0.6 + titleTextDeviceSize.Height * 0.8)
                        : (int)(markTextDeviceSize.Width * 0.3 + 1.2 * titleTextDeviceSize.Width));
        }

        private static void AddSignedMark(ISignedAxisMarkArray signedAxisMarks, double physicalMarkValue,
             string markText, int markSafetyArea, double signedMarkStep, IViewPort1D viewPort, bool isVertical)
        {
            // Admits a mark that is visible on a range shorter than one step. It also admits a
            // mark that stays visible after a shift of 0.4 step on vertical axes or 0.1 step on
            // horizontal ones, so marks too close to the maximum are dropped.
            if (((viewPort.PhysicalInterval.SizeX < signedMarkStep) && viewPort.IsVisibleInPhysical(physicalMarkValue)) ||
                (isVertical && viewPort.IsVisibleInPhysical(physicalMarkValue + signedMarkStep * 0.4)) ||
                (!isVertical && viewPort.IsVisibleInPhysical(physicalMarkValue + signedMarkStep * 0.1)))
            {
                int deviceMarkValue = viewPort.ConvertToDevice(physicalMarkValue);
                // The tick is kept either way. Its text is blanked when the label, shifted by the
                // safety area (down for vertical, up for horizontal), would leave the device
                // interval.
                if (viewPort.IsVisibleInDevice(isVertical ? deviceMarkValue - markSafetyArea : deviceMarkValue + markSafetyArea))
                {
                    signedAxisMarks.Add(deviceMarkValue, markText);
                }
                else
                {
                    signedAxisMarks.Add(deviceMarkValue, string.Empty);
                }
            }
        }

        /// <summary>
        /// Places minor marks at i times the minor step after the labelled value, for i from 1 to
        /// the count. The last one lands on the next labelled value. A mark is skipped unless a
        /// point 0.2 labelled steps beyond it is still visible.
        /// </summary>
        private static void AddUnsignedMarks(IAxisMarkArray axisMarks, double physicalSignedMarkValue, int unsignedMarkCount, double unsignedMarkStep, double signedMarkStep, IViewPort1D viewPort)
        {
            for (int i = 1; i <= unsignedMarkCount; ++i)
            {
                var unsignedMarkValue = physicalSignedMarkValue + i * unsignedMarkStep;

                if (viewPort.IsVisibleInPhysical(unsignedMarkValue + signedMarkStep * 0.2))
                {
                    axisMarks.Add(viewPort.ConvertToDevice(unsignedMarkValue));
                }
            }
        }

        #endregion Methods
    }
}
