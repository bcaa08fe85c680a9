/*
 * Completion arguments for an asynchronous GetInterfaceVersion call, exposing that call's single
 * string return value through Result.
 */
#pragma warning disable 1591

namespace renleVex {

    /// <remarks/>
    public partial class GetInterfaceVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetInterfaceVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public string Result {
            get {
                // This throws if the call failed or was cancelled, so the array is read only after
                // a successful completion.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
