/*
 * Configuration of a project type: template folder name, default spatial reference codes for main,
 * map and distance use, type, caption, name and synonym names, and a factory for its help system.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogProjectTypeConfiguration
    {
        /// <summary>
        /// A name of project template geodatabases (FOG1, FOG2, FOG3)
        /// </summary>
        string GdbTemplatesFolderName { get; }

        int DefaultSpatialReferenceCode { get; }

        int DefaultMapSpatialReferenceCode { get; }

        int DefaultDistanceSpatialReferenceCode { get; }

        ProjectTypes ProjectType { get; }

        IHelpSystem CreateHelpSystem(IFogConfigurationManager configurationManager);

        string Caption { get; }

        string Name { get;}

        IEnumerable<string> SynonimNames { get; }
    }
}
