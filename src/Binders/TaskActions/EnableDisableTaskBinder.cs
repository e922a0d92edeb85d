namespace AutoMate.Plugins.Advanced.Binders.TaskActions
{
    using AutoMate.Plugins.Advanced.Actions;

    /// <summary>
    /// Represents a binder for enabling or disabling a managed task.
    /// </summary>
    public class EnableDisableTaskBinder : GenericBinder
    {
        /// <summary>
        /// Stores the <see cref="ManagedTask"/> property value.
        /// </summary>
        private string _ManagedTask;

        /// <summary>
        /// Stores the <see cref="EnableDisable"/> property value.
        /// </summary>
        private EnableDisable _EnableDisable;

        /// <summary>
        /// Parameter name for the managed task.
        /// </summary>
        private const string PManagedTask = "MANAGEDTASK";

        /// <summary>
        /// Parameter name for the EnableDisable.
        /// </summary>
        private const string PEnableDisable = "ENABLE";

        /// <summary>
        /// Stores the <see cref="TaskPassword"/> property value.
        /// </summary>
        private string _TaskPassword;

        /// <summary>
        /// Gets or sets the ManagedTask.
        /// </summary>
        public string ManagedTask
        {
            get => this._ManagedTask;

            set
            {
                this._ManagedTask = value;
                this.RaisePropertyChanged("ManagedTask");
            }
        }

        /// <summary>
        /// Gets or sets the EnableDisable.
        /// </summary>
        public EnableDisable EnableDisable
        {
            get => this._EnableDisable;
            set
            {
                this._EnableDisable = value;
                this.RaisePropertyChanged("EnableDisable");
            }
        }

        /// <summary>
        /// Gets or sets the password of the managed task.
        /// </summary>
        public string TaskPassword
        {
            get => this._TaskPassword;
            set
            {
                this._TaskPassword = value;
                this.RaisePropertyChanged("TaskPassword");
            }
        }

        /// <summary>
        /// Gets ManagedTask or throw exception.
        /// </summary>
        public string RManagedTask
        {
            get
            {
                if (string.IsNullOrEmpty(this.ManagedTask)) throw new MissingRequiredParameterException(PManagedTask);
                return this.ManagedTask;
            }
        }

        /// <summary>
        /// Loads the parameters.
        /// </summary>
        /// <param name="p">The action.</param>
        /// <param name="context">The context.</param>
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            this.ManagedTask = p.GetString(PManagedTask);
            // Only the stored value "NO" selects Disable; any other value selects Enable.
            if (p.GetString(PEnableDisable).Equals("NO"))
            {
                this.EnableDisable = EnableDisable.Disable;
            }
            else
            {
                this.EnableDisable = EnableDisable.Enable;
            }

            string encrypted = p.GetString("PASSWORD");
            // The password is kept decrypted in memory and encrypted again on Save; an empty
            // stored value leaves it unset, also after an earlier Load.
            this.TaskPassword = string.IsNullOrEmpty(encrypted) ? null : context.Decrypt(encrypted);
        }

        /// <summary>
        /// Saves the parameters.
        /// </summary>
        /// <param name="p">The action.</param>
        /// <param name="context">The context.</param>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PManagedTask, this.ManagedTask);
            // Enable is never written, and a stored "NO" is removed; its absence is what Load
            // reads as not disabled.
            if (this.EnableDisable == EnableDisable.Disable)
            {
                p.Set(PEnableDisable, "NO");
            }
            else
            {
                p.Set(PEnableDisable, (string)null);
            }

            if (!string.IsNullOrEmpty(this.TaskPassword)) p.Set("PASSWORD", context.Encrypt(this.TaskPassword));
        }
    }
}
