// Stands in for the maker's library Evdania.BaseStructures (attribute Evdania.BaseStructures.ResultOutputAttribute).
using System;

namespace Evdania.BaseStructures
{
    /// <summary>Names the type a property is written as in result output.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ResultOutputAttribute : Attribute
    {
        public ResultOutputAttribute(string outputType)
        {
            OutputType = outputType;
        }

        public string OutputType { get; private set; }
    }
}
