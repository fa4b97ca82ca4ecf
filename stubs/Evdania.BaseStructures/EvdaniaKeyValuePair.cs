// Stands in for the maker's library Evdania.BaseStructures (class Evdania.Basestructures.EvdaniaKeyValuePair).
namespace Evdania.Basestructures
{
    /// <summary>A key and a value that can both be changed, e.g. one row of a value table.</summary>
    public class EvdaniaKeyValuePair<TKey, TValue>
    {
        public EvdaniaKeyValuePair()
        {
        }

        public EvdaniaKeyValuePair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; set; }

        public TValue Value { get; set; }
    }
}
