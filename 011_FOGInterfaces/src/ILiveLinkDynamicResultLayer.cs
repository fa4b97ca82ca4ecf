/*
 * Holds values for each time step, keyed by string, in three dictionaries: untyped, string and
 * float. It also accepts a common histogram given as double values and long frequencies.
 */
using System.Collections;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface ILiveLinkDynamicResultLayer
    {
        IDictionary<string, object> TimeStepValues { get;set;}

        IDictionary<string, string> TimeStepStringValues { get; set; }

        IDictionary<string, float> TimeStepNumericValues { get; set;}

        void SetCommonHystogram(double[] values, long[] frequencies);
    }
}
