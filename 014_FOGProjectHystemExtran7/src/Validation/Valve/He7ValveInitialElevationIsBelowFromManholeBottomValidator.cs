/*
 * Warns when a valve's StartLevel lies below the BottomLevel of the manhole at its pipe's
 * FromManholeID. Init sets up the shared level check with these two fields and the warning
 * message. ValidateLevels accepts a valve level at or above the manhole level. The layer query
 * selects the opposite case, a valve level strictly below the manhole level.
 */
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.Valve
{
    internal sealed class He7ValveInitialElevationIsBelowFromManholeBottomValidator : He7ValveLevelsValidator
    {
        public He7ValveInitialElevationIsBelowFromManholeBottomValidator(IFogProject project)
            : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();

            DeclareCanValidate("Valve", "StartLevel");
            StructureLevelField = "StartLevel";
            ManholeLevelField = "BottomLevel";
            ErrorMessage = Properties.Resources.WARNING_VALVE_START_LEVEL_BELOW_FROM_MANHOLE;
        }

        protected override bool ValidateLevels(double valveLevel, double manholeLevel)
        {
            // Example: 101.2 against 100.5 passes, and equal levels also pass.
            return valveLevel >= manholeLevel;
        }

        protected override string GetLevelsQueryPart(string manholeLevelField, string valveLevelField)
        {
            // Strictly less is the exact opposite of ValidateLevels, so the layer shows the same
            // valves that single-object validation would flag.
            return FogQueryConstructor.FirstFieldIsLess(valveLevelField, manholeLevelField);
        }
    }
}
