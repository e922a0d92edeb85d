namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using System;
    using AutoMate.Plugins.Advanced.Actions;

    /// <summary>
    /// Binds the settings of a JSON serialize action; type name and result structure are required
    /// only when read through the R-prefixed properties.
    /// </summary>
    public class JsonSerializeBinder : GenericBinder
    {
        private string _JsonString;
        private string _ResultStructure;
        private string _TypeName;

        /// <summary>
        /// Indicates whether or not formatted text should be used in the JSON result.
        /// </summary>
        private bool _FormattedText;

        /// <summary>
        /// Gets or sets the maximum length of the Json result.
        /// </summary>
        private string _MaxLength;

        // Parameter Names.

        /// <summary>
        /// The paramater name for the Json String.
        /// </summary>
        public const string PJsonString = "ResultVariable";

        /// <summary>
        /// The paramater name for the Type Name.
        /// </summary>
        public const string PTypeName = "TYPENAME";

        /// <summary>
        /// The paramater name for the Result Structure.
        /// </summary>
        public const string PResultStructure = "RESULTSTRUCTURE";

        /// <summary>
        /// The paramater name for whether or not to format text.
        /// </summary>
        public const string PFormattedText = "Format";

        /// <summary>
        /// Gets or sets the JsonString.
        /// </summary>
        public string JsonString
        {
            get => this._JsonString;

            set
            {
                this._JsonString = value;
                this.RaisePropertyChanged(nameof(this.JsonString));
            }
        }

        /// <summary>
        /// Gets or sets the Type Name.
        /// </summary>
        public string TypeName
        {
            get => this._TypeName;

            set
            {
                this._TypeName = value;
                this.RaisePropertyChanged(nameof(this.TypeName));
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
                this.RaisePropertyChanged(nameof(this.ResultStructure));
            }
        }

        /// <summary>
        /// Gets or sets whether or not to format the text.
        /// </summary>
        public bool FormattedText
        {
            get => this._FormattedText;
            // Raises no change notification, unlike the other properties.
            set => this._FormattedText = value;
        }

        /// <summary>
        /// Gets or sets the maximum length of the Json string in MB.
        /// </summary>
        public string MaxLength
        {
            get => this._MaxLength;

            set
            {
                this._MaxLength = value;
                // Raised with a literal name, so renaming the property needs this string changed
                // too.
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
                    // Default when no size is entered: 2 * 524288 * 2 = 2,097,152 bytes, the same
                    // value as the deserialize binder's default constant.
                    return int.Parse(Parameters.Default_JSONMaxLength) * 524288 * 2;
                }
                else
                {
                    // The entered number is multiplied by 1,048,576, so "5" gives 5,242,880 bytes;
                    // a value over 2047 does not fit in an int and throws an OverflowException.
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

            // A missing Format parameter loads as true.
            this.FormattedText = p.GetBoolean(PFormattedText, true);

            // An empty string, not null, marks "no size entered", so RMaxLength falls back to its
            // default.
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
            p.Set(PTypeName, this.TypeName, false);
            p.Set(PResultStructure, this.ResultStructure, false);
            p.Set(PFormattedText, this.FormattedText, true);

            // "2" is not written because it equals the default, so only a non-default size reaches
            // the saved action.
            if (this.MaxLength != Parameters.Default_JSONMaxLength && !string.IsNullOrWhiteSpace(this.MaxLength))
            {
                p.Set("MAXLENGTH", this.MaxLength, false);
            }
        }
    }
}
