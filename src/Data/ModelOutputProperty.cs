/*
 * Serializable name and type of a model output, both strings. Unlike the input property, it
 * carries no value.
 */
using System;

namespace AutoMate.Plugins.Advanced.Data
{
    [SerializableClass]
    public class ModelOutputProperty
    {
        public ModelOutputProperty() { }

        public ModelOutputProperty(string name, string type)
        {
            Name = name;
            Type = type;
        }

        [SerializableProperty]
        public string Name { get; set; }

        [SerializableProperty]
        public string Type { get; set; }
    }
}
