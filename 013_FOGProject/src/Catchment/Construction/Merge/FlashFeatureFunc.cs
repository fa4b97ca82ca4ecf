/*
 * A callback signature that receives one object name and returns nothing.
 */
using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction.Merge
{
    public delegate void FlashFeatureFunc(IFOGObjectName objName);
}
