#pragma warning disable 1591

namespace RaldaRo.ClientVer {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="ClientsValidatorSoap", Namespace="http://www.registration-service.example/Admin")]
    public class ClientsValidator : SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetLicenseRecordInstallationOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public ClientsValidator() {
            this.Url = "http://localhost/RegistrationService/Admin/ClientsValidator.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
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
        public event GetLicenseRecordInstallationCompletedEventHandler GetLicenseRecordInstallationCompleted;
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://www.registration-service.example/Admin/GetLicenseRecordInstallation", RequestNamespace="http://www.registration-service.example/Admin", ResponseNamespace="http://www.registration-service.example/Admin", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string GetLicenseRecordInstallation(string sEmail, string sFirstName, string sLastName, string sHardware, string sComputer, string sLoginName, string sOrder, string sEmailPatch, string sEmailRelease, string sEmailNews) {
            object[] results = this.Invoke("GetLicenseRecordInstallation", new object[] {
                        sEmail,
                        sFirstName,
                        sLastName,
                        sHardware,
                        sComputer,
                        sLoginName,
                        sOrder,
                        sEmailPatch,
                        sEmailRelease,
                        sEmailNews});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLicenseRecordInstallation(string sEmail, string sFirstName, string sLastName, string sHardware, string sComputer, string sLoginName, string sOrder, string sEmailPatch, string sEmailRelease, string sEmailNews, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLicenseRecordInstallation", new object[] {
                        sEmail,
                        sFirstName,
                        sLastName,
                        sHardware,
                        sComputer,
                        sLoginName,
                        sOrder,
                        sEmailPatch,
                        sEmailRelease,
                        sEmailNews}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetLicenseRecordInstallation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetLicenseRecordInstallationAsync(string sEmail, string sFirstName, string sLastName, string sHardware, string sComputer, string sLoginName, string sOrder, string sEmailPatch, string sEmailRelease, string sEmailNews) {
            this.GetLicenseRecordInstallationAsync(sEmail, sFirstName, sLastName, sHardware, sComputer, sLoginName, sOrder, sEmailPatch, sEmailRelease, sEmailNews, null);
        }
        
        /// <remarks/>
        public void GetLicenseRecordInstallationAsync(string sEmail, string sFirstName, string sLastName, string sHardware, string sComputer, string sLoginName, string sOrder, string sEmailPatch, string sEmailRelease, string sEmailNews, object userState) {
            if ((this.GetLicenseRecordInstallationOperationCompleted == null)) {
                this.GetLicenseRecordInstallationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLicenseRecordInstallationOperationCompleted);
            }
            this.InvokeAsync("GetLicenseRecordInstallation", new object[] {
                        sEmail,
                        sFirstName,
                        sLastName,
                        sHardware,
                        sComputer,
                        sLoginName,
                        sOrder,
                        sEmailPatch,
                        sEmailRelease,
                        sEmailNews}, this.GetLicenseRecordInstallationOperationCompleted, userState);
        }
        
        private void OnGetLicenseRecordInstallationOperationCompleted(object arg) {
            if ((this.GetLicenseRecordInstallationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLicenseRecordInstallationCompleted(this, new GetLicenseRecordInstallationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetLicenseRecordInstallationCompletedEventHandler(object sender, GetLicenseRecordInstallationCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetLicenseRecordInstallationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLicenseRecordInstallationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
