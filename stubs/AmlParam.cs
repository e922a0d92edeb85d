// Stand-in for the host program: replaces its step markup, one XML element per step. The element
// name is the action's tag, the attribute ACTIVITY names the activity, the other attributes are the
// step's parameters and the child elements are rows of [SerializableClass] types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using AutoMate.Core.Plugins.PropertySerialization;
using AutoMate.Utilities.UI.Attributes;

namespace AutoMate.Plugins
{
    public class AmlParam
    {
        private readonly XElement element;

        public AmlParam(string name)
        {
            element = new XElement(name);
        }

        private AmlParam(XElement element)
        {
            this.element = element;
        }

        public static AmlParam Parse(string text) => new AmlParam(XElement.Parse(text));

        /// <summary>The element name: the action's tag or a legacy activity's tag.</summary>
        public string Name => element.Name.LocalName;

        public override string ToString() => element.ToString(SaveOptions.DisableFormatting);

        public bool Has(string name) => element.Attribute(name) != null;

        public string GetString(string name) => GetString(name, string.Empty);

        public string GetString(string name, string defaultValue) => (string)element.Attribute(name) ?? defaultValue;

        public string GetString(string name, bool flag) => GetString(name);

        public bool GetBoolean(string name) => GetBoolean(name, false);

        public bool GetBoolean(string name, bool defaultValue)
        {
            string value = GetString(name).ToUpperInvariant();
            if (value == "YES" || value == "TRUE")
                return true;
            if (value == "NO" || value == "FALSE")
                return false;
            return defaultValue;
        }

        public T GetEnum<T>(string name, bool flag) where T : struct => GetEnum(name, default(T), flag);

        public T GetEnum<T>(string name, T defaultValue) where T : struct => GetEnum(name, defaultValue, false);

        /// <summary>Reads a member by its EnumMarkup Parameter or its name, in any case.</summary>
        public T GetEnum<T>(string name, T defaultValue, bool flag) where T : struct
        {
            string value = GetString(name);
            foreach (T member in Enum.GetValues(typeof(T)))
            {
                string parameter = EnumMarkupAttribute.Of((Enum)(object)member)?.Parameter;
                if (string.Equals(value, parameter, StringComparison.OrdinalIgnoreCase) || string.Equals(value, member.ToString(), StringComparison.OrdinalIgnoreCase))
                    return member;
            }
            return defaultValue;
        }

        /// <summary>Writes the value; null removes the parameter.</summary>
        public void Set(string name, string value) => element.SetAttributeValue(name, value);

        public void Set(string name, string value, bool flag) => Set(name, value);

        public void Set(string name, bool value) => Set(name, value ? "YES" : "NO");

        /// <summary>Writes the value only when it differs from the default.</summary>
        public void Set(string name, bool value, bool defaultValue)
        {
            if (value != defaultValue)
                Set(name, value);
        }

        public void Set(string name, Enum value) => Set(name, EnumMarkupAttribute.Of(value)?.Parameter ?? value.ToString());

        public void Set(string name, Enum value, bool flag) => Set(name, value);

        public IEnumerable<T> GetObjects<T>() where T : new()
        {
            foreach (XElement row in element.Elements(typeof(T).Name))
            {
                T item = new T();
                PropertySerializer.Read(item, row);
                yield return item;
            }
        }

        public void AddObjects<T>(IEnumerable<T> items)
        {
            foreach (T item in items)
                element.Add(PropertySerializer.Write(item));
        }

        public void RemoveObjects() => element.Elements().Remove();
    }
}

namespace AutoMate.Core.Plugins.PropertySerialization
{
    /// <summary>Writes an object's [SerializableProperty] properties as the attributes of an element named by its class, and reads them back.</summary>
    public static class PropertySerializer
    {
        private static IEnumerable<PropertyInfo> Serialized(Type type) =>
            type.GetProperties().Where(property => property.IsDefined(typeof(AutoMate.Plugins.SerializablePropertyAttribute)));

        public static XElement Write(object item) =>
            new XElement(item.GetType().Name, Serialized(item.GetType()).Select(property => new XAttribute(property.Name, property.GetValue(item) ?? string.Empty)));

        public static void Read(object item, XElement row)
        {
            foreach (PropertyInfo property in Serialized(item.GetType()))
            {
                string text = (string)row.Attribute(property.Name);
                if (text != null)
                    property.SetValue(item, Convert.ChangeType(text, property.PropertyType));
            }
        }
    }
}
