/*
 * Supplies the field collection for a data layer set; the base class builds the collection, and
 * this class only decides which field object each field definition becomes.
 */
namespace FOG.Project.Structure
{
    using Interfaces;

    internal class FogDbSetFields : FogDbSetFieldsBase<IDbSetField>
    {
        public FogDbSetFields(IFogDataLayerSet element, IDatabaseStructureFieldSetDefinition fieldsDescription)
            : base(element, fieldsDescription)
        {
        }

        protected override IDbSetField CreateField(IDatabaseStructureFieldDefinition fieldDescription)
        {
            // Each field is given this collection as its owner.
            return new FogDbSetField(fieldDescription, this);
        }
    }
}
