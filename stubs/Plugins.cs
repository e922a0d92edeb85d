// Stand-in for the host program: replaces its plug-in interface (registration attributes,
// ActionInfo, ActivityInfo, the binder base class, the step context and the host's errors).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using AutoMate.Utilities.UI.Attributes;
using AutoMate.Utilities.v11.UI;

namespace AutoMate.Plugins
{
    public enum ActionCategory { General, ActionTasks, ApplicationIntegration, MachineLearning, Networking, Security, Utilities }

    public enum AppSuite { ASClassic, Developer, AMTS }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActionAttribute : Attribute
    {
        public string Tag { get; set; }
        public Type DefaultActivity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActionMetadataAttribute : Attribute
    {
        public Type ResourceClass { get; set; }
        public int HelpId { get; set; }
        public string TitleResource { get; set; }
        public string DescriptionResource { get; set; }
        public string KeywordsResource { get; set; }
        public string LicenseId { get; set; }
        public ActionCategory Category { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Id { get; set; }
        public Type BelongsTo { get; set; }
        public Type BinderType { get; set; }
        public string DefaultAttribute { get; set; }
        public bool UseCDATA { get; set; }
        public bool ExpandRuntimeAttributes { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityMetadataAttribute : Attribute
    {
        public Type ResourceClass { get; set; }
        public string LabelResource { get; set; }
        public string TitleResource { get; set; }
        public string CategoryResource { get; set; }
        public string KeywordsResource { get; set; }
        public AppSuite SupportedSuite { get; set; }
        public int HelpId { get; set; }
        public bool CreatesSession { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class LegacyActivityAttribute : Attribute
    {
        public string ActionTag { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ExternalActivityReferenceAttribute : Attribute
    {
        public Type Type { get; set; }
        public string CategoryResource { get; set; }
        public Type ResourceClass { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SerializableClassAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class SerializablePropertyAttribute : Attribute { }

    public static class EnumLabels
    {
        /// <summary>Text of the LabelResource of an enum member's EnumMarkup, else the member name.</summary>
        public static string GetLabel(this Enum value)
        {
            EnumMarkupAttribute markup = EnumMarkupAttribute.Of(value);
            return markup?.LabelResource == null ? value.ToString() : PluginResources.Get(markup.ResourceClass, markup.LabelResource);
        }
    }

    public abstract class ActionInfo
    {
        private const string PSession = "SESSION";

        public virtual string CryptPassphrase => string.Empty;

        public Type[] ActivityOrder => GetActivityOrder();

        public virtual void DeclareExceptions(IList<AutoMateException> exceptions) { }

        protected abstract Type[] GetActivityOrder();

        public virtual string UpgradeAML(string strTagline, int MajorVersion, int MinorVersion, int ReleaseVersion) => strTagline;

        public virtual string UpgradeAML3(string strTagline, Version incomingVersion) => strTagline;

        public bool HasSession(AmlParam p) => p.Has(PSession);

        public string GetSessionName(AmlParam p) => p.GetString(PSession);

        public void SetSessionName(AmlParam p, string name) => p.Set(PSession, name);
    }

    public class DescribeStepArgs
    {
        public StringBuilder Builder { get; set; }
        public GenericBinder Binder { get; set; }
    }

    public abstract class ActivityInfo
    {
        public virtual void DeclareExceptions(IList<AutoMateException> exceptions) { }

        public virtual void DescribeStep(DescribeStepArgs args) { }

        /// <summary>Loads the step into a new binder of the activity, with a context for its action, and describes it.</summary>
        public virtual string GetStepDescription(AmlParam p)
        {
            ActivityAttribute activity = GetType().GetCustomAttribute<ActivityAttribute>();
            GenericBinder binder = (GenericBinder)Activator.CreateInstance(activity.BinderType);
            binder.Load(p, new StepContext(ActionOf(p)));
            DescribeStepArgs args = new DescribeStepArgs { Builder = new StringBuilder(), Binder = binder };
            DescribeStep(args);
            return args.Builder.ToString();
        }

        /// <summary>The action the activity belongs to, else the action of the step's tag that lists it.</summary>
        private ActionInfo ActionOf(AmlParam p)
        {
            Type owner = GetType().GetCustomAttribute<ActivityAttribute>().BelongsTo;
            if (owner != null)
                return (ActionInfo)Activator.CreateInstance(owner);
            ActionInfo[] listing = GetType().Assembly.GetTypes()
                .Where(t => typeof(ActionInfo).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => (ActionInfo)Activator.CreateInstance(t))
                .Where(a => a.ActivityOrder.Contains(GetType())).ToArray();
            return listing.FirstOrDefault(a => string.Equals(a.GetType().GetCustomAttribute<ActionAttribute>().Tag, p.Name, StringComparison.OrdinalIgnoreCase))
                ?? listing.FirstOrDefault();
        }
    }

    public class GenericBinder : INotifyPropertyChanged
    {
        private string _SessionName;

        public event PropertyChangedEventHandler PropertyChanged;

        public string SessionName
        {
            get => _SessionName;
            set
            {
                _SessionName = value;
                RaisePropertyChanged(nameof(SessionName));
            }
        }

        protected void RaisePropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        public virtual void Load(AmlParam p, IContext context) { }

        public virtual void Save(AmlParam p, IContext context) { }

        protected int GetInt(string name, string value)
        {
            if (string.IsNullOrEmpty(value))
                throw new MissingRequiredParameterException(name);
            if (!int.TryParse(value, out int result))
                throw new FormatException(name);
            return result;
        }

        protected string GetString(string name, string value) => value;

        protected string LoadPasswordField(AmlParam p, string value, IContext context) =>
            context.IsEncrypted(value) ? context.Decrypt(value) : value;

        protected void SetPasswordField(AmlParam p, string value, string name, IContext context) =>
            p.Set(name, context.Encrypt(value));
    }

    public class ContextInfo
    {
        public ActionInfo Action { get; set; }
    }

    public interface IContext
    {
        ContextInfo Info { get; }
        string Encrypt(string text);
        string Decrypt(string text);
        bool IsEncrypted(string text);
    }

    /// <summary>
    /// The host's context for one step: AES encryption keyed by the action's passphrase, or by the
    /// host's own passphrase when the action has none.
    /// </summary>
    public class StepContext : IContext
    {
        private const string Marker = "ENC:";
        private const string HostPassphrase = "host-default-passphrase";
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("step-context-salt");

        public StepContext(ActionInfo action)
        {
            Info = new ContextInfo { Action = action };
        }

        public ContextInfo Info { get; }

        private Aes CreateAes()
        {
            string passphrase = string.IsNullOrEmpty(Info.Action?.CryptPassphrase) ? HostPassphrase : Info.Action.CryptPassphrase;
            Aes aes = Aes.Create();
            using (var derive = new Rfc2898DeriveBytes(passphrase, Salt, 1000))
                aes.Key = derive.GetBytes(32);
            return aes;
        }

        public string Encrypt(string text)
        {
            using (Aes aes = CreateAes())
            {
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                return Marker + Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
            }
        }

        public string Decrypt(string text)
        {
            if (!IsEncrypted(text))
                throw new CryptographicException("The value is not encrypted.");
            byte[] data = Convert.FromBase64String(text.Substring(Marker.Length));
            using (Aes aes = CreateAes())
            {
                aes.IV = data.Take(16).ToArray();
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16);
                return Encoding.UTF8.GetString(plain);
            }
        }

        public bool IsEncrypted(string text) => text != null && text.StartsWith(Marker, StringComparison.Ordinal) && text.Length > Marker.Length;
    }

    public enum HostErrors
    {
        ActionNotSupported = 1001,
        MissingRequiredParameter = 1002,
        VariableNotFound = 1003,
        VariableUpdate = 1004
    }

    public class AutoMateException : Exception
    {
        public AutoMateException(Enum code, string message) : base(message)
        {
            Code = code;
        }

        public Enum Code { get; }
    }

    public class ActivityException : AutoMateException
    {
        public ActivityException(Enum code, string message) : base(code, message) { }
    }

    public class MissingRequiredParameterException : AutoMateException
    {
        public MissingRequiredParameterException() : base(HostErrors.MissingRequiredParameter, "A required parameter is missing.") { }

        public MissingRequiredParameterException(string parameterName)
            : base(HostErrors.MissingRequiredParameter, "The required parameter " + parameterName + " is missing.") { }
    }

    public class ActionNotSupportedException : AutoMateException
    {
        public ActionNotSupportedException() : base(HostErrors.ActionNotSupported, "The action is not supported here.") { }
    }

    public class VariableNotFoundException : AutoMateException
    {
        public VariableNotFoundException() : base(HostErrors.VariableNotFound, "The variable was not found.") { }
    }

    public class VariableUpdateException : AutoMateException
    {
        public VariableUpdateException() : base(HostErrors.VariableUpdate, "The variable could not be updated.") { }
    }
}

namespace AutoMate.Utilities.UI.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumMarkupAttribute : Attribute
    {
        public Type ResourceClass { get; set; }
        public string Parameter { get; set; }
        public string LabelResource { get; set; }

        public static EnumMarkupAttribute Of(Enum value) =>
            value.GetType().GetField(value.ToString())?.GetCustomAttribute<EnumMarkupAttribute>();
    }
}

namespace AutoMate.Utilities.v11.UI
{
    /// <summary>Reads a named string from a resource class, as the host does for titles and labels.</summary>
    public static class PluginResources
    {
        public static string Get(Type resourceClass, string name) =>
            resourceClass.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null) as string;
    }
}
