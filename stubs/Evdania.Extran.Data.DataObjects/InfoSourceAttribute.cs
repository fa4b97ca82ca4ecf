// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class InfoSourceAttribute).
using System;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Marks a class that reads information out of the model (a source of information).</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class InfoSourceAttribute : Attribute
    {
    }
}
