/*
 * Names a default template by project type and language.
 */
using System.Globalization;

namespace FOG.Interfaces
{
    public interface IFogProjectDefaultTemplateName
    {
        ProjectTypes ProjectType { get;}


        CultureInfo Language { get;}
    }
}
