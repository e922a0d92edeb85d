// Stand-in for the host's task service and its client proxy. The service runs inside the calling
// process: started on a loopback port, it listens there, and a proxy that opens a connection to
// that port hands its requests to it. It keeps tasks and a login password, hands out a token at
// login and answers backup, enable/disable, run and name-list requests.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using AutoMate.Constructs.v11;
using AutoMate.Messages.WCF.AMTS;
using AutoMate.Plugins.AMTS;

namespace AutoMate.Plugins.AMTS
{
    public class ServiceTask
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string ParentID { get; set; }
        public bool Enabled { get; set; }
        public string Password { get; set; }
        public int Runs { get; set; }
    }

    public class TaskServiceStandIn : IDisposable
    {
        private static readonly ConcurrentDictionary<int, TaskServiceStandIn> Running = new ConcurrentDictionary<int, TaskServiceStandIn>();
        private readonly TcpListener listener;
        private readonly string loginPassword;
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly Dictionary<string, ServiceTask> tasks = new Dictionary<string, ServiceTask>();

        /// <summary>Starts the service on a loopback port; port 0 takes a free one.</summary>
        public TaskServiceStandIn(int port, string loginPassword)
        {
            this.loginPassword = loginPassword ?? string.Empty;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.BeginAcceptTcpClient(Accept, null);
            Running[Port] = this;
        }

        public int Port { get; }

        public ServiceTask AddTask(string id, string name, string parentID, bool enabled, string password)
        {
            lock (tasks)
                return tasks[id] = new ServiceTask { ID = id, Name = name, ParentID = parentID, Enabled = enabled, Password = password };
        }

        public ServiceTask GetTask(string id)
        {
            lock (tasks)
                return tasks.TryGetValue(id, out ServiceTask task) ? task : null;
        }

        internal static TaskServiceStandIn At(int port) => Running.TryGetValue(port, out TaskServiceStandIn service) ? service : null;

        private void Accept(IAsyncResult result)
        {
            try
            {
                listener.EndAcceptTcpClient(result).Close();
                listener.BeginAcceptTcpClient(Accept, null);
            }
            catch (Exception e) when (e is InvalidOperationException || e is SocketException)
            {
            }
        }

        private bool Valid(RequestMessageBase request)
        {
            lock (tokens)
                return request.Token != null && tokens.Contains(request.Token);
        }

        public AuthenticationResponseMessage Authenticate(AuthenticationRequestMessage request)
        {
            if (request.Password != loginPassword)
                return new AuthenticationResponseMessage { ResultCode = AuthenticationResultCodes_t.InvalidPassword };
            string token = Guid.NewGuid().ToString();
            lock (tokens)
                tokens.Add(token);
            return new AuthenticationResponseMessage { ResultCode = AuthenticationResultCodes_t.Success, Token = token };
        }

        public BackupResponseMessage Backup(BackupRequestMessage request)
        {
            if (!Valid(request))
                return new BackupResponseMessage { Result = TaskServiceOperationResult_t.NotAuthenticated };
            XElement backup = new XElement("Backup");
            if (request.IncludeDatabaseAndTasks)
                lock (tasks)
                    backup.Add(new XElement("Tasks", tasks.Values.Select(t => new XElement("Task",
                        new XAttribute("ID", t.ID), new XAttribute("Name", t.Name), new XAttribute("ParentID", t.ParentID ?? string.Empty), new XAttribute("Enabled", t.Enabled)))));
            if (request.IncludeSystemSettings)
                backup.Add(new XElement("Settings", new XElement("ServerHTTPPort", Port)));
            return new BackupResponseMessage
            {
                Result = TaskServiceOperationResult_t.Success,
                BackupFileBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(backup.ToString()))
            };
        }

        public SetEnabledStateOfTasksResponseMessage SetEnabledStateOfTasks(SetEnabledStateOfTasksRequestMessage request)
        {
            if (!Valid(request))
                return new SetEnabledStateOfTasksResponseMessage { Result = TaskServiceOperationResult_t.NotAuthenticated };
            List<ServiceTask> named = request.TaskIdentifiers.Cast<ManagedObjectAccessRequestConstruct>().Select(c => GetTask(c.ID)).ToList();
            if (named.Contains(null))
                return new SetEnabledStateOfTasksResponseMessage { Result = TaskServiceOperationResult_t.Failure };
            lock (tasks)
                named.ForEach(t => t.Enabled = request.Enabled);
            return new SetEnabledStateOfTasksResponseMessage { Result = TaskServiceOperationResult_t.Success };
        }

        public RunTaskResponseMessage RunTask(RunTaskRequestMessage request)
        {
            TaskRunRequestResult_t result;
            ServiceTask task = GetTask(request.TaskID ?? string.Empty);
            if (!Valid(request))
                result = TaskRunRequestResult_t.NotAuthenticated;
            else if (task == null)
                result = TaskRunRequestResult_t.TaskNotFound;
            else if (!string.IsNullOrEmpty(task.Password) && task.Password != request.Password)
                result = TaskRunRequestResult_t.InvalidPassword;
            else if (!task.Enabled)
                result = TaskRunRequestResult_t.Disabled;
            else
            {
                lock (tasks)
                    task.Runs++;
                result = TaskRunRequestResult_t.Success;
            }
            return new RunTaskResponseMessage { Result = result };
        }

        /// <summary>Lists every task; the response's Token carries the request's root folder ID.</summary>
        public GetTaskAndFolderNamesResponseMessage GetTaskAndFolderNames(GetTaskAndFolderNamesRequestMessage request)
        {
            if (!Valid(request))
                return new GetTaskAndFolderNamesResponseMessage { Result = TaskServiceOperationResult_t.NotAuthenticated };
            lock (tasks)
                return new GetTaskAndFolderNamesResponseMessage
                {
                    Result = TaskServiceOperationResult_t.Success,
                    Token = request.RootFolderID,
                    Names = new ArrayList(tasks.Values.Select(t => new TaskServiceObjectInformationBriefConstruct { ID = t.ID, Name = t.Name, ParentID = t.ParentID }).ToList())
                };
        }

        public void Dispose()
        {
            Running.TryRemove(Port, out _);
            listener.Stop();
        }
    }
}

