using System.Xml.Serialization;

/// <summary>
/// The bat table: one row per bat, bat id 1 in the first row.
/// </summary>
[XmlType(AnonymousType = true)]
[XmlRoot(Namespace = "", IsNullable = false)]
public class BatDataList
{
	[XmlElement("BatData", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public BatDataListBatData[] BatData;

	/// <summary>
	/// The art number of the bat's picture ("Bat/bat" + art id).
	/// </summary>
	public int GetArtId(int batId)
	{
		return int.Parse(BatData[batId - 1].artID);
	}
}
