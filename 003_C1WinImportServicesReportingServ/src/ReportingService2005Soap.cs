using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace C1.Win.ImportServices.ReportingService4
{
    /// <summary>
    /// Service contract of the SQL Server Reporting Services 2005 management web service.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices", ConfigurationName = "ReportingService4.ReportingService2005Soap")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface ReportingService2005Soap
    {
        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListSecureMethods", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListSecureMethodsResponse ListSecureMethods(ListSecureMethodsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListSecureMethods", ReplyAction = "*")]
        IAsyncResult BeginListSecureMethods(ListSecureMethodsRequest request, AsyncCallback callback, object asyncState);

        ListSecureMethodsResponse EndListSecureMethods(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateBatch", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        CreateBatchResponse CreateBatch(CreateBatchRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateBatch", ReplyAction = "*")]
        IAsyncResult BeginCreateBatch(CreateBatchRequest request, AsyncCallback callback, object asyncState);

        CreateBatchResponse EndCreateBatch(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CancelBatch", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        CancelBatchResponse CancelBatch(CancelBatchRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CancelBatch", ReplyAction = "*")]
        IAsyncResult BeginCancelBatch(CancelBatchRequest request, AsyncCallback callback, object asyncState);

        CancelBatchResponse EndCancelBatch(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ExecuteBatch", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ExecuteBatchResponse ExecuteBatch(ExecuteBatchRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ExecuteBatch", ReplyAction = "*")]
        IAsyncResult BeginExecuteBatch(ExecuteBatchRequest request, AsyncCallback callback, object asyncState);

        ExecuteBatchResponse EndExecuteBatch(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetSystemProperties", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetSystemPropertiesResponse GetSystemProperties(GetSystemPropertiesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetSystemProperties", ReplyAction = "*")]
        IAsyncResult BeginGetSystemProperties(GetSystemPropertiesRequest request, AsyncCallback callback, object asyncState);

        GetSystemPropertiesResponse EndGetSystemProperties(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetSystemProperties", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetSystemPropertiesResponse SetSystemProperties(SetSystemPropertiesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetSystemProperties", ReplyAction = "*")]
        IAsyncResult BeginSetSystemProperties(SetSystemPropertiesRequest request, AsyncCallback callback, object asyncState);

        SetSystemPropertiesResponse EndSetSystemProperties(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/DeleteItem", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        DeleteItemResponse DeleteItem(DeleteItemRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/DeleteItem", ReplyAction = "*")]
        IAsyncResult BeginDeleteItem(DeleteItemRequest request, AsyncCallback callback, object asyncState);

        DeleteItemResponse EndDeleteItem(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/MoveItem", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        MoveItemResponse MoveItem(MoveItemRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/MoveItem", ReplyAction = "*")]
        IAsyncResult BeginMoveItem(MoveItemRequest request, AsyncCallback callback, object asyncState);

        MoveItemResponse EndMoveItem(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListChildren", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListChildrenResponse ListChildren(ListChildrenRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListChildren", ReplyAction = "*")]
        IAsyncResult BeginListChildren(ListChildrenRequest request, AsyncCallback callback, object asyncState);

        ListChildrenResponse EndListChildren(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListDependentItems", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListDependentItemsResponse ListDependentItems(ListDependentItemsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListDependentItems", ReplyAction = "*")]
        IAsyncResult BeginListDependentItems(ListDependentItemsRequest request, AsyncCallback callback, object asyncState);

        ListDependentItemsResponse EndListDependentItems(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetProperties", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetPropertiesResponse GetProperties(GetPropertiesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetProperties", ReplyAction = "*")]
        IAsyncResult BeginGetProperties(GetPropertiesRequest request, AsyncCallback callback, object asyncState);

        GetPropertiesResponse EndGetProperties(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetProperties", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetPropertiesResponse SetProperties(SetPropertiesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetProperties", ReplyAction = "*")]
        IAsyncResult BeginSetProperties(SetPropertiesRequest request, AsyncCallback callback, object asyncState);

        SetPropertiesResponse EndSetProperties(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetItemType", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetItemTypeResponse GetItemType(GetItemTypeRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetItemType", ReplyAction = "*")]
        IAsyncResult BeginGetItemType(GetItemTypeRequest request, AsyncCallback callback, object asyncState);

        GetItemTypeResponse EndGetItemType(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateFolder", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        CreateFolderResponse CreateFolder(CreateFolderRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateFolder", ReplyAction = "*")]
        IAsyncResult BeginCreateFolder(CreateFolderRequest request, AsyncCallback callback, object asyncState);

        CreateFolderResponse EndCreateFolder(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateReport", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        CreateReportResponse CreateReport(CreateReportRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateReport", ReplyAction = "*")]
        IAsyncResult BeginCreateReport(CreateReportRequest request, AsyncCallback callback, object asyncState);

        CreateReportResponse EndCreateReport(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetReportDefinition", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetReportDefinitionResponse GetReportDefinition(GetReportDefinitionRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetReportDefinition", ReplyAction = "*")]
        IAsyncResult BeginGetReportDefinition(GetReportDefinitionRequest request, AsyncCallback callback, object asyncState);

        GetReportDefinitionResponse EndGetReportDefinition(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetReportDefinition", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetReportDefinitionResponse SetReportDefinition(SetReportDefinitionRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetReportDefinition", ReplyAction = "*")]
        IAsyncResult BeginSetReportDefinition(SetReportDefinitionRequest request, AsyncCallback callback, object asyncState);

        SetReportDefinitionResponse EndSetReportDefinition(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateResource", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        CreateResourceResponse CreateResource(CreateResourceRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateResource", ReplyAction = "*")]
        IAsyncResult BeginCreateResource(CreateResourceRequest request, AsyncCallback callback, object asyncState);

        CreateResourceResponse EndCreateResource(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetResourceContents", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetResourceContentsResponse SetResourceContents(SetResourceContentsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetResourceContents", ReplyAction = "*")]
        IAsyncResult BeginSetResourceContents(SetResourceContentsRequest request, AsyncCallback callback, object asyncState);

        SetResourceContentsResponse EndSetResourceContents(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetResourceContents", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetResourceContentsResponse GetResourceContents(GetResourceContentsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetResourceContents", ReplyAction = "*")]
        IAsyncResult BeginGetResourceContents(GetResourceContentsRequest request, AsyncCallback callback, object asyncState);

        GetResourceContentsResponse EndGetResourceContents(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetReportParameters", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetReportParametersResponse GetReportParameters(GetReportParametersRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetReportParameters", ReplyAction = "*")]
        IAsyncResult BeginGetReportParameters(GetReportParametersRequest request, AsyncCallback callback, object asyncState);

        GetReportParametersResponse EndGetReportParameters(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetReportParameters", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetReportParametersResponse SetReportParameters(SetReportParametersRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetReportParameters", ReplyAction = "*")]
        IAsyncResult BeginSetReportParameters(SetReportParametersRequest request, AsyncCallback callback, object asyncState);

        SetReportParametersResponse EndSetReportParameters(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateLinkedReport", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        CreateLinkedReportResponse CreateLinkedReport(CreateLinkedReportRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateLinkedReport", ReplyAction = "*")]
        IAsyncResult BeginCreateLinkedReport(CreateLinkedReportRequest request, AsyncCallback callback, object asyncState);

        CreateLinkedReportResponse EndCreateLinkedReport(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetReportLink", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetReportLinkResponse GetReportLink(GetReportLinkRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetReportLink", ReplyAction = "*")]
        IAsyncResult BeginGetReportLink(GetReportLinkRequest request, AsyncCallback callback, object asyncState);

        GetReportLinkResponse EndGetReportLink(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetReportLink", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetReportLinkResponse SetReportLink(SetReportLinkRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetReportLink", ReplyAction = "*")]
        IAsyncResult BeginSetReportLink(SetReportLinkRequest request, AsyncCallback callback, object asyncState);

        SetReportLinkResponse EndSetReportLink(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetRenderResource", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetRenderResourceResponse GetRenderResource(GetRenderResourceRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetRenderResource", ReplyAction = "*")]
        IAsyncResult BeginGetRenderResource(GetRenderResourceRequest request, AsyncCallback callback, object asyncState);

        GetRenderResourceResponse EndGetRenderResource(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetExecutionOptions", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetExecutionOptionsResponse SetExecutionOptions(SetExecutionOptionsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetExecutionOptions", ReplyAction = "*")]
        IAsyncResult BeginSetExecutionOptions(SetExecutionOptionsRequest request, AsyncCallback callback, object asyncState);

        SetExecutionOptionsResponse EndSetExecutionOptions(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetExecutionOptions", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetExecutionOptionsResponse GetExecutionOptions(GetExecutionOptionsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetExecutionOptions", ReplyAction = "*")]
        IAsyncResult BeginGetExecutionOptions(GetExecutionOptionsRequest request, AsyncCallback callback, object asyncState);

        GetExecutionOptionsResponse EndGetExecutionOptions(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetCacheOptions", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetCacheOptionsResponse SetCacheOptions(SetCacheOptionsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetCacheOptions", ReplyAction = "*")]
        IAsyncResult BeginSetCacheOptions(SetCacheOptionsRequest request, AsyncCallback callback, object asyncState);

        SetCacheOptionsResponse EndSetCacheOptions(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetCacheOptions", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetCacheOptionsResponse GetCacheOptions(GetCacheOptionsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetCacheOptions", ReplyAction = "*")]
        IAsyncResult BeginGetCacheOptions(GetCacheOptionsRequest request, AsyncCallback callback, object asyncState);

        GetCacheOptionsResponse EndGetCacheOptions(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/UpdateReportExecutionSnapshot", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        UpdateReportExecutionSnapshotResponse UpdateReportExecutionSnapshot(UpdateReportExecutionSnapshotRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/UpdateReportExecutionSnapshot", ReplyAction = "*")]
        IAsyncResult BeginUpdateReportExecutionSnapshot(UpdateReportExecutionSnapshotRequest request, AsyncCallback callback, object asyncState);

        UpdateReportExecutionSnapshotResponse EndUpdateReportExecutionSnapshot(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/FlushCache", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        FlushCacheResponse FlushCache(FlushCacheRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/FlushCache", ReplyAction = "*")]
        IAsyncResult BeginFlushCache(FlushCacheRequest request, AsyncCallback callback, object asyncState);

        FlushCacheResponse EndFlushCache(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListJobs", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListJobsResponse ListJobs(ListJobsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListJobs", ReplyAction = "*")]
        IAsyncResult BeginListJobs(ListJobsRequest request, AsyncCallback callback, object asyncState);

        ListJobsResponse EndListJobs(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CancelJob", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        CancelJobResponse CancelJob(CancelJobRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CancelJob", ReplyAction = "*")]
        IAsyncResult BeginCancelJob(CancelJobRequest request, AsyncCallback callback, object asyncState);

        CancelJobResponse EndCancelJob(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateDataSource", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        CreateDataSourceResponse CreateDataSource(CreateDataSourceRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateDataSource", ReplyAction = "*")]
        IAsyncResult BeginCreateDataSource(CreateDataSourceRequest request, AsyncCallback callback, object asyncState);

        CreateDataSourceResponse EndCreateDataSource(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetDataSourceContents", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetDataSourceContentsResponse GetDataSourceContents(GetDataSourceContentsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetDataSourceContents", ReplyAction = "*")]
        IAsyncResult BeginGetDataSourceContents(GetDataSourceContentsRequest request, AsyncCallback callback, object asyncState);

        GetDataSourceContentsResponse EndGetDataSourceContents(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetDataSourceContents", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetDataSourceContentsResponse SetDataSourceContents(SetDataSourceContentsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetDataSourceContents", ReplyAction = "*")]
        IAsyncResult BeginSetDataSourceContents(SetDataSourceContentsRequest request, AsyncCallback callback, object asyncState);

        SetDataSourceContentsResponse EndSetDataSourceContents(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/EnableDataSource", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        EnableDataSourceResponse EnableDataSource(EnableDataSourceRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/EnableDataSource", ReplyAction = "*")]
        IAsyncResult BeginEnableDataSource(EnableDataSourceRequest request, AsyncCallback callback, object asyncState);

        EnableDataSourceResponse EndEnableDataSource(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/DisableDataSource", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        DisableDataSourceResponse DisableDataSource(DisableDataSourceRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/DisableDataSource", ReplyAction = "*")]
        IAsyncResult BeginDisableDataSource(DisableDataSourceRequest request, AsyncCallback callback, object asyncState);

        DisableDataSourceResponse EndDisableDataSource(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetItemDataSources", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetItemDataSourcesResponse SetItemDataSources(SetItemDataSourcesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetItemDataSources", ReplyAction = "*")]
        IAsyncResult BeginSetItemDataSources(SetItemDataSourcesRequest request, AsyncCallback callback, object asyncState);

        SetItemDataSourcesResponse EndSetItemDataSources(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetItemDataSources", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetItemDataSourcesResponse GetItemDataSources(GetItemDataSourcesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetItemDataSources", ReplyAction = "*")]
        IAsyncResult BeginGetItemDataSources(GetItemDataSourcesRequest request, AsyncCallback callback, object asyncState);

        GetItemDataSourcesResponse EndGetItemDataSources(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetItemDataSourcePrompts", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetItemDataSourcePromptsResponse GetItemDataSourcePrompts(GetItemDataSourcePromptsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetItemDataSourcePrompts", ReplyAction = "*")]
        IAsyncResult BeginGetItemDataSourcePrompts(GetItemDataSourcePromptsRequest request, AsyncCallback callback, object asyncState);

        GetItemDataSourcePromptsResponse EndGetItemDataSourcePrompts(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateReportHistorySnapshot", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        CreateReportHistorySnapshotResponse CreateReportHistorySnapshot(CreateReportHistorySnapshotRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateReportHistorySnapshot", ReplyAction = "*")]
        IAsyncResult BeginCreateReportHistorySnapshot(CreateReportHistorySnapshotRequest request, AsyncCallback callback, object asyncState);

        CreateReportHistorySnapshotResponse EndCreateReportHistorySnapshot(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetReportHistoryOptions", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetReportHistoryOptionsResponse SetReportHistoryOptions(SetReportHistoryOptionsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetReportHistoryOptions", ReplyAction = "*")]
        IAsyncResult BeginSetReportHistoryOptions(SetReportHistoryOptionsRequest request, AsyncCallback callback, object asyncState);

        SetReportHistoryOptionsResponse EndSetReportHistoryOptions(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetReportHistoryOptions", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetReportHistoryOptionsResponse GetReportHistoryOptions(GetReportHistoryOptionsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetReportHistoryOptions", ReplyAction = "*")]
        IAsyncResult BeginGetReportHistoryOptions(GetReportHistoryOptionsRequest request, AsyncCallback callback, object asyncState);

        GetReportHistoryOptionsResponse EndGetReportHistoryOptions(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetReportHistoryLimit", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetReportHistoryLimitResponse SetReportHistoryLimit(SetReportHistoryLimitRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetReportHistoryLimit", ReplyAction = "*")]
        IAsyncResult BeginSetReportHistoryLimit(SetReportHistoryLimitRequest request, AsyncCallback callback, object asyncState);

        SetReportHistoryLimitResponse EndSetReportHistoryLimit(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetReportHistoryLimit", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetReportHistoryLimitResponse GetReportHistoryLimit(GetReportHistoryLimitRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetReportHistoryLimit", ReplyAction = "*")]
        IAsyncResult BeginGetReportHistoryLimit(GetReportHistoryLimitRequest request, AsyncCallback callback, object asyncState);

        GetReportHistoryLimitResponse EndGetReportHistoryLimit(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListReportHistory", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListReportHistoryResponse ListReportHistory(ListReportHistoryRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListReportHistory", ReplyAction = "*")]
        IAsyncResult BeginListReportHistory(ListReportHistoryRequest request, AsyncCallback callback, object asyncState);

        ListReportHistoryResponse EndListReportHistory(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/DeleteReportHistorySnapshot", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        DeleteReportHistorySnapshotResponse DeleteReportHistorySnapshot(DeleteReportHistorySnapshotRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/DeleteReportHistorySnapshot", ReplyAction = "*")]
        IAsyncResult BeginDeleteReportHistorySnapshot(DeleteReportHistorySnapshotRequest request, AsyncCallback callback, object asyncState);

        DeleteReportHistorySnapshotResponse EndDeleteReportHistorySnapshot(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/FindItems", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        FindItemsResponse FindItems(FindItemsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/FindItems", ReplyAction = "*")]
        IAsyncResult BeginFindItems(FindItemsRequest request, AsyncCallback callback, object asyncState);

        FindItemsResponse EndFindItems(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateSchedule", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        CreateScheduleResponse CreateSchedule(CreateScheduleRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateSchedule", ReplyAction = "*")]
        IAsyncResult BeginCreateSchedule(CreateScheduleRequest request, AsyncCallback callback, object asyncState);

        CreateScheduleResponse EndCreateSchedule(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/DeleteSchedule", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        DeleteScheduleResponse DeleteSchedule(DeleteScheduleRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/DeleteSchedule", ReplyAction = "*")]
        IAsyncResult BeginDeleteSchedule(DeleteScheduleRequest request, AsyncCallback callback, object asyncState);

        DeleteScheduleResponse EndDeleteSchedule(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetScheduleProperties", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetSchedulePropertiesResponse SetScheduleProperties(SetSchedulePropertiesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetScheduleProperties", ReplyAction = "*")]
        IAsyncResult BeginSetScheduleProperties(SetSchedulePropertiesRequest request, AsyncCallback callback, object asyncState);

        SetSchedulePropertiesResponse EndSetScheduleProperties(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetScheduleProperties", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetSchedulePropertiesResponse GetScheduleProperties(GetSchedulePropertiesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetScheduleProperties", ReplyAction = "*")]
        IAsyncResult BeginGetScheduleProperties(GetSchedulePropertiesRequest request, AsyncCallback callback, object asyncState);

        GetSchedulePropertiesResponse EndGetScheduleProperties(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListScheduledReports", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListScheduledReportsResponse ListScheduledReports(ListScheduledReportsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListScheduledReports", ReplyAction = "*")]
        IAsyncResult BeginListScheduledReports(ListScheduledReportsRequest request, AsyncCallback callback, object asyncState);

        ListScheduledReportsResponse EndListScheduledReports(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListSchedules", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListSchedulesResponse ListSchedules(ListSchedulesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListSchedules", ReplyAction = "*")]
        IAsyncResult BeginListSchedules(ListSchedulesRequest request, AsyncCallback callback, object asyncState);

        ListSchedulesResponse EndListSchedules(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/PauseSchedule", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        PauseScheduleResponse PauseSchedule(PauseScheduleRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/PauseSchedule", ReplyAction = "*")]
        IAsyncResult BeginPauseSchedule(PauseScheduleRequest request, AsyncCallback callback, object asyncState);

        PauseScheduleResponse EndPauseSchedule(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ResumeSchedule", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ResumeScheduleResponse ResumeSchedule(ResumeScheduleRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ResumeSchedule", ReplyAction = "*")]
        IAsyncResult BeginResumeSchedule(ResumeScheduleRequest request, AsyncCallback callback, object asyncState);

        ResumeScheduleResponse EndResumeSchedule(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateSubscription", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        CreateSubscriptionResponse CreateSubscription(CreateSubscriptionRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateSubscription", ReplyAction = "*")]
        IAsyncResult BeginCreateSubscription(CreateSubscriptionRequest request, AsyncCallback callback, object asyncState);

        CreateSubscriptionResponse EndCreateSubscription(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateDataDrivenSubscription", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        CreateDataDrivenSubscriptionResponse CreateDataDrivenSubscription(CreateDataDrivenSubscriptionRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateDataDrivenSubscription", ReplyAction = "*")]
        IAsyncResult BeginCreateDataDrivenSubscription(CreateDataDrivenSubscriptionRequest request, AsyncCallback callback, object asyncState);

        CreateDataDrivenSubscriptionResponse EndCreateDataDrivenSubscription(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetSubscriptionProperties", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetSubscriptionPropertiesResponse SetSubscriptionProperties(SetSubscriptionPropertiesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetSubscriptionProperties", ReplyAction = "*")]
        IAsyncResult BeginSetSubscriptionProperties(SetSubscriptionPropertiesRequest request, AsyncCallback callback, object asyncState);

        SetSubscriptionPropertiesResponse EndSetSubscriptionProperties(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetDataDrivenSubscriptionProperties", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetDataDrivenSubscriptionPropertiesResponse SetDataDrivenSubscriptionProperties(SetDataDrivenSubscriptionPropertiesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetDataDrivenSubscriptionProperties", ReplyAction = "*")]
        IAsyncResult BeginSetDataDrivenSubscriptionProperties(SetDataDrivenSubscriptionPropertiesRequest request, AsyncCallback callback, object asyncState);

        SetDataDrivenSubscriptionPropertiesResponse EndSetDataDrivenSubscriptionProperties(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetSubscriptionProperties", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetSubscriptionPropertiesResponse GetSubscriptionProperties(GetSubscriptionPropertiesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetSubscriptionProperties", ReplyAction = "*")]
        IAsyncResult BeginGetSubscriptionProperties(GetSubscriptionPropertiesRequest request, AsyncCallback callback, object asyncState);

        GetSubscriptionPropertiesResponse EndGetSubscriptionProperties(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetDataDrivenSubscriptionProperties", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetDataDrivenSubscriptionPropertiesResponse GetDataDrivenSubscriptionProperties(GetDataDrivenSubscriptionPropertiesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetDataDrivenSubscriptionProperties", ReplyAction = "*")]
        IAsyncResult BeginGetDataDrivenSubscriptionProperties(GetDataDrivenSubscriptionPropertiesRequest request, AsyncCallback callback, object asyncState);

        GetDataDrivenSubscriptionPropertiesResponse EndGetDataDrivenSubscriptionProperties(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/DeleteSubscription", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        DeleteSubscriptionResponse DeleteSubscription(DeleteSubscriptionRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/DeleteSubscription", ReplyAction = "*")]
        IAsyncResult BeginDeleteSubscription(DeleteSubscriptionRequest request, AsyncCallback callback, object asyncState);

        DeleteSubscriptionResponse EndDeleteSubscription(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/PrepareQuery", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        PrepareQueryResponse PrepareQuery(PrepareQueryRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/PrepareQuery", ReplyAction = "*")]
        IAsyncResult BeginPrepareQuery(PrepareQueryRequest request, AsyncCallback callback, object asyncState);

        PrepareQueryResponse EndPrepareQuery(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetExtensionSettings", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetExtensionSettingsResponse GetExtensionSettings(GetExtensionSettingsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetExtensionSettings", ReplyAction = "*")]
        IAsyncResult BeginGetExtensionSettings(GetExtensionSettingsRequest request, AsyncCallback callback, object asyncState);

        GetExtensionSettingsResponse EndGetExtensionSettings(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ValidateExtensionSettings", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ValidateExtensionSettingsResponse ValidateExtensionSettings(ValidateExtensionSettingsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ValidateExtensionSettings", ReplyAction = "*")]
        IAsyncResult BeginValidateExtensionSettings(ValidateExtensionSettingsRequest request, AsyncCallback callback, object asyncState);

        ValidateExtensionSettingsResponse EndValidateExtensionSettings(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListSubscriptions", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListSubscriptionsResponse ListSubscriptions(ListSubscriptionsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListSubscriptions", ReplyAction = "*")]
        IAsyncResult BeginListSubscriptions(ListSubscriptionsRequest request, AsyncCallback callback, object asyncState);

        ListSubscriptionsResponse EndListSubscriptions(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListSubscriptionsUsingDataSource", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListSubscriptionsUsingDataSourceResponse ListSubscriptionsUsingDataSource(ListSubscriptionsUsingDataSourceRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListSubscriptionsUsingDataSource", ReplyAction = "*")]
        IAsyncResult BeginListSubscriptionsUsingDataSource(ListSubscriptionsUsingDataSourceRequest request, AsyncCallback callback, object asyncState);

        ListSubscriptionsUsingDataSourceResponse EndListSubscriptionsUsingDataSource(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListExtensions", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListExtensionsResponse ListExtensions(ListExtensionsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListExtensions", ReplyAction = "*")]
        IAsyncResult BeginListExtensions(ListExtensionsRequest request, AsyncCallback callback, object asyncState);

        ListExtensionsResponse EndListExtensions(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListEvents", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListEventsResponse ListEvents(ListEventsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListEvents", ReplyAction = "*")]
        IAsyncResult BeginListEvents(ListEventsRequest request, AsyncCallback callback, object asyncState);

        ListEventsResponse EndListEvents(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/FireEvent", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        FireEventResponse FireEvent(FireEventRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/FireEvent", ReplyAction = "*")]
        IAsyncResult BeginFireEvent(FireEventRequest request, AsyncCallback callback, object asyncState);

        FireEventResponse EndFireEvent(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListTasks", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListTasksResponse ListTasks(ListTasksRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListTasks", ReplyAction = "*")]
        IAsyncResult BeginListTasks(ListTasksRequest request, AsyncCallback callback, object asyncState);

        ListTasksResponse EndListTasks(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListRoles", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListRolesResponse ListRoles(ListRolesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListRoles", ReplyAction = "*")]
        IAsyncResult BeginListRoles(ListRolesRequest request, AsyncCallback callback, object asyncState);

        ListRolesResponse EndListRoles(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateRole", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        CreateRoleResponse CreateRole(CreateRoleRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateRole", ReplyAction = "*")]
        IAsyncResult BeginCreateRole(CreateRoleRequest request, AsyncCallback callback, object asyncState);

        CreateRoleResponse EndCreateRole(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/DeleteRole", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        DeleteRoleResponse DeleteRole(DeleteRoleRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/DeleteRole", ReplyAction = "*")]
        IAsyncResult BeginDeleteRole(DeleteRoleRequest request, AsyncCallback callback, object asyncState);

        DeleteRoleResponse EndDeleteRole(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetRoleProperties", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetRolePropertiesResponse GetRoleProperties(GetRolePropertiesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetRoleProperties", ReplyAction = "*")]
        IAsyncResult BeginGetRoleProperties(GetRolePropertiesRequest request, AsyncCallback callback, object asyncState);

        GetRolePropertiesResponse EndGetRoleProperties(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetRoleProperties", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetRolePropertiesResponse SetRoleProperties(SetRolePropertiesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetRoleProperties", ReplyAction = "*")]
        IAsyncResult BeginSetRoleProperties(SetRolePropertiesRequest request, AsyncCallback callback, object asyncState);

        SetRolePropertiesResponse EndSetRoleProperties(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetSystemPolicies", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetSystemPoliciesResponse GetSystemPolicies(GetSystemPoliciesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetSystemPolicies", ReplyAction = "*")]
        IAsyncResult BeginGetSystemPolicies(GetSystemPoliciesRequest request, AsyncCallback callback, object asyncState);

        GetSystemPoliciesResponse EndGetSystemPolicies(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetSystemPolicies", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetSystemPoliciesResponse SetSystemPolicies(SetSystemPoliciesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetSystemPolicies", ReplyAction = "*")]
        IAsyncResult BeginSetSystemPolicies(SetSystemPoliciesRequest request, AsyncCallback callback, object asyncState);

        SetSystemPoliciesResponse EndSetSystemPolicies(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetPolicies", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetPoliciesResponse GetPolicies(GetPoliciesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetPolicies", ReplyAction = "*")]
        IAsyncResult BeginGetPolicies(GetPoliciesRequest request, AsyncCallback callback, object asyncState);

        GetPoliciesResponse EndGetPolicies(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetPolicies", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetPoliciesResponse SetPolicies(SetPoliciesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetPolicies", ReplyAction = "*")]
        IAsyncResult BeginSetPolicies(SetPoliciesRequest request, AsyncCallback callback, object asyncState);

        SetPoliciesResponse EndSetPolicies(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/InheritParentSecurity", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        InheritParentSecurityResponse InheritParentSecurity(InheritParentSecurityRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/InheritParentSecurity", ReplyAction = "*")]
        IAsyncResult BeginInheritParentSecurity(InheritParentSecurityRequest request, AsyncCallback callback, object asyncState);

        InheritParentSecurityResponse EndInheritParentSecurity(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetSystemPermissions", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetSystemPermissionsResponse GetSystemPermissions(GetSystemPermissionsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetSystemPermissions", ReplyAction = "*")]
        IAsyncResult BeginGetSystemPermissions(GetSystemPermissionsRequest request, AsyncCallback callback, object asyncState);

        GetSystemPermissionsResponse EndGetSystemPermissions(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetPermissions", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetPermissionsResponse GetPermissions(GetPermissionsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetPermissions", ReplyAction = "*")]
        IAsyncResult BeginGetPermissions(GetPermissionsRequest request, AsyncCallback callback, object asyncState);

        GetPermissionsResponse EndGetPermissions(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/LogonUser", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        LogonUserResponse LogonUser(LogonUserRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/LogonUser", ReplyAction = "*")]
        IAsyncResult BeginLogonUser(LogonUserRequest request, AsyncCallback callback, object asyncState);

        LogonUserResponse EndLogonUser(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/Logoff", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        LogoffResponse Logoff(LogoffRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/Logoff", ReplyAction = "*")]
        IAsyncResult BeginLogoff(LogoffRequest request, AsyncCallback callback, object asyncState);

        LogoffResponse EndLogoff(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateModel", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        CreateModelResponse CreateModel(CreateModelRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/CreateModel", ReplyAction = "*")]
        IAsyncResult BeginCreateModel(CreateModelRequest request, AsyncCallback callback, object asyncState);

        CreateModelResponse EndCreateModel(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetModelDefinition", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetModelDefinitionResponse GetModelDefinition(GetModelDefinitionRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetModelDefinition", ReplyAction = "*")]
        IAsyncResult BeginGetModelDefinition(GetModelDefinitionRequest request, AsyncCallback callback, object asyncState);

        GetModelDefinitionResponse EndGetModelDefinition(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetModelDefinition", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetModelDefinitionResponse SetModelDefinition(SetModelDefinitionRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetModelDefinition", ReplyAction = "*")]
        IAsyncResult BeginSetModelDefinition(SetModelDefinitionRequest request, AsyncCallback callback, object asyncState);

        SetModelDefinitionResponse EndSetModelDefinition(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListModelPerspectives", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListModelPerspectivesResponse ListModelPerspectives(ListModelPerspectivesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListModelPerspectives", ReplyAction = "*")]
        IAsyncResult BeginListModelPerspectives(ListModelPerspectivesRequest request, AsyncCallback callback, object asyncState);

        ListModelPerspectivesResponse EndListModelPerspectives(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetUserModel", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetUserModelResponse GetUserModel(GetUserModelRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetUserModel", ReplyAction = "*")]
        IAsyncResult BeginGetUserModel(GetUserModelRequest request, AsyncCallback callback, object asyncState);

        GetUserModelResponse EndGetUserModel(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListModelItemChildren", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListModelItemChildrenResponse ListModelItemChildren(ListModelItemChildrenRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListModelItemChildren", ReplyAction = "*")]
        IAsyncResult BeginListModelItemChildren(ListModelItemChildrenRequest request, AsyncCallback callback, object asyncState);

        ListModelItemChildrenResponse EndListModelItemChildren(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetModelItemPermissions", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetModelItemPermissionsResponse GetModelItemPermissions(GetModelItemPermissionsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetModelItemPermissions", ReplyAction = "*")]
        IAsyncResult BeginGetModelItemPermissions(GetModelItemPermissionsRequest request, AsyncCallback callback, object asyncState);

        GetModelItemPermissionsResponse EndGetModelItemPermissions(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetModelItemPolicies", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GetModelItemPoliciesResponse GetModelItemPolicies(GetModelItemPoliciesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GetModelItemPolicies", ReplyAction = "*")]
        IAsyncResult BeginGetModelItemPolicies(GetModelItemPoliciesRequest request, AsyncCallback callback, object asyncState);

        GetModelItemPoliciesResponse EndGetModelItemPolicies(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetModelItemPolicies", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetModelItemPoliciesResponse SetModelItemPolicies(SetModelItemPoliciesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetModelItemPolicies", ReplyAction = "*")]
        IAsyncResult BeginSetModelItemPolicies(SetModelItemPoliciesRequest request, AsyncCallback callback, object asyncState);

        SetModelItemPoliciesResponse EndSetModelItemPolicies(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/InheritModelItemParentSecurity", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        InheritModelItemParentSecurityResponse InheritModelItemParentSecurity(InheritModelItemParentSecurityRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/InheritModelItemParentSecurity", ReplyAction = "*")]
        IAsyncResult BeginInheritModelItemParentSecurity(InheritModelItemParentSecurityRequest request, AsyncCallback callback, object asyncState);

        InheritModelItemParentSecurityResponse EndInheritModelItemParentSecurity(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/RemoveAllModelItemPolicies", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        RemoveAllModelItemPoliciesResponse RemoveAllModelItemPolicies(RemoveAllModelItemPoliciesRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/RemoveAllModelItemPolicies", ReplyAction = "*")]
        IAsyncResult BeginRemoveAllModelItemPolicies(RemoveAllModelItemPoliciesRequest request, AsyncCallback callback, object asyncState);

        RemoveAllModelItemPoliciesResponse EndRemoveAllModelItemPolicies(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetModelDrillthroughReports", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        SetModelDrillthroughReportsResponse SetModelDrillthroughReports(SetModelDrillthroughReportsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/SetModelDrillthroughReports", ReplyAction = "*")]
        IAsyncResult BeginSetModelDrillthroughReports(SetModelDrillthroughReportsRequest request, AsyncCallback callback, object asyncState);

        SetModelDrillthroughReportsResponse EndSetModelDrillthroughReports(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListModelDrillthroughReports", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        ListModelDrillthroughReportsResponse ListModelDrillthroughReports(ListModelDrillthroughReportsRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/ListModelDrillthroughReports", ReplyAction = "*")]
        IAsyncResult BeginListModelDrillthroughReports(ListModelDrillthroughReportsRequest request, AsyncCallback callback, object asyncState);

        ListModelDrillthroughReportsResponse EndListModelDrillthroughReports(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GenerateModel", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        GenerateModelResponse GenerateModel(GenerateModelRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/GenerateModel", ReplyAction = "*")]
        IAsyncResult BeginGenerateModel(GenerateModelRequest request, AsyncCallback callback, object asyncState);

        GenerateModelResponse EndGenerateModel(IAsyncResult result);

        [OperationContract(Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/RegenerateModel", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        [ServiceKnownType(typeof(DataSourceDefinitionOrReference))]
        [ServiceKnownType(typeof(ExpirationDefinition))]
        [ServiceKnownType(typeof(RecurrencePattern))]
        [ServiceKnownType(typeof(ScheduleDefinitionOrReference))]
        RegenerateModelResponse RegenerateModel(RegenerateModelRequest request);

        [OperationContract(AsyncPattern = true, Action = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/RegenerateModel", ReplyAction = "*")]
        IAsyncResult BeginRegenerateModel(RegenerateModelRequest request, AsyncCallback callback, object asyncState);

        RegenerateModelResponse EndRegenerateModel(IAsyncResult result);
    }
}
