using System.Xml.Serialization;

namespace Installer
{
    /// <summary>
    /// Object strcutures only
    /// </summary>
    public class Strcutres
    {
    }

}
