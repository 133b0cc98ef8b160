using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// A string table as StringConfig loads it: a Strings root holding String entries in file order.
/// </summary>
[XmlRoot("Strings")]
public class XMLStringCollection
{
	[XmlElement("String")]
	public List<XMLString> StringList = new List<XMLString>();

	static XmlSerializer serializer = new XmlSerializer(typeof(XMLStringCollection));

	/// <summary>
	/// A leading byte order mark is skipped; an empty entry gives the text "" rather than null.
	/// </summary>
	public static XMLStringCollection LoadFromText(string text)
	{
		XMLStringCollection collection;
		using (StringReader reader = new StringReader(text.TrimStart('\uFEFF')))
		{
			collection = serializer.Deserialize(reader) as XMLStringCollection;
		}
		foreach (XMLString s in collection.StringList)
		{
			if (s.Value == null)
			{
				s.Value = string.Empty;
			}
		}
		return collection;
	}
}
