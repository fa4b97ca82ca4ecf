/*
 * Carries the message for a cross-section conversion whose result the target dataset rejects.
 */
using System;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    internal class CrossSectionConvertException : Exception
    {
        public CrossSectionConvertException(string message)
            : base(message)
        {
        }
    }
}
