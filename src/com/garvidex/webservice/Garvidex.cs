/*
 * SOAP client for a service that lists objects by type and returns one object's XML by id. The
 * Pkobjectid of each WebObject from GetObjectListByType is the kind of id that GetObjectXML takes.
 * Arguments are sent by position to the operation of the same name.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Installer.com.garvidex.webservice
{
    /// <summary>
    /// SOAP client proxy of the database script service (Service.asmx)
    /// </summary>
    [WebServiceBinding(Name = "ServiceSoap", Namespace = "http://tempuri.org/")]
    public class Garvidex : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/GetObjectListByType")]
        public WebObject[] GetObjectListByType(string type, string subType, bool flag)
        {
            return (WebObject[])Invoke("GetObjectListByType", new object[] { type, subType, flag })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetObjectXML")]
        public string GetObjectXML(int id)
        {
            return (string)Invoke("GetObjectXML", new object[] { id })[0];
        }
    }

    public class WebObject
    {
        public int Pkobjectid;
    }
}
