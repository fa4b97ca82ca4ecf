/*
 * Warns when an element is assigned, through its connection field, to a manhole or pipe whose
 * planning state is 4 or 5. GetAllValidators builds one instance for each entry of the two
 * ConnectionHelper tables. Entries from the manhole table target Manhole, and entries from the
 * pipe table target Pipe. On each edit of the declared field, Validate passes the new ID to a row
 * count on the target table. A matching row yields a yes/no question rather than a rejection.
 */
using System.Collections.Generic;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.InactiveNetworkElements
{
    internal class ElementAssignedToInavtiveNetworkElementValidator : FogObjectValidator
    {
        private readonly string m_elementName;
        private readonly string m_inletFieldName;
        private readonly string m_targetElementName;
        private readonly string m_targetStatusFieldName;


        /// <summary>
        /// The constructor is protected, so instances come from GetAllValidators. assignedToNode
        /// chooses Manhole instead of Pipe as the table where the ID is looked up.
        /// </summary>
        protected ElementAssignedToInavtiveNetworkElementValidator(IFogProject project, string elementName,
            string inletFieldName, bool assignedToNode) : base(project)
        {
            m_elementName = elementName;
            m_inletFieldName = inletFieldName;
            m_targetElementName = assignedToNode ? "Manhole" : "Pipe";
            m_targetStatusFieldName = assignedToNode ? "PlanningState" : "PlanningState";
            DeclareCanValidate(m_elementName, m_inletFieldName);
        }

        /// <inheritdoc />
        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value,
            IFOGValuesDictionary additionalValues)
        {
            // The assigned value is cast directly, so it must be a string or null.
            string targetId = (string)value;
            if (NetworkElementIsInaktive(targetId))
            {
                return new FOGValidationResult(Resources.TARGET_ELEMENT_IS_INAVITVE,
                    false, FogValidationResultTypes.YesNoQuestion, m_inletFieldName, value, sender);
            }

            return null;
        }

        /// <summary>
        /// Counts rows of the target table whose ID equals targetId and whose planning state is 4
        /// or 5, fetching only the ID and status fields. A positive count marks the target as
        /// inactive. An ID with no row at all counts as zero and is not reported here.
        /// </summary>
        private bool NetworkElementIsInaktive(string targetId)
        {
            IFogElement network = m_project.Structure[m_targetElementName];

            string idField = network.Fields.IDFieldName;
            string inactiveManholeIdEquals = FogQueryConstructor.FieldEquals(network, idField, targetId);
            string inactiveManholeStatusPred =
                FogQueryConstructor.FieldInList(network, m_targetStatusFieldName, new[] { 4, 5 });
            string where = FogQueryConstructor.And(inactiveManholeIdEquals, inactiveManholeStatusPred);

            string fields = FogQueryConstructor.MakeFieldsList(network, true, false, idField,
                m_targetStatusFieldName);
            var query = GdbUtils.CreateQueryFilter(fields, where);
            return network.ESRITable.RowCount(query) > 0;
        }


        /// <summary>
        /// Manhole-linked validators are added first, then pipe-linked ones. With the current
        /// tables that gives 2 plus 9, so 11 validators.
        /// </summary>
        public static List<IFogValidator> GetAllValidators(IFogProject project)
        {
            var allValidators = new List<IFogValidator>();

            Dictionary<string, string> manholeAssignmentsByElementName =
                ConnectionHelper.GetManholeAssignmentFieldsByElementName();

            foreach (var elementName in manholeAssignmentsByElementName.Keys)
            {
                allValidators.Add(new ElementAssignedToInavtiveNetworkElementValidator(project,
                    elementName, manholeAssignmentsByElementName[elementName], true));
            }

            Dictionary<string, string> pipeAssignmentsByElementName =
                ConnectionHelper.GetPipeAssigmentFieldsByElementName();

            foreach (var elementName in pipeAssignmentsByElementName.Keys)
            {
                allValidators.Add(new ElementAssignedToInavtiveNetworkElementValidator(project,
                    elementName, pipeAssignmentsByElementName[elementName], false));
            }

            return allValidators;
        }
    }
}