namespace AutoMate.Communications.Client.AMTS
{
    /// <summary>The callbacks through which the proxy answers asynchronous requests.</summary>
    public interface IAMTSClient
    {
        void BackupResponseAsync(BackupResponseMessage response);
        void SetEnabledStateOfTasksResponseAsync(SetEnabledStateOfTasksResponseMessage response);
        void RunTaskResponseAsync(RunTaskResponseMessage response);
        void GetTaskAndFolderNamesResponseAsync(GetTaskAndFolderNamesResponseMessage response);
        void HandleProxyException(string proxyConnectionID, Exception exception);
    }

    /// <summary>The client's proxy to the task service at Host and Port.</summary>
    public class AMTSProxy
    {
        private TaskServiceStandIn service;

        public IAMTSClient ClientImplementor { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public string ConnectionID { get; } = Guid.NewGuid().ToString();

        /// <summary>Connects to the service; a port with no service throws SocketException.</summary>
        public void Open()
        {
            if (Host != "127.0.0.1" && Host != "localhost")
                throw new InvalidOperationException("The task service runs on this machine only.");
            using (TcpClient client = new TcpClient())
                client.Connect(IPAddress.Loopback, Port);
            service = TaskServiceStandIn.At(Port);
            if (service == null)
                throw new InvalidOperationException("No task service answers on port " + Port + ".");
        }

        private TaskServiceStandIn Service => service ?? throw new InvalidOperationException("The connection is not open.");

        public AuthenticationResponseMessage Authenticate(AuthenticationRequestMessage request) => Service.Authenticate(request);

        public BackupResponseMessage Backup(BackupRequestMessage request) => Service.Backup(request);

        public SetEnabledStateOfTasksResponseMessage SetEnabledStateOfTasks(SetEnabledStateOfTasksRequestMessage request) => Service.SetEnabledStateOfTasks(request);

        public RunTaskResponseMessage RunTask(RunTaskRequestMessage request) => Service.RunTask(request);

        public void BackupAsync(BackupRequestMessage request) => Answer(() => ClientImplementor.BackupResponseAsync(Backup(request)));

        public void SetEnabledStateOfTasksAsync(SetEnabledStateOfTasksRequestMessage request) =>
            Answer(() => ClientImplementor.SetEnabledStateOfTasksResponseAsync(SetEnabledStateOfTasks(request)));

        public void RunTaskAsync(RunTaskRequestMessage request) => Answer(() => ClientImplementor.RunTaskResponseAsync(RunTask(request)));

        public void GetTaskAndFolderNamesAsync(GetTaskAndFolderNamesRequestMessage request) =>
            Answer(() => ClientImplementor.GetTaskAndFolderNamesResponseAsync(Service.GetTaskAndFolderNames(request)));

        /// <summary>Answers on a worker thread; an exception from the callback goes to HandleProxyException.</summary>
        private void Answer(Action callback)
        {
            _ = Service;
            Task.Run(() =>
            {
                try
                {
                    callback();
                }
                catch (Exception exception)
                {
                    ClientImplementor.HandleProxyException(ConnectionID, exception);
                }
            });
        }
    }
}
