namespace JxWebClient.jxInterface2018 {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="infoUploadSoapBinding", Namespace="http://impl.service.ws.inspection.example/")]
    public class infoUpload : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback UploadLDProcessDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryStaffNoListDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpLoadVehicleDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadOxygenAnalyserSelfCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadVMASDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpLoadSmokeMeterAdjustOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadFuelEvaporationOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadTSIDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadVMASProcessDataAncheOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpLoadIndustrialControlSoftwareChangeDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadTSIGasAnalyzerSelfCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadLineInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadDynamometerSelfCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadTestNoDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpLoadVisualVehicleDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadLowConcAnalyserSelfCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadLDDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadAnalyserSelfCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadFileDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadLBProcessDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadDynamometerLossAdjustOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadOBDProcessDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpLoadIndustrialControlSoftwareDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpLoadVerifyJzhxDesileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpLoadVerifyFjglssDieselOperationCompleted;
        
        private System.Threading.SendOrPostCallback SyncServerTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadFlowSelfCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadLightProofSmokeSelfCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadSNAPDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadVehicleDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryWaitVehicleListDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpLoadFlowAdjustOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadSNAPProcessDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadFSIDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadSpeedMeterSelfCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadGasAnalyzerSelfCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadStaffInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadParasiticPowerSelfCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadAnalyserAdjustOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadInspectionSignalOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadLBDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadDynamometerRunAdjustOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadOBDInspectDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadTSIProcessDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadVMASProcessDataOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public infoUpload() {
            this.Url = global::JxWebClient.Properties.Settings.Default.JxWebClient_jxInterface2018_infoUpload;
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
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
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
        
        public event UploadLDProcessDataCompletedEventHandler UploadLDProcessDataCompleted;
        
        public event QueryStaffNoListDataCompletedEventHandler QueryStaffNoListDataCompleted;
        
        public event UpLoadVehicleDataCompletedEventHandler UpLoadVehicleDataCompleted;
        
        public event UploadOxygenAnalyserSelfCheckCompletedEventHandler UploadOxygenAnalyserSelfCheckCompleted;
        
        public event UploadVMASDataCompletedEventHandler UploadVMASDataCompleted;
        
        public event UpLoadSmokeMeterAdjustCompletedEventHandler UpLoadSmokeMeterAdjustCompleted;
        
        public event UploadFuelEvaporationCompletedEventHandler UploadFuelEvaporationCompleted;
        
        public event UploadTSIDataCompletedEventHandler UploadTSIDataCompleted;
        
        public event UploadVMASProcessDataAncheCompletedEventHandler UploadVMASProcessDataAncheCompleted;
        
        public event UpLoadIndustrialControlSoftwareChangeDataCompletedEventHandler UpLoadIndustrialControlSoftwareChangeDataCompleted;
        
        public event UploadTSIGasAnalyzerSelfCheckCompletedEventHandler UploadTSIGasAnalyzerSelfCheckCompleted;
        
        public event DownloadLineInfoCompletedEventHandler DownloadLineInfoCompleted;
        
        public event UploadDynamometerSelfCheckCompletedEventHandler UploadDynamometerSelfCheckCompleted;
        
        public event DownloadTestNoDataCompletedEventHandler DownloadTestNoDataCompleted;
        
        public event UpLoadVisualVehicleDataCompletedEventHandler UpLoadVisualVehicleDataCompleted;
        
        public event UploadLowConcAnalyserSelfCheckCompletedEventHandler UploadLowConcAnalyserSelfCheckCompleted;
        
        public event UploadLDDataCompletedEventHandler UploadLDDataCompleted;
        
        public event UploadAnalyserSelfCheckCompletedEventHandler UploadAnalyserSelfCheckCompleted;
        
        public event UploadFileDataCompletedEventHandler UploadFileDataCompleted;
        
        public event UploadLBProcessDataCompletedEventHandler UploadLBProcessDataCompleted;
        
        public event UploadDynamometerLossAdjustCompletedEventHandler UploadDynamometerLossAdjustCompleted;
        
        public event UploadOBDProcessDataCompletedEventHandler UploadOBDProcessDataCompleted;
        
        public event UpLoadIndustrialControlSoftwareDataCompletedEventHandler UpLoadIndustrialControlSoftwareDataCompleted;
        
        public event UpLoadVerifyJzhxDesileCompletedEventHandler UpLoadVerifyJzhxDesileCompleted;
        
        public event UpLoadVerifyFjglssDieselCompletedEventHandler UpLoadVerifyFjglssDieselCompleted;
        
        public event SyncServerTimeCompletedEventHandler SyncServerTimeCompleted;
        
        public event UploadFlowSelfCheckCompletedEventHandler UploadFlowSelfCheckCompleted;
        
        public event UploadLightProofSmokeSelfCheckCompletedEventHandler UploadLightProofSmokeSelfCheckCompleted;
        
        public event UploadSNAPDataCompletedEventHandler UploadSNAPDataCompleted;
        
        public event DownloadVehicleDataCompletedEventHandler DownloadVehicleDataCompleted;
        
        public event QueryWaitVehicleListDataCompletedEventHandler QueryWaitVehicleListDataCompleted;
        
        public event UpLoadFlowAdjustCompletedEventHandler UpLoadFlowAdjustCompleted;
        
        public event UploadSNAPProcessDataCompletedEventHandler UploadSNAPProcessDataCompleted;
        
        public event UploadFSIDataCompletedEventHandler UploadFSIDataCompleted;
        
        public event UploadSpeedMeterSelfCheckCompletedEventHandler UploadSpeedMeterSelfCheckCompleted;
        
        public event UploadGasAnalyzerSelfCheckCompletedEventHandler UploadGasAnalyzerSelfCheckCompleted;
        
        public event UploadStaffInfoCompletedEventHandler UploadStaffInfoCompleted;
        
        public event UploadParasiticPowerSelfCheckCompletedEventHandler UploadParasiticPowerSelfCheckCompleted;
        
        public event UploadAnalyserAdjustCompletedEventHandler UploadAnalyserAdjustCompleted;
        
        public event UploadInspectionSignalCompletedEventHandler UploadInspectionSignalCompleted;
        
        public event UploadLBDataCompletedEventHandler UploadLBDataCompleted;
        
        public event UploadDynamometerRunAdjustCompletedEventHandler UploadDynamometerRunAdjustCompleted;
        
        public event UploadOBDInspectDataCompletedEventHandler UploadOBDInspectDataCompleted;
        
        public event UploadTSIProcessDataCompletedEventHandler UploadTSIProcessDataCompleted;
        
        public event UploadVMASProcessDataCompletedEventHandler UploadVMASProcessDataCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadLDProcessData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadLDProcessData", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadLDProcessDataAsync(string testLineNo, string authCode, string body) {
            this.UploadLDProcessDataAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadLDProcessDataAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadLDProcessDataOperationCompleted == null)) {
                this.UploadLDProcessDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadLDProcessDataOperationCompleted);
            }
            this.InvokeAsync("UploadLDProcessData", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadLDProcessDataOperationCompleted, userState);
        }
        
        private void OnUploadLDProcessDataOperationCompleted(object arg) {
            if ((this.UploadLDProcessDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadLDProcessDataCompleted(this, new UploadLDProcessDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string QueryStaffNoListData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string tsNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode) {
            object[] results = this.Invoke("QueryStaffNoListData", new object[] {
                        tsNo,
                        authCode});
            return ((string)(results[0]));
        }
        
        public void QueryStaffNoListDataAsync(string tsNo, string authCode) {
            this.QueryStaffNoListDataAsync(tsNo, authCode, null);
        }
        
        public void QueryStaffNoListDataAsync(string tsNo, string authCode, object userState) {
            if ((this.QueryStaffNoListDataOperationCompleted == null)) {
                this.QueryStaffNoListDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryStaffNoListDataOperationCompleted);
            }
            this.InvokeAsync("QueryStaffNoListData", new object[] {
                        tsNo,
                        authCode}, this.QueryStaffNoListDataOperationCompleted, userState);
        }
        
        private void OnQueryStaffNoListDataOperationCompleted(object arg) {
            if ((this.QueryStaffNoListDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryStaffNoListDataCompleted(this, new QueryStaffNoListDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UpLoadVehicleData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string tsNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UpLoadVehicleData", new object[] {
                        tsNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UpLoadVehicleDataAsync(string tsNo, string authCode, string body) {
            this.UpLoadVehicleDataAsync(tsNo, authCode, body, null);
        }
        
        public void UpLoadVehicleDataAsync(string tsNo, string authCode, string body, object userState) {
            if ((this.UpLoadVehicleDataOperationCompleted == null)) {
                this.UpLoadVehicleDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpLoadVehicleDataOperationCompleted);
            }
            this.InvokeAsync("UpLoadVehicleData", new object[] {
                        tsNo,
                        authCode,
                        body}, this.UpLoadVehicleDataOperationCompleted, userState);
        }
        
        private void OnUpLoadVehicleDataOperationCompleted(object arg) {
            if ((this.UpLoadVehicleDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpLoadVehicleDataCompleted(this, new UpLoadVehicleDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadOxygenAnalyserSelfCheck([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadOxygenAnalyserSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadOxygenAnalyserSelfCheckAsync(string testLineNo, string authCode, string body) {
            this.UploadOxygenAnalyserSelfCheckAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadOxygenAnalyserSelfCheckAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadOxygenAnalyserSelfCheckOperationCompleted == null)) {
                this.UploadOxygenAnalyserSelfCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadOxygenAnalyserSelfCheckOperationCompleted);
            }
            this.InvokeAsync("UploadOxygenAnalyserSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadOxygenAnalyserSelfCheckOperationCompleted, userState);
        }
        
        private void OnUploadOxygenAnalyserSelfCheckOperationCompleted(object arg) {
            if ((this.UploadOxygenAnalyserSelfCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadOxygenAnalyserSelfCheckCompleted(this, new UploadOxygenAnalyserSelfCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadVMASData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadVMASData", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadVMASDataAsync(string testLineNo, string authCode, string body) {
            this.UploadVMASDataAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadVMASDataAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadVMASDataOperationCompleted == null)) {
                this.UploadVMASDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadVMASDataOperationCompleted);
            }
            this.InvokeAsync("UploadVMASData", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadVMASDataOperationCompleted, userState);
        }
        
        private void OnUploadVMASDataOperationCompleted(object arg) {
            if ((this.UploadVMASDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadVMASDataCompleted(this, new UploadVMASDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UpLoadSmokeMeterAdjust([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UpLoadSmokeMeterAdjust", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UpLoadSmokeMeterAdjustAsync(string testLineNo, string authCode, string body) {
            this.UpLoadSmokeMeterAdjustAsync(testLineNo, authCode, body, null);
        }
        
        public void UpLoadSmokeMeterAdjustAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UpLoadSmokeMeterAdjustOperationCompleted == null)) {
                this.UpLoadSmokeMeterAdjustOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpLoadSmokeMeterAdjustOperationCompleted);
            }
            this.InvokeAsync("UpLoadSmokeMeterAdjust", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UpLoadSmokeMeterAdjustOperationCompleted, userState);
        }
        
        private void OnUpLoadSmokeMeterAdjustOperationCompleted(object arg) {
            if ((this.UpLoadSmokeMeterAdjustCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpLoadSmokeMeterAdjustCompleted(this, new UpLoadSmokeMeterAdjustCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadFuelEvaporation([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadFuelEvaporation", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadFuelEvaporationAsync(string testLineNo, string authCode, string body) {
            this.UploadFuelEvaporationAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadFuelEvaporationAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadFuelEvaporationOperationCompleted == null)) {
                this.UploadFuelEvaporationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFuelEvaporationOperationCompleted);
            }
            this.InvokeAsync("UploadFuelEvaporation", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadFuelEvaporationOperationCompleted, userState);
        }
        
        private void OnUploadFuelEvaporationOperationCompleted(object arg) {
            if ((this.UploadFuelEvaporationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFuelEvaporationCompleted(this, new UploadFuelEvaporationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadTSIData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadTSIData", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadTSIDataAsync(string testLineNo, string authCode, string body) {
            this.UploadTSIDataAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadTSIDataAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadTSIDataOperationCompleted == null)) {
                this.UploadTSIDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadTSIDataOperationCompleted);
            }
            this.InvokeAsync("UploadTSIData", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadTSIDataOperationCompleted, userState);
        }
        
        private void OnUploadTSIDataOperationCompleted(object arg) {
            if ((this.UploadTSIDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadTSIDataCompleted(this, new UploadTSIDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadVMASProcessDataAnche([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadVMASProcessDataAnche", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadVMASProcessDataAncheAsync(string testLineNo, string authCode, string body) {
            this.UploadVMASProcessDataAncheAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadVMASProcessDataAncheAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadVMASProcessDataAncheOperationCompleted == null)) {
                this.UploadVMASProcessDataAncheOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadVMASProcessDataAncheOperationCompleted);
            }
            this.InvokeAsync("UploadVMASProcessDataAnche", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadVMASProcessDataAncheOperationCompleted, userState);
        }
        
        private void OnUploadVMASProcessDataAncheOperationCompleted(object arg) {
            if ((this.UploadVMASProcessDataAncheCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadVMASProcessDataAncheCompleted(this, new UploadVMASProcessDataAncheCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UpLoadIndustrialControlSoftwareChangeData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string tsNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UpLoadIndustrialControlSoftwareChangeData", new object[] {
                        tsNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UpLoadIndustrialControlSoftwareChangeDataAsync(string tsNo, string authCode, string body) {
            this.UpLoadIndustrialControlSoftwareChangeDataAsync(tsNo, authCode, body, null);
        }
        
        public void UpLoadIndustrialControlSoftwareChangeDataAsync(string tsNo, string authCode, string body, object userState) {
            if ((this.UpLoadIndustrialControlSoftwareChangeDataOperationCompleted == null)) {
                this.UpLoadIndustrialControlSoftwareChangeDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpLoadIndustrialControlSoftwareChangeDataOperationCompleted);
            }
            this.InvokeAsync("UpLoadIndustrialControlSoftwareChangeData", new object[] {
                        tsNo,
                        authCode,
                        body}, this.UpLoadIndustrialControlSoftwareChangeDataOperationCompleted, userState);
        }
        
        private void OnUpLoadIndustrialControlSoftwareChangeDataOperationCompleted(object arg) {
            if ((this.UpLoadIndustrialControlSoftwareChangeDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpLoadIndustrialControlSoftwareChangeDataCompleted(this, new UpLoadIndustrialControlSoftwareChangeDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadTSIGasAnalyzerSelfCheck([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadTSIGasAnalyzerSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadTSIGasAnalyzerSelfCheckAsync(string testLineNo, string authCode, string body) {
            this.UploadTSIGasAnalyzerSelfCheckAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadTSIGasAnalyzerSelfCheckAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadTSIGasAnalyzerSelfCheckOperationCompleted == null)) {
                this.UploadTSIGasAnalyzerSelfCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadTSIGasAnalyzerSelfCheckOperationCompleted);
            }
            this.InvokeAsync("UploadTSIGasAnalyzerSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadTSIGasAnalyzerSelfCheckOperationCompleted, userState);
        }
        
        private void OnUploadTSIGasAnalyzerSelfCheckOperationCompleted(object arg) {
            if ((this.UploadTSIGasAnalyzerSelfCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadTSIGasAnalyzerSelfCheckCompleted(this, new UploadTSIGasAnalyzerSelfCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DownloadLineInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string tsNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode) {
            object[] results = this.Invoke("DownloadLineInfo", new object[] {
                        tsNo,
                        authCode});
            return ((string)(results[0]));
        }
        
        public void DownloadLineInfoAsync(string tsNo, string authCode) {
            this.DownloadLineInfoAsync(tsNo, authCode, null);
        }
        
        public void DownloadLineInfoAsync(string tsNo, string authCode, object userState) {
            if ((this.DownloadLineInfoOperationCompleted == null)) {
                this.DownloadLineInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadLineInfoOperationCompleted);
            }
            this.InvokeAsync("DownloadLineInfo", new object[] {
                        tsNo,
                        authCode}, this.DownloadLineInfoOperationCompleted, userState);
        }
        
        private void OnDownloadLineInfoOperationCompleted(object arg) {
            if ((this.DownloadLineInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadLineInfoCompleted(this, new DownloadLineInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadDynamometerSelfCheck([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadDynamometerSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadDynamometerSelfCheckAsync(string testLineNo, string authCode, string body) {
            this.UploadDynamometerSelfCheckAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadDynamometerSelfCheckAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadDynamometerSelfCheckOperationCompleted == null)) {
                this.UploadDynamometerSelfCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadDynamometerSelfCheckOperationCompleted);
            }
            this.InvokeAsync("UploadDynamometerSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadDynamometerSelfCheckOperationCompleted, userState);
        }
        
        private void OnUploadDynamometerSelfCheckOperationCompleted(object arg) {
            if ((this.UploadDynamometerSelfCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadDynamometerSelfCheckCompleted(this, new UploadDynamometerSelfCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DownloadTestNoData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string tsNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string serialNo) {
            object[] results = this.Invoke("DownloadTestNoData", new object[] {
                        tsNo,
                        authCode,
                        serialNo});
            return ((string)(results[0]));
        }
        
        public void DownloadTestNoDataAsync(string tsNo, string authCode, string serialNo) {
            this.DownloadTestNoDataAsync(tsNo, authCode, serialNo, null);
        }
        
        public void DownloadTestNoDataAsync(string tsNo, string authCode, string serialNo, object userState) {
            if ((this.DownloadTestNoDataOperationCompleted == null)) {
                this.DownloadTestNoDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadTestNoDataOperationCompleted);
            }
            this.InvokeAsync("DownloadTestNoData", new object[] {
                        tsNo,
                        authCode,
                        serialNo}, this.DownloadTestNoDataOperationCompleted, userState);
        }
        
        private void OnDownloadTestNoDataOperationCompleted(object arg) {
            if ((this.DownloadTestNoDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadTestNoDataCompleted(this, new DownloadTestNoDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UpLoadVisualVehicleData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string tsNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UpLoadVisualVehicleData", new object[] {
                        tsNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UpLoadVisualVehicleDataAsync(string tsNo, string authCode, string body) {
            this.UpLoadVisualVehicleDataAsync(tsNo, authCode, body, null);
        }
        
        public void UpLoadVisualVehicleDataAsync(string tsNo, string authCode, string body, object userState) {
            if ((this.UpLoadVisualVehicleDataOperationCompleted == null)) {
                this.UpLoadVisualVehicleDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpLoadVisualVehicleDataOperationCompleted);
            }
            this.InvokeAsync("UpLoadVisualVehicleData", new object[] {
                        tsNo,
                        authCode,
                        body}, this.UpLoadVisualVehicleDataOperationCompleted, userState);
        }
        
        private void OnUpLoadVisualVehicleDataOperationCompleted(object arg) {
            if ((this.UpLoadVisualVehicleDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpLoadVisualVehicleDataCompleted(this, new UpLoadVisualVehicleDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadLowConcAnalyserSelfCheck([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadLowConcAnalyserSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadLowConcAnalyserSelfCheckAsync(string testLineNo, string authCode, string body) {
            this.UploadLowConcAnalyserSelfCheckAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadLowConcAnalyserSelfCheckAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadLowConcAnalyserSelfCheckOperationCompleted == null)) {
                this.UploadLowConcAnalyserSelfCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadLowConcAnalyserSelfCheckOperationCompleted);
            }
            this.InvokeAsync("UploadLowConcAnalyserSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadLowConcAnalyserSelfCheckOperationCompleted, userState);
        }
        
        private void OnUploadLowConcAnalyserSelfCheckOperationCompleted(object arg) {
            if ((this.UploadLowConcAnalyserSelfCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadLowConcAnalyserSelfCheckCompleted(this, new UploadLowConcAnalyserSelfCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadLDData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadLDData", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadLDDataAsync(string testLineNo, string authCode, string body) {
            this.UploadLDDataAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadLDDataAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadLDDataOperationCompleted == null)) {
                this.UploadLDDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadLDDataOperationCompleted);
            }
            this.InvokeAsync("UploadLDData", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadLDDataOperationCompleted, userState);
        }
        
        private void OnUploadLDDataOperationCompleted(object arg) {
            if ((this.UploadLDDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadLDDataCompleted(this, new UploadLDDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadAnalyserSelfCheck([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadAnalyserSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadAnalyserSelfCheckAsync(string testLineNo, string authCode, string body) {
            this.UploadAnalyserSelfCheckAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadAnalyserSelfCheckAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadAnalyserSelfCheckOperationCompleted == null)) {
                this.UploadAnalyserSelfCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadAnalyserSelfCheckOperationCompleted);
            }
            this.InvokeAsync("UploadAnalyserSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadAnalyserSelfCheckOperationCompleted, userState);
        }
        
        private void OnUploadAnalyserSelfCheckOperationCompleted(object arg) {
            if ((this.UploadAnalyserSelfCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadAnalyserSelfCheckCompleted(this, new UploadAnalyserSelfCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadFileData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadFileData", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadFileDataAsync(string testLineNo, string authCode, string body) {
            this.UploadFileDataAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadFileDataAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadFileDataOperationCompleted == null)) {
                this.UploadFileDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFileDataOperationCompleted);
            }
            this.InvokeAsync("UploadFileData", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadFileDataOperationCompleted, userState);
        }
        
        private void OnUploadFileDataOperationCompleted(object arg) {
            if ((this.UploadFileDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFileDataCompleted(this, new UploadFileDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadLBProcessData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadLBProcessData", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadLBProcessDataAsync(string testLineNo, string authCode, string body) {
            this.UploadLBProcessDataAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadLBProcessDataAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadLBProcessDataOperationCompleted == null)) {
                this.UploadLBProcessDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadLBProcessDataOperationCompleted);
            }
            this.InvokeAsync("UploadLBProcessData", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadLBProcessDataOperationCompleted, userState);
        }
        
        private void OnUploadLBProcessDataOperationCompleted(object arg) {
            if ((this.UploadLBProcessDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadLBProcessDataCompleted(this, new UploadLBProcessDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadDynamometerLossAdjust([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadDynamometerLossAdjust", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadDynamometerLossAdjustAsync(string testLineNo, string authCode, string body) {
            this.UploadDynamometerLossAdjustAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadDynamometerLossAdjustAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadDynamometerLossAdjustOperationCompleted == null)) {
                this.UploadDynamometerLossAdjustOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadDynamometerLossAdjustOperationCompleted);
            }
            this.InvokeAsync("UploadDynamometerLossAdjust", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadDynamometerLossAdjustOperationCompleted, userState);
        }
        
        private void OnUploadDynamometerLossAdjustOperationCompleted(object arg) {
            if ((this.UploadDynamometerLossAdjustCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadDynamometerLossAdjustCompleted(this, new UploadDynamometerLossAdjustCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadOBDProcessData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string tsNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadOBDProcessData", new object[] {
                        tsNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadOBDProcessDataAsync(string tsNo, string authCode, string body) {
            this.UploadOBDProcessDataAsync(tsNo, authCode, body, null);
        }
        
        public void UploadOBDProcessDataAsync(string tsNo, string authCode, string body, object userState) {
            if ((this.UploadOBDProcessDataOperationCompleted == null)) {
                this.UploadOBDProcessDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadOBDProcessDataOperationCompleted);
            }
            this.InvokeAsync("UploadOBDProcessData", new object[] {
                        tsNo,
                        authCode,
                        body}, this.UploadOBDProcessDataOperationCompleted, userState);
        }
        
        private void OnUploadOBDProcessDataOperationCompleted(object arg) {
            if ((this.UploadOBDProcessDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadOBDProcessDataCompleted(this, new UploadOBDProcessDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UpLoadIndustrialControlSoftwareData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string tsNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UpLoadIndustrialControlSoftwareData", new object[] {
                        tsNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UpLoadIndustrialControlSoftwareDataAsync(string tsNo, string authCode, string body) {
            this.UpLoadIndustrialControlSoftwareDataAsync(tsNo, authCode, body, null);
        }
        
        public void UpLoadIndustrialControlSoftwareDataAsync(string tsNo, string authCode, string body, object userState) {
            if ((this.UpLoadIndustrialControlSoftwareDataOperationCompleted == null)) {
                this.UpLoadIndustrialControlSoftwareDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpLoadIndustrialControlSoftwareDataOperationCompleted);
            }
            this.InvokeAsync("UpLoadIndustrialControlSoftwareData", new object[] {
                        tsNo,
                        authCode,
                        body}, this.UpLoadIndustrialControlSoftwareDataOperationCompleted, userState);
        }
        
        private void OnUpLoadIndustrialControlSoftwareDataOperationCompleted(object arg) {
            if ((this.UpLoadIndustrialControlSoftwareDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpLoadIndustrialControlSoftwareDataCompleted(this, new UpLoadIndustrialControlSoftwareDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UpLoadVerifyJzhxDesile([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UpLoadVerifyJzhxDesile", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UpLoadVerifyJzhxDesileAsync(string testLineNo, string authCode, string body) {
            this.UpLoadVerifyJzhxDesileAsync(testLineNo, authCode, body, null);
        }
        
        public void UpLoadVerifyJzhxDesileAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UpLoadVerifyJzhxDesileOperationCompleted == null)) {
                this.UpLoadVerifyJzhxDesileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpLoadVerifyJzhxDesileOperationCompleted);
            }
            this.InvokeAsync("UpLoadVerifyJzhxDesile", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UpLoadVerifyJzhxDesileOperationCompleted, userState);
        }
        
        private void OnUpLoadVerifyJzhxDesileOperationCompleted(object arg) {
            if ((this.UpLoadVerifyJzhxDesileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpLoadVerifyJzhxDesileCompleted(this, new UpLoadVerifyJzhxDesileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UpLoadVerifyFjglssDiesel([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UpLoadVerifyFjglssDiesel", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UpLoadVerifyFjglssDieselAsync(string testLineNo, string authCode, string body) {
            this.UpLoadVerifyFjglssDieselAsync(testLineNo, authCode, body, null);
        }
        
        public void UpLoadVerifyFjglssDieselAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UpLoadVerifyFjglssDieselOperationCompleted == null)) {
                this.UpLoadVerifyFjglssDieselOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpLoadVerifyFjglssDieselOperationCompleted);
            }
            this.InvokeAsync("UpLoadVerifyFjglssDiesel", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UpLoadVerifyFjglssDieselOperationCompleted, userState);
        }
        
        private void OnUpLoadVerifyFjglssDieselOperationCompleted(object arg) {
            if ((this.UpLoadVerifyFjglssDieselCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpLoadVerifyFjglssDieselCompleted(this, new UpLoadVerifyFjglssDieselCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SyncServerTime([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode) {
            object[] results = this.Invoke("SyncServerTime", new object[] {
                        testLineNo,
                        authCode});
            return ((string)(results[0]));
        }
        
        public void SyncServerTimeAsync(string testLineNo, string authCode) {
            this.SyncServerTimeAsync(testLineNo, authCode, null);
        }
        
        public void SyncServerTimeAsync(string testLineNo, string authCode, object userState) {
            if ((this.SyncServerTimeOperationCompleted == null)) {
                this.SyncServerTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSyncServerTimeOperationCompleted);
            }
            this.InvokeAsync("SyncServerTime", new object[] {
                        testLineNo,
                        authCode}, this.SyncServerTimeOperationCompleted, userState);
        }
        
        private void OnSyncServerTimeOperationCompleted(object arg) {
            if ((this.SyncServerTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SyncServerTimeCompleted(this, new SyncServerTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadFlowSelfCheck([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadFlowSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadFlowSelfCheckAsync(string testLineNo, string authCode, string body) {
            this.UploadFlowSelfCheckAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadFlowSelfCheckAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadFlowSelfCheckOperationCompleted == null)) {
                this.UploadFlowSelfCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFlowSelfCheckOperationCompleted);
            }
            this.InvokeAsync("UploadFlowSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadFlowSelfCheckOperationCompleted, userState);
        }
        
        private void OnUploadFlowSelfCheckOperationCompleted(object arg) {
            if ((this.UploadFlowSelfCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFlowSelfCheckCompleted(this, new UploadFlowSelfCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadLightProofSmokeSelfCheck([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadLightProofSmokeSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadLightProofSmokeSelfCheckAsync(string testLineNo, string authCode, string body) {
            this.UploadLightProofSmokeSelfCheckAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadLightProofSmokeSelfCheckAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadLightProofSmokeSelfCheckOperationCompleted == null)) {
                this.UploadLightProofSmokeSelfCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadLightProofSmokeSelfCheckOperationCompleted);
            }
            this.InvokeAsync("UploadLightProofSmokeSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadLightProofSmokeSelfCheckOperationCompleted, userState);
        }
        
        private void OnUploadLightProofSmokeSelfCheckOperationCompleted(object arg) {
            if ((this.UploadLightProofSmokeSelfCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadLightProofSmokeSelfCheckCompleted(this, new UploadLightProofSmokeSelfCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadSNAPData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadSNAPData", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadSNAPDataAsync(string testLineNo, string authCode, string body) {
            this.UploadSNAPDataAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadSNAPDataAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadSNAPDataOperationCompleted == null)) {
                this.UploadSNAPDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadSNAPDataOperationCompleted);
            }
            this.InvokeAsync("UploadSNAPData", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadSNAPDataOperationCompleted, userState);
        }
        
        private void OnUploadSNAPDataOperationCompleted(object arg) {
            if ((this.UploadSNAPDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadSNAPDataCompleted(this, new UploadSNAPDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DownloadVehicleData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string tsNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string license, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vin) {
            object[] results = this.Invoke("DownloadVehicleData", new object[] {
                        tsNo,
                        authCode,
                        license,
                        vin});
            return ((string)(results[0]));
        }
        
        public void DownloadVehicleDataAsync(string tsNo, string authCode, string license, string vin) {
            this.DownloadVehicleDataAsync(tsNo, authCode, license, vin, null);
        }
        
        public void DownloadVehicleDataAsync(string tsNo, string authCode, string license, string vin, object userState) {
            if ((this.DownloadVehicleDataOperationCompleted == null)) {
                this.DownloadVehicleDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadVehicleDataOperationCompleted);
            }
            this.InvokeAsync("DownloadVehicleData", new object[] {
                        tsNo,
                        authCode,
                        license,
                        vin}, this.DownloadVehicleDataOperationCompleted, userState);
        }
        
        private void OnDownloadVehicleDataOperationCompleted(object arg) {
            if ((this.DownloadVehicleDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadVehicleDataCompleted(this, new DownloadVehicleDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string QueryWaitVehicleListData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string tsNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string license, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string vin) {
            object[] results = this.Invoke("QueryWaitVehicleListData", new object[] {
                        tsNo,
                        authCode,
                        license,
                        vin});
            return ((string)(results[0]));
        }
        
        public void QueryWaitVehicleListDataAsync(string tsNo, string authCode, string license, string vin) {
            this.QueryWaitVehicleListDataAsync(tsNo, authCode, license, vin, null);
        }
        
        public void QueryWaitVehicleListDataAsync(string tsNo, string authCode, string license, string vin, object userState) {
            if ((this.QueryWaitVehicleListDataOperationCompleted == null)) {
                this.QueryWaitVehicleListDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryWaitVehicleListDataOperationCompleted);
            }
            this.InvokeAsync("QueryWaitVehicleListData", new object[] {
                        tsNo,
                        authCode,
                        license,
                        vin}, this.QueryWaitVehicleListDataOperationCompleted, userState);
        }
        
        private void OnQueryWaitVehicleListDataOperationCompleted(object arg) {
            if ((this.QueryWaitVehicleListDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryWaitVehicleListDataCompleted(this, new QueryWaitVehicleListDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UpLoadFlowAdjust([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UpLoadFlowAdjust", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UpLoadFlowAdjustAsync(string testLineNo, string authCode, string body) {
            this.UpLoadFlowAdjustAsync(testLineNo, authCode, body, null);
        }
        
        public void UpLoadFlowAdjustAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UpLoadFlowAdjustOperationCompleted == null)) {
                this.UpLoadFlowAdjustOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpLoadFlowAdjustOperationCompleted);
            }
            this.InvokeAsync("UpLoadFlowAdjust", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UpLoadFlowAdjustOperationCompleted, userState);
        }
        
        private void OnUpLoadFlowAdjustOperationCompleted(object arg) {
            if ((this.UpLoadFlowAdjustCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpLoadFlowAdjustCompleted(this, new UpLoadFlowAdjustCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadSNAPProcessData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadSNAPProcessData", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadSNAPProcessDataAsync(string testLineNo, string authCode, string body) {
            this.UploadSNAPProcessDataAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadSNAPProcessDataAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadSNAPProcessDataOperationCompleted == null)) {
                this.UploadSNAPProcessDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadSNAPProcessDataOperationCompleted);
            }
            this.InvokeAsync("UploadSNAPProcessData", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadSNAPProcessDataOperationCompleted, userState);
        }
        
        private void OnUploadSNAPProcessDataOperationCompleted(object arg) {
            if ((this.UploadSNAPProcessDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadSNAPProcessDataCompleted(this, new UploadSNAPProcessDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadFSIData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadFSIData", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadFSIDataAsync(string testLineNo, string authCode, string body) {
            this.UploadFSIDataAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadFSIDataAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadFSIDataOperationCompleted == null)) {
                this.UploadFSIDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFSIDataOperationCompleted);
            }
            this.InvokeAsync("UploadFSIData", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadFSIDataOperationCompleted, userState);
        }
        
        private void OnUploadFSIDataOperationCompleted(object arg) {
            if ((this.UploadFSIDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFSIDataCompleted(this, new UploadFSIDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadSpeedMeterSelfCheck([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadSpeedMeterSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadSpeedMeterSelfCheckAsync(string testLineNo, string authCode, string body) {
            this.UploadSpeedMeterSelfCheckAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadSpeedMeterSelfCheckAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadSpeedMeterSelfCheckOperationCompleted == null)) {
                this.UploadSpeedMeterSelfCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadSpeedMeterSelfCheckOperationCompleted);
            }
            this.InvokeAsync("UploadSpeedMeterSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadSpeedMeterSelfCheckOperationCompleted, userState);
        }
        
        private void OnUploadSpeedMeterSelfCheckOperationCompleted(object arg) {
            if ((this.UploadSpeedMeterSelfCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadSpeedMeterSelfCheckCompleted(this, new UploadSpeedMeterSelfCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadGasAnalyzerSelfCheck([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadGasAnalyzerSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadGasAnalyzerSelfCheckAsync(string testLineNo, string authCode, string body) {
            this.UploadGasAnalyzerSelfCheckAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadGasAnalyzerSelfCheckAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadGasAnalyzerSelfCheckOperationCompleted == null)) {
                this.UploadGasAnalyzerSelfCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadGasAnalyzerSelfCheckOperationCompleted);
            }
            this.InvokeAsync("UploadGasAnalyzerSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadGasAnalyzerSelfCheckOperationCompleted, userState);
        }
        
        private void OnUploadGasAnalyzerSelfCheckOperationCompleted(object arg) {
            if ((this.UploadGasAnalyzerSelfCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadGasAnalyzerSelfCheckCompleted(this, new UploadGasAnalyzerSelfCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadStaffInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string tsNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadStaffInfo", new object[] {
                        tsNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadStaffInfoAsync(string tsNo, string authCode, string body) {
            this.UploadStaffInfoAsync(tsNo, authCode, body, null);
        }
        
        public void UploadStaffInfoAsync(string tsNo, string authCode, string body, object userState) {
            if ((this.UploadStaffInfoOperationCompleted == null)) {
                this.UploadStaffInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadStaffInfoOperationCompleted);
            }
            this.InvokeAsync("UploadStaffInfo", new object[] {
                        tsNo,
                        authCode,
                        body}, this.UploadStaffInfoOperationCompleted, userState);
        }
        
        private void OnUploadStaffInfoOperationCompleted(object arg) {
            if ((this.UploadStaffInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadStaffInfoCompleted(this, new UploadStaffInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadParasiticPowerSelfCheck([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadParasiticPowerSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadParasiticPowerSelfCheckAsync(string testLineNo, string authCode, string body) {
            this.UploadParasiticPowerSelfCheckAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadParasiticPowerSelfCheckAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadParasiticPowerSelfCheckOperationCompleted == null)) {
                this.UploadParasiticPowerSelfCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadParasiticPowerSelfCheckOperationCompleted);
            }
            this.InvokeAsync("UploadParasiticPowerSelfCheck", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadParasiticPowerSelfCheckOperationCompleted, userState);
        }
        
        private void OnUploadParasiticPowerSelfCheckOperationCompleted(object arg) {
            if ((this.UploadParasiticPowerSelfCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadParasiticPowerSelfCheckCompleted(this, new UploadParasiticPowerSelfCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadAnalyserAdjust([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadAnalyserAdjust", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadAnalyserAdjustAsync(string testLineNo, string authCode, string body) {
            this.UploadAnalyserAdjustAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadAnalyserAdjustAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadAnalyserAdjustOperationCompleted == null)) {
                this.UploadAnalyserAdjustOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadAnalyserAdjustOperationCompleted);
            }
            this.InvokeAsync("UploadAnalyserAdjust", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadAnalyserAdjustOperationCompleted, userState);
        }
        
        private void OnUploadAnalyserAdjustOperationCompleted(object arg) {
            if ((this.UploadAnalyserAdjustCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadAnalyserAdjustCompleted(this, new UploadAnalyserAdjustCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadInspectionSignal([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string serialNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string time, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string signalType) {
            object[] results = this.Invoke("UploadInspectionSignal", new object[] {
                        testLineNo,
                        authCode,
                        serialNo,
                        time,
                        signalType});
            return ((string)(results[0]));
        }
        
        public void UploadInspectionSignalAsync(string testLineNo, string authCode, string serialNo, string time, string signalType) {
            this.UploadInspectionSignalAsync(testLineNo, authCode, serialNo, time, signalType, null);
        }
        
        public void UploadInspectionSignalAsync(string testLineNo, string authCode, string serialNo, string time, string signalType, object userState) {
            if ((this.UploadInspectionSignalOperationCompleted == null)) {
                this.UploadInspectionSignalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadInspectionSignalOperationCompleted);
            }
            this.InvokeAsync("UploadInspectionSignal", new object[] {
                        testLineNo,
                        authCode,
                        serialNo,
                        time,
                        signalType}, this.UploadInspectionSignalOperationCompleted, userState);
        }
        
        private void OnUploadInspectionSignalOperationCompleted(object arg) {
            if ((this.UploadInspectionSignalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadInspectionSignalCompleted(this, new UploadInspectionSignalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadLBData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadLBData", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadLBDataAsync(string testLineNo, string authCode, string body) {
            this.UploadLBDataAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadLBDataAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadLBDataOperationCompleted == null)) {
                this.UploadLBDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadLBDataOperationCompleted);
            }
            this.InvokeAsync("UploadLBData", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadLBDataOperationCompleted, userState);
        }
        
        private void OnUploadLBDataOperationCompleted(object arg) {
            if ((this.UploadLBDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadLBDataCompleted(this, new UploadLBDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadDynamometerRunAdjust([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadDynamometerRunAdjust", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadDynamometerRunAdjustAsync(string testLineNo, string authCode, string body) {
            this.UploadDynamometerRunAdjustAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadDynamometerRunAdjustAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadDynamometerRunAdjustOperationCompleted == null)) {
                this.UploadDynamometerRunAdjustOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadDynamometerRunAdjustOperationCompleted);
            }
            this.InvokeAsync("UploadDynamometerRunAdjust", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadDynamometerRunAdjustOperationCompleted, userState);
        }
        
        private void OnUploadDynamometerRunAdjustOperationCompleted(object arg) {
            if ((this.UploadDynamometerRunAdjustCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadDynamometerRunAdjustCompleted(this, new UploadDynamometerRunAdjustCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadOBDInspectData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string tsNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadOBDInspectData", new object[] {
                        tsNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadOBDInspectDataAsync(string tsNo, string authCode, string body) {
            this.UploadOBDInspectDataAsync(tsNo, authCode, body, null);
        }
        
        public void UploadOBDInspectDataAsync(string tsNo, string authCode, string body, object userState) {
            if ((this.UploadOBDInspectDataOperationCompleted == null)) {
                this.UploadOBDInspectDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadOBDInspectDataOperationCompleted);
            }
            this.InvokeAsync("UploadOBDInspectData", new object[] {
                        tsNo,
                        authCode,
                        body}, this.UploadOBDInspectDataOperationCompleted, userState);
        }
        
        private void OnUploadOBDInspectDataOperationCompleted(object arg) {
            if ((this.UploadOBDInspectDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadOBDInspectDataCompleted(this, new UploadOBDInspectDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadTSIProcessData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadTSIProcessData", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadTSIProcessDataAsync(string testLineNo, string authCode, string body) {
            this.UploadTSIProcessDataAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadTSIProcessDataAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadTSIProcessDataOperationCompleted == null)) {
                this.UploadTSIProcessDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadTSIProcessDataOperationCompleted);
            }
            this.InvokeAsync("UploadTSIProcessData", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadTSIProcessDataOperationCompleted, userState);
        }
        
        private void OnUploadTSIProcessDataOperationCompleted(object arg) {
            if ((this.UploadTSIProcessDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadTSIProcessDataCompleted(this, new UploadTSIProcessDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.ws.inspection.example/", ResponseNamespace="http://service.ws.inspection.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UploadVMASProcessData([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string testLineNo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string authCode, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string body) {
            object[] results = this.Invoke("UploadVMASProcessData", new object[] {
                        testLineNo,
                        authCode,
                        body});
            return ((string)(results[0]));
        }
        
        public void UploadVMASProcessDataAsync(string testLineNo, string authCode, string body) {
            this.UploadVMASProcessDataAsync(testLineNo, authCode, body, null);
        }
        
        public void UploadVMASProcessDataAsync(string testLineNo, string authCode, string body, object userState) {
            if ((this.UploadVMASProcessDataOperationCompleted == null)) {
                this.UploadVMASProcessDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadVMASProcessDataOperationCompleted);
            }
            this.InvokeAsync("UploadVMASProcessData", new object[] {
                        testLineNo,
                        authCode,
                        body}, this.UploadVMASProcessDataOperationCompleted, userState);
        }
        
        private void OnUploadVMASProcessDataOperationCompleted(object arg) {
            if ((this.UploadVMASProcessDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadVMASProcessDataCompleted(this, new UploadVMASProcessDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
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
