/*
 * Flags whitespace in the ID field of one structure element, with each subclass supplying the
 * element name. Init looks up that element's ID field name in the project structure and declares
 * it as the field this validator handles. Validate then compares the incoming property with that
 * cached name. Until Init has run, both cached names stay null.
 */
using System;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation
{
    internal abstract class He7NameMustNotContainSpacesValidator : FogObjectValidator
    {
        private string m_elementName;
        private string m_idFieldName;

        protected abstract string ElementName { get; }

        protected He7NameMustNotContainSpacesValidator(IFogProject project)
            : base(project)
        { }

        protected override void Init()
        {
            base.Init();
            // The abstract ElementName is read here rather than in the constructor, and cached
            // together with the ID field name for Validate.
            m_elementName = ElementName;
            m_idFieldName = m_project.Structure[m_elementName].Fields.IDFieldName;
            DeclareCanValidate(m_elementName, new[] {m_idFieldName});
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            // Null values pass, and a non-null value must be a string or the cast throws; "Main
            // Inlet" fails on the space, while "MainInlet" passes.
            if (propertyName == m_idFieldName && value != null && ((string)value).Any(char.IsWhiteSpace))
            {
                return new FOGValidationResult(Resources.ERROR_NAME_OF_2D_OBJECT_MUST_NOT_CONTAIN_SPACES, false, FogValidationResultTypes.Critical, propertyName, value, sender);
            }
            // Null means no objection for other fields or values without whitespace.
            return null;
        }
    }

    internal class He7NameMustNotContainSpacesValidatorBuildings2D : He7NameMustNotContainSpacesValidator
    {
        public He7NameMustNotContainSpacesValidatorBuildings2D(IFogProject project)
            : base(project)
        { }

        protected override string ElementName { get { return "Buildings"; } }
    }

    internal class He7NameMustNotContainSpacesValidatorInlets : He7NameMustNotContainSpacesValidator
    {
        public He7NameMustNotContainSpacesValidatorInlets(IFogProject project)
            : base(project)
        { }

        protected override string ElementName { get { return "Inlets"; } }
    }

    internal class He7NameMustNotContainSpacesValidatorControlSections : He7NameMustNotContainSpacesValidator
    {
        public He7NameMustNotContainSpacesValidatorControlSections(IFogProject project)
            : base(project)
        { }

        protected override string ElementName { get { return "ControlSections"; } }
    }
}
