/*
 * SOAP proxy of the Scans web service (document/literal, synchronous calls only).
 */
namespace CYVETO.HealthAuditor.WebServiceWrapper.ScansWebService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ScansServiceSoap", Namespace="http://www.vendor.example/CYVETOHealthAuditor")]
    public class ScansService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public ScansService() {
            // This is the local default address; assign Url before the first call to use a
            // different server.
            this.Url = "http://localhost/CYVETOHealthAuditor/ScansService.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/UpdateDataSet", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet UpdateDataSet(System.Data.DataSet dataSetUpdate) {
            // The DataSet goes out as the single child of the wrapped UpdateDataSet request, under
            // the namespace from the attribute.
            object[] results = this.Invoke("UpdateDataSet", new object[] {
                        dataSetUpdate});
            // The server's reply DataSet is returned as sent back, cast from the first reply part.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/GetAll", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAll() {
            // No arguments are passed, so the request element is empty.
            object[] results = this.Invoke("GetAll", new object[0]);
            // The whole reply is this one DataSet; nothing is filtered on the client.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/GetByQuery", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetByQuery(RAD.AppFramework.QueryObjects.Query queryDefinition) {
            // The Query object is serialized by XmlSerializer into the request body before
            // sending.
            object[] results = this.Invoke("GetByQuery", new object[] {
                        queryDefinition});
            // The result is whatever DataSet the service built for the query.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/GetByScanID", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetByScanID(int ScanID) {
            // ScanID is written as an xsd int element named after the parameter.
            object[] results = this.Invoke("GetByScanID", new object[] {
                        ScanID});
            // The DataSet is cast from the first reply part; a fault would already have thrown in
            // Invoke.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/GetIDByUpdatingDataSet", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetIDByUpdatingDataSet(System.Data.DataSet myDs) {
            // myDs is sent whole; the reply carries a single integer instead of a DataSet.
            object[] results = this.Invoke("GetIDByUpdatingDataSet", new object[] {
                        myDs});
            // That integer is unboxed from the first reply part; any other type throws
            // InvalidCastException.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/GetTopByToolsID", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetTopByToolsID(int toolID, int topNumber) {
            // toolID and topNumber go in this order, matching the wrapped element order the
            // binding expects.
            object[] results = this.Invoke("GetTopByToolsID", new object[] {
                        toolID, topNumber});
            // The DataSet comes back from the first reply part, cast to its declared type.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/GetStatementCountRankByScanID", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetStatementCountRankByScanID(int ScanID) {
            // Only the scan id is sent; the service computes the rank.
            object[] results = this.Invoke("GetStatementCountRankByScanID", new object[] {
                        ScanID});
            // The rank arrives as the first reply part and is unboxed to int.
            return ((int)(results[0]));
        }
    }
}
