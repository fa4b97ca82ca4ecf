using System;
using C1.Win.Chart;

namespace Evdania.Viewer.Core
{
    /// <summary>Where the text of a data cursor stands beside its line.</summary>
    public enum ETextPositionCursor
    {
        Left,
        Center,
        Right
    }

    /// <summary>Receives the position of one data cursor, to show it in a status line.</summary>
    internal interface IUCShowGraph_CursorStatusLabels
    {
        /// <summary>Returns the text shown at the cursor; empty for none.</summary>
        string SetCursorStatusLabels(DateTime dateTime);
    }

    /// <summary>Receives the positions of the two data cursors and tells the time range of a series.</summary>
    public interface IUCShowGraph_CursorsStatusLabels
    {
        string SetCursorStatusLabels(DateTime? dateTime1, DateTime? dateTime2);

        DateTime? GetSeriesMaximumForCursor(Series series);

        DateTime? GetSeriesMinimumForCursor(Series series);
    }
}
