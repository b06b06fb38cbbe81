/*
 * SOAP client for the account service, plus the RegVerify object that VerifyAccount returns. Each
 * method sends its arguments by position to the operation of the same name, at the Url that
 * callers such as ctrLogin set first. RegVerify carries the account's IsAnywhere and IsLocal
 * flags, a SerialNumber, and the Token that frmServerDetails uses as the sa password.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Installer.com.garvidex.acc
{
    /// <summary>
    /// SOAP client proxy of the account service (Verify.asmx)
    /// </summary>
    [WebServiceBinding(Name = "VerifySoap", Namespace = "http://tempuri.org/")]
    public class Verify : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/VerifyAccount")]
        public RegVerify VerifyAccount(string email, string password)
        {
            return (RegVerify)Invoke("VerifyAccount", new object[] { email, password })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/LocalSystemInstalled")]
        public void LocalSystemInstalled(string email, string password, string server)
        {
            Invoke("LocalSystemInstalled", new object[] { email, password, server });
        }

        [SoapDocumentMethod("http://tempuri.org/SetInstalledSystem")]
        public void SetInstalledSystem(string email, string password, string system)
        {
            Invoke("SetInstalledSystem", new object[] { email, password, system });
        }
    }

    public class RegVerify
    {
        public bool IsAnywhere;

        public bool IsLocal;

        public string SerialNumber = "";

        public string Token = "";
    }
}
