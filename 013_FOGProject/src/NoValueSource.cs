/*
 * Marker value source carrying no data, used for properties with no storage location.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public class NoValueSource : INoValueSource
    {
    }
}
