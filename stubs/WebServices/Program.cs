// Stand-in for the account service (Verify.asmx), the database script service (Service.asmx) and the file store.
// A small HTTP server on 127.0.0.1 that answers the installer's SOAP calls from accounts.xml and objects/
// beside this file, and serves the files of stubs/filestore under /files/.
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace WebServices
{
    static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tempuri = "http://tempuri.org/";
        static string Folder;
        static XDocument Accounts;

        static void Main(string[] args)
        {
            // args: the stubs folder, then the port (8780)
            Folder = Path.GetFullPath(args[0]);
            Accounts = XDocument.Load(Path.Combine(Folder, "WebServices", "accounts.xml"));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + (args.Length > 1 ? args[1] : "8780") + "/");
            listener.Start();
            Console.WriteLine("Web services stand-in on " + listener.Prefixes.First());
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                Task.Run(() => Handle(context));
            }
        }

        static void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            Console.WriteLine(context.Request.HttpMethod + " " + path);
            if (path.StartsWith("/files/"))
            {
                string file = Path.Combine(Folder, "filestore", Path.GetFileName(path));
                bool found = File.Exists(file);
                Respond(context, found ? 200 : 404, "application/octet-stream", found ? File.ReadAllBytes(file) : new byte[0]);
                return;
            }
            XElement body;
            int status = 200;
            try
            {
                XElement call = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                Func<string, string> arg = name => (string)call.Element(Tempuri + name) ?? "";
                string method = call.Name.LocalName;
                object result = path.EndsWith("/Verify.asmx") ? Account(method, arg) : Script(method, arg);
                body = new XElement(Tempuri + (method + "Response"), result);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Fault: " + ex.Message);
                status = 500;
                body = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", ex.Message));
            }
            XElement envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body));
            Respond(context, status, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting)));
        }

        static object Account(string method, Func<string, string> arg)
        {
            lock (Accounts)
            {
                XElement account = Accounts.Root.Elements("account").FirstOrDefault(a =>
                    string.Equals((string)a.Attribute("email"), arg("email"), StringComparison.OrdinalIgnoreCase) && (string)a.Attribute("password") == arg("password"));
                if (account == null)
                {
                    throw new Exception("Invalid e-mail or password");
                }
                switch (method)
                {
                    case "VerifyAccount":
                        string[] fields = { "IsAnywhere", "IsLocal", "SerialNumber", "Token" };
                        return new XElement(Tempuri + "VerifyAccountResult", fields.Select(f => new XElement(Tempuri + f, (string)account.Attribute(f))));
                    case "LocalSystemInstalled":
                        account.SetAttributeValue("server", arg("server"));
                        break;
                    case "SetInstalledSystem":
                        account.SetAttributeValue("system", arg("system"));
                        break;
                    default:
                        throw new Exception("Unknown method " + method);
                }
                Console.WriteLine("Recorded " + account);
                return null;
            }
        }

        static object Script(string method, Func<string, string> arg)
        {
            // objects/TYPE.SUBTYPE.ID.xml
            string[] files = Directory.GetFiles(Path.Combine(Folder, "WebServices", "objects"), "*.xml");
            switch (method)
            {
                case "GetObjectListByType":
                    string prefix = arg("type") + "." + arg("subType") + ".";
                    return new XElement(Tempuri + "GetObjectListByTypeResult", files.Select(Path.GetFileNameWithoutExtension).Where(f => f.StartsWith(prefix))
                        .Select(f => new XElement(Tempuri + "WebObject", new XElement(Tempuri + "Pkobjectid", f.Substring(prefix.Length)))));
                case "GetObjectXML":
                    string file = files.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).EndsWith("." + arg("id")));
                    if (file == null)
                    {
                        throw new Exception("Object " + arg("id") + " not found");
                    }
                    return new XElement(Tempuri + "GetObjectXMLResult", File.ReadAllText(file));
            }
            throw new Exception("Unknown method " + method);
        }

        static void Respond(HttpListenerContext context, int status, string contentType, byte[] data)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
    }
}
