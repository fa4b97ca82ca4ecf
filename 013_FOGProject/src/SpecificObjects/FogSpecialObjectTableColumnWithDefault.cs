/*
 * Describes a typed table column whose cell text is turned into a value of T by a parse delegate
 * the caller supplies, with a fixed default to fall back on. TryParse wraps the typed
 * TryParseInternal so callers get an object result. ParseFunction must be set before any parse, or
 * an InvalidOperationException is thrown.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.SpecificObjects
{
    public class FogSpecialObjectTableColumnWithDefault<T> : IFogSpecialObjectTableColumn
    {
        public FogSpecialObjectTableColumnWithDefault(string name, string caption, T defaultValue)
        {
            Name = name;
            Caption = caption;
            ValueType = typeof(T);
            DefaultValue = defaultValue;
            Units = string.Empty;
        }

        public T DefaultValue { get; private set; }

        public string Name { get; private set; }

        public string Caption { get; private set; }

        public string Units { get; set; }

        public bool IsReadOnly { get; set; }

        public Type ValueType { get; private set; }

        public Func<string, T> ParseFunction { get; set; }
        public bool TryParse(string cellValue, out object parsedValue)
        {
            // parsedValue is set to the default first, so a failed parse still hands back
            // DefaultValue alongside false.
            parsedValue = DefaultValue;
            T resultValue;
            if (!TryParseInternal(cellValue, out resultValue)) return false;
            parsedValue = resultValue;
            return true;
        }


        public string Format { get; set; }

        /// <summary>
        /// Subclasses may override this to parse without the delegate; any exception thrown by
        /// ParseFunction is swallowed and reported as false.
        /// </summary>
        protected virtual bool TryParseInternal(string cellValue, out T parsedValue)
        {
            if (ParseFunction == null)
                throw new InvalidOperationException("Parse function is not specified");

            parsedValue = DefaultValue;
            try
            {
                parsedValue = ParseFunction(cellValue);
                return true;
            }

            catch
            {
                return false;
            }
        }
    }
}
