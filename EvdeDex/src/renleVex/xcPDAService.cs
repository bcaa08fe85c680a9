/*
 * SOAP client proxy with one synchronous operation, Query, which sends a code and an XML string to
 * the URL given at construction and returns the service's string reply.
 */
#pragma warning disable 1591

namespace renleVex {
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <remarks>
    /// 运输清单接口服务代理，地址由构造参数给出
    /// </remarks>
    [System.Web.Services.WebServiceBindingAttribute(Name = "xcPDAServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class xcPDAService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public xcPDAService(string url) {
            // Every Invoke posts to this URL, so the proxy cannot be built without naming an
            // endpoint.
            this.Url = url;
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Query", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Query(string code, string xml) {
            // Arguments go in the order code, xml, matching the wrapped request element, and the
            // first result of the reply is the returned string.
            object[] results = this.Invoke("Query", new object[] {
                        code,
                        xml});
            return ((string)(results[0]));
        }
    }
}

#pragma warning restore 1591
