using System.Xml;

public class XmlParser
{
    public XmlElement root;

    /// <summary>
    /// False when the text is not well-formed XML.
    /// </summary>
    public bool Parse(string text)
    {
        XmlDocument document = new XmlDocument();
        try
        {
            document.LoadXml(text);
        }
        catch (XmlException)
        {
            return false;
        }
        root = document.DocumentElement;
        return true;
    }
}
