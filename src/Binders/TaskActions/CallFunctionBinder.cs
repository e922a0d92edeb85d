namespace AutoMate.Plugins.Advanced.Binders.TaskActions
{
    using System.Text;

    /// <summary>
    /// Represents an <see cref="AutoMate.Plugins.Advanced.Actions.CallFunction"/> binder.
    /// </summary>
    public class CallFunctionBinder : GenericBinder
    {
        /// <summary>
        /// Stores the FunctionName property value
        /// </summary>
        private string _FunctionName;

        /// <summary>
        /// Stores the ResultVariable property value
        /// </summary>
        private string _ResultVariable;

        /// <summary>
        /// Parameter name for the FunctionName.
        /// </summary>
        private const string PFunctionName = "FUNCTIONNAME";

        /// <summary>
        /// Parameter name for the ResultVariable.
        /// </summary>
        private const string PResultVariable = "RESULTVARIABLE";

        /// <summary>
        /// Gets or sets the FunctionName.
        /// </summary>
        public string FunctionName
        {
            get => this._FunctionName;

            set
            {
                this._FunctionName = value;
                this.RaisePropertyChanged("FunctionName");
            }
        }

        /// <summary>
        /// Gets or sets the ResultVariable.
        /// </summary>
        public string ResultVariable
        {
            get => this._ResultVariable;

            set
            {
                this._ResultVariable = value;
                this.RaisePropertyChanged("ResultVariable");
            }
        }

        /// <summary>
        /// Gets required FunctionName or throw exception.
        /// </summary>
        public string RFunctionName
        {
            get
            {
                // Whitespace alone passes this check, unlike the IsNullOrWhiteSpace checks in the
                // Type binders.
                if (string.IsNullOrEmpty(this.FunctionName)) throw new MissingRequiredParameterException(PFunctionName);
                return this.FunctionName;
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

            this.FunctionName = p.GetString(PFunctionName);
            this.ResultVariable = p.GetString(PResultVariable);
        }

        /// <summary>
        /// Saves the parameters.
        /// </summary>
        /// <param name="p">The action.</param>
        /// <param name="context">The context.</param>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            // The function name is written even when empty; RFunctionName is what rejects it.
            p.Set(PFunctionName, this.FunctionName);

            // The result variable is optional and is left out when empty.
            if (!string.IsNullOrEmpty(this.ResultVariable))
            {
                p.Set(PResultVariable, this.ResultVariable);
            }
        }
    }
}
