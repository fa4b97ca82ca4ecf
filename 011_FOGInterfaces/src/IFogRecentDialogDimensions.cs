/*
 * Stores and returns the last dialog dimensions per task key, as an int pair.
 */
using System;

namespace FOG.Interfaces
{
    public interface IFogRecentDialogDimensions
    {
        Tuple<int, int> LastUsedDialogDimension(string individualTask);

        void SetLastUsedDialogDimensions(string individualTask, Tuple<int, int> dimensions);
    }
}
