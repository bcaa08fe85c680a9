namespace JjWebClient {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DataInterfaceSoap", Namespace="http://tempuri.org/")]
    public class DataInterface : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback CommonOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadAppearanceDataOperationCompleted;
        
        /// <remarks/>
        public DataInterface() {
            this.Url = "http://203.0.113.10:6787/Interface/DataInterface.asmx";
        }
        
        /// <remarks/>
        public DataInterface(string url) {
            this.Url = url;
        }
        
        /// <remarks/>
        public event CommonCompletedEventHandler CommonCompleted;
        
        /// <remarks/>
        public event UploadAppearanceDataCompletedEventHandler UploadAppearanceDataCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Common", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Common(string methodName, string jsonParam, string ResultData, string SourceData, string SourceDataMS, string OBDSourceData, string userName, string passWord) {
            object[] results = this.Invoke("Common", new object[] {
                        methodName,
                        jsonParam,
                        ResultData,
                        SourceData,
                        SourceDataMS,
                        OBDSourceData,
                        userName,
                        passWord});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCommon(string methodName, string jsonParam, string ResultData, string SourceData, string SourceDataMS, string OBDSourceData, string userName, string passWord, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Common", new object[] {
                        methodName,
                        jsonParam,
                        ResultData,
                        SourceData,
                        SourceDataMS,
                        OBDSourceData,
                        userName,
                        passWord}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCommon(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CommonAsync(string methodName, string jsonParam, string ResultData, string SourceData, string SourceDataMS, string OBDSourceData, string userName, string passWord) {
            this.CommonAsync(methodName, jsonParam, ResultData, SourceData, SourceDataMS, OBDSourceData, userName, passWord, null);
        }
        
        /// <remarks/>
        public void CommonAsync(string methodName, string jsonParam, string ResultData, string SourceData, string SourceDataMS, string OBDSourceData, string userName, string passWord, object userState) {
            if ((this.CommonOperationCompleted == null)) {
                this.CommonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCommonOperationCompleted);
            }
            this.InvokeAsync("Common", new object[] {
                        methodName,
                        jsonParam,
                        ResultData,
                        SourceData,
                        SourceDataMS,
                        OBDSourceData,
                        userName,
                        passWord}, this.CommonOperationCompleted, userState);
        }
        
        private void OnCommonOperationCompleted(object arg) {
            if ((this.CommonCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CommonCompleted(this, new CommonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadAppearanceData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadAppearanceData(string jsonParam, string userName, string passWord, string appearancePicture, string pic2, string pic3, string pic4, string pic5, string pic6, string pic7, string pic8) {
            object[] results = this.Invoke("UploadAppearanceData", new object[] {
                        jsonParam,
                        userName,
                        passWord,
                        appearancePicture,
                        pic2,
                        pic3,
                        pic4,
                        pic5,
                        pic6,
                        pic7,
                        pic8});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadAppearanceData(string jsonParam, string userName, string passWord, string appearancePicture, string pic2, string pic3, string pic4, string pic5, string pic6, string pic7, string pic8, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadAppearanceData", new object[] {
                        jsonParam,
                        userName,
                        passWord,
                        appearancePicture,
                        pic2,
                        pic3,
                        pic4,
                        pic5,
                        pic6,
                        pic7,
                        pic8}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndUploadAppearanceData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UploadAppearanceDataAsync(string jsonParam, string userName, string passWord, string appearancePicture, string pic2, string pic3, string pic4, string pic5, string pic6, string pic7, string pic8) {
            this.UploadAppearanceDataAsync(jsonParam, userName, passWord, appearancePicture, pic2, pic3, pic4, pic5, pic6, pic7, pic8, null);
        }
        
        /// <remarks/>
        public void UploadAppearanceDataAsync(string jsonParam, string userName, string passWord, string appearancePicture, string pic2, string pic3, string pic4, string pic5, string pic6, string pic7, string pic8, object userState) {
            if ((this.UploadAppearanceDataOperationCompleted == null)) {
                this.UploadAppearanceDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadAppearanceDataOperationCompleted);
            }
            this.InvokeAsync("UploadAppearanceData", new object[] {
                        jsonParam,
                        userName,
                        passWord,
                        appearancePicture,
                        pic2,
                        pic3,
                        pic4,
                        pic5,
                        pic6,
                        pic7,
                        pic8}, this.UploadAppearanceDataOperationCompleted, userState);
        }
        
        private void OnUploadAppearanceDataOperationCompleted(object arg) {
            if ((this.UploadAppearanceDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadAppearanceDataCompleted(this, new UploadAppearanceDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    public delegate void CommonCompletedEventHandler(object sender, CommonCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CommonCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CommonCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    public delegate void UploadAppearanceDataCompletedEventHandler(object sender, UploadAppearanceDataCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UploadAppearanceDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UploadAppearanceDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
