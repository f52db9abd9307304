/*
 * Holds what ParseData learns about a type by reflection: its string-indexed element type, whether
 * it implements IDictionary, and its public properties and fields by name, which are matched to
 * column headers.
 */
using System;
using System.Collections.Generic;

internal struct ObjectMetadata
{
    private Type element_type;
    private bool is_dictionary;
    private IDictionary<string, PropertyMetadata> properties;

    public Type ElementType
    {
        get
        {
            return element_type;
        }
        set
        {
            element_type = value;
        }
    }

    public bool IsDictionary
    {
        get
        {
            return is_dictionary;
        }
        set
        {
            is_dictionary = value;
        }
    }

    public IDictionary<string, PropertyMetadata> Properties
    {
        get
        {
            return properties;
        }
        set
        {
            properties = value;
        }
    }
}
