using DravoDex.Net.Application;
using QuaviLin.Commons;
using QuaviLin.Network.Common;
using QuaviLin.Network.TcpCommand;
using TcpCommandResponseDTO = QuaviLin.Network.TcpCommand.TcpCommandResponseDTO;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;


namespace QuaviLin.Network.Initialize
{
    /// <summary>
    /// Initializes terminals concurrently.
    /// </summary>
    public class Initializer
    {
        /// <summary>
        /// Task status change event handler type.
        /// </summary>
        /// <param name="termInfo">Task status of the terminal.</param>
        public delegate void TermInitializeTaskStatusChangedAEventHandler(TermInitializeTaskStatus termInfo);

        /// <summary>
        /// Task status change event.
        /// </summary>
        public event TermInitializeTaskStatusChangedAEventHandler TermInitializeTaskStatusChanged;

        /// <summary>
        /// Only IPv4 and IPv6 are accepted; the address family is otherwise not stored or used.
        /// </summary>
        public Initializer(AddressFamily addressFamily)
        {
            switch (addressFamily)
            {
                case AddressFamily.InterNetwork:
                case AddressFamily.InterNetworkV6:
                    break;
                default:
                    throw new System.ArgumentException("Specify IPv4 or IPv6 for the address family.", nameof(addressFamily));
            }
        }

        /// <summary>
        /// Starts initializing terminals concurrently and returns their tasks.
        /// </summary>
        /// <param name="terms">List of terminals to initialize.</param>
        /// <param name="mode">Initialization mode.</param>
        /// <param name="timeoutMilliseconds">Timeout duration in milliseconds. Specify 0 or a negative value to disable the timeout.</param>
        /// <returns>List of tasks representing the initialization tasks.</returns>
        public async Task<System.Collections.Generic.List<TermInitializeTaskStatus>> StartInitializeAsync(System.Collections.Generic.List<InitializationTerm> terms, TcpCommandClient.TerminalInitializeMode mode, int timeoutMilliseconds)
        {
            // The returned list keeps the order of the input terminals.
            System.Collections.Generic.List<TermInitializeTaskStatus> tasks = new System.Collections.Generic.List<TermInitializeTaskStatus>();

            foreach(var term in terms)
            {
                tasks.Add(new TermInitializeTaskStatus(term));

                tasks.Last().TermInitializeTaskStatusChanged += TermInitializeTaskStatusChanged;
                // Each status starts as NotRunning, so setting Waiting here raises a change event
                // for every terminal before any command is sent.
                tasks.Last().Status = InitializeTaskStatus.Waiting;
            }

            // At most 200 terminals are reset at the same time; exceptions per terminal are caught
            // inside and recorded on that terminal's status.
            await tasks.ForEachAsync(async termInfo =>
            {
                try
                {
                    TcpCommandClient client = new TcpCommandClient(termInfo.TermInfo.RemoteHost, 8715, termInfo.TermInfo.Id, termInfo.TermInfo.Password);

                    TcpCommandResponseDTO.TerminalInitializeCommandResponse response;

                    try
                    {
                        // timeoutMilliseconds of 0 or less disables the timeout.
                        response = await client.SendTerminalInitializeCommandAsync(mode, timeoutMilliseconds);
                    }
                    catch(System.Exception ex)
                    {
                        AppCommon.Logger.Error(ex);

                        // With the second ID and password active the first failure is final;
                        // otherwise one retry on a new client is made, and its failure goes to the
                        // outer catch.
                        if (termInfo.TermInfo.IdPassword2SetActive())
                        {
                            throw;
                        }

                        //再接続
                        client = new TcpCommandClient(termInfo.TermInfo.RemoteHost, 8715, termInfo.TermInfo.Id, termInfo.TermInfo.Password);
                        response = await client.SendTerminalInitializeCommandAsync(mode, timeoutMilliseconds);
                    }

                    // Any non-success result is mapped to a status and ends this terminal; an
                    // unmapped result throws, which the outer catch turns into Error.
                    if (response.ExecutionResult != TcpCommandResponseDTO.CommonExecutionResult.Success)
                    {
                        termInfo.Status = ExecutionResulttToInitializeTaskStatus(response.ExecutionResult);
                        return;
                    }

                    termInfo.Status = InitializeTaskStatus.Successful;
                }
                catch (System.Exception ex)
                {
                    AppCommon.Logger.Error(ex);
                    termInfo.SetError(ex);
                }
            }, 200);

            return tasks;
        }

