/*
 * Checks weir opening height against the depth of the manhole referenced by the weir's to-manhole
 * id, with its own warning text.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using Resources = FOG.Project.HystemExtran7.Properties.Resources;

namespace FOG.Project.HystemExtran7.Validation.Weir
{
    /// <summary>
    /// Validator ensures that weir opening height is lower to manhole height.
    /// </summary>
    internal class He7WeirOpeningHeightExceedingToManholeSizeValidator : He7WeirOpeningHeightExceedingManholeSizeValidator
    {
        public He7WeirOpeningHeightExceedingToManholeSizeValidator(IFogProject project)
            : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();
            // The key field and message are set after base.Init has declared the validated field.
            ManholeForeignKeyField = He7StructureConstants.Weirs.TO_MANHOLE_ID;
            ErrorMessage = Resources.WARNING_WEIR_OPENING_HEIGHT_GREATER_THAN_TO_MANHOLE_SIZE;
        }
    }
}
