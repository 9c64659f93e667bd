/*
 * SOAP proxy of the AuditTools web service (document/literal, synchronous calls only).
 */
namespace CYVETO.HealthAuditor.WebServiceWrapper.AuditToolsWebService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AuditToolsServiceSoap", Namespace="http://www.vendor.example/CYVETOHealthAuditor")]
    public class AuditToolsService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public AuditToolsService() {
            // This default endpoint is the local machine; set Url after construction to reach the
            // service on another host.
            this.Url = "http://localhost/CYVETOHealthAuditor/AuditToolsService.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/UpdateDataSet", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet UpdateDataSet(System.Data.DataSet dataSetUpdate) {
            // Invoke serializes the arguments into the wrapped request element, posts it with the
            // SoapAction from the attribute, and returns the deserialized reply parts in order.
            object[] results = this.Invoke("UpdateDataSet", new object[] {
                        dataSetUpdate});
            // Index 0 is the method's return value; a SOAP fault is thrown by Invoke as
            // SoapException and never reaches this line.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/GetAll", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAll() {
            // The empty argument array sends a request element with no children.
            object[] results = this.Invoke("GetAll", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/GetByQuery", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetByQuery(RAD.AppFramework.QueryObjects.Query queryDefinition) {
            // Invoke writes the Query with XmlSerializer, so queryDefinition must be a type that
            // XmlSerializer can write.
            object[] results = this.Invoke("GetByQuery", new object[] {
                        queryDefinition});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/GetByAuditToolID", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetByAuditToolID(int AuditToolID) {
            // In wrapped style, the argument is written as a child element named after the
            // parameter, here AuditToolID.
            object[] results = this.Invoke("GetByAuditToolID", new object[] {
                        AuditToolID});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/GetRankbyScanIDAuditToolID", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetRankbyScanIDAuditToolID(int ScanID, int ToolID) {
            // Both ids are sent in the declared order, as the ScanID and ToolID elements.
            object[] results = this.Invoke("GetRankbyScanIDAuditToolID", new object[] {
                        ScanID, ToolID});
            // The reply is unboxed to int; a missing or non-int value fails this cast.
            return ((int)(results[0]));
        }
    }
}
