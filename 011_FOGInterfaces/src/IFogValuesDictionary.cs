/*
 * Named value dictionary with typed getters that take a fallback default, overloads without one,
 * and nullable and strict list reads. It also offers key queries, an indexer, merging in another
 * dictionary and shallow copying.
 */
using System;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFOGValuesDictionary
    {
        void AddDictionary(IFOGValuesDictionary otherDictionary);

        bool GetBoolean(string name, bool defaultValue);
        double GetDouble(string name, double defaultValue);
        double GetDouble(string name);
        int GetInteger(string name, int defaultValue);
        IList<short> GetShortList(string name, short defaultValue);
        IList<double> GetDoubleList(string name, double defaultValue);
        short GetShort(string name, short defaultValue);
        short GetShort(string name);
        T? GetNullable<T>(string name)
            where T : struct;
        IList<T> GetListStrict<T>(string name);

        ICollection<String> Keys { get; }

        bool ContainsKey(String name);

        IFOGValuesDictionary MakeShallowCopy();

        object this[string name] { get; set; }
    }
}
