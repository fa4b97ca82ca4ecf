/*
 * Base for checks that a weir's opening height fits within a manhole's depth, its top level minus
 * its bottom level. It supplies both the SQL condition that finds offending weirs and the
 * in-memory test. Subclasses choose the manhole key field and the message.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Validation.Weir;
using FOG.Common.ArcGisSystem;

namespace FOG.Project.HystemExtran7.Validation.Weir
{
    /// <summary>
    /// Validator ensures that weir opening height is lower than manhole height.
    /// </summary>
    internal abstract class He7WeirOpeningHeightExceedingManholeSizeValidator : HeWeirWithBothManholeLevelsValidator
    {
        protected He7WeirOpeningHeightExceedingManholeSizeValidator(IFogProject project)
            : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();
            // Marks the weir opening height as the field this validator checks and compares.
            DeclareCanValidate(He7StructureConstants.Weirs.ELEMENT_NAME, He7StructureConstants.Weirs.OPENING_HEIGHT);
            StructureLevelField = He7StructureConstants.Weirs.OPENING_HEIGHT;
        }

        protected override string GetLevelsQueryPart(string manholeBottomLevelField, string manholeTopLevelField, string weirLevelField)
        {
            // Selects weirs whose level is greater than the top minus bottom expression, which is
            // the inverse of ValidateLevels.
            return FogQueryConstructor.FirstFieldIsGreater(weirLevelField, string.Format("{0}-{1}", manholeTopLevelField, manholeBottomLevelField));
        }

        protected override bool ValidateLevels(double weirLevel, double manholeBottomLevel, double manholeTopLevel)
        {
            // Equality passes. Example: top 105.0, bottom 100.0 give depth 5.0, so an opening of
            // 5.0 passes and 5.5 fails.
            return weirLevel <= manholeTopLevel - manholeBottomLevel;
        }
    }
}
