/*
 * Keeps the settings of a step that deletes from a JSON element at a path: the object, the path, a
 * JsonDeleteBy mode and an index stored as text. Load and Save copy these to and from an AmlParam
 * by key, and each setter raises a change notification. The R-prefixed getters give run-time
 * values. They throw MissingRequiredParameterException when a required setting is blank and
 * otherwise resolve it through the base GetString or GetInt with its key.
 */
namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using Actions;
    using AutoMate.Resources.Plugins;

    public class JsonDeleteFromBinder : GenericBinder
    {
        private string _JsonObject;
        private string _JsonPath;
        /// <summary>
        /// Deleting by index is the default until Load sets the mode.
        /// </summary>
        private JsonDeleteBy _JsonDeleteBy = JsonDeleteBy.ByIndex;
        private string _IndexToDelete;

        public const string PJsonObject = "JsonObject";
        public const string PJsonPath = "Path";
        public const string PJsonDeleteBy = "DeleteBy";
        public const string PJsonIndexToDelete = "Index";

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
                RaisePropertyChanged("JsonPath");
            }
        }

        public JsonDeleteBy JsonDeleteBy
        {
            get { return _JsonDeleteBy; }
            set
            {
                _JsonDeleteBy = value;
                RaisePropertyChanged("JsonDeleteBy");
            }
        }

        public string IndexToDelete
        {
            get
            {
                return _IndexToDelete;
            }
            set
            {
                _IndexToDelete = value;
                RaisePropertyChanged("IndexToDelete");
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

        public string RJsonPath
        {
            get
            {
                // Here the path is required, unlike in JsonAddToBinder and JsonGetSizeBinder.
                if (string.IsNullOrWhiteSpace(JsonPath))
                {
                    throw new MissingRequiredParameterException(PJsonPath);
                }

                return GetString(PJsonPath, JsonPath);
            }
        }

        /// <summary>
        /// Two getters read IndexToDelete. This one converts it with GetInt, while RIndexToDelete
        /// below returns it as text; both throw when it is blank.
        /// </summary>
        public int RJsonIndexToDelete
        {
            get
            {
                if (string.IsNullOrWhiteSpace(IndexToDelete))
                {
                    throw new MissingRequiredParameterException(PJsonIndexToDelete);
                }

                return GetInt(PJsonIndexToDelete, IndexToDelete);
            }
        }

        public string RIndexToDelete
        {
            get
            {
                if (string.IsNullOrWhiteSpace(IndexToDelete))
                {
                    throw new MissingRequiredParameterException(PJsonIndexToDelete);
                }

                return GetString(PJsonIndexToDelete, IndexToDelete);
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            JsonObject = p.GetString(PJsonObject);
            JsonPath = p.GetString(PJsonPath);
            JsonDeleteBy = p.GetEnum<JsonDeleteBy>(PJsonDeleteBy, false);
            // Loaded whatever the mode, so an index stored earlier stays in the property even when
            // deleting another way.
            IndexToDelete = p.GetString(PJsonIndexToDelete);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PJsonObject, JsonObject, false);
            p.Set(PJsonPath, JsonPath, false);
            p.Set(PJsonDeleteBy, JsonDeleteBy, true);

            // The index is written only for ByIndex; with other modes the "Index" key is not set,
            // though Load still reads it.
            if (JsonDeleteBy == JsonDeleteBy.ByIndex)
                p.Set(PJsonIndexToDelete, IndexToDelete, false);
        }
    }
}
