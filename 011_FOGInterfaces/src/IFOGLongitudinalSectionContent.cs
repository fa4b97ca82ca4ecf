/*
 * Longitudinal section content, held as ordered lists of manhole names and pipe names.
 */
namespace FOG.Interfaces
{
using System.Collections.Generic;

public interface IFOGLongitudinalSectionContent
{
	IList<string> Manholes { get; set; }
	IList<string> Pipes { get; set; }
}
}
