/*
 * Warns when a valve's MaxLevel lies below the BottomLevel of the manhole at its pipe's
 * FromManholeID. Init sets up the shared level check with these fields and the message.
 * ValidateLevels accepts a valve level at or above the manhole level, and the layer query selects
 * a valve level strictly below it.
 */
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.Valve
{
    internal sealed class He7ValveLiftingHeightIsBelowFromManholeBottomValidator : He7ValveLevelsValidator
    {
        public He7ValveLiftingHeightIsBelowFromManholeBottomValidator(IFogProject project)
            : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();

            DeclareCanValidate("Valve", "MaxLevel");
            StructureLevelField = "MaxLevel";
            ManholeLevelField = "BottomLevel";
            ErrorMessage = Properties.Resources.WARNING_VALVE_MAX_LEVEL_BELOW_FROM_MANHOLE;
        }

        protected override bool ValidateLevels(double valveLevel, double manholeLevel)
        {
            // Example: a MaxLevel of 99.8 against a BottomLevel of 100.0 fails and raises the
            // warning.
            return valveLevel >= manholeLevel;
        }

        protected override string GetLevelsQueryPart(string manholeLevelField, string valveLevelField)
        {
            // Strictly less is the exact opposite of ValidateLevels, so the layer and
            // single-object validation flag the same valves.
            return FogQueryConstructor.FirstFieldIsLess(valveLevelField, manholeLevelField);
        }
    }
}
