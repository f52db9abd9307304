using System;
using System.Globalization;
using System.Collections.Generic;
using System.Reflection;
/// <summary>
/// Parses all the game data and compiles to objects.
/// </summary>
public class ParseData
{
    /// <summary>
    /// One reflection entry per type, built on first use and shared by every later parse.
    /// </summary>
    private static IDictionary<Type, ObjectMetadata> object_metadata = new Dictionary<Type, ObjectMetadata>();
    private static void AddObjectMetadata(Type type)
    {
        if (!object_metadata.ContainsKey(type))
        {
            ObjectMetadata data = new ObjectMetadata();

            if (type.GetInterface("System.Collections.IDictionary") != null)
            {
                data.IsDictionary = true;
            }

            // Properties and public fields share one name map, so a field and a property with the
            // same name make Add throw.
            data.Properties = new Dictionary<string, PropertyMetadata>();
            foreach (PropertyInfo property in type.GetProperties())
            {
                // A string-keyed indexer gives the element type; other indexers are skipped.
                if (property.Name == "Item")
                {
                    ParameterInfo[] parameters = property.GetIndexParameters();

                    if (parameters.Length == 1 && parameters[0].ParameterType == typeof(String))
                    {
                        data.ElementType = property.PropertyType;
                    }
                }
                else
                {
                    PropertyMetadata p_data = new PropertyMetadata();
                    p_data.Info = property;
                    p_data.Type = property.PropertyType;
                    data.Properties.Add(property.Name, p_data);
                }
            }

            foreach (FieldInfo field in type.GetFields())
            {
                PropertyMetadata p_data = new PropertyMetadata();
                p_data.Info = field;
                p_data.IsField = true;
                p_data.Type = field.FieldType;
                data.Properties.Add(field.Name, p_data);
            }

            // If the type is already present, the existing entry is kept.
            try
            {
                object_metadata.Add(type, data);
            }
            catch (ArgumentException)
            {
            }
        }
    }
   
    /// <summary>
    /// Only string, int, float, bool and double convert, and any other member type gets null.
    /// Decimal numbers are read with a dot, whatever the device's culture.
    /// </summary>
    private static object GetValue(string v, Type type)
    {
        if (typeof(String) == type)
        {
            return v;
        }
        if (typeof(Int32) == type)
        {
            return Int32.Parse(v);
        }
        if (typeof(Single) == type)
        {
            return Single.Parse(v, CultureInfo.InvariantCulture);
        }
        if (typeof(Boolean) == type)
        {
            return Boolean.Parse(v);
        }
		if (typeof(Double) == type)
		{
			return Double.Parse(v, CultureInfo.InvariantCulture);
		}

        return null;
    }

    /// <summary>
    /// Deserializes the values of the type into objects after parsing
    /// </summary>
    /// <param name="type">The type of object to deserialize to</param>
    /// <param name="values">An array of values to deserialize from, typically the lines of a file</param>
    /// <param name="startRow">The row of the values array holding the column names</param>
    /// <param name="num">The number of objects to deserialize from values array</param>
    /// <returns>An array of deserialized objects.</returns>
    public static object[] ParseObjects(Type type, string[] values, int startRow, int num)
    {
        AddObjectMetadata(type);
        ObjectMetadata data = object_metadata[type];

        object[] objectArray = new object[num];

        char[] chars = new char[] { ',' };
        // Row startRow holds the column names, and the next num rows hold one object each. Rows
        // are split on plain commas with no quoting or trimming, so names must match member names
        // exactly.
        string[] header = values[startRow].Split(chars);

        //增球员使用
        int columnsRead = header.Length - 1;
        // The last header column is never read: with five names, only the first four columns set
        // members. A data row with fewer values than that throws.
        for (int j = 0; j < num; ++j)
        {
            char[] c = new char[] { ',' };
            string[] row = values[j + startRow + 1].Split(c);
            objectArray[j] = Activator.CreateInstance(type);

            for (int i = 0; i < columnsRead; i++)
            {
                String key = header[i];
                String value = row[i];
                // Columns with no matching public field or property are ignored.
                if (data.Properties.ContainsKey(key))
                {
                    PropertyMetadata prop_data = data.Properties[key];
                    if (prop_data.IsField)
                    {
                        ((FieldInfo)prop_data.Info).SetValue(objectArray[j], GetValue(value, prop_data.Type));
                    }
                    else
                    {
                        PropertyInfo prop_info = (PropertyInfo)prop_data.Info;
                        // Read-only properties are skipped.
                        if (prop_info.CanWrite)
                        {
                            prop_info.SetValue(objectArray[j], GetValue(value, prop_data.Type), null);
                        }
                    }
                }
            }
        }
        return objectArray;
    }
}
