/*
 * Keeps the settings of a step that adds a new field to a JSON object: the object, a path, the
 * field name, a JsonTypes value type, the value text and a null flag. Load reads each setting from
 * an AmlParam under its key constant, and Save writes them back. Every setter raises a change
 * notification. The Type and IsNull setters overwrite NewValue with a default, so Load must assign
 * Type and IsNull before it reads NewValue, or the stored value would be lost.
 */
namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using Actions;
    using AutoMate.Resources.Plugins;

    public class JsonAddBinder : GenericBinder
    {
        private string _JsonObject;
        private string _Path;
        private string _NewField;
        private string _NewValue;
        private JsonTypes _Type;

        /// <summary>
        /// When true, NewValue is held empty by the setters, by Load and by Save.
        /// </summary>
        private bool _IsNull = false;

        public const string PJsonObject = "JsonObject";
        public const string PJsonPath = "Path";
        public const string PNewField = "NewField";
        public const string PType = "Type";
        public const string PNewValue = "NewValue";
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

        public string Path
        {
            get { return _Path; }
            set
            {
                _Path = value;
                RaisePropertyChanged(PJsonPath);
            }
        }
        public string NewField
        {
            get { return _NewField; }
            set
            {
                _NewField = value;
                RaisePropertyChanged(PNewField);
            }
        }
        public string NewValue
        {
            get { return _NewValue; }
            set
            {
                _NewValue = value;
                RaisePropertyChanged(PNewValue);
            }
        }
        public JsonTypes Type
        {
            get { return _Type; }
            set
            {
                // Any change of type discards the old value: Number gives "0" and Boolean gives
                // "True". Any other type, or any type while IsNull is true, gives an empty string.
                if (value == JsonTypes.Number && !IsNull)
                    NewValue = (0).ToString();
                else if (value == JsonTypes.Boolean && !IsNull)
                    NewValue = bool.TrueString;
                else
                    NewValue = string.Empty;

                _Type = value;
                RaisePropertyChanged(PType);
            }
        }

        public bool IsNull
        {
            get => _IsNull;
            set
            {
                _IsNull = value;
                // Turning IsNull off restores a default only for Boolean and Number; other types
                // keep whatever NewValue already holds.
                if (value)
                    NewValue = string.Empty;
                else if (Type == JsonTypes.Boolean)
                    NewValue = bool.TrueString;
                else if (Type == JsonTypes.Number)
                    NewValue = 0.ToString();
                RaisePropertyChanged(PJsonIsNull);
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            JsonObject = p.GetString(PJsonObject);
            Path = p.GetString(PJsonPath);
            NewField = p.GetString(PNewField);
            // A missing type key falls back to JsonTypes.Array.
            Type = p.GetEnum<JsonTypes>(PType, JsonTypes.Array, false);
            IsNull = p.GetBoolean(PJsonIsNull);
            // Read last, after Type and IsNull, since both of those setters would overwrite it.
            NewValue = IsNull ? string.Empty : p.GetString(PNewValue);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PJsonObject, JsonObject, false);
            p.Set(PJsonPath, Path, false);
            p.Set(PNewField, NewField, false);
            p.Set(PType, Type, true);
            p.Set(PJsonIsNull, IsNull ? "TRUE" : "FALSE");
            p.Set(PNewValue, IsNull ? string.Empty : NewValue, false);
        }
    }
}
