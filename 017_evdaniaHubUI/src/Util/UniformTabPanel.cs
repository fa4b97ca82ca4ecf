/*
 * Lays out tabs in one row of equal-width cells. On each measure it aligns the row left when the
 * available width exceeds the sum of the tabs' MaxWidth, and stretches the row otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace evdania.Hub.UI.Util;

public class UniformTabPanel : UniformGrid
{
    public UniformTabPanel()
    {
        IsItemsHost = true;
        Rows = 1;
        HorizontalAlignment = HorizontalAlignment.Stretch;
    }

    protected override Size MeasureOverride(Size constraint)
    {
        double totalWidth = Children.OfType<TabItem>().Sum(tab =>
            tab.MaxWidth);

        // A tab left at the default infinite MaxWidth makes the sum infinite, so the alignment
        // keeps its previous value.
        if (!double.IsInfinity(totalWidth))
        {
            HorizontalAlignment = constraint.Width > totalWidth ? HorizontalAlignment.Left : HorizontalAlignment.Stretch;
        }

        return base.MeasureOverride(constraint);
    }
}
