/*
 * Passes the result of an asynchronous STCheckGenuineness web-service call to its completion
 * handlers.
 */
#pragma warning disable 1591

namespace AdvancedPDFEditor.com.renribex.updateservice1 {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class STCheckGenuinenessCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the results array from the service proxy; Result reads its first element.
        /// </summary>
        private object[] object_0;
        
        internal STCheckGenuinenessCompletedEventArgs(object[] results, global::System.Exception exception_0, bool cancelled, object userState) : 
                base(exception_0, cancelled, userState) {
            this.object_0 = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                // Throws if the call failed or was cancelled, so a successful call must be
                // confirmed before Result is read.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.object_0[0]));
            }
        }
    }
}

#pragma warning restore 1591
