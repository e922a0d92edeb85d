namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using AutoMate.Plugins.Advanced.Actions;
    using AutoMate.Plugins.Advanced.Data;

    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents an <see cref="AutoMate.Plugins.Advanced.Actions.ObjectCreator"/> binder.
    /// </summary>
    public class CreateObjectBinder : WebServiceControlBinder
    {
        /// <summary>
        /// The Properties for the object, Bindable.
        /// </summary>
        public ObservableCollection<Property> PropertyList = new ObservableCollection<Property>();

        /// <summary>
        /// Stores the <see cref="TypeName"/> property value.
        /// </summary>
        private string _TypeName;

        /// <summary>
        /// Stores the <see cref="ResultStructure"/> property value.
        /// </summary>
        private string _ResultStructure;

        /// <summary>
        /// Stores the <see cref="Dimension"/> property value.
        /// </summary>
        private Dimension _Dimension;

        /// <summary>
        /// Stores the <see cref="OneRow"/> property value.
        /// </summary>
        private string _OneRow;

        /// <summary>
        /// Stores the <see cref="TwoRow"/> property value.
        /// </summary>
        private string _TwoRow;

        /// <summary>
        /// Stores the <see cref="ThreeRow"/> property value.
        /// </summary>
        private string _ThreeRow;

        /// <summary>
        /// Stores the <see cref="TwoColumn"/> property value.
        /// </summary>
        private string _TwoColumn;

        /// <summary>
        /// Stores the <see cref="ThreeColumn"/> property value.
        /// </summary>
        private string _ThreeColumn;

        /// <summary>
        /// Stores the <see cref="ThreeDepth"/> property value.
        /// </summary>
        private string _ThreeDepth;

        /// <summary>
        /// Stores the <see cref="IsArray"/> property value.
        /// </summary>
        private bool _IsArray;

        /// <summary>
        /// Parameter name for the type name.
        /// </summary>
        public const string PTypeName = "TYPENAME";

        /// <summary>
        /// Parameter name for the result structure.
        /// </summary>
        public const string PResultStructure = "RESULTSTRUCTURE";

        /// <summary>
        /// Parameter name for the Rows.
        /// </summary>
        private const string PRows = "ROWS";

        /// <summary>
        /// Parameter name for the Columns.
        /// </summary>
        private const string PColumns = "COLUMNS";

        /// <summary>
        /// Parameter name for the Depth.
        /// </summary>
        private const string PDepth = "DEPTH";

        /// <summary>
        /// Gets or sets the Type Name.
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
        /// Gets or sets the Structure of the result dataset.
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
        /// Gets or sets the Dimension of the array.
        /// </summary>
        public Dimension Dimension
        {
            get => this._Dimension;
            set
            {
                this._Dimension = value;
                this.RaisePropertyChanged("Dimension");
            }
        }

        /// <summary>
        /// Gets or sets the number of rows.
        /// </summary>
        public string OneRow
        {
            get => this._OneRow;
            set
            {
                this._OneRow = value;
                this.RaisePropertyChanged("OneRow");
            }
        }

        /// <summary>
        /// Gets or sets the number of rows.
        /// </summary>
        public string TwoRow
        {
            get => this._TwoRow;
            set
            {
                this._TwoRow = value;
                this.RaisePropertyChanged("TwoRow");
            }
        }

        /// <summary>
        /// Gets or sets the number of rows.
        /// </summary>
        public string ThreeRow
        {
            get => this._ThreeRow;
            set
            {
                this._ThreeRow = value;
                this.RaisePropertyChanged("ThreeRow");
            }
        }

        /// <summary>
        /// Gets or sets the number of columns.
        /// </summary>
        public string TwoColumn
        {
            get => this._TwoColumn;
            set
            {
                this._TwoColumn = value;
                this.RaisePropertyChanged("TwoColumn");
            }
        }

        /// <summary>
        /// Gets or sets the number of columns.
        /// </summary>
        public string ThreeColumn
        {
            get => this._ThreeColumn;
            set
            {
                this._ThreeColumn = value;
                this.RaisePropertyChanged("ThreeColumn");
            }
        }

        /// <summary>
        /// Gets or sets the depth of the array.
        /// </summary>
        public string ThreeDepth
        {
            get => this._ThreeDepth;
            set
            {
                this._ThreeDepth = value;
                this.RaisePropertyChanged("ThreeDepth");
            }
        }

        /// <summary>
        /// Gets or sets whether or not  the object is an array.
        /// </summary>
        public bool IsArray
        {
            get => this._IsArray;
            set
            {
                this._IsArray = value;
                this.RaisePropertyChanged("IsArray");
            }
        }

        /// <summary>
        /// Gets the required the Type Name.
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
        /// Gets the required structure of the result dataset.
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
        /// Gets the required of the number of rows.
        /// </summary>
        public int RRows
        {
            // Only the row field of the current Dimension is read; any value other than One or Two
            // falls to the three-dimensional field.
            get
            {
                // This initial value is always overwritten, so an empty row field for the chosen
                // dimension throws in GetInt.
                string val = "0";
                if (this.Dimension == Dimension.One)
                {
                    val = this.OneRow;
                }
                else if (this.Dimension == Dimension.Two)
                {
                    val = this.TwoRow;
                }
                else
                {
                    val = this.ThreeRow;
                }

                return GetInt(PRows, val);
            }
        }

        /// <summary>
        /// Gets the required number of columns.
        /// </summary>
        public int RColumns
        {
            // A one-dimensional array keeps "0", so it returns 0 columns without throwing.
            get
            {
                string val = "0";
                if (this.Dimension == Dimension.Two)
                {
                    val = this.TwoColumn;
                }
                else if (this.Dimension == Dimension.Three)
                {
                    val = this.ThreeColumn;
                }

                return GetInt(PColumns, val);
            }
        }

        /// <summary>
        /// Gets the optional depth of the array.
        /// </summary>
        public int RDepth
        {
            // Only a three-dimensional array reads its depth field; the others return 0.
            get
            {
                string val = "0";
                if (this.Dimension == Dimension.Three)
                {
                    val = this.ThreeDepth;
                }

                return GetInt(PDepth, val);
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
            this.TypeName = p.GetString(PTypeName);
            this.ResultStructure = p.GetString(PResultStructure);

            this.PropertyList.Clear();
            foreach (Property pr in p.GetObjects<Property>())
            {
                this.PropertyList.Add(pr);
            }

            // The array flag is not stored itself: any saved ROWS value means the object is an
            // array.
            this.IsArray = p.Has(PRows);
            // Reset before the parameter checks so a non-array, or a parameter set none of the
            // branches match, loads as one-dimensional.
            this.Dimension = Dimension.One;

            if (this.IsArray)
            {
                // Dimension is inferred from which of ROWS, COLUMNS and DEPTH are present; ROWS
                // with DEPTH but no COLUMNS matches no branch and leaves every size field unset.
                if (p.Has(PRows) && !p.Has(PColumns) && !p.Has(PDepth))
                {
                    this.OneRow = p.GetString(PRows);
                }
                else if (p.Has(PRows) && p.Has(PColumns) && !p.Has(PDepth))
                {
                    this.TwoRow = p.GetString(PRows);
                    this.TwoColumn = p.GetString(PColumns);
                    this.Dimension = Dimension.Two;
                }
                else if (p.Has(PRows) && p.Has(PColumns) && p.Has(PDepth))
                {
                    this.ThreeRow = p.GetString(PRows);
                    this.ThreeColumn = p.GetString(PColumns);
                    this.ThreeDepth = p.GetString(PDepth);
                    this.Dimension = Dimension.Three;
                }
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
            p.Set(PTypeName, this.TypeName, false);
            p.Set(PResultStructure, this.ResultStructure, false);

            // Only the fields of the selected dimension are written, so Load can rebuild the
            // dimension from which keys are present.
            if (this.IsArray)
            {
                if (this.Dimension == Dimension.One)
                {
                    p.Set(PRows, this.OneRow);
                }

                if (this.Dimension == Dimension.Two)
                {
                    p.Set(PRows, this.TwoRow);
                    p.Set(PColumns, this.TwoColumn);
                }

                if (this.Dimension == Dimension.Three)
                {
                    p.Set(PRows, this.ThreeRow);
                    p.Set(PColumns, this.ThreeColumn);
                    p.Set(PDepth, this.ThreeDepth);
                }
            }

            // Existing objects are removed first so that saving twice does not duplicate the
            // property list.
            p.RemoveObjects();
            p.AddObjects<Property>(this.PropertyList);
        }
    }
}
