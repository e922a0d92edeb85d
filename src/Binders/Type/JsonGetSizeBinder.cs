/*
 * Keeps the settings of a step that measures the size of a JSON element: the object, a path and
 * the name of the variable that receives the result. Load and Save copy the three strings to and
 * from an AmlParam by key, and each setter raises a change notification. The R-prefixed getters
 * resolve the values at run time through the base GetString with their keys.
 */
namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using AutoMate.Resources.Plugins;

    public class JsonGetSizeBinder : GenericBinder
    {
        private string _JsonObject;
        private string _JsonPath;
        private string _ResultVariable;

        public const string PJsonObject = "JsonObject";
        public const string PJsonPath = "Path";
        public const string PResultVariable = "RESULTVARIABLE";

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
                // The notification names "JsonPath" and "ResultVariable" are property names, not
                // the stored keys.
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

        /// <summary>
        /// The path has no blank check, so an empty path is passed on to GetString; the object and
        /// the result variable are required.
        /// </summary>
        public string RJsonPath
        {
            get
            {
                return GetString(PJsonPath, JsonPath);
            }
        }

        public string RResultVariable
        {
            get
            {
                // Blank or whitespace-only names throw MissingRequiredParameterException with the
                // "RESULTVARIABLE" key.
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
