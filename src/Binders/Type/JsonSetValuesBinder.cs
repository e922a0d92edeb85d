/*
 * Keeps a JSON object setting and a list of NewValue entries for setting several values in one
 * step. Load and Save copy the object under its key and the entries as objects of the AmlParam.
 */
namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using System.Collections.ObjectModel;
    using AutoMate.Resources.Plugins;
    using Data;

    public class JsonSetValuesBinder : GenericBinder
    {
        private string _JsonObject;

        public const string PJsonObject = "JsonObject";

        public string JsonObject
        {
            get { return _JsonObject; }
            set
            {
                _JsonObject = value;
                RaisePropertyChanged(PJsonObject);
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
        /// This is a public field, not a property, so replacing the collection raises no
        /// notification.
        /// </summary>
        public ObservableCollection<NewValue> PropertyList = new ObservableCollection<NewValue>();

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            JsonObject = p.GetString(PJsonObject);

            // Cleared first so that a repeated Load does not add the entries twice.
            PropertyList.Clear();
            foreach (NewValue p_obj in p.GetObjects<NewValue>())
            {
                // Entries marked as null get an empty value on load.
                if (p_obj.IsNull)
                    p_obj.Value = string.Empty;
                PropertyList.Add(p_obj);
            }
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PJsonObject, JsonObject, false);
            // Removing the stored objects first keeps earlier entries from being saved alongside
            // the current list.
            p.RemoveObjects();
            p.AddObjects(PropertyList);
        }
    }
}
