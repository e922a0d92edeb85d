/*
 * Defines the option lists that Advanced plugin activities offer, each a zero-based enum whose
 * members, except those of Dimension, carry an EnumMarkup attribute naming a resource class and a
 * parameter text. Most use the Advanced R resource alias; ProxyType points at the Common plugin
 * resources, and ModelType and ProxyType also give a LabelResource key.
 */
using AutoMate.Utilities.UI.Attributes;
using R = AutoMate.Resources.Plugins.Advanced.R;

namespace AutoMate.Plugins.Advanced.Actions
{
    /// <summary>
    ///     Enumerates the boolean options.
    /// </summary>
    public enum BooleanTypes
    {
        /// <summary>
        /// True is 0 and False is 1, the reverse of the usual integer meaning, so casting the value
        /// to int and testing for nonzero gives the opposite answer.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "true")]
        True = 0,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "false")]
        False = 1
    }

    /// <summary>
    ///     Enumerates the dimensions of an array.
    /// </summary>
    public enum Dimension
    {
        /// <summary>
        /// Each value is the number of dimensions minus one, e.g. Three is 2.
        /// </summary>
        One = 0,
        Two = 1,
        Three = 2
    }

    /// <summary>
    ///     Enumerates the enable and disable options.
    /// </summary>
    public enum EnableDisable
    {
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "enable")]
        Enable = 0,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "disable")]
        Disable = 1
    }

    /// <summary>
    ///     Enumerates how JSON elements are deleted.
    /// </summary>
    public enum JsonDeleteBy
    {
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "index")]
        ByIndex = 0,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "all")]
        AllChildren = 1
    }

    /// <summary>
    ///     Enumerates the JSON value types.
    /// </summary>
    public enum JsonTypes
    {
        /// <summary>
        /// Object_name and Object_string keep the member's own casing in their parameter text,
        /// unlike the lowercase texts of the other members.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "array")]
        Array = 0,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "boolean")]
        Boolean = 1,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "number")]
        Number = 2,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "Object_name")]
        Object_name = 3,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "Object_string")]
        Object_string = 4,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "text")]
        Text = 5
    }

    /// <summary>
    ///     Enumerates where a JSON element is added.
    /// </summary>
    public enum JsonWhereToAdd
    {
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "start")]
        Start = 0,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "end")]
        End = 1,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "index")]
        Index = 2
    }

    /// <summary>
    ///     Enumerates the logging levels.
    /// </summary>
    public enum LoggingLevel
    {
        /// <summary>
        /// The parameter texts differ from the member names, e.g. VerboseInformation uses verbose
        /// and UserMessage uses user_message, so the texts cannot be derived from member names.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "user_message")]
        UserMessage = 0,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "verbose")]
        VerboseInformation = 1,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "warning")]
        Warning = 2,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "error")]
        Error = 3
    }

    /// <summary>
    ///     Enumerates the model types.
    /// </summary>
    public enum ModelType
    {
        /// <summary>
        /// The single member sets LabelResource explicitly, naming the resource key for its label.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelModelTypesMLDotNet", Parameter = "ml_dot_net")]
        MLDotNet = 0
    }

    /// <summary>
    ///     Enumerates the password generation modes.
    /// </summary>
    public enum PasswordGenerationMode
    {
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "characterset")]
        CharacterSet = 0,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "pattern")]
        Pattern = 1
    }

    /// <summary>
    ///     Enumerates the proxy types.
    /// </summary>
    public enum ProxyType
    {
        /// <summary>
        /// ResourceClass here is the Common plugin R, not the Advanced R alias imported at the top,
        /// so these texts come from a different resource set.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(AutoMate.Resources.Plugins.Common.R), LabelResource = "EnumLabelProxyDefault", Parameter = "default")]
        Default = 0,

        [EnumMarkup(ResourceClass = typeof(AutoMate.Resources.Plugins.Common.R), LabelResource = "EnumLabelProxyNone", Parameter = "none")]
        None = 1,

        [EnumMarkup(ResourceClass = typeof(AutoMate.Resources.Plugins.Common.R), LabelResource = "EnumLabelProxyHttp", Parameter = "http")]
        Http = 2
    }

    /// <summary>
    ///     Enumerates the script sources.
    /// </summary>
    public enum ScriptType
    {
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "embedded")]
        Embedded = 0,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "external")]
        External = 1
    }

    /// <summary>
    ///     Enumerates the security authentication scopes.
    /// </summary>
    public enum SecurityAuthScopes
    {
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "standard")]
        Standard = 0,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "password")]
        Password = 1,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "user_logon")]
        UserLogon = 2
    }
}
