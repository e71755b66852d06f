/*
 * Parses an XML string into a flat array of each element's name, attributes and text, without the
 * tree structure. Malformed input makes LoadXml throw an XmlException.
 */
using System.Collections.Generic;
using System.Xml;

public class XMLAttribute
{
	public string Name;
	public string Value;
}

public class XMLTag
{
	public string Name;
	public XMLAttribute[] Attributes;
	public string Element;
}

public static class XMLReader
{
	/// <summary>
	/// Every element of the document in document order, its attributes in written order.
	/// </summary>
	public static XMLTag[] Read(string xml)
	{
		XmlDocument document = new XmlDocument();
		document.LoadXml(xml);

		List<XMLTag> tags = new List<XMLTag>();
		// The "*" query matches every element, the root included, in document order.
		foreach (XmlElement element in document.GetElementsByTagName("*"))
		{
			XMLAttribute[] attributes = new XMLAttribute[element.Attributes.Count];
			for (int i = 0; i < attributes.Length; i++)
			{
				attributes[i] = new XMLAttribute { Name = element.Attributes[i].Name, Value = element.Attributes[i].Value };
			}
			// InnerText joins the text of all descendants, so a parent's Element also holds its
			// children's text.
			tags.Add(new XMLTag { Name = element.Name, Attributes = attributes, Element = element.InnerText });
		}
		return tags.ToArray();
	}
}
