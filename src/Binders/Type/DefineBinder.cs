namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using AutoMate.Plugins.Advanced.Data;

    using System.Collections.ObjectModel;

    /// <summary>
    /// Binds the settings of an action that defines a custom type with a list of properties.
    /// </summary>
    public class DefineBinder : GenericBinder
    {
        /// <summary>
        /// Parameter name for the type name.
        /// </summary>
        public const string PCustomType = "CUSTOMTYPENAME";

        /// <summary>
        /// The private holder for the CustomType.
        /// </summary>
        private string _CustomType;

        /// <summary>
        /// Gets the required CustomType.
        /// </summary>
        public string RCustomType
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.CustomType))
                {
                    throw new MissingRequiredParameterException(PCustomType);
                }
                return this.CustomType;
            }
        }

        /// <summary>
        /// Gets or sets the custom type.
        /// </summary>
        public string CustomType
        {
            get => this._CustomType;
            set
            {
                this._CustomType = value;
                this.RaisePropertyChanged("CustomType");
            }
        }

        /// <summary>
        /// The Properties for the object, Bindable.
        /// </summary>
        public ObservableCollection<Property> PropertyList = new ObservableCollection<Property>();

        /// <summary>
        /// Loads the action parameters.
        /// </summary>
        /// <param name="p">The action.</param>
        /// <param name="context">The context.</param>
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            this.CustomType = p.GetString(PCustomType);

            // Cleared first so a repeated Load does not append to properties from an earlier one.
            this.PropertyList.Clear();
            foreach (Property pr in p.GetObjects<Property>())
            {
                this.PropertyList.Add(pr);
            }
        }

        /// <summary>
        /// Saves the action parameters.
        /// </summary>
        /// <param name="p">The action.</param>
        /// <param name="context">The context.</param>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PCustomType, this.CustomType, false);
            // Stored objects are replaced instead of merged, so a property removed from the list
            // also disappears from the action.
            p.RemoveObjects();
            p.AddObjects<Property>(this.PropertyList);
        }
    }
}
