/*
 * Serializable pair that holds an argument's type and its value, both as strings.
 */
namespace AutoMate.Plugins.Advanced.Data
{
    [SerializableClass]
    public class Argument
    {
        [SerializableProperty]
        public string ArgType { get; set; }

        [SerializableProperty]
        public string ArgValue { get; set; }
    }
}