        /// <summary>
        /// Converts <see cref="TcpCommandResponseDTO.CommonExecutionResult"/> to <see cref="InitializeTaskStatus"/>.
        /// </summary>
        /// <param name="result">TcpCommandResponseDTO.CommonExecutionResult</param>
        /// <returns>InitializeTaskStatus.</returns>
        private InitializeTaskStatus ExecutionResulttToInitializeTaskStatus(TcpCommandResponseDTO.CommonExecutionResult result)
        {
            switch (result)
            {
                case TcpCommandResponseDTO.CommonExecutionResult.IdPwMismatch:
                    return InitializeTaskStatus.IdPwMismatch;
                case TcpCommandResponseDTO.CommonExecutionResult.Failure:
                    return InitializeTaskStatus.CommandFailure;
                case TcpCommandResponseDTO.CommonExecutionResult.Success:
                    return InitializeTaskStatus.Successful;
                default:
                    // Only results outside Success, Failure and IdPwMismatch reach here; the
                    // exception is caught by the caller's per-terminal handler.
                    AppCommon.Logger.Error("unexpected error");
                    throw new System.Exception("unexpected error");
            }
        }

        /// <summary>
        /// Represents a communication term for termination initialize.
        /// </summary>
        public class InitializationTerm : CommunicationTermBasicInfo
        {
            /// <summary>
            /// Initializes a new instance of the InitializationTerm class.
            /// </summary>
            /// <param name="termType">Terminal type.</param>
            /// <param name="ipAddress">IP address of the terminal.</param>
            /// <param name="id1">ID 1.</param>
            /// <param name="password1">Password 1.</param>
            /// <param name="id2">ID 2.</param>
            /// <param name="password2">Password 2.</param>
            public InitializationTerm(string termNo, IxgConsts.EDeviceKbn deviceType, System.Net.IPAddress ipAddress, string id1, string password1, string id2, string password2)
                : base(termNo, deviceType, ipAddress, id1, password1, id2, password2)
            {
            }
        }

        /// <summary>
        /// Represents the status of the initialization task.
        /// </summary>
        public enum InitializeTaskStatus
        {
            /// <summary>
            /// An error has occurred.
            /// </summary>
            Error = 0,

            /// <summary>
            /// Waiting for confirmation.
            /// </summary>
            Waiting = 1,

            /// <summary>
            /// Transfer normal end.
            /// </summary>
            Successful = 2,

            /// <summary>
            /// Connection failed.
            /// </summary>
            ConnectionFailure = 3,

            /// <summary>
            /// Command execution failure.
            /// </summary>
            CommandFailure = 4,

            /// <summary>
            /// ID and password mismatch.
            /// </summary>
            IdPwMismatch = 5,

            /// <summary>
            /// Notrunning.
            /// </summary>
            NotRunning = 6,
        }

        /// <summary>
        /// Represents the status of the destination termination.
        /// </summary>
        public class TermInitializeTaskStatus
        {
            /// <summary>
            /// Task status change event.
            /// </summary>
            public event TermInitializeTaskStatusChangedAEventHandler TermInitializeTaskStatusChanged;

            /// <summary>
            /// Gets the termination information.
            /// </summary>
            public InitializationTerm TermInfo { get; }

            /// <summary>
            /// Gets or sets the status of the task.
            /// </summary>
            public InitializeTaskStatus Status
            {
                get { return _status; }
                set
                {
                    bool flag = false;
                    // The event fires only when the value actually changes.
                    if (_status != value)
                    {
                        flag = true;
                    }
                    _status = value;

                    if (flag)
                    {
                        if (TermInitializeTaskStatusChanged != null) TermInitializeTaskStatusChanged.Invoke(this);
                    }
                }
            }
            private InitializeTaskStatus _status;

            /// <summary>
            /// Gets or sets the inner exception information that occurred during processing.
            /// </summary>
            public System.Exception InnerException { get; set; }

            /// <summary>
            /// Initializes a new instance of the TermInitializeTaskStatus class.
            /// </summary>
            /// <param name="termInfo">Terminal information.</param>
            public TermInitializeTaskStatus(InitializationTerm termInfo)
            {
                TermInfo = termInfo;
                // NotRunning is set on the field directly, so the later change to Waiting is
                // always reported as a change.
                _status = InitializeTaskStatus.NotRunning;
            }

            /// <summary>
            /// Sets the error information.
            /// </summary>
            /// <param name="ex">The exception information to set.</param>
            /// <remarks>Also set <see cref="Status"/> to <see cref="InitializeTaskStatus.Error"/>.</remarks>
            public void SetError(System.Exception ex)
            {
                InnerException = ex;
                // InnerException is set before Status so event handlers see the exception.
                Status = InitializeTaskStatus.Error;
            }
        }
    }
}
