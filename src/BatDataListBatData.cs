using System.Xml.Serialization;

/// <summary>
/// One bat: its id and picture number.
/// </summary>
[XmlType(AnonymousType = true)]
public class BatDataListBatData
{
	[XmlAttribute]
	public string id;

	[XmlAttribute]
	public string artID;
}
