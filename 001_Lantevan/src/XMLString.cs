using System.Xml.Serialization;

/// <summary>
/// One entry of a string table: &lt;String ID="LabelOK"&gt;OK&lt;/String&gt;.
/// </summary>
public class XMLString
{
	[XmlAttribute("ID")]
	public string ID;

	[XmlText]
	public string Value;
}
