namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using System;
    using AutoMate.Plugins.Advanced.Actions;

    /// <summary>
    /// Binds the settings of a JSON deserialize action; type name and result structure are required
    /// only when read through the R-prefixed properties.
    /// </summary>
    public class JsonDeserializeBinder : GenericBinder
    {
        /// <summary>
        /// Gets or sets the JsonString.
        /// </summary>
        private string _JsonString;

        /// <summary>
        /// Gets or sets the TypeName.
        /// </summary>
        private string _TypeName;

        private string _ResultStructure;

        /// <summary>
        /// Gets or sets the maximum length of the Json string.
        /// </summary>
        private string _MaxLength;

        /// <summary>
        /// The default size of the JSON string in bytes.
        /// </summary>
        public const int DEFAULT_MAX_JSON_LENGTH = 2097152;

        /// <summary>
        /// The paramater name for the Json String.
        /// </summary>
        public const string PJsonString = "JsonString";

        /// <summary>
        /// The paramater name for the Type Name.
        /// </summary>
        public const string PTypeName = "TYPENAME";

        /// <summary>
        /// The paramater name for the Result Structure.
        /// </summary>
        public const string PResultStructure = "RESULTSTRUCTURE";

        /// <summary>
        /// Gets or sets the JsonString.
        /// </summary>
        public string JsonString
        {
            get => this._JsonString;

            set
            {
                this._JsonString = value;
                // PJsonString is "JsonString", which matches the property name, so the
                // notification reaches bindings on JsonString.
                this.RaisePropertyChanged(PJsonString);
            }
        }

        /// <summary>
        /// Gets or sets the TypeName.
        /// </summary>
        public string TypeName
        {
            get => this._TypeName;

            set
            {
                this._TypeName = value;
                this.RaisePropertyChanged("TypeName");
            }
        }

        /// <summary>
        /// Gets or sets the Result variable.
        /// </summary>
        public string ResultStructure
        {
            get => this._ResultStructure;

            set
            {
                this._ResultStructure = value;
                this.RaisePropertyChanged("ResultStructure");
            }
        }

        /// <summary>
        /// Gets or sets the maximum length of the Json string.
        /// </summary>
        public string MaxLength
        {
            get => this._MaxLength;

            set
            {
                this._MaxLength = value;
                this.RaisePropertyChanged("MaxLength");
            }
        }

        /// <summary>
        /// Gets the typename.
        /// </summary>
        public string RTypeName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.TypeName))
                {
                    throw new MissingRequiredParameterException(PTypeName);
                }

                return this.TypeName;
            }
        }

        /// <summary>
        /// Gets the Json Structure.
        /// </summary>
        public string RResultStructure
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.ResultStructure))
                {
                    throw new MissingRequiredParameterException(PResultStructure);
                }

                return this.ResultStructure;
            }
        }

        /// <summary>
        /// Gets the maximum length of the Json string in bytes.
        /// </summary>
        public int RMaxLength
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.MaxLength))
                {
                    // Yields 2,097,152 bytes, equal to DEFAULT_MAX_JSON_LENGTH.
                    return int.Parse(Parameters.Default_JSONMaxLength) * 524288 * 2;
                }
                else
                {
                    // The number is taken as megabytes, times 1,048,576; an empty or non-numeric
                    // value is handled by GetInt's exceptions.
                    return checked(GetInt("MAXLENGTH", this.MaxLength) * 524288 * 2);
                }
            }
        }

        /// <summary>
        /// Loads the parameters.
        /// </summary>
        /// <param name="p">The action.</param>
        /// <param name="context">The context.</param>
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            this.JsonString = p.GetString(PJsonString);

            this.TypeName = p.GetString(PTypeName);
            this.ResultStructure = p.GetString(PResultStructure);
            this.MaxLength = p.GetString("MAXLENGTH", string.Empty);
        }

        /// <summary>
        /// Saves the parameters.
        /// </summary>
        /// <param name="p">The action.</param>
        /// <param name="context">The context.</param>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PJsonString, this.JsonString, false);
            // An empty type name is not written, so reloading gives whatever GetString returns for
            // an absent key.
            if (!string.IsNullOrEmpty(this.TypeName))
            {
                p.Set(PTypeName, this.TypeName, false);
            }

            p.Set(PResultStructure, this.ResultStructure, false);

            // The default "2" and blank sizes are not written; Load reads them back as empty,
            // which RMaxLength treats as the default.
            if (this.MaxLength != Parameters.Default_JSONMaxLength && !string.IsNullOrWhiteSpace(this.MaxLength))
            {
                p.Set("MAXLENGTH", this.MaxLength, false);
            }
        }
    }
}
