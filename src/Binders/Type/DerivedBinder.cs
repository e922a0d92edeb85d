namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using AutoMate.Plugins.Advanced.Actions;

    /// <summary>
    /// Represents an <see cref="DerivedProxy"/> binder.
    /// </summary>
    public class DerivedBinder : WebServiceControlBinder
    {
        /// <summary>
        /// Parameter name for the definition mode.
        /// </summary>
        public const string PDefine = "DEFINE";

        /// <summary>
        /// Parameter name for the WSDL URL.
        /// </summary>
        public const string PWsdl = "WSDLURL";

        /// <summary>
        /// Parameter name for the dll path.
        /// </summary>
        public const string PDllPath = "DLLFILEPATH";

        /// <summary>
        /// Stores the <see cref="Define"/> property value.
        /// </summary>
        private DerivedMode _Define;

        /// <summary>
        /// Stores the <see cref="Wsdl"/> property value.
        /// </summary>
        private string _Wsdl;

        /// <summary>
        /// Stores the <see cref="DllPath"/> property value.
        /// </summary>
        private string _DllPath;

        /// <summary>
        /// Gets the required Dll Path.
        /// </summary>
        public string RDllPath
        {
            // Required only when the mode uses a DLL; RWsdl throws in the same way for the
            // WebService mode.
            get
            {
                if (string.IsNullOrWhiteSpace(this.DllPath))
                {
                    throw new MissingRequiredParameterException(PDllPath);
                }
                return this.DllPath;
            }
        }

        /// <summary>
        /// Gets the required WSDL definition.
        /// </summary>
        public string RWsdl
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.Wsdl))
                {
                    throw new MissingRequiredParameterException(PWsdl);
                }
                return this.Wsdl;
            }
        }

        /// <summary>
        /// Gets or sets how the type is defined.
        /// </summary>
        public DerivedMode Define
        {
            get => this._Define;
            set
            {
                this._Define = value;
                this.RaisePropertyChanged("Define");
            }
        }

        /// <summary>
        /// Gets or sets the WSDL URL.
        /// </summary>
        public string Wsdl
        {
            get => this._Wsdl;
            set
            {
                this._Wsdl = value;
                this.RaisePropertyChanged("Wsdl");
            }
        }
        
        /// <summary>
        /// Gets or sets the Dll Path.
        /// </summary>
        public string DllPath
        {
            get => this._DllPath;
            set
            {
                this._DllPath = value;
                this.RaisePropertyChanged("DllPath");
            }
        }

        /// <summary>
        /// Loads the action parameters.
        /// </summary>
        /// <param name="p">The action.</param>
        /// <param name="context">The context.</param>
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            this.Wsdl = p.GetString(PWsdl);
            this.DllPath = p.GetString(PDllPath);
            // A missing DEFINE parameter loads as WebService.
            this.Define = p.GetEnum<DerivedMode>(PDefine, DerivedMode.WebService, false);
        }

        /// <summary>
        /// Saves the action parameters.
        /// </summary>
        /// <param name="p">The action.</param>
        /// <param name="context">The context.</param>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PDefine, this.Define, false);
            // Only the source matching the mode is written, so the other path or address is
            // dropped from the saved action.
            if (this.Define == DerivedMode.WebService)
            {
                p.Set(PWsdl, this.Wsdl, false);
            }
            else
            {
                p.Set(PDllPath, this.DllPath, false);
            }
        }
    }
}
