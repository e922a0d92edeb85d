/*
 * Binds the trigger-task action: the managed task name and an optional password, held decrypted in
 * TaskPassword and stored encrypted through the context. RManagedTask is the checked accessor that
 * rejects an empty task name.
 */
using AutoMate.Plugins.Advanced.Actions;

namespace AutoMate.Plugins.Advanced.Binders.TaskActions
{
    public class TriggerTaskBinder : GenericBinder
    {
        private const string PManagedTask = "MANAGEDTASK";
        private string _ManagedTask;
        public string ManagedTask
        {
            get
            {
                return _ManagedTask;
            }
            set
            {
                _ManagedTask = value;
                RaisePropertyChanged(nameof(ManagedTask));
            }
        }

        private string _TaskPassword;
        public string TaskPassword
        {
            get
            {
                return _TaskPassword;
            }
            set
            {
                _TaskPassword = value;
                RaisePropertyChanged(nameof(TaskPassword));
            }
        }

        public string RManagedTask
        {
            get
            {
                if (string.IsNullOrEmpty(ManagedTask))
                    throw new MissingRequiredParameterException(PManagedTask);
                return ManagedTask;

            }
        }
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            ManagedTask = p.GetString(PManagedTask);
            // The context is used here without a null check, so Load needs a context whenever a
            // password is stored. An empty PASSWORD leaves TaskPassword unchanged.
            var encrypted = p.GetString("PASSWORD");
            if (!string.IsNullOrEmpty(encrypted))
                TaskPassword = context.Decrypt(encrypted);

        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PManagedTask, ManagedTask);
            // An empty TaskPassword writes no PASSWORD key, so on reload TaskPassword is not
            // assigned.
            if (!string.IsNullOrEmpty(TaskPassword))
                p.Set("PASSWORD", context.Encrypt(TaskPassword));
        }

    }
}
