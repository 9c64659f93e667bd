namespace CYVETO.HealthAuditor.WebServiceWrapper.AuditScanWebService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AuditScanServiceSoap", Namespace="http://www.vendor.example/CYVETOHealthAuditor")]
    public class AuditScanService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback UpdateDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetByQueryOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public AuditScanService() {
            this.Url = "http://localhost/CYVETOHealthAuditor/AuditScanService.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event UpdateDataSetCompletedEventHandler UpdateDataSetCompleted;
        
        /// <remarks/>
        public event GetAllCompletedEventHandler GetAllCompleted;
        
        /// <remarks/>
        public event GetByQueryCompletedEventHandler GetByQueryCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/UpdateDataSet", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet UpdateDataSet(System.Data.DataSet dataSetUpdate) {
            object[] results = this.Invoke("UpdateDataSet", new object[] {
                        dataSetUpdate});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateDataSet(System.Data.DataSet dataSetUpdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateDataSet", new object[] {
                        dataSetUpdate}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndUpdateDataSet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateDataSetAsync(System.Data.DataSet dataSetUpdate) {
            this.UpdateDataSetAsync(dataSetUpdate, null);
        }
        
        /// <remarks/>
        public void UpdateDataSetAsync(System.Data.DataSet dataSetUpdate, object userState) {
            if ((this.UpdateDataSetOperationCompleted == null)) {
                this.UpdateDataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDataSetOperationCompleted);
            }
            this.InvokeAsync("UpdateDataSet", new object[] {
                        dataSetUpdate}, this.UpdateDataSetOperationCompleted, userState);
        }
        
        private void OnUpdateDataSetOperationCompleted(object arg) {
            if ((this.UpdateDataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDataSetCompleted(this, new UpdateDataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/GetAll", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAll() {
            object[] results = this.Invoke("GetAll", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAll(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAll", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetAll(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllAsync() {
            this.GetAllAsync(null);
        }
        
        /// <remarks/>
        public void GetAllAsync(object userState) {
            if ((this.GetAllOperationCompleted == null)) {
                this.GetAllOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllOperationCompleted);
            }
            this.InvokeAsync("GetAll", new object[0], this.GetAllOperationCompleted, userState);
        }
        
        private void OnGetAllOperationCompleted(object arg) {
            if ((this.GetAllCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllCompleted(this, new GetAllCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/CYVETOHealthAuditor/GetByQuery", RequestNamespace="http://www.vendor.example/CYVETOHealthAuditor", ResponseNamespace="http://www.vendor.example/CYVETOHealthAuditor", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetByQuery(RAD.AppFramework.QueryObjects.Query queryDefinition) {
            object[] results = this.Invoke("GetByQuery", new object[] {
                        queryDefinition});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetByQuery(System.Xml.XmlElement queryDefinition, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetByQuery", new object[] {
                        queryDefinition}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetByQuery(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetByQueryAsync(System.Xml.XmlElement queryDefinition) {
            this.GetByQueryAsync(queryDefinition, null);
        }
        
        /// <remarks/>
        public void GetByQueryAsync(System.Xml.XmlElement queryDefinition, object userState) {
            if ((this.GetByQueryOperationCompleted == null)) {
                this.GetByQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetByQueryOperationCompleted);
            }
            this.InvokeAsync("GetByQuery", new object[] {
                        queryDefinition}, this.GetByQueryOperationCompleted, userState);
        }
        
        private void OnGetByQueryOperationCompleted(object arg) {
            if ((this.GetByQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetByQueryCompleted(this, new GetByQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
