/*
 * Keeps the settings of a JSON-to-text step: the object, a path and the name of a result variable.
 * Load and Save copy the three strings to and from an AmlParam by key, and each setter raises a
 * change notification. RJsonObject and RResultVariable throw MissingRequiredParameterException
 * when blank and otherwise resolve through the base GetString. The path has no such getter.
 */
namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using AutoMate.Resources.Plugins;

    public class JsonToTextBinder : GenericBinder
    {
        private string _JsonObject;
        private string _JsonPath;
        private string _ResultVariable;

        public const string PJsonObject = "JsonObject";
        public const string PJsonPath = "Path";
        /// <summary>
        /// This key is the lower-case "resultVariable", unlike the "RESULTVARIABLE" key of
        /// JsonGetBinder and JsonGetSizeBinder.
        /// </summary>
        public const string PResultVariable = "resultVariable";

        public string JsonObject
        {
            get { return _JsonObject; }
            set
            {
                _JsonObject = value;
                RaisePropertyChanged(PJsonObject);
            }
        }

        public string JsonPath
        {
            get { return _JsonPath; }
            set
            {
                _JsonPath = value;
                // Notifications for the path and the result variable use property names rather
                // than keys.
                RaisePropertyChanged("JsonPath");
            }
        }

        public string ResultVariable
        {
            get { return _ResultVariable; }
            set
            {
                _ResultVariable = value;
                RaisePropertyChanged("ResultVariable");
            }
        }

        public string RJsonObject
        {
            get
            {
                if (string.IsNullOrWhiteSpace(JsonObject))
                {
                    throw new MissingRequiredParameterException(PJsonObject);
                }

                return GetString(PJsonObject, JsonObject);
            }
        }

        public string RResultVariable
        {
            get
            {
                // Whitespace-only names count as blank and throw.
                if (string.IsNullOrWhiteSpace(ResultVariable))
                {
                    throw new MissingRequiredParameterException(PResultVariable);
                }

                return GetString(PResultVariable, ResultVariable);
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            JsonObject = p.GetString(PJsonObject);
            JsonPath = p.GetString(PJsonPath);
            ResultVariable = p.GetString(PResultVariable);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PJsonObject, JsonObject, false);
            p.Set(PJsonPath, JsonPath, false);
            p.Set(PResultVariable, ResultVariable, false);
        }
    }
}
