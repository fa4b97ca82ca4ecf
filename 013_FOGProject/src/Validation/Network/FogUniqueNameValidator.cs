/*
 * Checks that an element's ID value is unique within the project. Init must run first: it claims
 * the ID field of each element that has an ID field name and an object group, and it creates the
 * uniqueness verifier from the structure's naming politics. ValidateObject then asks that verifier
 * about each changed ID. A conflict returns a critical but non-blocking result, so the edit is
 * flagged without being stopped.
 */
using System;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Validation.Network
{
    public class FogUniqueNameValidator : FogCrossObjectGroupValidator
    {
        /// <summary>
        /// Builds the message from the offending element. The public constructor uses a resource
        /// template filled with its display name, and the protected one uses a fixed text.
        /// </summary>
        private readonly Func<IFogElement, string> m_messageExpression;

        /// <summary>
        /// Stays null until Init runs, and ValidateObject uses it without a check.
        /// </summary>
        private IFogSingleIdUniquenessVerifier m_singleIdUniquenessVerifier;

        public FogUniqueNameValidator(IFogProject project)
            : base(project)
        {
            m_messageExpression = (IFogElement element) => string.Format(Resources.NOT_UNIQUE_ID_TEMPLATE, element.DisplayName);
        }

        protected FogUniqueNameValidator(IFogProject project, string message) : base(project)
        {
            m_messageExpression = (IFogElement element) => message;
        }

        protected override void Init()
        {
            base.Init();
            foreach (IFogElement element in Structure.Elements)
            {
                if (!string.IsNullOrEmpty(element.Fields.IDFieldName)
                    && element.FogObjectGroup != null)
                {
                    DeclareCanValidate(element.InternalName, element.Fields.IDFieldName);
                }
            }

            m_singleIdUniquenessVerifier = Structure.NamingPolitics.CreateSingleIdUniquenessVerifier();
        }

        public override IFogValidationResult ValidateObject(IFogObject sender, string propertyName, object value)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (propertyName == null) throw new ArgumentNullException("propertyName");

            string id = value as string;
            // An empty value, or a value equal to the object's current ID, needs no check. This
            // keeps an object from clashing with its own unchanged ID.
            if (string.IsNullOrEmpty(id) || id.Equals(sender.ID))
                return null;

            // The element is found by the sender's group name, so the check is scoped to that
            // element's type.
            IFogElement fogElement = sender.Structure[sender.Group.GroupName];

            if (!m_singleIdUniquenessVerifier.IsUniqueId(fogElement, id))
            {
                const bool isBlockingResult = false;
                return new FOGValidationResult(m_messageExpression(fogElement), isBlockingResult,
                    FogValidationResultTypes.Critical, propertyName, value, sender);
            }
            return null;
        }
    }
}
