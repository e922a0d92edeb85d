/*
 * Binds the shutdown action's single ENDTASKS flag: Load reads it as a boolean into EndTasks,
 * raising PropertyChanged, and Save writes it back.
 */
namespace AutoMate.Plugins.Advanced.Binders.AutoMateActions
{
    public class ShutdownAutoMateBinder : GenericBinder
    {
        private bool _EndTasks;

        #region Properties
        public bool EndTasks
        {
            get
            {
                return _EndTasks;
            }
            set
            {
                _EndTasks = value;
                RaisePropertyChanged(nameof(EndTasks));
            }
        }

        #endregion

        #region Constants

        private const string PEndTasks = "ENDTASKS";

        #endregion

        #region Methods

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            EndTasks = p.GetBoolean(PEndTasks);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            // Written unconditionally, unlike binders that leave out default values, so false is
            // stored explicitly too.
            p.Set(PEndTasks, EndTasks);
        }

        #endregion

    }
}
