/*
 * Maps the backup action's stored parameters to bindable properties and back. Load reads the
 * archive name and three flags into setters that raise PropertyChanged, and Save writes them out
 * again. The flags are stored only as departures from their usual state: Save writes BackupTasks
 * and Ovewrite only when they are false (as "NO"), and IncludeConstant only when it is true (as
 * "YES"). RArchiveFile is the checked accessor that refuses an empty archive name.
 */
using AutoMate.Plugins.Advanced.Actions;

namespace AutoMate.Plugins.Advanced.Binders.AutoMateActions
{
    public class BackupAutoMateBinder : GenericBinder
    {
        private string _ArchiveFile;

        private bool _BackupTasks;

        private bool _IncludeConstant;

        private bool _Ovewrite;

        #region Properties
        public string ArchiveFile
        {
            get
            {
                return _ArchiveFile;
            }
            set
            {
                _ArchiveFile = value;
                RaisePropertyChanged(nameof(ArchiveFile));
            }
        }

        public bool BackupTasks
        {
            get
            {
                return _BackupTasks;
            }
            set
            {
                _BackupTasks = value;
                RaisePropertyChanged(nameof(BackupTasks));
            }
        }

        public bool IncludeConstant
        {
            get
            {
                return _IncludeConstant;
            }
            set
            {
                _IncludeConstant = value;
                RaisePropertyChanged(nameof(IncludeConstant));
            }
        }

        public bool Ovewrite
        {
            get
            {
                return _Ovewrite;
            }
            set
            {
                _Ovewrite = value;
                RaisePropertyChanged(nameof(Ovewrite));
            }
        }
        #endregion

        #region ReadOnlyProperties
        /// <summary>
        /// Checked read of ArchiveFile. A null or empty name throws
        /// MissingRequiredParameterException carrying the key BACKUPARCHIVENAME, so callers that
        /// need a real archive name read this instead of ArchiveFile.
        /// </summary>
        public string RArchiveFile
        {
            get
            {
                if (string.IsNullOrEmpty(ArchiveFile))
                    throw new MissingRequiredParameterException(PArchiveFile);
                return ArchiveFile;
            }
        }
        #endregion

        #region Constants
        private const string PArchiveFile = "BACKUPARCHIVENAME";

        private const string POvewrite = "OVERWRITE";
        private const string POvewriteString = "OVERWRITE";
        private const string PIncludeConstant = "BACKUPHKLM";

        private const string PBackupTasks = "BACKUPTASKSANDTRIGGERS";
        private const string PBackupTasksString = "BACKUPTASKSANDTRIGGERS";
        #endregion

        #region Methods

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            ArchiveFile = p.GetString(PArchiveFile);
            // The string check below forces false for a stored "NO", the only value Save writes
            // for this key. Equals here is ordinal and case-sensitive, so "no" does not match.
            BackupTasks = p.GetBoolean(PBackupTasksString, true);

            if (p.GetString(PBackupTasksString).Equals("NO"))
            {
                BackupTasks = false;
            }


            // IncludeConstant is only ever set to true here. Without a stored "YES" it keeps its
            // current value, which is false on a newly built binder.
            if (p.GetString(PIncludeConstant).Equals("YES"))
            {
                IncludeConstant = true;
            }


            Ovewrite = p.GetBoolean(POvewriteString, true);

            if (p.GetString(POvewriteString).Equals("NO"))
            {
                Ovewrite = false;
            }

        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PArchiveFile, ArchiveFile);

            // Round trip: a false BackupTasks saves "NO", and Load's string check turns that back
            // into false.
            if (!BackupTasks)
            {
                p.Set(PBackupTasksString, "NO");
            }

            if (IncludeConstant)
            {
                p.Set(PIncludeConstant, "YES");
            }

            if (!Ovewrite)
            {
                p.Set(POvewriteString, "NO");
            }
        }

        #endregion
    }
}
