/*
 * Client proxy for a remote SOAP operation, GetVisitNum, that returns an integer, either by a
 * blocking call or through a Begin/End asynchronous pair that goes to the same endpoint.
 */
namespace nsMyWebService {
    
    
    [System.Web.Services.WebServiceBindingAttribute(Name="DataCountSoap", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DataCount : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public DataCount() {
            // Default endpoint; callers can set Url before invoking to target another server.
            this.Url = "http://localhost/test/Application.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetVisitNum", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]

        public int GetVisitNum() {
            object[] results = this.Invoke("GetVisitNum", new object[0]);
            // The first element holds the operation's return value, unboxed directly, so a
            // non-integer result throws.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The returned IAsyncResult must be passed to EndGetVisitNum to obtain the value.
        /// </summary>
        public System.IAsyncResult BeginGetVisitNum(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVisitNum", new object[0], callback, asyncState);
        }
        
        public int EndGetVisitNum(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Converts rather than unboxes, so a null result yields 0.
            return System.Convert.ToInt32(results[0]);
        }
    }
}
