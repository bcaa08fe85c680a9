/*
 * Pairs of handler delegates and completion-argument classes, one pair per service operation, for
 * asynchronous calls. Each argument class keeps the raw results array and exposes its first
 * element as a string Result. Reading Result first calls RaiseExceptionIfNecessary, so a failed
 * call throws TargetInvocationException wrapping the error and a cancelled one throws
 * InvalidOperationException. The constructors are internal, so only this assembly creates these
 * objects, and handlers can read Error, Cancelled and UserState without triggering that check.
 */
namespace JxWebClient.jxInterface2018 {
    
    /// <summary>
    /// Handlers of this shape receive the object that raised completion and the UploadLDProcessData
    /// arguments, and they should check Error or Cancelled before touching Result.
    /// </summary>
    public delegate void UploadLDProcessDataCompletedEventHandler(object sender, UploadLDProcessDataCompletedEventArgs e);
    
    public partial class UploadLDProcessDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadLDProcessDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void QueryStaffNoListDataCompletedEventHandler(object sender, QueryStaffNoListDataCompletedEventArgs e);
    
    public partial class QueryStaffNoListDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The array is stored by reference, not copied, so it reflects whatever the caller passed
        /// in.
        /// </summary>
        private object[] results;
        internal QueryStaffNoListDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UpLoadVehicleDataCompletedEventHandler(object sender, UpLoadVehicleDataCompletedEventArgs e);
    
    public partial class UpLoadVehicleDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// The error, the cancellation flag and the user state go to the base class, and only the
        /// results array is kept here for Result to read.
        /// </summary>
        internal UpLoadVehicleDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadOxygenAnalyserSelfCheckCompletedEventHandler(object sender, UploadOxygenAnalyserSelfCheckCompletedEventArgs e);
    
    public partial class UploadOxygenAnalyserSelfCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadOxygenAnalyserSelfCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The check comes before indexing, so a failed or cancelled self-check upload throws
        /// instead of exposing a missing or partial array.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    /// <summary>
    /// Signature for UploadVMASData completion handlers; the sender parameter is typed object, so a
    /// handler that needs the proxy must cast it.
    /// </summary>
    public delegate void UploadVMASDataCompletedEventHandler(object sender, UploadVMASDataCompletedEventArgs e);
    
    public partial class UploadVMASDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadVMASDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UpLoadSmokeMeterAdjustCompletedEventHandler(object sender, UpLoadSmokeMeterAdjustCompletedEventArgs e);
    
    public partial class UpLoadSmokeMeterAdjustCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpLoadSmokeMeterAdjustCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// A null element zero comes back as null, while an element of another type makes the
        /// string cast throw InvalidCastException.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadFuelEvaporationCompletedEventHandler(object sender, UploadFuelEvaporationCompletedEventArgs e);
    
    public partial class UploadFuelEvaporationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Internal, so subscribers outside this assembly can read these arguments but never
        /// construct them.
        /// </summary>
        internal UploadFuelEvaporationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadTSIDataCompletedEventHandler(object sender, UploadTSIDataCompletedEventArgs e);
    
    public partial class UploadTSIDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadTSIDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Each read repeats the error and cancellation check, so catching the exception once does
        /// not make a later read succeed.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadVMASProcessDataAncheCompletedEventHandler(object sender, UploadVMASProcessDataAncheCompletedEventArgs e);
    
    public partial class UploadVMASProcessDataAncheCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// userState is the token supplied with the asynchronous call, and it lets one handler tell
        /// apart several UploadVMASProcessDataAnche requests in flight.
        /// </summary>
        internal UploadVMASProcessDataAncheCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UpLoadIndustrialControlSoftwareChangeDataCompletedEventHandler(object sender, UpLoadIndustrialControlSoftwareChangeDataCompletedEventArgs e);
    
