/*
 * A flag set for special fields whose only flag marks a field as required.
 */
using System;

namespace FOG.Project
{
    [Flags]
    public enum SpecialFieldOptions
    {
        Required = 1
    }
}
