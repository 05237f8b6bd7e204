/*
 * Attribute that stores one arbitrary object, set once in its constructor, as a default value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DefaultPropertyValue : Attribute
{
    public readonly object DefaultValue;

    public DefaultPropertyValue (object defaultValue)
    {
        DefaultValue = defaultValue;
    }
}