    public partial class UpLoadIndustrialControlSoftwareChangeDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpLoadIndustrialControlSoftwareChangeDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Result is the reply as one string, and any parsing of it happens in the handler, not
        /// here.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    /// <summary>
    /// Delegate for UploadTSIGasAnalyzerSelfCheck completion; it returns void, so a handler cannot
    /// pass anything back to the code raising it.
    /// </summary>
    public delegate void UploadTSIGasAnalyzerSelfCheckCompletedEventHandler(object sender, UploadTSIGasAnalyzerSelfCheckCompletedEventArgs e);
    
    public partial class UploadTSIGasAnalyzerSelfCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadTSIGasAnalyzerSelfCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void DownloadLineInfoCompletedEventHandler(object sender, DownloadLineInfoCompletedEventArgs e);
    
    public partial class DownloadLineInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Kept exactly as passed in; if it is empty, reading Result after a successful completion
        /// throws IndexOutOfRangeException.
        /// </summary>
        private object[] results;
        internal DownloadLineInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadDynamometerSelfCheckCompletedEventHandler(object sender, UploadDynamometerSelfCheckCompletedEventArgs e);
    
    public partial class UploadDynamometerSelfCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// exception and cancelled feed the base class, whose Error and Cancelled properties can be
        /// read without the throw that Result triggers.
        /// </summary>
        internal UploadDynamometerSelfCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void DownloadTestNoDataCompletedEventHandler(object sender, DownloadTestNoDataCompletedEventArgs e);
    
    public partial class DownloadTestNoDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DownloadTestNoDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The downloaded payload is only the string in slot zero, and this class does no decoding
        /// of it.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    /// <summary>
    /// Follows the usual sender-plus-arguments event handler pattern, so it attaches like any other
    /// .NET event handler.
    /// </summary>
    public delegate void UpLoadVisualVehicleDataCompletedEventHandler(object sender, UpLoadVisualVehicleDataCompletedEventArgs e);
    
    public partial class UpLoadVisualVehicleDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpLoadVisualVehicleDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadLowConcAnalyserSelfCheckCompletedEventHandler(object sender, UploadLowConcAnalyserSelfCheckCompletedEventArgs e);
    
    public partial class UploadLowConcAnalyserSelfCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// A partial class, so other declarations may add members; this constructor only stores
        /// results and forwards the rest.
        /// </summary>
        internal UploadLowConcAnalyserSelfCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadLDDataCompletedEventHandler(object sender, UploadLDDataCompletedEventArgs e);
    
    public partial class UploadLDDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadLDDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Cancelled matters only when Error is null; when both are set, the thrown exception
        /// reports the error.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    /// <summary>
    /// Delegate for UploadAnalyserSelfCheck completion; a handler that throws propagates to
    /// whatever invoked it, because the delegate adds no guarding.
    /// </summary>
    public delegate void UploadAnalyserSelfCheckCompletedEventHandler(object sender, UploadAnalyserSelfCheckCompletedEventArgs e);
    
    public partial class UploadAnalyserSelfCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadAnalyserSelfCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadFileDataCompletedEventHandler(object sender, UploadFileDataCompletedEventArgs e);
    
    public partial class UploadFileDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// The getter returns a string whatever was uploaded, and a null reply stays null instead
        /// of becoming empty.
        /// </summary>
        internal UploadFileDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadLBProcessDataCompletedEventHandler(object sender, UploadLBProcessDataCompletedEventArgs e);
    
    public partial class UploadLBProcessDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Set in the constructor and read by Result, which indexes it directly without a length
        /// check.
        /// </summary>
        private object[] results;
        internal UploadLBProcessDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadDynamometerLossAdjustCompletedEventHandler(object sender, UploadDynamometerLossAdjustCompletedEventArgs e);
    
    public partial class UploadDynamometerLossAdjustCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// The constructor does no validation, so a null array is accepted and fails only when
        /// Result is read after a successful completion.
        /// </summary>
        internal UploadDynamometerLossAdjustCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadOBDProcessDataCompletedEventHandler(object sender, UploadOBDProcessDataCompletedEventArgs e);
    
