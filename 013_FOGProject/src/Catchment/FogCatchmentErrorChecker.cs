/*
 * Base error checker for catchments. It reports no validation items, and its Check method does
 * nothing. Subclasses are expected to override Items and Check, and can use Structure and Context
 * to reach the project data.
 */
using System.Collections.Generic;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Catchment
{
    public class FogCatchmentErrorChecker : IFogCatchmentErrorChecker
    {
        #region Construction
        public FogCatchmentErrorChecker(IFogProject project)
        {
            Project = project;
            // A null project throws here, because its configuration manager is read in order to
            // build the application context.
            Context = new ApplicationContext(project.ConfigurationManager.Application);

        }

        /// <summary>
        /// One shared, empty array, so the base Items property allocates nothing on each call.
        /// </summary>
        public static readonly IFogLayerValidationDefinition[] EmptyItemCollection = new IFogLayerValidationDefinition[] { };
        #endregion

        #region Properties
        public virtual IEnumerable<IFogLayerValidationDefinition> Items
        {
            get { return EmptyItemCollection; }
        }

        private IFogProject Project { get; set; }

        protected IFogStructure Structure { get { return Project.Structure; } }

        protected ApplicationContext Context { get; private set; }
        #endregion

        public virtual void Check()
        {
        }
    }
}
