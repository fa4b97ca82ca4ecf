/*
 * Declares a sealed background-image area that adds nothing to BackgroundImageArea.
 */
using FOG.GraphControls.WorkArea.Common;

namespace FOG.GraphControls
{
    internal sealed class CrossSectionBackgroundArea : BackgroundImageArea
    {
    }
}
