namespace AutoMate.Plugins.Advanced.Actions {
    
    
    /// <summary>
    ///     Enumerates the possible error codes for the automate action.
    /// </summary>
    public enum AutomateActionErrors
    {
        /// <summary>
        /// The codes in this enum are not sequential and are stored as plain numbers, so a new
        /// member needs a value not already used here.
        /// </summary>
        StartTaskNotsupported = 18999,
        NotfindTask = 18014,
        MissingTask = 18015,
        SubtaskFailed = 18034,
        StopTaskNotsupported = 19999,
        CallFunctionNotsupported = 20999,
        TriggerTaskNotSupported = 21999,
        AutoMateTaskServiceNotrunning = 22999,
        /// <summary>
        /// Several "not supported" codes follow a pattern of ending in 999 (18999 to 26999), one
        /// per kind of operation.
        /// </summary>
        ActionEnableDisablenotsupported=23999,
        StatusSet=20200,
        notfindManagedTask=5700,
        TaskProtectedFromModification=5704,
        ImproperEncryptPassword=18020,
        StatusTaskCouldnotSet=20201,
        ActionBackupnotsupported = 24999,
        NotopenbackupFile = 27207,
        BackupTaskList = 27208,
        NobackupTask=27210,
        NoBackupLocalregistry=27212,
        CannotDeletefile=20307,
        FileAlreadyExist = 20308,
        ActionWriteLogNotsupported=25999,
        Actionshutdownnotsupported= 26999,

        CouldnotEndrunningTask = 20278,
        Automateservicenotrunning = 20282
    }

    /// <summary>
    ///     Enumerates the possible error codes for the AutoMate action.
    /// </summary>
    public enum AutomateBasicActionErrors
    {
        /// <summary>
        /// This enum holds a single code, 1, kept apart from the larger numbers in
        /// AutomateActionErrors.
        /// </summary>
        FileNotFound = 1

    }

    /// <summary>
    ///     Enumerates the index of each option to perform by the option dropdown on the stop AutoMate task.
    /// </summary>
    public enum StopTaskColumns
    {
        /// <summary>
        /// The values are dropdown indexes written into saved steps, so the order Aborted, Success,
        /// Error must not change.
        /// </summary>
        [AutoMate.Utilities.UI.Attributes.EnumMarkupAttribute(ResourceClass = typeof(AutoMate.Resources.Plugins.Advanced.R), Parameter = "Aborted")]
        Aborted = 0,
        [AutoMate.Utilities.UI.Attributes.EnumMarkupAttribute(ResourceClass = typeof(AutoMate.Resources.Plugins.Advanced.R), Parameter = "Success")]
        Success = 1,
        [AutoMate.Utilities.UI.Attributes.EnumMarkupAttribute(ResourceClass = typeof(AutoMate.Resources.Plugins.Advanced.R), Parameter = "Error")]
        Error = 2
    }

    /// <summary>
    ///     Enumerates the index of each option to perform by the option dropdown on the start AutoMate task.
    /// </summary>
    public enum TaskColumns
    {
        /// <summary>
        /// TaskFile is 0 and is therefore what an unset value resolves to.
        /// </summary>
        [AutoMate.Utilities.UI.Attributes.EnumMarkupAttribute(ResourceClass = typeof(AutoMate.Resources.Plugins.Advanced.R), Parameter = "task")]
        TaskFile = 0,

        [AutoMate.Utilities.UI.Attributes.EnumMarkupAttribute(ResourceClass = typeof(AutoMate.Resources.Plugins.Advanced.R), Parameter = "managed_task")]
        ManagedTask = 1
    }
}
