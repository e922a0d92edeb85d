/*
 * Keeps the settings of a step that reads from a JSON object: the object, a path, the name of a
 * result variable and an optional dataset. Load and Save copy them to and from an AmlParam by key,
 * and each setter raises a change notification. RJsonObject and RResultVariable throw
 * MissingRequiredParameterException when blank and otherwise resolve through the base GetString.
 * There is no such getter for the path or the dataset.
 */
namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using AutoMate.Resources.Plugins;

    public class JsonGetBinder : GenericBinder
    {
        private string _JsonPath;
        private string _JsonObject;
        private string _ResultVariable;
        private string _Dataset;

        public const string PJsonObject = "JsonObject";
        public const string PJsonPath = "Path";
        public const string PResultVariable = "RESULTVARIABLE";
        /// <summary>
        /// Unlike the other key constants, this one is private.
        /// </summary>
        const string PDataset = "RESULTDATASET";

        public string JsonPath
        {
            get { return _JsonPath; }
            set
            {
                _JsonPath = value;
                // Notifications here use property names, so "JsonPath", "ResultVariable" and
                // "Dataset" differ from their stored keys.
                RaisePropertyChanged("JsonPath");
            }
        }

        public string JsonObject
        {
            get { return _JsonObject; }
            set
            {
                _JsonObject = value;
                RaisePropertyChanged(PJsonObject);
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

        public string Dataset
        {
            get => _Dataset;
            set
            {
                _Dataset = value;
                RaisePropertyChanged("Dataset");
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
            // The explicit null default leaves Dataset null when the key is absent.
            Dataset = p.GetString(PDataset, null);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PJsonObject, JsonObject, false);
            p.Set(PJsonPath, JsonPath, false);
            p.Set(PResultVariable, ResultVariable, false);
            // Saved without the third argument that the other Set calls pass as false.
            p.Set(PDataset, Dataset);
        }
    }
}
