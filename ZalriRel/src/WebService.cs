/*
 * A SOAP client for the platform. The URL given to the constructor is the endpoint, and
 * sendRequest posts one XML string and returns the reply.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace ZalriRel
{
    /// <summary>
    /// 联网平台服务代理：将客户端组织好的NHMessage报文以SOAP方式发送到服务地址，返回平台应答
    /// </summary>
    [WebServiceBinding(Name = "WebServiceSoap", Namespace = "http://tempuri.org/")]
    public class WebService : SoapHttpClientProtocol
    {
        public WebService(string url)
        {
            // Invoke posts to Url, so the object must be built with the endpoint before any call.
            this.Url = url;
        }

        /// <summary>
        /// 发送请求报文，返回应答{errorCode,errorMessage,value}
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/sendRequest", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ResponeMessage sendRequest(string xml)
        {
            object[] results = this.Invoke("sendRequest", new object[] { xml });
            // Invoke returns the deserialized outputs; with the wrapped document style the single
            // return value is at index 0.
            return (ResponeMessage)results[0];
        }
    }
}
