/*
 * Mutable result of one source-to-target field match, with typed accessors that convert the
 * matched value through FogValuesConverter.
 */
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core.Copying
{
    public class SourceValueMatch : ISourceValueMatch
    {
        public bool IsMatch { get; set; }

        public object Match { get; set; }

        public bool IsShapeToShape { get; set; }

        public string SourceFieldName { get; set; }

        public T? GetNullableMatch<T>() where T : struct
        {
            return FogValuesConverter.ToNullableType<T>(Match);
        }

        public T GetMatch<T>() where T : class
        {
            // Passes default(T), which is null for reference types, as the fallback value for the
            // conversion.
            return FogValuesConverter.ToType(Match, default(T));
        }
    }
}
