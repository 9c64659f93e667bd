/*
 * Completion delegates and event arguments of the AuditScan proxy's asynchronous calls, the part
 * of the generated proxy that AuditScanService.cs lacks.
 */
namespace CYVETO.HealthAuditor.WebServiceWrapper.AuditScanWebService {
    
    
    /// <remarks/>
    public delegate void UpdateDataSetCompletedEventHandler(object sender, UpdateDataSetCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateDataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// These are the raw results of the finished call as the proxy passes them in; element 0
        /// holds the returned DataSet.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly creates it; the error, cancel
        /// flag and caller's token go to AsyncCompletedEventArgs.
        /// </summary>
        internal UpdateDataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                // This throws the call's error wrapped in a TargetInvocationException, or an
                // InvalidOperationException if the call was cancelled, so Result never reads
                // results of a failed call.
                this.RaiseExceptionIfNecessary();
                // A first element that is not a DataSet fails this cast with InvalidCastException;
                // a null element returns null.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetAllCompletedEventHandler(object sender, GetAllCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAllCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// This has the same shape as UpdateDataSetCompletedEventArgs; only the completion it
        /// reports differs.
        /// </summary>
        private object[] results;
        
        internal GetAllCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                // As in UpdateDataSetCompletedEventArgs, reading Result after an error or a cancel
                // throws instead of returning.
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetByQueryCompletedEventHandler(object sender, GetByQueryCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetByQueryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// This holds the reply parts of a GetByQuery call, with the DataSet at index 0.
        /// </summary>
        private object[] results;
        
        internal GetByQueryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                // This is the guard that keeps Result from returning data for a failed or
                // cancelled query.
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
}
