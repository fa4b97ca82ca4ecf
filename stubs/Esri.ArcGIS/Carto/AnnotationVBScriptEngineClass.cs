// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (AnnotationVBScriptEngineClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>Keeps the label functions written for a layer.</summary>
    public class AnnotationVBScriptEngineClass : IAnnotationExpressionEngine
    {
        public string Name => "VBScript";
        public bool UseCodedValue { get; set; }

        public string CreateFunction(string Name, object Args, string lines)
        {
            var arguments = Args as IEnumerable<string> ?? (Args is object[] a ? System.Linq.Enumerable.Select(a, x => System.Convert.ToString(x)) : new string[0]);
            return "Function " + Name + "(" + string.Join(", ", arguments) + ")\r\n" + lines + "\r\nEnd Function";
        }
    }
}
