using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

/// <summary>
/// Stats by player id (as a string). Saved as one Stats element per entry, holding the key and
/// the numbers joined by commas.
/// </summary>
public class DictionaryOfStats : IXmlSerializable
{
	public Dictionary<string, Stats> Items = new Dictionary<string, Stats>();

	/// <summary>
	/// 0 for a player with no entry.
	/// </summary>
	public int Get(string key, EStats stats)
	{
		Stats s;
		if (Items.TryGetValue(key, out s))
		{
			return s.Get(stats);
		}
		return 0;
	}

	public XmlSchema GetSchema()
	{
		return null;
	}

	public void ReadXml(XmlReader reader)
	{
		bool empty = reader.IsEmptyElement;
		reader.ReadStartElement();
		if (empty)
		{
			return;
		}
		while (reader.MoveToContent() == XmlNodeType.Element)
		{
			Stats s = new Stats();
			s.Values = Array.ConvertAll(reader.GetAttribute("values").Split(','), int.Parse);
			Items[reader.GetAttribute("key")] = s;
			reader.Skip();
		}
		reader.ReadEndElement();
	}

	public void WriteXml(XmlWriter writer)
	{
		foreach (KeyValuePair<string, Stats> item in Items)
		{
			writer.WriteStartElement("Stats");
			writer.WriteAttributeString("key", item.Key);
			writer.WriteAttributeString("values", string.Join(",", item.Value.Values));
			writer.WriteEndElement();
		}
	}
}
