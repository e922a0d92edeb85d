/*
 * Serializable triple of type, name and value, all strings, with no behaviour of its own.
 */
using System;
using AutoMate.Plugins.Advanced.Actions;

namespace AutoMate.Plugins.Advanced.Data
{
    [SerializableClass]
    public class Property
    {
        [SerializableProperty]
        public string Type { get; set; }
        [SerializableProperty]
        public string Name { get; set; }
        [SerializableProperty]
        public string Value { get; set; }


    }
}
