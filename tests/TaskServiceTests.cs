/*
 * Runs AutoMateManager against a TaskServiceStandIn seeded with three tasks, whose port reaches
 * the client through a preferences file named by the static InfoManager.TaskServiceConfigFile.
 * xUnit builds a new instance for each test, so each test gets its own temp folder and service
 * from the constructor. Dispose stops that service, clears the static path and deletes the folder.
 * Synchronous requests are checked as soon as the call returns. Asynchronous ones are awaited
 * through an event that sets a ManualResetEventSlim, or by polling with SpinWait.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AutoMate.Constructs.v11;
using AutoMate.Plugins.AMTS;
using AutoMate.Plugins.Advanced.OperationManager;
using AutoMate.Resources.Plugins.Advanced;
using AutoMate.Utilities.v11;
using Xunit;

namespace AutoMate.Plugins.Advanced.Tests
{
    /// <summary>The task service client against the stand-in service on a free loopback port.</summary>
    public class TaskServiceTests : IDisposable
    {
        private const string Root = "{00000000-0000-0000-0000-000000000000}";
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Not readonly because ConnectionFailuresBecomeActivityErrors swaps in a second service
        /// that requires a login password.
        /// </summary>
        private TaskServiceStandIn service;

        public TaskServiceTests()
        {
            Directory.CreateDirectory(folder);
            service = Start(string.Empty);
        }

        public void Dispose()
        {
            service.Dispose();
            // The config path is static, so clearing it keeps this test's preferences file from
            // being used after the folder is deleted.
            InfoManager.TaskServiceConfigFile = null;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Seeds {T1} enabled under Root, {T2} disabled under {F1}, and {T3} enabled with run
        /// password "pw"; later tests rely on these flags, parents and names.
        /// </summary>
        private TaskServiceStandIn Start(string loginPassword)
        {
            TaskServiceStandIn started = new TaskServiceStandIn(0, loginPassword);
            started.AddTask("{T1}", "Nightly report", Root, true, null);
            started.AddTask("{T2}", "Cleanup", "{F1}", false, null);
            started.AddTask("{T3}", "Payroll", Root, true, "pw");
            InfoManager.TaskServiceConfigFile = Path.Combine(folder, "Preferences.xml");
            // The file holds only the port the service reports; backups that include settings are
            // expected to copy this element.
            File.WriteAllText(InfoManager.TaskServiceConfigFile, "<TaskServicePreferences><ServerHTTPPort>" + started.Port + "</ServerHTTPPort></TaskServicePreferences>");
            return started;
        }

        private static AutoMateManager Connect()
        {
            AutoMateManager manager = new AutoMateManager();
            manager.OpenConnection();
            return manager;
        }

        /// <summary>
        /// Bounded at ten seconds so that a missing event fails the assertion instead of hanging
        /// the run.
        /// </summary>
        private static void Wait(ManualResetEventSlim signal) => Assert.True(signal.Wait(TimeSpan.FromSeconds(10)));

        private static string Read(string path)
        {
            try
            {
                // FileShare.ReadWrite lets the read succeed while a writer still holds the file;
                // an IOException yields an empty string, so polling callers simply try again.
                using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (IOException)
            {
                return string.Empty;
            }
        }

        private static List<ManagedObjectAccessRequestConstruct> Tasks(string id) =>
            new List<ManagedObjectAccessRequestConstruct> { new ManagedObjectAccessRequestConstruct { ID = id } };

        private static List<TaskServiceObjectInformationBriefConstruct> ListNames(AutoMateManager manager)
        {
            ManualResetEventSlim listed = new ManualResetEventSlim();
            List<TaskServiceObjectInformationBriefConstruct> content = null;
            // content is assigned before Set, so it is filled once Wait returns; the handler stays
            // attached to the manager.
            manager.RecursiveFolderContentRefreshed += names => { content = names; listed.Set(); };
            manager.RequestRecursiveFolderContentAsync("{ROOT}", false, false);
            Wait(listed);
            return content;
        }

        [Fact]
        public void ConnectsAndLogsIn()
        {
            Assert.Equal(AutoMate.Messages.WCF.AMTS.AuthenticationResultCodes_t.Success, Connect().Authenticate());
        }

        [Fact]
        public void BacksUpToAFile()
        {
            AutoMateManager manager = Connect();
            ManualResetEventSlim finished = new ManualResetEventSlim();
            manager.BackupRestoreFinished += finished.Set;
            // The "sync" subfolder does not exist yet, so the backup has to create it.
            string synchronous = Path.Combine(folder, "sync", "backup.xml");
            manager.RequestDataBackup(true, true, synchronous);
            // A synchronous backup must raise BackupRestoreFinished before it returns.
            Assert.True(finished.IsSet);
            Assert.Contains("Name=\"Payroll\"", Read(synchronous));
            Assert.Contains("<ServerHTTPPort>" + service.Port + "</ServerHTTPPort>", Read(synchronous));
            finished.Reset();
            string asynchronous = Path.Combine(folder, "async.xml");
            // The second flag decides whether preferences are included: true above copies
            // ServerHTTPPort, false here leaves it out.
            manager.RequestDataBackupAsync(true, false, asynchronous);
            Wait(finished);
            // The event may fire before the file is complete, so the test polls until the closing
            // Backup tag appears.
            Assert.True(SpinWait.SpinUntil(() => Read(asynchronous).EndsWith("</Backup>"), 10000));
            Assert.Contains("Name=\"Nightly report\"", Read(asynchronous));
            Assert.DoesNotContain("ServerHTTPPort", Read(asynchronous));
            // The target sits beneath an existing file, so no folder can be made there, and the
            // failure must surface as ActivityException.
            Assert.Throws<ActivityException>(() => manager.RequestDataBackup(true, false, Path.Combine(asynchronous, "backup.xml")));
        }

        [Fact]
        public void BacksUpToAFileNameWithNoFolder()
        {
            // A bare file name resolves against the process-wide current directory, which is
            // restored in finally so that other tests are unaffected.
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                Connect().RequestDataBackup(true, false, "backup.xml");
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
            Assert.Contains("Name=\"Cleanup\"", Read(Path.Combine(folder, "backup.xml")));
        }

        [Fact]
        public void EnablesAndDisablesTasks()
        {
            AutoMateManager manager = Connect();
            ManualResetEventSlim refreshed = new ManualResetEventSlim();
            manager.TreeRefreshed += (selected, rename) => refreshed.Set();
            manager.RequestTaskEnabledChanged(Tasks("{T1}"), false);
            Assert.True(refreshed.IsSet);
            Assert.False(service.GetTask("{T1}").Enabled);
            refreshed.Reset();
            manager.RequestTaskEnabledChangedAsync(Tasks("{T2}"), true);
            Wait(refreshed);
            Assert.True(service.GetTask("{T2}").Enabled);
        }

        [Fact]
        public void RunsTasksByIdAndByName()
        {
            AutoMateManager manager = Connect();
            manager.RequestTaskRun("{T1}", string.Empty);
            Assert.Equal(1, service.GetTask("{T1}").Runs);
            manager.RequestTaskRunAsync("{T1}", string.Empty);
            Assert.True(SpinWait.SpinUntil(() => service.GetTask("{T1}").Runs == 2, 10000));
            manager.RequestTaskRun("{T2}", string.Empty);
            // {T2} is disabled, so the run is not counted, yet no exception is thrown.
            Assert.Equal(0, service.GetTask("{T2}").Runs);
            // A listing is requested before running by name, in the same way
            // ListsTaskNamesAndFindsATaskId lists before calling GetTaskId.
            ListNames(manager);
            manager.RequestTaskRunByManagedTaskName("Payroll", "pw");
            Assert.Equal(1, service.GetTask("{T3}").Runs);
        }

        [Fact]
        public void ListsTaskNamesAndFindsATaskId()
        {
            AutoMateManager manager = Connect();
            List<TaskServiceObjectInformationBriefConstruct> content = ListNames(manager);
            Assert.Equal(new[] { "Cleanup", "Nightly report", "Payroll" }, content.Select(c => c.Name).OrderBy(n => n));
            // {T1} was added under Root but is expected to be listed under "{ROOT}"; {T2}'s folder
            // ID comes back unchanged.
            Assert.Equal("{ROOT}", content.Single(c => c.ID == "{T1}").ParentID);
            Assert.Equal("{F1}", content.Single(c => c.ID == "{T2}").ParentID);
            Assert.Equal("{T2}", manager.GetTaskId("Cleanup"));
            // An unknown name yields an empty string, not an exception.
            Assert.Equal(string.Empty, manager.GetTaskId("Missing"));
        }

        [Fact]
        public void ConnectionFailuresBecomeActivityErrors()
        {
            service.Dispose();
            // The message from a raw connection to the closed port is captured so the manager's
            // ActivityException can be required to carry the same text.
            string refused = Assert.Throws<SocketException>(() => new TcpClient().Connect(IPAddress.Loopback, service.Port)).Message;
            Assert.Equal(refused, Assert.Throws<ActivityException>(() => Connect()).Message);
            // The restarted service requires the password "admin", which Connect never supplies,
            // so authentication is refused.
            service = Start("admin");
            Assert.Equal(R.Connectionnotauthenticate, Assert.Throws<ActivityException>(() => Connect()).Message);
        }

        [Fact]
        public void RunningAnUnknownTaskOrWithAWrongPasswordFails()
        {
            AutoMateManager manager = Connect();
            Assert.Equal(R.StartTaskNotsupported, Assert.Throws<ActivityException>(() => manager.RequestTaskRun("{T9}", string.Empty)).Message);
            // A wrong password fails with the same message as an unknown ID, and the run count
            // stays at zero.
            Assert.Equal(R.StartTaskNotsupported, Assert.Throws<ActivityException>(() => manager.RequestTaskRun("{T3}", "wrong")).Message);
            Assert.Equal(0, service.GetTask("{T3}").Runs);
        }
    }
}
