/*
 * Binds the script action, which either names a script file under FILENAME or carries its own text
 * under SCRIPT. Load infers ScriptType from whether FILENAME is non-empty. Save writes only the
 * key that matches ScriptType, so it stores at most one of the two.
 */
using AutoMate.Plugins.Advanced.Actions;

namespace AutoMate.Plugins.Advanced.Binders.BasicScript
{
    public class ExecuteBinder : GenericBinder
    {

        #region Properties

        private string _Filename;
        public string Filename
        {
            get
            {
                return _Filename;
            }
            set
            {
                _Filename = value;
                RaisePropertyChanged(nameof(Filename));
            }
        }

        private string _Script;
        public string Script
        {
            get
            {
                return _Script;
            }
            set
            {
                _Script = value;
                RaisePropertyChanged(nameof(Script));
            }
        }

        

        private ScriptType _ScriptType;
        public ScriptType ScriptType
        {
            get
            {
                return _ScriptType;
            }
            set
            {
                _ScriptType = value;
                RaisePropertyChanged(nameof(ScriptType));
            }
        }

        #endregion

        #region Methods

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            Filename = p.GetString("FILENAME");
            // A non-empty FILENAME wins. Script is not read at all in that case, so any SCRIPT
            // text stored next to a file name is ignored.
            if (!string.IsNullOrEmpty(Filename))
            {
                ScriptType = ScriptType.External;
            }
            else
            {
                ScriptType = ScriptType.Embedded;
                Script = p.GetString("SCRIPT");
            }
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            if (ScriptType == ScriptType.Embedded)
            {
                // An empty embedded script writes neither key, and the action reloads as Embedded.
                if (!string.IsNullOrEmpty(Script))
                    p.Set("SCRIPT", Script);
            }
            else
            {
                // Written even when empty. An External binder saved with no file name reloads as
                // Embedded, because Load picks External only for a non-empty FILENAME.
                p.Set("FILENAME", Filename);
            }
        }
        #endregion

    }
}
