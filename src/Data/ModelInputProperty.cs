/*
 * Serializable name, type and value of a model input, all strings. The two-argument constructor
 * leaves Value null, and the parameterless one leaves all three null.
 */
using System;

namespace AutoMate.Plugins.Advanced.Data
{
    [SerializableClass]
    public class ModelInputProperty
    {
        public ModelInputProperty() { }
        public ModelInputProperty(string name, string type)
        {
            Name = name;
            Type = type;
        }

        [SerializableProperty]
        public string Name { get; set; }

        [SerializableProperty]
        public string Type { get; set; }

        [SerializableProperty]
        public string Value { get; set; }

    }
}
