/*
 * A generic base that gives each derived type an XML round trip through XmlSerializer for T, to
 * and from byte arrays and strings. Both readers turn off external resolution, keep only
 * significant whitespace and normalize text.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// The self-referencing constraint makes typeof(T) the concrete derived type, so the serializer
/// uses that type's mapping and the static factories return it.
/// </summary>
public abstract class Serializable<T> where T : Serializable<T>
{
    protected Serializable() { }

    public static T FromBytes(byte[] value)
    {
        MemoryStream memoryStream = new MemoryStream(value, false);
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        XmlTextReader xmlReader = new XmlTextReader(memoryStream);
        // A null resolver stops the reader from fetching external DTDs or entities.
        xmlReader.XmlResolver = null;
        xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
        xmlReader.Normalization = true;
        // The as cast returns null rather than throwing if the result is not a T. Malformed XML
        // makes Deserialize throw.
        T returnValue = serializer.Deserialize(xmlReader) as T;
        memoryStream.Close();

        return returnValue;
    }
    public static T FromXML(string value)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        StringReader reader = new StringReader(value);
        XmlTextReader xmlReader = new XmlTextReader(reader);
        xmlReader.XmlResolver = null;
        xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
        xmlReader.Normalization = true;
        return serializer.Deserialize(xmlReader) as T;
    }
    public byte[] ToBytes()
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        MemoryStream memoryStream = new MemoryStream();
        StreamWriter streamWriter = new StreamWriter(memoryStream);
        serializer.Serialize(streamWriter, this);

        return memoryStream.ToArray();
    }
    public string ToXML()
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        // A new serializer is built on each call. The overload below lets callers pass one they
        // reuse.
        return ToXML(serializer);
    }
    public string ToXML(XmlSerializer serializer)
    {
        StringWriter stringWriter = new StringWriter();
        XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();

        // Entitize writes newlines inside values as character references, so they survive being
        // read back.
        xmlWriterSettings.NewLineHandling = NewLineHandling.Entitize;
        xmlWriterSettings.Indent = false;

        XmlWriter xmlWriter = XmlWriter.Create(stringWriter, xmlWriterSettings);
        serializer.Serialize(xmlWriter, this);

        return stringWriter.ToString();
    }
}
