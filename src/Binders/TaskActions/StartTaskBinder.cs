namespace AutoMate.Plugins.Advanced.Binders.TaskActions
{
    using AutoMate.Plugins.Advanced.Actions;
    using AutoMate.Utilities.v11;
    using System.Text;

    /// <summary>
    /// Represents an <see cref="AutoMate.Plugins.Advanced.Actions.StartTask"/> binder.
    /// </summary>
    public class StartTaskBinder : GenericBinder
    {
        /// <summary>
        /// Stores the TaskFile property value
        /// </summary>
        private string _TaskFile;

        /// <summary>
        /// Stores the ManagedTask property value
        /// </summary>
        private string _ManagedTask;

        /// <summary>
        /// Stores the TaskID property value
        /// </summary>
        private string _TaskID;

        /// <summary>
        /// Stores the TaskColumn property value
        /// </summary>
        private TaskColumns _TaskColumns;

        /// <summary>
        /// Stores the <see cref="TaskPassword"/> property value.
        /// </summary>
        private string _TaskPassword;

        /// <summary>
        /// Parameter name for the Taskfile.
        /// </summary>
        private const string PTaskFile = "TASKFILE";

        /// <summary>
        /// Parameter name for the TaskID.
        /// </summary>
        private const string PTaskID = "TASKID";

        /// <summary>
        /// Parameter name for the ManagedTask.
        /// </summary>
        private const string PManagedTask = "MANAGEDTASK";

        /// <summary>
        /// Gets or sets the TaskFile.
        /// </summary>
        public string TaskFile
        {
            get => this._TaskFile;

            set
            {
                this._TaskFile = value;
                this.RaisePropertyChanged("TaskFile");
            }
        }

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
        /// Gets or sets the TaskID.
        /// </summary>
        public string TaskID
        {
            get => this._TaskID;

            set
            {
                this._TaskID = value;
                this.RaisePropertyChanged("TaskID");
            }
        }

        /// <summary>
        /// Gets or sets the TaskColumn.
        /// </summary>
        public TaskColumns TaskColumns
        {
            get => this._TaskColumns;

            set
            {
                this._TaskColumns = value;
                this.RaisePropertyChanged("TaskColumns");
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
        /// Gets TaskFile or throw exception.
        /// </summary>
        public string RTaskFile
        {
            get
            {
                // Only null is rejected here; an empty path passes.
                if (this.TaskFile == null) throw new MissingRequiredParameterException(PTaskFile);
                return this.TaskFile;
            }
        }

        /// <summary>
        /// Gets ManagedTask or throw exception.
        /// </summary>
        public string RManagedTask
        {
            get
            {
                if (this.ManagedTask == null) throw new MissingRequiredParameterException(PManagedTask);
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

            // In this mode only the task file is used: no managed task, task ID or password is
            // loaded or saved.
            if (InfoManager.IsBPA)
            {
                this.TaskFile = p.GetString(PTaskFile);
            }
            else
            {
                // If both keys are present, the managed-task branch runs last and its selection
                // wins.
                if (p.Has(PTaskFile))
                {
                    this.TaskColumns = TaskColumns.TaskFile;
                    this.TaskFile = p.GetString(PTaskFile);
                    // Reset so an ID from an earlier load does not stay attached to a file-based
                    // task.
                    this.TaskID = string.Empty;
                }

                if (p.Has(PManagedTask))
                {
                    this.TaskColumns = TaskColumns.ManagedTask;
                    this.ManagedTask = p.GetString(PManagedTask);
                    if (p.Has(PTaskID))
                    {
                        this.TaskID = p.GetString(PTaskID);
                    }
                }

                string encrypted = p.GetString("PASSWORD");
                if (!string.IsNullOrEmpty(encrypted)) this.TaskPassword = context.Decrypt(encrypted);
            }
        }

        /// <summary>
        /// Saves the parameters.
        /// </summary>
        /// <param name="p">The action.</param>
        /// <param name="context">The context.</param>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            if (InfoManager.IsBPA)
            {
                p.Set(PTaskFile, this.TaskFile);
            }
            else
            {
                if (this.TaskColumns == TaskColumns.TaskFile)
                {
                    p.Set(PTaskFile, this.TaskFile);
                }

                if (this.TaskColumns == TaskColumns.ManagedTask)
                {
                    p.Set(PManagedTask, this.ManagedTask);
                    // TaskID is written even when empty, so Load finds the key and reads it back.
                    p.Set(PTaskID, this.TaskID);
                }

                // The password is stored only encrypted and only when not empty.
                if (!string.IsNullOrEmpty(this.TaskPassword)) p.Set("PASSWORD", context.Encrypt(this.TaskPassword));
            }
        }
    }
}
