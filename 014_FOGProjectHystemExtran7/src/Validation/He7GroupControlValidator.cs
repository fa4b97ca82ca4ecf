/*
 * Base for validators that check one object edited through a named group. It keeps the group name
 * and structure, and caches the structure's object group factory for subclasses implementing
 * ValidateItemFromGroupEditing.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Validation
{
    internal abstract class He7GroupControlValidator
    {
        public abstract IFogObjectValidationResult ValidateItemFromGroupEditing(IFogGroupEditedObject groupEditedObject);

        protected He7GroupControlValidator(string groupName, IFogStructure structure)
        {
            GroupName = groupName;
            Structure = structure;
            // Read once here, so structure must be non-null when constructing.
            ObjectGroupFactory = Structure.ObjectGroupFactory;
        }

        public IFogStructure Structure { get; private set; }
        public string GroupName { get; private set; }
        protected IFogObjectGroupFactory ObjectGroupFactory { get; private set; }
    }
}