    public partial class UploadOBDProcessDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadOBDProcessDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Reading Result on a cancelled OBD process upload throws InvalidOperationException, while
        /// Error and Cancelled can be read without that throw.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    /// <summary>
    /// Same two-parameter form as the change-data handler, but the argument types differ, so the
    /// two handlers are not interchangeable.
    /// </summary>
    public delegate void UpLoadIndustrialControlSoftwareDataCompletedEventHandler(object sender, UpLoadIndustrialControlSoftwareDataCompletedEventArgs e);
    
    public partial class UpLoadIndustrialControlSoftwareDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpLoadIndustrialControlSoftwareDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UpLoadVerifyJzhxDesileCompletedEventHandler(object sender, UpLoadVerifyJzhxDesileCompletedEventArgs e);
    
    public partial class UpLoadVerifyJzhxDesileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Stores results for UpLoadVerifyJzhxDesile and passes exception, cancelled and userState
        /// unchanged to the base constructor.
        /// </summary>
        internal UpLoadVerifyJzhxDesileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    /// <summary>
    /// Handlers for UpLoadVerifyFjglssDiesel take their reply from Result once the base flags show
    /// success.
    /// </summary>
    public delegate void UpLoadVerifyFjglssDieselCompletedEventHandler(object sender, UpLoadVerifyFjglssDieselCompletedEventArgs e);
    
    public partial class UpLoadVerifyFjglssDieselCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpLoadVerifyFjglssDieselCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void SyncServerTimeCompletedEventHandler(object sender, SyncServerTimeCompletedEventArgs e);
    
    public partial class SyncServerTimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SyncServerTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The reply comes back as an unparsed string, and this class applies no format or
        /// conversion to it.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    /// <summary>
    /// Completion delegate for UploadFlowSelfCheck; one subscriber list may hold several handlers,
    /// and each receives the same arguments object.
    /// </summary>
    public delegate void UploadFlowSelfCheckCompletedEventHandler(object sender, UploadFlowSelfCheckCompletedEventArgs e);
    
    public partial class UploadFlowSelfCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadFlowSelfCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadLightProofSmokeSelfCheckCompletedEventHandler(object sender, UploadLightProofSmokeSelfCheckCompletedEventArgs e);
    
    public partial class UploadLightProofSmokeSelfCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Because every handler receives the same instance, they all share the stored array.
        /// </summary>
        internal UploadLightProofSmokeSelfCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadSNAPDataCompletedEventHandler(object sender, UploadSNAPDataCompletedEventArgs e);
    
    public partial class UploadSNAPDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadSNAPDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Element zero is cast, not converted, so a boxed reply that is not a string is rejected
        /// instead of formatted.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    /// <summary>
    /// Handler shape for DownloadVehicleData; the downloaded content is Result, available only when
    /// the call neither failed nor was cancelled.
    /// </summary>
    public delegate void DownloadVehicleDataCompletedEventHandler(object sender, DownloadVehicleDataCompletedEventArgs e);
    
    public partial class DownloadVehicleDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DownloadVehicleDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void QueryWaitVehicleListDataCompletedEventHandler(object sender, QueryWaitVehicleListDataCompletedEventArgs e);
    
    public partial class QueryWaitVehicleListDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The results array as received; its first entry is the query reply that Result returns.
        /// </summary>
        private object[] results;
        internal QueryWaitVehicleListDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UpLoadFlowAdjustCompletedEventHandler(object sender, UpLoadFlowAdjustCompletedEventArgs e);
    
    public partial class UpLoadFlowAdjustCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Internal and non-validating like the other argument constructors, so every check is left
        /// to the Result getter.
        /// </summary>
        internal UpLoadFlowAdjustCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadSNAPProcessDataCompletedEventHandler(object sender, UploadSNAPProcessDataCompletedEventArgs e);
    
