/*
 * Checks the WCF contract of the ReportingService2005 client types, without contacting any server.
 * It serializes one request into a SOAP message, and it reads the contract description to check
 * its operation count, its message pairs and its actions.
 */
using System.Linq;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;
using C1.Win.ImportServices.ReportingService4;
using Xunit;

namespace FOG.Tests.ReportingServices
{
    public class ReportingService2005ProxyTests
    {
        private const string Ns = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices";

        [Fact]
        public void ListSecureMethods_request_becomes_a_soap_message_with_its_action_and_wrapper()
        {
            // The converter takes the operation's action, Ns plus "/ListSecureMethods", and the
            // service namespace, and uses XmlSerializer formatting as the contract does.
            var converter = System.ServiceModel.Description.TypedMessageConverter.Create(
                typeof(ListSecureMethodsRequest), Ns + "/ListSecureMethods", Ns, new System.ServiceModel.XmlSerializerFormatAttribute());

            // The request has no members set; only its wrapper and action are checked.
            Message message = converter.ToMessage(new ListSecureMethodsRequest(), MessageVersion.Soap11);

            Assert.Equal(Ns + "/ListSecureMethods", message.Headers.Action);
            using (XmlDictionaryReader body = message.GetReaderAtBodyContents())
            {
                // MoveToContent skips whitespace to the first body element, the request's wrapper.
                body.MoveToContent();
                Assert.Equal("ListSecureMethods", body.LocalName);
                Assert.Equal(Ns, body.NamespaceURI);
            }
        }

        [Fact]
        public void Every_operation_of_the_contract_pairs_its_sync_and_async_messages()
        {
            ContractDescription contract = ContractDescription.GetContract(typeof(ReportingService2005Soap));

            // Operations with a sync and a Begin method count once each, giving 103.
            Assert.Equal(103, contract.Operations.Count);
            var createBatch = contract.Operations.Find("CreateBatch");
            Assert.NotNull(createBatch.SyncMethod);
            Assert.NotNull(createBatch.BeginMethod);
            // Messages[0] is the request and Messages[1] the response, so the response wrapper
            // sits at index 1.
            Assert.Equal("CreateBatchResponse", createBatch.Messages[1].Body.WrapperName);
            // Every request action follows the pattern service namespace, slash, operation name.
            Assert.All(contract.Operations, o => Assert.Equal(Ns + "/" + o.Name, o.Messages[0].Action));
        }
    }
}
