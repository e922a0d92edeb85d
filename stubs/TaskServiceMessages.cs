// Stand-in for the host's task service: replaces the messages, constructs and result codes that
// its client and the plug-in exchange with it.
using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;

namespace AutoMate.Constructs.v11
{
    public class TaskServiceObjectInformationBriefConstruct
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string ParentID { get; set; }
    }

    /// <summary>Names one task in a request.</summary>
    public class ManagedObjectAccessRequestConstruct
    {
        public string ID { get; set; }
    }

    public class TaskServicePreferencesConstruct
    {
        public int ServerHTTPPort { get; set; } = 11011;

        /// <summary>Reads the preferences document; the port keeps its default when the document has no ServerHTTPPort.</summary>
        public void DeserializeFromXmlToThis(string xml)
        {
            XElement port = XDocument.Parse(xml).Descendants("ServerHTTPPort").FirstOrDefault();
            if (port != null)
                ServerHTTPPort = int.Parse(port.Value);
        }
    }
}

namespace AutoMate.Messages.WCF.AMTS
{
    public enum AuthenticationResultCodes_t { Success, InvalidPassword, VersionExpired, VersionNotSupported, NoResponse }

    public enum TaskServiceOperationResult_t { Success, Failure, NotAuthenticated }

    public enum TaskRunRequestResult_t { Success, Queued, Disabled, Deferred, MaxQueueLengthExceeded, PriorityAbort, TaskNotFound, InvalidPassword, NotAuthenticated }

    public class RequestMessageBase
    {
        public string Token { get; set; }
    }

    public class ResponseMessageBase
    {
        public string Token { get; set; }
    }

    public class AuthenticationRequestMessage : RequestMessageBase
    {
        public string Password { get; set; }
        public string VersionNumber { get; set; }
    }

    public class AuthenticationResponseMessage : ResponseMessageBase
    {
        public AuthenticationResultCodes_t ResultCode { get; set; }
    }

    public class BackupRequestMessage : RequestMessageBase
    {
        public bool IncludeDatabaseAndTasks { get; set; }
        public bool IncludeSystemSettings { get; set; }
    }

    public class BackupResponseMessage : ResponseMessageBase
    {
        public TaskServiceOperationResult_t Result { get; set; }
        public string BackupFileBase64 { get; set; }
    }

    public class SetEnabledStateOfTasksRequestMessage : RequestMessageBase
    {
        /// <summary>ManagedObjectAccessRequestConstruct items.</summary>
        public ArrayList TaskIdentifiers { get; set; }
        public bool Enabled { get; set; }
    }

    public class SetEnabledStateOfTasksResponseMessage : ResponseMessageBase
    {
        public TaskServiceOperationResult_t Result { get; set; }
    }

    public class RunTaskRequestMessage : RequestMessageBase
    {
        public string TaskID { get; set; }
        public string Password { get; set; }
    }

    public class RunTaskResponseMessage : ResponseMessageBase
    {
        public TaskRunRequestResult_t Result { get; set; }
    }

    public class GetTaskAndFolderNamesRequestMessage : RequestMessageBase
    {
        public string RootFolderID { get; set; }
        public bool NamesAsPaths { get; set; }
        public bool IncludeEmptyFolders { get; set; }
    }

    public class GetTaskAndFolderNamesResponseMessage : ResponseMessageBase
    {
        public TaskServiceOperationResult_t Result { get; set; }
        /// <summary>TaskServiceObjectInformationBriefConstruct items.</summary>
        public ArrayList Names { get; set; }
    }

    // Responses of requests that the plug-in never sends; its client only names them.
    public class GetTaskHistoryEventsResponseMessage : ResponseMessageBase { }
    public class GetTriggersForTaskServiceResponseMessage : ResponseMessageBase { }
    public class FolderResponseMessage : ResponseMessageBase { }
    public class TaskResponseMessage : ResponseMessageBase { }
    public class CancelBackupRestoreResponseMessage : ResponseMessageBase { }
    public class CopyTasksResponseMessage : ResponseMessageBase { }
    public class DeleteFoldersResponseMessage : ResponseMessageBase { }
    public class DeleteTasksResponseMessage : ResponseMessageBase { }
    public class DequeueAllTasksResponseMessage : ResponseMessageBase { }
    public class DequeueAndRunAllTasksResponseMessage : ResponseMessageBase { }
    public class DequeueAndRunTasksResponseMessage : ResponseMessageBase { }
    public class DequeueTasksResponseMessage : ResponseMessageBase { }
    public class ExportTasksResponseMessage : ResponseMessageBase { }
    public class GetEventsResponseMessage : ResponseMessageBase { }
    public class GetFolderContentsResponseMessage : ResponseMessageBase { }
    public class GetFolderPropertiesResponseMessage : ResponseMessageBase { }
    public class GetFolderStructureResponseMessage : ResponseMessageBase { }
    public class GetHolidayFileResponseMessage : ResponseMessageBase { }
    public class GetMessagesResponseMessage : ResponseMessageBase { }
    public class GetScheduledRunDatesResponseMessage : ResponseMessageBase { }
    public class GetTaskErrorRecordsResponseMessage : ResponseMessageBase { }
    public class GetTaskProcessingStatisticsResponseMessage : ResponseMessageBase { }
    public class GetTaskServiceInformationResponseMessage : ResponseMessageBase { }
    public class GetTaskServicePreferencesResponseMessage : ResponseMessageBase { }
    public class GetTaskStepsResponseMessage : ResponseMessageBase { }
    public class GetTriggerDescriptionResponseMessage : ResponseMessageBase { }
    public class GetTriggerDescriptionsForTaskResponseMessage : ResponseMessageBase { }
    public class ImportTasksResponseMessage : ResponseMessageBase { }
    public class LicenseResponseMessage : ResponseMessageBase { }
    public class MoveTasksResponseMessage : ResponseMessageBase { }
    public class RestoreResponseMessage : ResponseMessageBase { }
    public class SetEncryptedStateOfTaskResponseMessage : ResponseMessageBase { }
    public class SetHolidayFileResponseMessage : ResponseMessageBase { }
    public class SetSystemTriggeringStateResponseMessage : ResponseMessageBase { }
    public class SetTaskServicePreferencesResponseMessage : ResponseMessageBase { }
    public class SetTaskStepsResponseMessage : ResponseMessageBase { }
    public class StopAllRunningTasksResponseMessage : ResponseMessageBase { }
    public class StopRunningTasksResponseMessage : ResponseMessageBase { }
    public class ValidateTaskPasswordResponseMessage : ResponseMessageBase { }
    public class ApplyLicenseKeyResponseMessage : ResponseMessageBase { }
    public class GetLicenseKeyInfoResponseMessage : ResponseMessageBase { }
    public class GetTrialLicenseKeyResponseMessage : ResponseMessageBase { }
}
