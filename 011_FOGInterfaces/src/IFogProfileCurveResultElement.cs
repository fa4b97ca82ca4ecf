/*
 * Profile curve result element: an indexed list of result values, added from an address and
 * content, with count, clear and a min and max range that can be preset.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogProfileCurveResultElement : IFOGBaseResultElement
    {
        IList<IFOGBaseResultValue> Items { get;}
        
        IFOGBaseResultValue this[int index] { get; }
        
        IFOGBaseResultValue GetElement(int index);
        
        int Count { get;}
        
        bool Clear();

        KeyValuePair<double, double> GetMinAndMax();

        void SetPredefinedMinAndMax(double min, double max);

        IFOGBaseResultValue 
        AddBaseResultValue(IFOGBaseResultAddress address, IFOGBaseResultContent content);
    }
}
