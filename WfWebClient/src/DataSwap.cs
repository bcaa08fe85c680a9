/*
 * Wraps a SOAP web service through SoapHttpClientProtocol. The caller passes the endpoint address
 * to the constructor, then calls QueryObjectOut to read or WriteObjectOut to write, giving an
 * interface code and an XML string. Each call sends both strings as a wrapped, literal document
 * request and returns the reply's single string result.
 */
namespace WFInter
{
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// 潍坊联网数据交换服务代理：查询（QueryObjectOut）和写入（WriteObjectOut）均以接口编号和XML报文调用，返回平台应答的XML报文
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DataSwapSoap", Namespace="http://tempuri.org/")]
    public class DataSwap : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public DataSwap(string url) {
            // Invoke posts every request to this address, so each call on this instance goes to
            // the endpoint given here.
            this.Url = url;
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/QueryObjectOut", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string QueryObjectOut(string jkid, string xmlDoc) {
            // Invoke serializes the array in order against the method's parameters, so jkid must
            // stay first and xmlDoc second.
            object[] results = this.Invoke("QueryObjectOut", new object[] {
                        jkid,
                        xmlDoc});
            // A wrapped reply has exactly one return value at index 0; the cast throws if it is
            // not a string.
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WriteObjectOut", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string WriteObjectOut(string jkid, string xmlDoc) {
            object[] results = this.Invoke("WriteObjectOut", new object[] {
                        jkid,
                        xmlDoc});
            return ((string)(results[0]));
        }
    }
}
