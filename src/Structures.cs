/*
 * Defines the shape of a maintenance script as XML-serializable data. A script is a list of lines,
 * each with a description and SQL text, and Deserialize turns a loaded XmlDocument into that
 * object.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Installer
{
    /// <summary>
    /// Object structures only
    /// </summary>
    public class Structures
    {
    }

    public class MaintetanceScript
    {
        public List<MaintetanceScriptLine> Lines = new List<MaintetanceScriptLine>();

        public static MaintetanceScript Deserialize(XmlDocument doc)
        {
            // XmlSerializer maps public fields by name, so the XML element names must match these
            // class and field names; a root element that does not match makes Deserialize throw
            // InvalidOperationException.
            return (MaintetanceScript)new XmlSerializer(typeof(MaintetanceScript)).Deserialize(new XmlNodeReader(doc));
        }
    }

    public class MaintetanceScriptLine
    {
        public string Description = "";

        public string Script = "";
    }

}
