/*
 * Binds the authenticate action, whose scope is not stored as a key but inferred from which
 * credential is present. Load checks PASSWORD first, then USERNAME, and otherwise falls back to
 * Standard. Save writes only the credential for the chosen scope, encrypting the password through
 * the context. RFilter turns an empty value into a MissingRequiredParameterException named after
 * the matching Param constant.
 */
using System.Text;
using AutoMate.Plugins.Advanced.Actions;

namespace AutoMate.Plugins.Advanced.Binders.Security
{
    public class AuthenticateBinder : GenericBinder
    {
        private SecurityAuthScopes _SecurityAuthScope;
        public SecurityAuthScopes SecurityAuthScope
        {
            get
            {
                return _SecurityAuthScope;
            }
            set
            {
                _SecurityAuthScope = value;
                RaisePropertyChanged(nameof(SecurityAuthScope));
            }
        }

        private string _UserName;
        public string UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                _UserName = value;
                RaisePropertyChanged(nameof(UserName));
            }
        }

        private string _Password;
        public string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                _Password = value;
            }
        }

        public const string ParamUsername = "USERNAME";
        public const string ParamPassword = "PASSWORD";
        /// <summary>
        /// Finds the constant by reflection from name: "Password" looks up ParamPassword and
        /// reports "PASSWORD". GetValue on a static field ignores its argument, so passing
        /// info.Name has no effect. name must match the suffix of one of the Param constants.
        /// </summary>
        public string RFilter(string value, string name)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                var info = typeof(AuthenticateBinder).GetField($"Param{name}", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                throw new MissingRequiredParameterException(info.GetValue(info.Name).ToString());
            }
            return value;
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // Precedence example: when both PASSWORD and USERNAME are stored, the scope is
            // Password and UserName is not loaded.
            if (!string.IsNullOrEmpty(p.GetString(ParamPassword)))
            {
                SecurityAuthScope = SecurityAuthScopes.Password;
                if (context != null && !string.IsNullOrEmpty(p.GetString(ParamPassword)))
                {
                    try
                    {
                        var txt = p.GetString(ParamPassword);
                        Password = context.Decrypt(txt);

                    }
                    catch
                    {
                        Password = string.Empty;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(p.GetString(ParamUsername)))
            {
                SecurityAuthScope = SecurityAuthScopes.UserLogon;
                UserName = p.GetString(ParamUsername);
            }
            else
            {
                SecurityAuthScope = SecurityAuthScopes.Standard;

            }
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            // A Password scope with an empty Password, or with no context, writes nothing, so the
            // action reloads as Standard.
            if (SecurityAuthScope == SecurityAuthScopes.Password)
            {
                if (context != null && !string.IsNullOrEmpty(Password))
                {
                    var encryptText = context.Encrypt(Password);
                    p.Set(ParamPassword, encryptText);
                }
            }

            if (SecurityAuthScope == SecurityAuthScopes.UserLogon)
            {
                if (!string.IsNullOrEmpty(UserName))
                {
                    p.Set(ParamUsername, UserName);
                }
            }

        }


    }
}
