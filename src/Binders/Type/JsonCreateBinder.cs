/*
 * Keeps two text settings for creating JSON: the JSON source text under "JsonString" and the
 * JsonObject setting under "JsonObject". Load reads both from an AmlParam and Save writes them
 * back, and each setter raises a change notification named by its key. No required-value checks
 * are made here, so blank values are loaded and saved as they are.
 */
namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using AutoMate.Resources.Plugins;

    public class JsonCreateBinder : GenericBinder
    {
        private string _JsonString;
        private string _JsonObject;
        
        public const string PJsonString = "JsonString";
        public const string PJsonObject = "JsonObject";

        public string JsonString
        {
            get { return _JsonString; }
            set
            {
                _JsonString = value;
                RaisePropertyChanged(PJsonString);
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

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            JsonString = p.GetString(PJsonString);
            JsonObject = p.GetString(PJsonObject);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PJsonObject, JsonObject, false);
            p.Set(PJsonString, JsonString, false);
        }
    }
}
