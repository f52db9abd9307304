using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Base of the saved records. A record is stored as XML in one PlayerPrefs string under its key;
/// members left null are not written, so they load back as null.
/// </summary>
public class RWData
{
	/// <summary>
	/// A fresh record when nothing is saved under key.
	/// </summary>
	public static T Load<T>(string key) where T : RWData, new()
	{
		string xml = PlayerPrefs.GetString(key, "");
		if (xml == "")
		{
			return new T();
		}
		return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
	}

	public void Save(string key)
	{
		StringWriter writer = new StringWriter();
		new XmlSerializer(GetType()).Serialize(writer, this);
		PlayerPrefs.SetString(key, writer.ToString());
	}
}
