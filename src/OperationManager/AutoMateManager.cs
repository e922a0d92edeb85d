/*
 * Client for a task service on the local machine, reached through an AMTS proxy. OpenConnection
 * opens the proxy and authenticates, storing a token that every request method needs; while the
 * token is empty, requests return without sending anything. The blocking backup, enable and run
 * methods handle their replies inline. The Async methods rely on the proxy calling the response
 * handlers of this class, which registers itself as the proxy's client. Backup shares
 * m_BackupFilePathAndName between request and reply, and name listing shares m_RootFolderID and
 * fills folderContent, which GetTaskId searches. Outcomes surface through three events and through
 * ActivityException.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using AutoMate.Communications.Client.AMTS;
using AutoMate.Constructs.v11;
using AutoMate.Messages.WCF.AMTS;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Resources.Plugins.Advanced;
using AutoMate.Utilities.v11;
using System.Threading.Tasks;

namespace AutoMate.Plugins.Advanced.OperationManager
{
    /// <summary>
    /// Implements IAMTSClient so the proxy can deliver replies to this object. Most handlers have
    /// empty bodies, so replies of those kinds are dropped.
    /// </summary>
    public class AutoMateManager : IAMTSClient
    {
        /// <summary>
        /// Raised when a valid backup reply arrives, before its result is checked, so it fires for
        /// failed backups as well as successful ones.
        /// </summary>
        public delegate void BackupRestoreFinishedDelegate();
        public event BackupRestoreFinishedDelegate BackupRestoreFinished;
        /// <summary>
        /// The null check lets the event be raised when nobody has subscribed; the other two Raise
        /// methods follow the same pattern.
        /// </summary>
        protected void RaiseBackupRestoreFinished()
        {
            if (BackupRestoreFinished != null)
                BackupRestoreFinished();
        }

        /// <summary>
        /// Raised with an empty ID and false after a successful change to the enabled state of
        /// tasks, from both the blocking and the async path.
        /// </summary>
        public delegate void TreeRefreshedDelegate(string selectedID, bool isRename);
        public event TreeRefreshedDelegate TreeRefreshed;
        protected void RaiseTreeRefreshed(string selectedID, bool isRename)
        {
            if (TreeRefreshed != null) TreeRefreshed(selectedID, isRename);
        }        

        /// <summary>
        /// Raised after a successful name listing. It receives the whole accumulated folderContent
        /// list, not only the new entries.
        /// </summary>
        public delegate void RecursiveFolderContentRefreshedDelegate(List<TaskServiceObjectInformationBriefConstruct> content);
        public event RecursiveFolderContentRefreshedDelegate RecursiveFolderContentRefreshed;
        protected void RaiseRecursiveFolderContentRefreshed(List<TaskServiceObjectInformationBriefConstruct> content)
        {
            if (RecursiveFolderContentRefreshed != null) RecursiveFolderContentRefreshed(content);
        }

        /// <summary>
        /// Creates the proxy and an empty folderContent so that GetTaskId works before any listing.
        /// No connection is made until OpenConnection is called.
        /// </summary>
        public AutoMateManager()
        {
            Proxy = new AMTSProxy();
            folderContent = new List<TaskServiceObjectInformationBriefConstruct>();
        }

        private AMTSProxy Proxy = null;
        /// <summary>
        /// The backup callback uses this field as the target file path. It is set just before a
        /// backup request and cleared after the response is handled.
        /// </summary>
        private string m_BackupFilePathAndName = string.Empty;
        /// <summary>The root folder of the last name-list request, the parent of its top entries.</summary>
        private string m_RootFolderID = string.Empty;
        /// <summary>
        /// Session token from a successful Authenticate. It is sent with every request, and each
        /// request method checks it first.
        /// </summary>
        private string token = string.Empty;
        /// <summary>
        /// Connects on the loopback address. The port defaults to 11011 and is replaced by
        /// ServerHTTPPort from the task service's preferences file when that file exists and
        /// deserializes. Assigning ClientImplementor before Open routes asynchronous replies to the
        /// handlers of this class.
        /// </summary>
        public void OpenConnection()
        {
            string host = "127.0.0.1";
            int port = -1;

            Proxy.ClientImplementor = this;
            Proxy.Host = host;

            port = 11011;

            string configFile = InfoManager.GetTaskServiceConfigFilePathAndName();
            if (System.IO.File.Exists(configFile))
            {
                // A read or deserialize failure is ignored, so the default port 11011 stays in
                // place.
                try
                {
                    TaskServicePreferencesConstruct prefs = new TaskServicePreferencesConstruct();
                    prefs.DeserializeFromXmlToThis(FileUtilities.ReadAllText(configFile));
                    port = prefs.ServerHTTPPort;
                }
                catch
                {
                }
            }

            Proxy.Port = port;

            // Only socket and invalid-operation exceptions are rewrapped here, as
            // ActivityException carrying their original message.
            try
            {
                Proxy.Open();
                AuthenticationResultCodes_t result = Authenticate();
                // Success needs no further work because Authenticate has already stored the token.
                // Each failure code maps to its own message, and all of them use the same error
                // code.
                if (result == AuthenticationResultCodes_t.Success)
                {
                }
                else
                {
                    if (result == AuthenticationResultCodes_t.VersionExpired || result == AuthenticationResultCodes_t.VersionNotSupported)
                    {
                        throw new ActivityException(AutomateActionErrors.ActionBackupnotsupported, R.AutoMateVersionExpired);
                    }
                    else if (result == AuthenticationResultCodes_t.NoResponse)
                    {
                        throw new ActivityException(AutomateActionErrors.ActionBackupnotsupported, R.noResponse);
                    }
                    else
                    {
                        throw new ActivityException(AutomateActionErrors.ActionBackupnotsupported, R.Connectionnotauthenticate);
                    }
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                throw new ActivityException(AutomateActionErrors.ActionBackupnotsupported, ex.Message);
            }
            catch (InvalidOperationException iex)
            {
                throw new ActivityException(AutomateActionErrors.ActionBackupnotsupported, iex.Message);
            }
        }

        /// <summary>
        /// Sends a request with an empty password and a fixed version number. A null reply becomes
        /// NoResponse. The token is stored only on Success, and the result code is returned in
        /// every case, so a later failed call keeps any earlier token.
        /// </summary>
        public AuthenticationResultCodes_t Authenticate()
        {
            AuthenticationRequestMessage requestMessage = new AuthenticationRequestMessage()
                                                              {Password = string.Empty, VersionNumber = "22000"};

            AuthenticationResponseMessage response = Proxy.Authenticate(requestMessage);
            if (response == null)
                return AuthenticationResultCodes_t.NoResponse;

            if (response.ResultCode == AuthenticationResultCodes_t.Success)
            {
                token = response.Token;
            }
            return response.ResultCode;
        }

        /// <summary>
        /// Starts a backup without waiting for it. The path is stored before sending so that
        /// BackupResponseAsync can write the returned data there. The stored path is whichever one
        /// the latest backup call set, so one outstanding backup at a time keeps each reply paired
        /// with its own path.
        /// </summary>
        public void RequestDataBackupAsync(bool includeDatabaseAndTasks, bool includeSystemSettings, string filePathAndName)
        {
            try
            {
                if (!string.IsNullOrEmpty(token))
                {
                    BackupRequestMessage requestMessage = new BackupRequestMessage()
                    {
                        Token = token,
                        IncludeDatabaseAndTasks = includeDatabaseAndTasks,
                        IncludeSystemSettings = includeSystemSettings
                    };

                    m_BackupFilePathAndName = filePathAndName;
                    Proxy.BackupAsync(requestMessage);
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while building or sending the request surfaces as
                // ActivityException with the original message.
                throw new ActivityException(AutomateActionErrors.ActionBackupnotsupported, ex.Message);
            }

        }


        /// <summary>
        /// Blocking backup. Writes the returned Base64 data to filePathAndName on success. A failed
        /// result and errors while handling the response are passed to ExceptionManager and then,
        /// like errors from the request itself, become an ActivityException.
        /// </summary>
        public void RequestDataBackup(bool includeDatabaseAndTasks, bool includeSystemSettings, string filePathAndName)
        {
            try
            {
                if (!string.IsNullOrEmpty(token))
                {

                    BackupRequestMessage requestMessage = new BackupRequestMessage()
                    {
                        Token = token,
                        IncludeDatabaseAndTasks = includeDatabaseAndTasks,
                        IncludeSystemSettings = includeSystemSettings
                    };

                    // This is the same shared field the async callback reads, and the finally
                    // below clears it after every outcome of this call.
                    m_BackupFilePathAndName = filePathAndName;

                    BackupResponseMessage response = Proxy.Backup(requestMessage);
                    Console.WriteLine("response :");
                    try
                    {
                        // A null reply skips everything without notice: no event, no file and no
                        // exception.
                        if (IsValidAsyncResponse(response))
                        {
                            // Fires before the result check, so subscribers are told about failed
                            // backups too.
                            RaiseBackupRestoreFinished();

                            if (response.Result == TaskServiceOperationResult_t.Success)
                            {
                                Console.WriteLine("TaskServiceOperationResult_Success :");
                                Base64StringToBinaryFile(response.BackupFileBase64, m_BackupFilePathAndName);
                            }
                            else
                            {
                                // This ActivityException goes to ExceptionManager and is rethrown.
                                // The outer catch then rewraps it with ActionBackupnotsupported
                                // and this exception's message.
                                throw new ActivityException(AutomateActionErrors.BackupTaskList, R.BackupTaskList);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.HandleException("Automate Task Administrator 2022", ex);
                        throw;
                    }
                    finally
                    {
                        m_BackupFilePathAndName = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ActivityException(AutomateActionErrors.ActionBackupnotsupported, ex.Message);
            }
        }

        /// <summary>
        /// Asks the service to enable or disable the listed tasks without waiting for the result.
        /// SetEnabledStateOfTasksResponseAsync later raises TreeRefreshed on success. The message
        /// is given an ArrayList copy of the list.
        /// </summary>
        public void RequestTaskEnabledChangedAsync(List<ManagedObjectAccessRequestConstruct> managedObjectAccessRequestConstructList, bool setEnabled)
        {
            try
            {
                if (!string.IsNullOrEmpty(token))
                {
                    SetEnabledStateOfTasksRequestMessage requestMessage = new SetEnabledStateOfTasksRequestMessage()
                    {
                        Token = token,
                        TaskIdentifiers = new ArrayList(managedObjectAccessRequestConstructList),
                        Enabled = setEnabled,

                    };
                    Proxy.SetEnabledStateOfTasksAsync(requestMessage);
                }
            }
            catch (Exception ex)
            {

                throw new ActivityException(AutomateActionErrors.ActionEnableDisablenotsupported, ex.Message);
            }
        }

        /// <summary>
        /// Same request as the async version, but it waits for the reply. A failed result is only
        /// written to the console and is not thrown.
        /// </summary>
        public void RequestTaskEnabledChanged(List<ManagedObjectAccessRequestConstruct> managedObjectAccessRequestConstructList, bool setEnabled)
        {
            try
            {
                if (!string.IsNullOrEmpty(token))
                {
                    SetEnabledStateOfTasksRequestMessage requestMessage = new SetEnabledStateOfTasksRequestMessage()
                    {
                        Token = token,
                        TaskIdentifiers = new ArrayList(managedObjectAccessRequestConstructList),
                        Enabled = setEnabled,

                    };
                    // DoEvents lets the Windows Forms message loop process pending messages before
                    // the call blocks, and again before subscribers to TreeRefreshed run.
                    Application.DoEvents();
                    SetEnabledStateOfTasksResponseMessage response = Proxy.SetEnabledStateOfTasks(requestMessage);
                    if (IsValidAsyncResponse(response))
                    {
                        if (response.Result == TaskServiceOperationResult_t.Success)
                        {
                            Console.WriteLine("Enable success");
                            Application.DoEvents();
                            RaiseTreeRefreshed(string.Empty, false);
                        }
                        else
                        {
                            Console.WriteLine("Enable error");
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                throw new ActivityException(AutomateActionErrors.ActionEnableDisablenotsupported, ex.Message);
            }
        }

        /// <summary>
        /// Sends a run request and returns. The outcome arrives in RunTaskResponseAsync, which
        /// applies the same result checks as the blocking path.
        /// </summary>
        public void RequestTaskRunAsync(string taskID, string taskPassword)
        {
            try
            {
                if (!string.IsNullOrEmpty(token))
                {
                    RunTaskRequestMessage requestMessage = new RunTaskRequestMessage()
                    {
                        Token = token,
                        TaskID = taskID,
                        Password = taskPassword
                    };
                    Proxy.RunTaskAsync(requestMessage);
                }
            }
            catch (Exception ex)
            {

                throw new ActivityException(AutomateActionErrors.notfindManagedTask, ex.Message);
            }
        }

        /// <summary>
        /// Runs the task that GetTaskId finds for the name, so folderContent must be filled first.
        /// </summary>
        public void RequestTaskRunByManagedTaskName(string managedTaskName, string taskPassword)
        {
            // When no task has that name, GetTaskId returns an empty string, and the run request
            // is sent with an empty task ID.
            RequestTaskRun(GetTaskId(managedTaskName), taskPassword);
        }

        /// <summary>
        /// Sends the run request and waits for the reply. HandleRunTaskResponse throws for rejected
        /// results, and the catch here rewraps that ActivityException with notfindManagedTask and
        /// its message.
        /// </summary>
        public void RequestTaskRun(string taskID, string taskPassword)
        {
            try
            {
                if (!string.IsNullOrEmpty(token))
                {
                    RunTaskRequestMessage requestMessage = new RunTaskRequestMessage()
                    {
                        Token = token,
                        TaskID = taskID,
                        Password = taskPassword
                    };
                    Application.DoEvents();
                    RunTaskResponseMessage response = Proxy.RunTask(requestMessage);
                    HandleRunTaskResponse(response);
                }
            }
            catch (Exception ex)
            {
                throw new ActivityException(AutomateActionErrors.notfindManagedTask, ex.Message);
            }
        }

        /// <summary>
        /// Success, Queued, Disabled and Deferred count as accepted and return quietly, as does a
        /// null reply. MaxQueueLengthExceeded and PriorityAbort get their own messages, and any
        /// other result gets a generic one.
        /// </summary>
        private void HandleRunTaskResponse(RunTaskResponseMessage response)
        {
            if (IsValidAsyncResponse(response))
            {
                if (response.Result != TaskRunRequestResult_t.Success && 
                    response.Result != TaskRunRequestResult_t.Queued && 
                    response.Result != TaskRunRequestResult_t.Disabled && 
                    response.Result != TaskRunRequestResult_t.Deferred)
                {
                    Application.DoEvents();
                    if (response.Result == TaskRunRequestResult_t.MaxQueueLengthExceeded)
                    {
                        throw new ActivityException(AutomateActionErrors.StartTaskNotsupported, R.StartTaskMaxQueueExceeded);
                    }
                    else if (response.Result == TaskRunRequestResult_t.PriorityAbort)
                    {
                        throw new ActivityException(AutomateActionErrors.StartTaskNotsupported, R.StartTaskPriorityAborted);
                    }
                    else
                    {
                        throw new ActivityException(AutomateActionErrors.StartTaskNotsupported, R.StartTaskNotsupported);
                    }
                }
            }
        }

        /// <summary>
        /// Requests the task and folder names under folderID and remembers the folder so the reply
        /// handler can reparent top entries to it. This method has no try/catch, so proxy
        /// exceptions reach the caller unwrapped. folderContent is not cleared, so each listing is
        /// appended to the earlier ones.
        /// </summary>
        public void RequestRecursiveFolderContentAsync(string folderID, bool namesAsPaths, bool includeEmptyFolders)
        {
            if (!string.IsNullOrEmpty(token))
            {
                GetTaskAndFolderNamesRequestMessage requestMessage = new GetTaskAndFolderNamesRequestMessage()
                {
                    Token = token,
                    RootFolderID = folderID,
                    NamesAsPaths = namesAsPaths,
                    IncludeEmptyFolders = includeEmptyFolders
                };
                m_RootFolderID = folderID;
                Proxy.GetTaskAndFolderNamesAsync(requestMessage);
            }
        }
        
        /// <summary>
        /// Accumulated entries from name listings. The reply handler fills the list under a lock on
        /// the list itself; GetTaskId reads it without that lock.
        /// </summary>
        public List<TaskServiceObjectInformationBriefConstruct> folderContent; 
        /// <summary>
        /// Linear scan that compares names with case-sensitive ordinal Equals. The loop does not
        /// stop at a match, so the last duplicate wins: entries A→1, B→2, A→3 give "3" for "A". No
        /// match returns an empty string.
        /// </summary>
        public string GetTaskId(string TaskFile)
        {
            string TaskID = string.Empty;
            for (int i = 0; i < folderContent.Count; i++)
            {
                if (TaskFile.Equals(folderContent[i].Name))
                {
                    TaskID = folderContent[i].ID;
                }
            }
            return TaskID;
        }

        /// <summary>
        /// Empty handlers such as this one only satisfy IAMTSClient; replies of these kinds are
        /// ignored.
        /// </summary>
        public void GetTaskHistoryEventsResponseAsync(GetTaskHistoryEventsResponseMessage response)
        {
        }        

        /// <summary>
        /// Callback for RequestDataBackupAsync that writes the Base64 payload to the path stored
        /// when the request was made. Unlike the blocking version, a failed result does nothing,
        /// and errors are passed to ExceptionManager but not rethrown. The path is cleared after
        /// every outcome.
        /// </summary>
        public void BackupResponseAsync(BackupResponseMessage response)
        {
            Console.WriteLine("response :");
            try
            {
                if (IsValidAsyncResponse(response))
                {
                    RaiseBackupRestoreFinished();

                    if (response.Result == TaskServiceOperationResult_t.Success)
                    {
                        Console.WriteLine("TaskServiceOperationResult_Success :");
                        Base64StringToBinaryFile(response.BackupFileBase64, m_BackupFilePathAndName);
                    }
                    else
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.HandleException("Automate Task Administrator 2022", ex);
            }
            finally
            {
                m_BackupFilePathAndName = string.Empty;
            }
        }

        /// <summary>
        /// Checks only for null; judging the result code is left to each caller.
        /// </summary>
        private bool IsValidAsyncResponse(ResponseMessageBase responseMessage)
        {
            if (responseMessage == null)
                return false;

            return true;
        }

        /// <summary>
        /// Creates the target directory if there is one and it is missing, then overwrites any
        /// existing file. Invalid Base64 throws a FormatException.
        /// </summary>
        private void Base64StringToBinaryFile(string Base64String, string Filename)
        {
            Console.WriteLine("Inside BBase64StringToBinaryFile");
            // For a bare file name such as "backup.bak", GetDirectoryName returns an empty string,
            // so no directory is created and the file is written relative to the current
            // directory.
            string dir = Path.GetDirectoryName(Filename);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            // Decoding happens before the write, so invalid Base64 leaves any existing file
            // untouched, although the directory may already have been created.
            byte[] packageBytes = Convert.FromBase64String(Base64String);

            File.WriteAllBytes(Filename, packageBytes);
        }

        public void GetTriggersForTaskServiceResponseAsync(GetTriggersForTaskServiceResponseMessage Response)
        {
        }

        public void AddFolderResponseAsync(FolderResponseMessage Response)
        {
        }

        public void AddTaskResponseAsync(TaskResponseMessage Response)
        {
        }

        public void AuthenticateResponseAsync(AuthenticationResponseMessage Response)
        {
        }

        public void CancelBackupRestoreResponseAsync(CancelBackupRestoreResponseMessage Response)
        {
        }

        public void CopyTasksResponseAsync(CopyTasksResponseMessage Response)
        {
        }

        public void DeleteFoldersResponseAsync(DeleteFoldersResponseMessage Response)
        {
        }

        public void DeleteTasksResponseAsync(DeleteTasksResponseMessage Response)
        {
        }

        public void DequeueAllTasksResponseAsync(DequeueAllTasksResponseMessage Response)
        {
        }

        public void DequeueAndRunAllTasksResponseAsync(DequeueAndRunAllTasksResponseMessage Response)
        {
        }

        public void DequeueAndRunTasksResponseAsync(DequeueAndRunTasksResponseMessage Response)
        {
        }

        public void DequeueTasksResponseAsync(DequeueTasksResponseMessage Response)
        {
        }

        public void ExportTasksResponseAsync(ExportTasksResponseMessage Response)
        {
        }

        public void GetEventsResponseAsync(GetEventsResponseMessage Response)
        {
        }

        public void GetFolderContentsResponseAsync(GetFolderContentsResponseMessage Response)
        {
        }

        public void GetFolderPropertiesResponseAsync(GetFolderPropertiesResponseMessage Response)
        {
        }

        public void GetFolderResponseAsync(FolderResponseMessage Response)
        {
        }

        public void GetFolderStructureResponseAsync(GetFolderStructureResponseMessage Response)
        {
        }

        public void GetHolidayFileResponseAsync(GetHolidayFileResponseMessage Response)
        {
        }

        public void GetMessagesResponseAsync(GetMessagesResponseMessage Response)
        {
        }

        public void GetScheduledRunDatesResponseAsync(GetScheduledRunDatesResponseMessage Response)
        {
        }

        /// <summary>
        /// Adds each returned entry to folderContent in parallel. Entries whose parent is the
        /// all-zero GUID are reparented to the requested root folder. The lock is required
        /// because List&lt;T&gt;.Add is not thread-safe. The resulting order is not deterministic.
        /// </summary>
        public void GetTaskAndFolderNamesResponseAsync(GetTaskAndFolderNamesResponseMessage response)
        {
            if (IsValidAsyncResponse(response))
            {
                // A non-success result leaves folderContent unchanged and raises no event.
                if (response.Result == TaskServiceOperationResult_t.Success)
                {
                    ArrayList array = response.Names;
                    // Copied into a local before the parallel loop so every entry gets the same
                    // root ID, even if a new listing request changes m_RootFolderID meanwhile.
                    string rootFolderID = m_RootFolderID;
                    Parallel.ForEach(array.Cast<TaskServiceObjectInformationBriefConstruct>(), folder =>
                    {
                        if (folder.ParentID == "{00000000-0000-0000-0000-000000000000}")
                        {
                            // Changes the reply's own objects in place, so the stored entries and
                            // the items in response.Names carry the same updated ParentID.
                            folder.ParentID = rootFolderID;
                        }
                        lock (folderContent)
                        {
                            folderContent.Add(folder);
                        }
                    });
                    // Raised after Parallel.ForEach returns, so every entry is already in the
                    // list. Subscribers receive the live list object, not a copy.
                    RaiseRecursiveFolderContentRefreshed(folderContent);
                }
                else
                {
                }
            }
        }

        public void GetTaskErrorRecordsResponseAsync(GetTaskErrorRecordsResponseMessage Response)
        {
        }

        public void GetTaskProcessingStatisticsResponseAsync(GetTaskProcessingStatisticsResponseMessage Response)
        {
        }

        public void GetTaskResponseAsync(TaskResponseMessage Response)
        {
        }

        public void GetTaskServiceInformationResponseAsync(GetTaskServiceInformationResponseMessage Response)
        {
        }

        public void GetTaskServicePreferencesResponseAsync(GetTaskServicePreferencesResponseMessage Response)
        {
        }

        public void GetTaskStepsResponseAsync(GetTaskStepsResponseMessage Response)
        {
        }

        public void GetTriggerDescriptionResponseAsync(GetTriggerDescriptionResponseMessage Response)
        {
        }

        public void GetTriggerDescriptionsForTaskResponseAsync(GetTriggerDescriptionsForTaskResponseMessage Response)
        {
        }

        /// <summary>
        /// A disconnection is ignored here and the token is not cleared, so later requests still
        /// pass the token check.
        /// </summary>
        public void HandleChannelDisconnection(string ProxyConnectionID)
        {
        }

        public void HandleProxyException(string proxyConnectionID, Exception exception)
        {
        }

        public void ImportTasksResponseAsync(ImportTasksResponseMessage Response)
        {
        }

        public void LicenseResponseAsync(LicenseResponseMessage Response)
        {
        }

        public void ModifyFolderResponseAsync(FolderResponseMessage Response)
        {
        }

        public void ModifyTaskResponseAsync(TaskResponseMessage Response)
        {
        }

        public void MoveTasksResponseAsync(MoveTasksResponseMessage Response)
        {
        }

        public void RestoreResponseAsync(RestoreResponseMessage Response)
        {
        }

        /// <summary>
        /// Uses the same checks as the blocking path, but its ActivityExceptions are thrown from
        /// this callback into the proxy's calling code and are not rewrapped by RequestTaskRun's
        /// catch.
        /// </summary>
        public void RunTaskResponseAsync(RunTaskResponseMessage response)
        {
            HandleRunTaskResponse(response);
        }

        /// <summary>
        /// Reply handler for RequestTaskEnabledChangedAsync. It does the same work as the blocking
        /// method's inline handling, without the DoEvents calls.
        /// </summary>
        public void SetEnabledStateOfTasksResponseAsync(SetEnabledStateOfTasksResponseMessage response)
        {
            if (IsValidAsyncResponse(response))
            {
                if (response.Result == TaskServiceOperationResult_t.Success)
                {
                    Console.WriteLine("Enable success");
                    RaiseTreeRefreshed(string.Empty, false);
                }
                else
                {
                    Console.WriteLine("Enable error");
                }
            }
        }

        public void SetEncryptedStateOfTaskResponseAsync(SetEncryptedStateOfTaskResponseMessage Response)
        {
        }

        public void SetHolidayFileResponseAsync(SetHolidayFileResponseMessage Response)
        {
        }

        public void SetSystemTriggeringStateResponseAsync(SetSystemTriggeringStateResponseMessage Response)
        {
        }

        public void SetTaskServicePreferencesResponseAsync(SetTaskServicePreferencesResponseMessage Response)
        {
        }

        public void SetTaskStepsResponseAsync(SetTaskStepsResponseMessage Response)
        {
        }

        public void StopAllRunningTasksResponseAsync(StopAllRunningTasksResponseMessage Response)
        {
        }

        public void StopRunningTasksResponseAsync(StopRunningTasksResponseMessage Response)
        {
        }

        public void ValidateTaskPasswordResponseAsync(ValidateTaskPasswordResponseMessage Response)
        {
        }

        public void ApplyLicenseKeyResponseAsync(ApplyLicenseKeyResponseMessage Response)
        {
        }

        public void GetLicenseKeyInfoResponseAsync(GetLicenseKeyInfoResponseMessage Response)
        {
        }

        public void GetTrialLicenseKeyResponseAsync(GetTrialLicenseKeyResponseMessage Response)
        {
        }
    }
}