    public partial class UploadSNAPProcessDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadSNAPProcessDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// A separate type from the UploadSNAPData arguments because it belongs to the process-data
        /// operation, but Result reads the same way.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    /// <summary>
    /// Delegate for UploadFSIData completion; by parameter contravariance a method taking the base
    /// AsyncCompletedEventArgs can also bind to it, but that method then cannot reach Result.
    /// </summary>
    public delegate void UploadFSIDataCompletedEventHandler(object sender, UploadFSIDataCompletedEventArgs e);
    
    public partial class UploadFSIDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadFSIDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadSpeedMeterSelfCheckCompletedEventHandler(object sender, UploadSpeedMeterSelfCheckCompletedEventArgs e);
    
    public partial class UploadSpeedMeterSelfCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Whatever results holds, Result rethrows for failure or cancellation before indexing it.
        /// </summary>
        internal UploadSpeedMeterSelfCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadGasAnalyzerSelfCheckCompletedEventHandler(object sender, UploadGasAnalyzerSelfCheckCompletedEventArgs e);
    
    public partial class UploadGasAnalyzerSelfCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadGasAnalyzerSelfCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The thrown TargetInvocationException carries the underlying error as its inner
        /// exception, which is where the real cause is found.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    /// <summary>
    /// Handler form for UploadStaffInfo completion; the sender is untyped, and e carries both the
    /// status and the reply.
    /// </summary>
    public delegate void UploadStaffInfoCompletedEventHandler(object sender, UploadStaffInfoCompletedEventArgs e);
    
    public partial class UploadStaffInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadStaffInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadParasiticPowerSelfCheckCompletedEventHandler(object sender, UploadParasiticPowerSelfCheckCompletedEventArgs e);
    
    public partial class UploadParasiticPowerSelfCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Apart from results, all state lives in the base class, which records the exception and
        /// the cancel flag as given.
        /// </summary>
        internal UploadParasiticPowerSelfCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadAnalyserAdjustCompletedEventHandler(object sender, UploadAnalyserAdjustCompletedEventArgs e);
    
    public partial class UploadAnalyserAdjustCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadAnalyserAdjustCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The getter has no caching and re-indexes the array on every read of the adjustment
        /// reply.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    /// <summary>
    /// Delegate for UploadInspectionSignal completion; it returns void, so completion is a
    /// notification only.
    /// </summary>
    public delegate void UploadInspectionSignalCompletedEventHandler(object sender, UploadInspectionSignalCompletedEventArgs e);
    
    public partial class UploadInspectionSignalCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadInspectionSignalCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadLBDataCompletedEventHandler(object sender, UploadLBDataCompletedEventArgs e);
    
    public partial class UploadLBDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Arguments for UploadLBData, a type distinct from the LB process-data arguments even
        /// though the bodies match.
        /// </summary>
        internal UploadLBDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadDynamometerRunAdjustCompletedEventHandler(object sender, UploadDynamometerRunAdjustCompletedEventArgs e);
    
    public partial class UploadDynamometerRunAdjustCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadDynamometerRunAdjustCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// After a successful run-adjust upload this returns element zero, and an empty array
        /// throws IndexOutOfRangeException.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    /// <summary>
    /// Completion handler type for UploadOBDInspectData, separate from the OBD process-data handler
    /// so the compiler keeps the two apart.
    /// </summary>
    public delegate void UploadOBDInspectDataCompletedEventHandler(object sender, UploadOBDInspectDataCompletedEventArgs e);
    
    public partial class UploadOBDInspectDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadOBDInspectDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadTSIProcessDataCompletedEventHandler(object sender, UploadTSIProcessDataCompletedEventArgs e);
    
    public partial class UploadTSIProcessDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// The same storage rule as the others: results is kept as given and the other three values
        /// go to the base.
        /// </summary>
        internal UploadTSIProcessDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    public delegate void UploadVMASProcessDataCompletedEventHandler(object sender, UploadVMASProcessDataCompletedEventArgs e);
    
    public partial class UploadVMASProcessDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadVMASProcessDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Returns the VMAS process-data reply string, or throws for a failed or cancelled call.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
}
