/*
 * Base for builders that hold options and a catchment polygon and copy both into a new
 * ExternalThiessenTaskDefinition once checked.
 */
using System;
using Thiessen.CoreGeometry;

namespace Thiessen.Definition
{
    abstract class ThiessenTaskDefinitionConstructor
    {
        #region Public stuff

        public ISimplifiedThiessenForLineConstructionOptions Options { get; set; }

        public IEnginePolygon CatchmentPolygon { get; set; }

        /// <summary>
        /// Derived classes call this after setting both properties; Validate throws first, so no
        /// definition is built with either one missing.
        /// </summary>
        protected ExternalThiessenTaskDefinition Construct()
        {
            Validate();
            ExternalThiessenTaskDefinition result = new ExternalThiessenTaskDefinition()
            {
                Options = Options,
                CatchmentPolygonForCalculations = CatchmentPolygon
            };
            return result;
        }
        #endregion

        #region Private stuff

        /// <summary>
        /// The polygon is checked before the options, so when both are null the message names the
        /// polygon.
        /// </summary>
        void Validate()
        {
            if (CatchmentPolygon == null)
            {
                throw new Exception("Catchment polygon is not specified");
            }

            if (Options == null)
            {
                throw new Exception("Options are not specified");
            }
        }
        #endregion

    }
}
