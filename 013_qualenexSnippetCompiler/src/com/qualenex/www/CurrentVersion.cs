/*
 * Provides a SOAP client proxy for the version web service. It offers synchronous calls and
 * Begin/End asynchronous pairs for two operations: one returns the published version string, the
 * other the change notes as a string array. Each call sends no arguments and casts the first
 * element of the reply to the expected type.
 */
namespace qualenex.SnippetCompiler.com.qualenex.www {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Makes the debugger step over these proxy calls.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CurrentVersionSoap", Namespace="http://tempuri.org/")]
    public class CurrentVersion : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public CurrentVersion() {
            // The endpoint is fixed here; assigning Url on an instance before a call redirects it.
            this.Url = "http://www.toolmaker.example/dotnet/SnippetCompiler/CurrentVersion.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCurrentVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCurrentVersion() {
            // Invoke finds the SOAP metadata by this method name, so it must match the proxy
            // method's own name; results[0] holds the return value.
            object[] results = this.Invoke("GetCurrentVersion", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetCurrentVersion(System.AsyncCallback callback, object asyncState) {
            // Returns at once; the reply is read by passing the returned IAsyncResult to
            // EndGetCurrentVersion.
            return this.BeginInvoke("GetCurrentVersion", new object[0], callback, asyncState);
        }
        
        public string EndGetCurrentVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCurrentVersionInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string[] GetCurrentVersionInfo() {
			object[] results = this.Invoke("GetCurrentVersionInfo", new object[0]);
			// The array reply is cast straight to string[].
			return ((string[])(results[0]));
		}
        
		public System.IAsyncResult BeginGetCurrentVersionInfo(System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetCurrentVersionInfo", new object[0], callback, asyncState);
		}
        
		/// <summary>
		/// Blocks until the call started by BeginGetCurrentVersionInfo completes.
		/// </summary>
		public string[] EndGetCurrentVersionInfo(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((string[])(results[0]));
		}
	}
}
