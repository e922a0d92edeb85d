/*
 * Keeps the settings of a JSON delete step: the JsonObject setting and a path, stored under the
 * keys "JsonObject" and "Path". Load reads both from an AmlParam and Save writes them back, and
 * each setter raises a change notification named by its key. Neither value is checked for blanks
 * here.
 */
namespace AutoMate.Plugins.Advanced.Binders.Type
{
    using AutoMate.Resources.Plugins;

    public class JsonDeleteBinder : GenericBinder
    {
        private string _JsonObject;
        private string _Path;

        public const string PJsonObject = "JsonObject";
        public const string PJsonPath = "Path";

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

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            JsonObject = p.GetString(PJsonObject);
            Path = p.GetString(PJsonPath);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PJsonObject, JsonObject, false);
            p.Set(PJsonPath, Path, false);
        }
    }
}
