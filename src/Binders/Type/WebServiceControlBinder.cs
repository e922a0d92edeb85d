namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using AutoMate.Plugins.Advanced.Actions;

    /// <summary>
    /// Authentication...etc.
    /// </summary>
    public class WebServiceControlBinder : GenericBinder
    {
        /// <summary>
        /// Parameter name for the authentication type.
        /// </summary>
        public const string PAuthType = "AUTHENTICATIONTYPE";

        /// <summary>
        /// Parameter name for the proxy type.
        /// </summary>
        public const string PProxyType = "PROXYTYPE";

        /// <summary>
        /// Parameter name for the domain.
        /// </summary>
        public const string PDomain = "DOMAINNAME";

        /// <summary>
        /// Parameter name for the username.
        /// </summary>
        public const string PUsername = "USERNAME";

        /// <summary>
        /// Parameter name for the password.
        /// </summary>
        public const string PPassword = "PASSWORD";

        /// <summary>
        /// Parameter name for the certificate.
        /// </summary>
        public const string PCertificate = "CERTIFICATE";

        /// <summary>
        /// Parameter name for the passphrase.
        /// </summary>
        public const string PPassphrase = "PASSPHRASE";

        /// <summary>
        /// Parameter name for the protocol.
        /// </summary>
        public const string PProtocol = "PROTOCOL";

        /// <summary>
        /// Parameter name for the timeout.
        /// </summary>
        public const string PTimeout = "TIMEOUT";

        /// <summary>
        /// Parameter name for the proxy server.
        /// </summary>
        public const string PProxyServer = "PROXYSERVER";

        /// <summary>
        /// Parameter name for the proxy port.
        /// </summary>
        public const string PProxyPort = "PROXYPORT";

        /// <summary>
        /// Parameter name for the proxy user.
        /// </summary>
        public const string PProxyUser = "PROXYUSERNAME";

        /// <summary>
        /// Parameter name for the proxy password.
        /// </summary>
        public const string PProxyPassword = "PROXYPASSWORD";

        /// <summary>
        /// Parameter name for the ignore warnings.
        /// </summary>
        public const string PIgnoreWarnings = "IGNOREWARNINGS";

        /// <summary>
        /// The default proxy type.
        /// </summary>
        public const ProxyType DProxyType = ProxyType.None;

        /// <summary>
        /// Stores the <see cref="IgnoreWarnings"/> property value.
        /// </summary>
        private bool _IgnoreWarnings;

        /// <summary>
        /// Stores the <see cref="ProxyPassword"/> property value.
        /// </summary>
        private string _ProxyPassword;

        /// <summary>
        /// Stores the <see cref="ProxyUser"/> property value.
        /// </summary>
        private string _ProxyUser;

        /// <summary>
        /// Stores the <see cref="ProxyPort"/> property value.
        /// </summary>
        private string _ProxyPort;

        /// <summary>
        /// Stores the <see cref="ProxyServer"/> property value.
        /// </summary>
        private string _ProxyServer;

        /// <summary>
        /// Stores the <see cref="Timeout"/> property value.
        /// </summary>
        private string _Timeout;

        /// <summary>
        /// Stores the <see cref="Protocol"/> property value.
        /// </summary>
        private SoapVersion _Protocol;

        /// <summary>
        /// Stores the <see cref="Passphrase"/> property value.
        /// </summary>
        private string _Passphrase;

        /// <summary>
        /// Stores the <see cref="Certificate"/> property value.
        /// </summary>
        private string _Certificate;

        /// <summary>
        /// Stores the <see cref="Password"/> property value.
        /// </summary>
        private string _Password;

        /// <summary>
        /// Stores the <see cref="Username"/> property value.
        /// </summary>
        private string _Username;

        /// <summary>
        /// Stores the <see cref="Domain"/> property value.
        /// </summary>
        private string _Domain;

        /// <summary>
        /// Stores the <see cref="AuthType"/> property value.
        /// </summary>
        private AuthMode _AuthType;

        /// <summary>
        /// Stores the <see cref="ProxyType"/> property value.
        /// </summary>
        private ProxyType _ProxyType;

        /// <summary>
        /// Loads the parameters of the control.
        /// </summary>
        /// <param name="p">The action.</param>
        /// <param name="context">The context.</param>
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // The stored proxy password is passed to LoadPasswordField rather than assigned, so
            // decryption is left to that helper.
            string ppassword = p.GetString(PProxyPassword);
            this.ProxyPassword = this.LoadPasswordField(p, ppassword, context);
            this.ProxyUser = p.GetString(PProxyUser);
            // A missing port loads as "808" and a missing timeout as "100"; Save omits these same
            // defaults.
            this.ProxyPort = p.GetString(PProxyPort, Parameters.Default_ProxyPort);
            this.ProxyServer = p.GetString(PProxyServer);
            this.Timeout = p.GetString(PTimeout, Parameters.Default_Timeout);
            string pphrase = p.GetString(PPassphrase);
            // A passphrase that is not recognised as encrypted is not loaded at all and the
            // property keeps its earlier value.
            if (context.IsEncrypted(pphrase))
            {
                this.Passphrase = context.Decrypt(pphrase);
            }

            this.Certificate = p.GetString(PCertificate);
            string pass = p.GetString(PPassword);
            this.Password = this.LoadPasswordField(p, pass, context);
            this.Username = p.GetString(PUsername);
            this.Domain = p.GetString(PDomain);
            this.Protocol = p.GetEnum<SoapVersion>(PProtocol, SoapVersion.Soap, false);
            this.IgnoreWarnings = p.GetBoolean(PIgnoreWarnings, true);
            this.ProxyType = p.GetEnum<ProxyType>(PProxyType, DProxyType, false);
            this.AuthType = p.GetEnum<AuthMode>(PAuthType, AuthMode.None, false);
        }

        /// <summary>
        /// Saves the parameters of the control.
        /// </summary>
        /// <param name="p">The action.</param>
        /// <param name="context">The context.</param>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            // Blank passwords are not written, so clearing a password in the editor leaves
            // whatever value the action already holds.
            if (string.IsNullOrWhiteSpace(this.ProxyPassword) == false)
            {
                this.SetPasswordField(p, this.ProxyPassword, PProxyPassword, context);
            }

            p.Set(PProxyUser, this.ProxyUser, false);
            // ProxyPort and Timeout must not be null here; Equals on null throws
            // NullReferenceException. Load always gives them a default.
            if (!this.ProxyPort.Equals(Parameters.Default_ProxyPort))
            {
                p.Set(PProxyPort, this.ProxyPort);
            }
            else
            {
                p.Set(PProxyPort, (string)null);
            }

            p.Set(PProxyServer, this.ProxyServer, false);
            if (!this.Timeout.Equals(Parameters.Default_Timeout))
            {
                p.Set(PTimeout, this.Timeout, false);
            }
            else
            {
                p.Set(PTimeout, (string)null);
            }

            p.Set(PProtocol, this.Protocol, false);
            if (string.IsNullOrWhiteSpace(this.Passphrase) == false)
            {
                // The passphrase is stored only in encrypted form, matching the IsEncrypted check
                // in Load.
                p.Set(PPassphrase, context.Encrypt(this.Passphrase), false);
            }

            p.Set(PCertificate, this.Certificate, false);
            if (string.IsNullOrWhiteSpace(this.Password) == false)
            {
                this.SetPasswordField(p, this.Password, PPassword, context);
            }

            p.Set(PUsername, this.Username, false);
            p.Set(PDomain, this.Domain, false);
            p.Set(PProtocol, this.Protocol, false);
            p.Set(PIgnoreWarnings, this.IgnoreWarnings, true);
            // ProxyType.None is the load default, so leaving it out still reads back as None.
            if (this.ProxyType != ProxyType.None)
            {
                p.Set(PProxyType, this.ProxyType, false);  
            }
            else
            {
                p.Set(PProxyType, (string)null);
            }

            p.Set(PAuthType, this.AuthType, false);
        }

        /// <summary>
        /// Gets or sets the IgnoreWarnings.
        /// </summary>
        public bool IgnoreWarnings
        {
            get => this._IgnoreWarnings;

            set
            {
                this._IgnoreWarnings = value;
                this.RaisePropertyChanged("IgnoreWarnings");
            }
        }

        /// <summary>
        /// Gets or sets the ProxyPassword.
        /// </summary>
        public string ProxyPassword
        {
            get => this._ProxyPassword;

            set
            {
                this._ProxyPassword = value;
                this.RaisePropertyChanged("ProxyPassword");
            }
        }

        /// <summary>
        /// Gets or sets the ProxyUser.
        /// </summary>
        public string ProxyUser
        {
            get => this._ProxyUser;

            set
            {
                this._ProxyUser = value;
                this.RaisePropertyChanged("ProxyUser");
            }
        }

        /// <summary>
        /// Gets or sets the ProxyPort.
        /// </summary>
        public string ProxyPort
        {
            get => this._ProxyPort;

            set
            {
                this._ProxyPort = value;
                this.RaisePropertyChanged("ProxyPort");
            }
        }

        /// <summary>
        /// Gets or sets the ProxyServer.
        /// </summary>
        public string ProxyServer
        {
            get => this._ProxyServer;

            set
            {
                this._ProxyServer = value;
                this.RaisePropertyChanged("ProxyServer");
            }
        }

        /// <summary>
        /// Gets or sets the Timeout.
        /// </summary>
        public string Timeout
        {
            get => this._Timeout;

            set
            {
                this._Timeout = value;
                this.RaisePropertyChanged("Timeout");
            }
        }

        /// <summary>
        /// Gets the required value of the Timeout.
        /// </summary>
        public int RTimeout
        {
            get
            {
                // A blank or non-numeric timeout throws from GetInt rather than using the default.
                return GetInt(PTimeout, this.Timeout);
            }
        }

        /// <summary>
        /// Gets or sets the Protocol.
        /// </summary>
        public SoapVersion Protocol
        {
            get => this._Protocol;

            set
            {
                this._Protocol = value;
                this.RaisePropertyChanged(nameof(this.Protocol));
            }
        }

        /// <summary>
        /// Gets or sets the Passphrase.
        /// </summary>
        public string Passphrase
        {
            get => this._Passphrase;

            set
            {
                this._Passphrase = value;
                this.RaisePropertyChanged("Passphrase");
            }
        }

        /// <summary>
        /// Gets or sets the Certificate.
        /// </summary>
        public string Certificate
        {
            get => this._Certificate;

            set
            {
                this._Certificate = value;
                this.RaisePropertyChanged("Certificate");
            }
        }

        /// <summary>
        /// Gets or sets the Password.
        /// </summary>
        public string Password
        {
            get => this._Password;

            set
            {
                this._Password = value;
                this.RaisePropertyChanged("Password");
            }
        }

        /// <summary>
        /// Gets or sets the Username.
        /// </summary>
        public string Username
        {
            get => this._Username;

            set
            {
                this._Username = value;
                this.RaisePropertyChanged("Username");
            }
        }

        /// <summary>
        /// Gets or sets the Domain.
        /// </summary>
        public string Domain
        {
            get => this._Domain;

            set
            {
                this._Domain = value;
                this.RaisePropertyChanged("Domain");
            }
        }

        /// <summary>
        /// Gets or sets the AuthType.
        /// </summary>
        public AuthMode AuthType
        {
            get => this._AuthType;

            set
            {
                this._AuthType = value;
                this.RaisePropertyChanged("AuthType");
            }
        }

        /// <summary>
        /// Gets or sets the ProxyType.
        /// </summary>
        public ProxyType ProxyType
        {
            get => this._ProxyType;

            set
            {
                this._ProxyType = value;
                this.RaisePropertyChanged("ProxyType");
            }
        }

        /// <summary>
        /// Gets an integer value ensuring it is not empty/null/nothing.
        /// </summary>
        /// <param name="paramName">Name of the parameter.</param>
        /// <param name="value">The value to ensure is valid.</param>
        /// <returns>The integer representation of the string.</returns>
        protected static int GetInt(string paramName, string value)
        {
            // Empty means missing and throws MissingRequiredParameterException; text that is not
            // an int throws FormatException carrying the parameter name.
            if (string.IsNullOrEmpty(value))
            {
                throw new MissingRequiredParameterException(paramName);
            }

            int result;
            // TryParse also rejects values beyond the range of int, such as "3000000000".
            if (!int.TryParse(value, out result))
            {
                throw new System.FormatException(paramName);
            }

            return result;
        }
    }
}
