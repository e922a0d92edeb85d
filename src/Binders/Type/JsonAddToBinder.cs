/*
 * Keeps the settings of a step that adds a value to a JSON object at a path: the object, the path,
 * the value's JsonTypes type, where to add it, an index, the value text and a null flag. Load and
 * Save copy these to and from an AmlParam by key, and every setter raises a change notification.
 * The R-prefixed getters supply values at run time. The required ones throw
 * MissingRequiredParameterException when blank and otherwise resolve the text through the base
 * GetString or GetInt with its key. As in JsonAddBinder, the JsonTypes and IsNull setters
 * overwrite ValueToAdd, which fixes the order of assignments in Load.
 */
namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using Actions;
    using AutoMate.Resources.Plugins;

    public class JsonAddToBinder : GenericBinder
    {
        private string _JsonObject;
        private string _JsonPath;
        /// <summary>
        /// The defaults Text and Index apply until Load or the user changes them.
        /// </summary>
        private JsonTypes _JsonTypes = JsonTypes.Text;
        private JsonWhereToAdd _JsonWhereToAdd = JsonWhereToAdd.Index;

        private string _IndexToAdd;
        private string _ValueToAdd;
        private bool _IsNull = false;

        public const string PJsonObject = "JsonObject";
        public const string PJsonPath = "Path";
        public const string PJsonValueType = "Type";
        public const string PJsonWhereToAdd = "ADDTO";
        public const string PJsonIndexToAdd = "Index";
        public const string PJsonValueToAdd = "NewValue";
        public const string PJsonIsNull = "IsNull";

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
                // The notification name here is the property name, not the "Path" key.
                RaisePropertyChanged("JsonPath");
            }
        }

        public JsonTypes JsonTypes
        {
            get { return _JsonTypes; }
            set
            {
                // Resets ValueToAdd: Number gives "0" and Boolean gives "True". Anything else, or
                // any type while the value is null, gives an empty string.
                if (value == JsonTypes.Number && !IsNull)
                    ValueToAdd = (0).ToString();
                else if (value == JsonTypes.Boolean && !IsNull)
                    ValueToAdd = bool.TrueString;
                else
                    ValueToAdd = string.Empty;

                _JsonTypes = value;
                RaisePropertyChanged("JsonTypes");
            }
        }

        public JsonWhereToAdd JsonWhereToAdd
        {
            get { return _JsonWhereToAdd; }
            set
            {
                _JsonWhereToAdd = value;
                RaisePropertyChanged("JsonWhereToAdd");
            }
        }

        public string IndexToAdd
        {
            get
            {
                return _IndexToAdd;
            }
            set
            {
                _IndexToAdd = value;
                RaisePropertyChanged("IndexToAdd");
            }
        }

        public string ValueToAdd
        {
            get
            {
                return _ValueToAdd;
            }
            set
            {
                _ValueToAdd = value;
                RaisePropertyChanged("ValueToAdd");
            }
        }

        public bool IsNull
        {
            get => _IsNull;
            set
            {
                _IsNull = value;
                if (value)
                    ValueToAdd = string.Empty;
                else if (JsonTypes == JsonTypes.Boolean)
                    ValueToAdd = bool.TrueString;
                else if (JsonTypes == JsonTypes.Number)
                    ValueToAdd = 0.ToString();
                RaisePropertyChanged(PJsonIsNull);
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
        /// Unlike the other getters, this one has no blank check, so an empty path is passed on to
        /// GetString.
        /// </summary>
        public string RJsonPath
        {
            get
            {
                return GetString(PJsonPath, JsonPath);
            }
        }

        /// <summary>
        /// The index is stored as text. A blank index throws here; otherwise GetInt converts it
        /// under the "Index" key.
        /// </summary>
        public int RJsonIndexToAdd
        {
            get
            {
                if (string.IsNullOrWhiteSpace(IndexToAdd))
                {
                    throw new MissingRequiredParameterException(PJsonIndexToAdd);
                }

                return GetInt(PJsonIndexToAdd, IndexToAdd);
            }
        }

        /// <summary>
        /// Because IsNull empties ValueToAdd, reading this while IsNull is true always throws, so
        /// callers need to check IsNull first.
        /// </summary>
        public string RJsonValueToAdd
        {
            get
            {
                if (string.IsNullOrWhiteSpace(ValueToAdd))
                {
                    throw new MissingRequiredParameterException(PJsonValueToAdd);
                }

                return GetString(PJsonValueToAdd, ValueToAdd);
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            JsonObject = p.GetString(PJsonObject);
            JsonPath = p.GetString(PJsonPath);
            JsonTypes = p.GetEnum<JsonTypes>(PJsonValueType, false);
            JsonWhereToAdd = p.GetEnum<JsonWhereToAdd>(PJsonWhereToAdd, false);
            IndexToAdd = p.GetString(PJsonIndexToAdd);
            IsNull = p.GetBoolean(PJsonIsNull);
            // Read last so that the JsonTypes and IsNull setters above cannot overwrite it.
            ValueToAdd = IsNull ? string.Empty : p.GetString(PJsonValueToAdd);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PJsonObject, JsonObject, false);
            p.Set(PJsonPath, JsonPath, false);
            p.Set(PJsonValueType, JsonTypes, true);
            p.Set(PJsonWhereToAdd, JsonWhereToAdd, true);

            // The index is written only when adding by index; for other positions the "Index" key
            // is not set.
            if (JsonWhereToAdd == JsonWhereToAdd.Index)
                p.Set(PJsonIndexToAdd, IndexToAdd, false);

            p.Set(PJsonIsNull, IsNull ? "TRUE" : "FALSE");
            p.Set(PJsonValueToAdd, IsNull ? string.Empty : ValueToAdd, false);
        }
    }
}
