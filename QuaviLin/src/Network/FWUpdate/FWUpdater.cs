/*
 * Runs firmware updates on networked devices and tracks each device in an UpdateTaskStatus, whose
 * status changes are raised through the updater's UpdateTaskStatusChanged event. In multicast mode
 * each device first gets a TCP send command with the file size, block size and SHA-256 hash. The
 * file is then cut into blocks and multicast over UDP one window at a time, and after each pass a
 * TCP confirm returns the lost block numbers, which are resent. In SFTP mode each device is sent
 * the file by its own SFTP upload, using credentials it returns over TCP. Both modes end in
 * ApplyFWToTermAsync, which runs unzip, update and their confirm polls while the status stays
 * Executing. Per-device steps run through ForEachAsync with Concurrency, and a device whose status
 * leaves Executing is skipped by the later steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using DravoDex.Extensions;
using DravoDex.Net.Application;
using QuaviLin.Commons;
using QuaviLin.Network.SFTP;
using QuaviLin.Network.TcpCommand;
using TcpCommandResponseDTO = QuaviLin.Network.TcpCommand.TcpCommandResponseDTO;
using static QuaviLin.Network.TcpCommand.TcpCommandClient;
using static QuaviLin.Network.TcpCommand.TcpCommandResponseDTO.MCastFWSendConfirmCommandResponse;

namespace QuaviLin.Network.FWUpdate
{
	/// <summary>
	/// An instance keeps _resendExcessCanceledTerms across calls, so one FWUpdater sends a
	/// resend-excess cancel to a given status object at most once.
	/// </summary>
	public class FWUpdater
	{
		/// <summary>
		/// Holds the progress of one device. The constructor writes the backing field directly, so
		/// the initial Waiting raises no event.
		/// </summary>
		public class UpdateTaskStatus
		{
			private FWUpdateStatus _status;

			public UpdateTaskStatus(Common.CommunicationTermBasicInfo termInfo, CpuType cpuType)
			{
				TermInfo = termInfo;
				Cpu = cpuType;
				_status = FWUpdateStatus.Waiting;
			}

			public Common.CommunicationTermBasicInfo TermInfo { get; }
			public CpuType Cpu { get; set; }
			public FWUpdateStatus Status
			{
				get => _status;
				set
				{
					// The event fires only when the value really changes, so writing Executing
					// over Executing notifies nobody.
					var changed = false;
					if (_status != value)
					{
						changed = true;
					}

					_status = value;
					if (changed && UpdateTaskStatusChanged != null)
					{
						UpdateTaskStatusChanged(this);
					}
				}
			}

			public Exception InnerException { get; set; }
			
			public event UpdateTaskStatusChangedAEventHandler UpdateTaskStatusChanged;

			public FWUpdateMode Mode { get; set; }

			/// <summary>
			/// InnerException is stored before Status, so handlers reacting to the Error change can
			/// already read it. If the status is already Error, no event is raised.
			/// </summary>
			public void SetError(Exception ex)
			{
				InnerException = ex;
				Status = FWUpdateStatus.Error;
			}
		}

		public class MCastUpdateTerm : Common.CommunicationTermBasicInfo
		{
			public MCastUpdateTerm(
				string termNo,
				IxgConsts.EDeviceKbn deviceType,
				IPAddress ipAddress,
				string id1,
				string password1,
				string id2,
				string password2)
				: base(termNo, deviceType, ipAddress, id1, password1, id2, password2)
			{
			}
		}

		public class SftpUpdateTerm : Common.CommunicationTermBasicInfo
		{
			public SftpUpdateTerm(
				string termNo,
				IPAddress ipAddress,
				string id1,
				string password1,
				string id2,
				string password2,
				IxgConsts.EDeviceKbn deviceType,
				string firmwareFilePath,
				CpuType cpuType)
				: base(termNo, deviceType, ipAddress, id1, password1, id2, password2)
			{
				FirmwareFilePath = firmwareFilePath;
				Cpu = cpuType;
			}

			public string FirmwareFilePath { get; }

			public CpuType Cpu { get; set; }
		}

		public enum FWUpdateMode { MCast, UCast }

		public enum FWUpdateStatus
		{
			Error,
			Waiting,
			Executing,
			UpdateSuccessful,
			ConnectionFailure,
			CommandFailure,
			IdPwMismatch,
			HashMismatch,
			MissingPacketExcess,
			IPVersionMismatch,
			PacketPartialMissing,
			ResendingTimesExcess,
			Canceled,
			FWUpdateFailure,
			PublicKeyRegistrationFailed,
			NoPrivateKeyFile,
			FWTypeNotMatched
		}

		public delegate void UpdateTaskStatusChangedAEventHandler(UpdateTaskStatus termInfo);

		public event UpdateTaskStatusChangedAEventHandler UpdateTaskStatusChanged;

		/// <summary>
		/// Passed as the concurrency argument to every ForEachAsync call in this class.
		/// </summary>
		public int Concurrency { get; set; } = 200;

		public int TCPCommandPort { get; set; } = 8715;

		public System.Net.IPAddress MulticastAddress { get; set; }

		public int UDPMulticastPort { get; set; } = 8730;

		/// <summary>
		/// Each block window is sent up to RetryCount + 1 times. Partial loss is also capped by
		/// MULTICAST_FW_SEND_RETRY_COUNT when confirm results are mapped.
		/// </summary>
		public int RetryCount { get; set; } = 3;

		/// <summary>
		/// Per-retry pause in milliseconds after each multicast block. Index is the retry number,
		/// clamped to the last entry, and an empty list means 50 ms.
		/// </summary>
		public List<int> MulticastDelay { get; set; } = new List<int>();

		public string SftpUploadDirectory { get; set; } = "/home/root/valbeto/tmp/supportsoft/";

		// Used when no public-key registration callback is given
		public string SftpPrivateKeyFilePath { get; set; }

		public bool SystemExtendMode { get; set; } = false;

		/// <summary>
		/// Used to compute the loss count sent with each confirm. For example, 30 percent of 11
		/// gives 3.
		/// </summary>
		public int MCastLostToleranceRatePercent { get; set; } = 30;

		private const int MULTICAST_FW_SEND_RETRY_COUNT = 3;
		/// <summary>
		/// Remembers which status objects were already sent a cancel for too many resends. It is
		/// locked because ForEachAsync may run the checks in parallel.
		/// </summary>
		private readonly HashSet<UpdateTaskStatus> _resendExcessCanceledTerms = new HashSet<UpdateTaskStatus>();
        private const int UDP_MULTICAST_TTL = 64;
		private readonly AddressFamily _addressFamily;
		private readonly System.Net.IPAddress _localIp;
		
		/// <summary>
		/// A null nic leaves _localIp null, and the socket setup then picks its own local address.
		/// A nic with no unicast address of the chosen family makes First throw
		/// InvalidOperationException.
		/// </summary>
		public FWUpdater(AddressFamily addressFamily, NetworkInterface nic)
		{
			switch (addressFamily)
			{
				case AddressFamily.InterNetwork:
				case AddressFamily.InterNetworkV6:
					_addressFamily = addressFamily;
					_localIp = nic?.GetIPProperties().UnicastAddresses.First(x => x.Address.AddressFamily == _addressFamily).Address;
					if (_addressFamily == AddressFamily.InterNetwork)
					{
						// Default group for each family. The property can still be changed after
						// construction, before an update starts.
						MulticastAddress = IPAddress.Parse("224.0.0.240");
					}
					else if (_addressFamily == AddressFamily.InterNetworkV6)
					{
						MulticastAddress = IPAddress.Parse("FF02::240");
					}
					break;

				default:
					throw new ArgumentException("Specify IPv4 or IPv6 for the address family.", nameof(addressFamily));
			}
		}

		/// <summary>
		/// The steps run in a fixed order: validate the arguments, create a Waiting status per
		/// device, multicast the file, then apply it on each device. A FWUpdateException from the
		/// transmission loop is not caught here and reaches the caller.
		/// </summary>
		public async Task<IReadOnlyCollection<UpdateTaskStatus>> UpdateFWWithMCastAsync(
			IReadOnlyCollection<MCastUpdateTerm> updateTerms,
			string firmwareFilePath,
			int blockSize,
			CpuType cpuType,
			CancellationToken cancelToken,
			int sendConfirmationInterval = 0)
		{
			var firmwareFileName = Path.GetFileName(firmwareFilePath);
			AppCommon.Logger.Info("Firmware update start.");
			MCastFWUpdateArgumentValidate(firmwareFilePath, blockSize);
			var updateTaskStatuses = new List<UpdateTaskStatus>();
			foreach (var term in updateTerms)
			{
				updateTaskStatuses.Add(new UpdateTaskStatus(term, cpuType));
				// The event field's current delegate is copied into each task's event. Handlers
				// added to the updater after this point are not seen by these tasks, and a null
				// field adds nothing.
				updateTaskStatuses.Last().UpdateTaskStatusChanged += UpdateTaskStatusChanged;
				updateTaskStatuses.Last().Mode = FWUpdateMode.MCast;
			}
			updateTaskStatuses = await SendFWUsingMCastAsync(updateTaskStatuses, firmwareFilePath, blockSize, cpuType, cancelToken, sendConfirmationInterval);
			// Devices that are not Executing, such as failed or canceled ones, pass through
			// ApplyFWToTermAsync without a status change.
			await updateTaskStatuses.ForEachAsync(
				async termInfo => await ApplyFWToTermAsync(termInfo, firmwareFileName, cpuType, cancelToken),
				Concurrency);

			return updateTaskStatuses;
		}

		private void MCastFWUpdateArgumentValidate(string firmwareFilePath, int blockSize)
		{
			FilePathArgumentValidate(firmwareFilePath);
			// Accepts block sizes from 1 to 65497 inclusive. Anything else throws before any
			// device is contacted.
			if (blockSize <= 0 || blockSize > 65497)
			{
				throw new ArgumentOutOfRangeException(nameof(blockSize), "Block size is invalid.");
			}
		}

		private FWUpdateStatus MCastFWSendConfirmResultToTaskStatus(
			TcpCommandResponseDTO.MCastFWSendConfirmCommandResponse result,
			int currentSendTimes)
		{
			// Only an execution Success looks at ConfirmResult. NoLoss keeps the device Executing
			// so it takes part in the next window. An unknown confirm value maps to Error.
			if (result.ExecutionResult == TcpCommandResponseDTO.CommonExecutionResult.Success)
			{
				if (result.ConfirmResult == MCastFWSendConfirmResult.NoLoss)
				{
					return FWUpdateStatus.Executing;
				}
				if (result.ConfirmResult == MCastFWSendConfirmResult.DataPartialLoss)
				{
					// currentSendTimes is the retry index, 0 to RetryCount. Partial loss keeps the
					// device Executing so its lost blocks are resent, until the index reaches the
					// smaller of RetryCount and MULTICAST_FW_SEND_RETRY_COUNT, at which point the
					// device is marked ResendingTimesExcess and is sent a cancel afterwards.
					if (currentSendTimes >= Math.Min(RetryCount, MULTICAST_FW_SEND_RETRY_COUNT))
					{
						return FWUpdateStatus.ResendingTimesExcess;
					}
					return FWUpdateStatus.Executing;
				}
				if (result.ConfirmResult == MCastFWSendConfirmResult.HashMismatch)
				{
					return FWUpdateStatus.HashMismatch;
				}
				if (result.ConfirmResult == MCastFWSendConfirmResult.LossAdmissibleCountExcess)
				{
					return FWUpdateStatus.MissingPacketExcess;
				}
				return FWUpdateStatus.Error;
			}
			if (result.ExecutionResult == TcpCommandResponseDTO.CommonExecutionResult.Failure)
			{
				return FWUpdateStatus.CommandFailure;
			}
			if (result.ExecutionResult == TcpCommandResponseDTO.CommonExecutionResult.IdPwMismatch)
			{
				return FWUpdateStatus.IdPwMismatch;
			}
			return FWUpdateStatus.Error;
		}

		/// <summary>
		/// Sends a multicast cancel to each device in ResendingTimesExcess. A failed cancel is only
		/// logged, and the status stays ResendingTimesExcess.
		/// </summary>
		private async Task SendMCastCancelIfResendingExcessAsync(
			IReadOnlyCollection<UpdateTaskStatus> updateTaskStatuses)
		{
			await updateTaskStatuses.ForEachAsync(
				async termInfo =>
				{
					if (termInfo.Status == FWUpdateStatus.ResendingTimesExcess)
					{
						lock (_resendExcessCanceledTerms)
						{
							// HashSet.Add returns false for a status object already handled, so
							// repeated calls after later windows do not cancel the same device
							// again.
							if (!_resendExcessCanceledTerms.Add(termInfo))
							{
								return;
							}
						}
						var client = new TcpCommandClient(
							termInfo.TermInfo.RemoteHost,
							TCPCommandPort,
							termInfo.TermInfo.Id,
							termInfo.TermInfo.Password);
						try
						{
							await client.SendMcastFwSendCancelCommandAsync();
						}
						catch (Exception exception)
						{
							AppCommon.Logger.Error("Cancel command failure.");
							AppCommon.Logger.Error(exception);
						}
					}
				},
				Concurrency);
		}

		/// <summary>
		/// Does nothing unless cancellation was requested. Only devices still Executing are
		/// contacted, so devices that already failed or finished keep their status.
		/// </summary>
		private async Task SendMCastCancelIfCancelRequestedAsync(
			IReadOnlyCollection<UpdateTaskStatus> updateTaskStatuses,
			CancellationToken cancelToken)
		{
			if (cancelToken.IsCancellationRequested == true)
			{
				await updateTaskStatuses.ForEachAsync(
					async termInfo =>
					{
						if (termInfo.Status == FWUpdateStatus.Executing)
						{
							var client = new TcpCommandClient(
								termInfo.TermInfo.RemoteHost,
								TCPCommandPort,
								termInfo.TermInfo.Id,
								termInfo.TermInfo.Password);
							try
							{
								await client.SendMcastFwSendCancelCommandAsync();
							}
							catch (Exception exception)
							{
								AppCommon.Logger.Error("Cancel command failure.");
								AppCommon.Logger.Error(exception);
							}
							// Set even when the cancel command throws, so an operator cancel
							// always ends the device as Canceled.
							termInfo.Status = FWUpdateStatus.Canceled;
						}
					},
					Concurrency);
			}
		}

		private async Task SendMCastFWSendCommandAsync(
			IReadOnlyCollection<UpdateTaskStatus> updateTaskStatuses,
			string firmwareFilePath,
			int blockSize,
			CpuType cpuType,
			CancellationToken cancelToken)
		{
			// Hash and size are computed once for all devices. The length is cast to int for the
			// command, and only the file name part is sent.
			var hash = ComputeSHA256(firmwareFilePath);
			var fileSize = new FileInfo(firmwareFilePath);
			await updateTaskStatuses.ForEachAsync(
				async termInfo =>
				{
					try
					{
						// Checked per device, so devices handled after a cancel request become
						// Canceled without being contacted.
						if (cancelToken.IsCancellationRequested)
						{
							termInfo.Status = FWUpdateStatus.Canceled;
							return;
						}
						TcpCommandClient client;
						client = new TcpCommandClient(
								termInfo.TermInfo.RemoteHost,
								TCPCommandPort,
								termInfo.TermInfo.Id,
								termInfo.TermInfo.Password);
						// Set before the command so listeners see Executing while it runs. The
						// response then maps it to Executing, CommandFailure, IdPwMismatch or
						// Error.
						termInfo.Status = FWUpdateStatus.Executing;
						TcpCommandResponseDTO.MCastFWSendCommandResponse response;
						try
						{
							response = await client.SendMCastFWSendCommandAsync(
								(int)fileSize.Length,
								blockSize,
								hash,
								_addressFamily,
								MulticastAddress,
								fileSize.Name,
								cpuType);
						}
						catch (System.Exception exception1)
						{
							AppCommon.Logger.Error(exception1);
							// If IdPassword2SetActive reports true, the first exception is
							// rethrown and the outer catch records it with SetError.
							if (termInfo.TermInfo.IdPassword2SetActive())
							{
								throw;
							}
							// Otherwise a fresh client is built from the term's Id and Password
							// and the command is tried once more. A second failure also ends in
							// SetError.
							client = new TcpCommandClient(
								termInfo.TermInfo.RemoteHost,
								TCPCommandPort,
								termInfo.TermInfo.Id,
								termInfo.TermInfo.Password);
							response = await client.SendMCastFWSendCommandAsync(
								(int)fileSize.Length,
								blockSize,
								hash,
								_addressFamily,
								MulticastAddress,
								fileSize.Name,
								cpuType);
						}

						termInfo.Status = CommonExecutionResultToTaskStatus(response.ExecutionResult);
					}
					catch (Exception ex)
					{
						termInfo.SetError(ex);
					}
				},
				Concurrency);
		}

		/// <summary>
		/// Number of confirm windows. Worked example: 25 blocks with interval 10 gives 25 / 10 = 2,
		/// and the remainder of 5 adds one, so 3 windows. Interval 0 means a single window covering
		/// all blocks. Zero blocks with a non-zero interval gives 0 windows.
		/// </summary>
		private int CalculateSendTimes(
			int sendConfirmationInterval,
			int blockCount)
		{
			int sendTimes;
			if (sendConfirmationInterval == 0)
			{
				sendTimes = 1;
			}
			else
			{
				sendTimes = blockCount / sendConfirmationInterval;
				if (blockCount % sendConfirmationInterval != 0)
				{
					sendTimes++;
				}
			}
			return sendTimes;
		}

		private async Task SendFWDataWithMCastAsync(
			UdpClient client,
			IPEndPoint multicastEndpoint,
			byte[][] fwBinalyBlocks,
			List<int> sendIndeces,
			int currentRetryCount,
			CancellationToken cancelToken)
		{
			AppCommon.Logger.MethodStartLog(nameof(SendFWDataWithMCastAsync));
			
			// sendIndeces holds 1-based block numbers, which is why the block array is read at
			// sendNo - 1.
			foreach (var sendNo in sendIndeces)
			{
				if (cancelToken.IsCancellationRequested)
				{
					// Returns without any status change. The caller's cancel checks after this
					// call turn Executing devices into Canceled.
					return;
				}

				var block = CreateMulticastFWSendDataMessage(sendNo, fwBinalyBlocks[sendNo - 1]);
				
				AppCommon.Logger.Debug(client.LogMessageHeader() + ": Send DefinitionName[" + TermCommunicationOutputLog.GetDefinitionName(block) + "]");
				await client.SendAsync(block, block.Length, multicastEndpoint);
                // Worked example: MulticastDelay [20, 40] at retry 3 uses index min(3, 1) = 1,
                // which is 40 ms.
                var delay = MulticastDelay.Count != 0 ? MulticastDelay[Math.Min(currentRetryCount, MulticastDelay.Count - 1)] : 50;
                // Every tenth block waits asynchronously. All other blocks block the current
                // thread with Thread.Sleep for the same delay.
                if (sendNo % 10 == 0)
                {
                    await Task.Delay(delay);
                }
                else
                {
                    Thread.Sleep(delay);
                }

                AppCommon.Logger.Debug("MCast Send F/WData["+sendNo.ToString()+"]");
            }
            AppCommon.Logger.MethodEndLog(nameof(SendFWDataWithMCastAsync));
        }

		/// <summary>
		/// Unlike the HashSet-guarded version, this overload contacts every ResendingTimesExcess
		/// device each time it is called. It leaves their status unchanged.
		/// </summary>
		private async Task SendMCastCancelIfCancelRequestedAsync(
			IReadOnlyCollection<UpdateTaskStatus> updateTaskStatuses)
		{
			await updateTaskStatuses.ForEachAsync(
				async termInfo =>
				{
					if (termInfo.Status == FWUpdateStatus.ResendingTimesExcess)
					{
						var client = new TcpCommandClient(
							termInfo.TermInfo.RemoteHost,
							TCPCommandPort,
							termInfo.TermInfo.Id,
							termInfo.TermInfo.Password);
						try
						{
							await client.SendMcastFwSendCancelCommandAsync();
						}
						catch (Exception exception)
						{
							AppCommon.Logger.Error("Cancel command failure.");
							AppCommon.Logger.Error(exception);
						}
						
					}
				},
				Concurrency);
		}

		/// <summary>
		/// Asks each Executing device which blocks of the window it missed and updates its status
		/// through MCastFWSendConfirmResultToTaskStatus. Returns the merged list of missing block
		/// numbers to resend. Exceptions per device become SetError, and that device drops out of
		/// later rounds.
		/// </summary>
		private async Task<List<int>> SendMCastFWSendConfirmCommandAsync(
			IReadOnlyCollection<UpdateTaskStatus> updateTaskStatuses,
			int sendStartNo,
			int sendEndNo,
			int currentRetryCount,
			CancellationToken cancelToken)
		{
			var sendSuccessfulTerms = new List<string>();
			var lostIndexList = new List<int>();
			var lossTolerantCount =
				(int)((sendEndNo - sendStartNo + 1) * (MCastLostToleranceRatePercent / 100.0));
			await updateTaskStatuses.ForEachAsync(
				async termInfo =>
				{
					try
					{
						// sendSuccessfulTerms is new on each call, so this check only skips a
						// TermNo that already confirmed NoLoss earlier in the same pass.
						if (!sendSuccessfulTerms.Contains(termInfo.TermInfo.TermNo)
							&& termInfo.Status == FWUpdateStatus.Executing)
						{
							var client2 = new TcpCommandClient(
								termInfo.TermInfo.RemoteHost,
								TCPCommandPort,
								termInfo.TermInfo.Id,
								termInfo.TermInfo.Password);
							var response = await client2.SendMCastFWSendConfirmCommandAsync(
								sendStartNo,
								sendEndNo,
								lossTolerantCount);
							termInfo.Status = MCastFWSendConfirmResultToTaskStatus(response, currentRetryCount);
							if (response.ExecutionResult == TcpCommandResponseDTO.CommonExecutionResult.Success)
							{
								if (response.ConfirmResult == MCastFWSendConfirmResult.NoLoss)
								{
									// Both shared lists are guarded by the lock on lostIndexList,
									// because devices run in parallel.
									lock (lostIndexList)
									{
										sendSuccessfulTerms.Add(termInfo.TermInfo.TermNo);
									}
									return;
								}
								if (response.ConfirmResult == MCastFWSendConfirmResult.DataPartialLoss)
								{
									lock (lostIndexList)
									{
										foreach (var sendNo in response.LossSendNumber)
										{
											lostIndexList.Add(sendNo);
										}
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						termInfo.SetError(ex);
					}
				},
				Concurrency);
			// Distinct merges block numbers reported by several devices, so each lost block is
			// multicast once per retry. Order follows first appearance.
			return lostIndexList.Distinct().ToList();
		}

		// When there is a router between the remote IPv6 and the local IPv6 in IPv6
		// environment, it is not possible to use multicast to send the F/W data to
		// the remote IPv6. Therefore, the local IPv6 address specified in the IPv4
		// multicast environment_IP address needs to be deleted, and an IPv4 address
		// (optional) that can communicate with the remote IPv6 address via the
		// router needs to be set. It was confirmed that sending and receiving F/W
		// data with the remote PC was possible by using the IPv4 specified here. In
		// order to generate a valid IPv6 socket, a socket is temporarily generated
		// by IPv6 and connected to the remote PC, and the IP address of the network
		// device specified at the time of connecting is used.
		private static NetworkInterface _Ipv6MultiCastNicGet(
			IPAddress multiCastIp,
			int multiCastPortNo)
		{
			// Connecting a UDP socket sends no datagram. It only makes the system choose a local
			// endpoint for that destination, and the result is used to find the NIC that owns that
			// address. It returns null if no NIC matches.
			using (var client = new UdpClient(multiCastPortNo, AddressFamily.InterNetworkV6))
			{
				client.Connect(new IPEndPoint(multiCastIp, multiCastPortNo));
				var linkLocalAddress = client.Client.LocalEndPoint as IPEndPoint;
				client.Close();
				return NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(
					x => x.GetIPProperties().UnicastAddresses.Any(
						y => y.Address.Equals(linkLocalAddress?.Address)));
			}
		}

		/// <summary>
		/// Owns the UDP socket for the whole transmission. It returns early when no device accepted
		/// the send command. Socket setup errors mark every device Error. Transmission errors drop
		/// the group and throw FWUpdateException.
		/// </summary>
		private async Task<List<UpdateTaskStatus>> SendFWUsingMCastAsync(
			IReadOnlyCollection<UpdateTaskStatus> updateTaskStatuses,
			string firmwareFilePath,
			int blockSize,
			CpuType cpuType,
			CancellationToken cancelToken,
			int sendConfirmationInterval = 0)
		{
			await SendMCastFWSendCommandAsync(updateTaskStatuses, firmwareFilePath, blockSize, cpuType, cancelToken);
			// No device is Executing, so nothing is sent and no socket is opened.
			if (updateTaskStatuses.Count(t => t.Status == FWUpdateStatus.Executing) == 0)
			{
				return updateTaskStatuses.ToList();
			}
			
			// The port is bound below, after address reuse is set, to the chosen local address or,
			// for IPv4 without one, to every address.
			using (var udpClient = new UdpClient(_addressFamily))
			{
				// Stops this socket's own multicast datagrams from being looped back to the local
				// host.
				udpClient.MulticastLoopback = false;
				var multicastEndpoint = new IPEndPoint(MulticastAddress, UDPMulticastPort);
				try
				{
					// Use "setsockopt(2) SO_REUSEADDR" to make both UdpClients bind to the same address 224.0.0.(0-255)
					udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    if (MulticastAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        // Binds to _localIp when the constructor found one, otherwise to
                        // IPAddress.Any. The bind uses the same port as the destination.
                        udpClient.Client.Bind(new IPEndPoint(_localIp ?? IPAddress.Any, UDPMulticastPort));
                        udpClient.JoinMulticastGroup(MulticastAddress);
                        udpClient.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, UDP_MULTICAST_TTL);
                    }
                    else
                    {
                        // It is necessary to identify the IPv6 address to the UdpClient to use it, so use the IPv6 address of the NIC here.
						var localIp = _localIp ?? _Ipv6MultiCastNicGet(MulticastAddress, UDPMulticastPort)
							.GetIPProperties().UnicastAddresses.First(
								x => x.Address.AddressFamily == AddressFamily.InterNetworkV6
								     && !x.Address.IsIPv6LinkLocal).Address;
						// It is also NIC scope ID as necessary.
						var scopeId =
                            // ReSharper disable once PossibleNullReferenceException
                            NetworkInterface.GetAllNetworkInterfaces().First(
                                x => x.GetIPProperties().UnicastAddresses.Any(
                                    y => y.Address.AddressFamily == AddressFamily.InterNetworkV6
                                    && y.Address.ToString() == localIp.ToString())).GetIPProperties().GetIPv6Properties().Index;
						// localIp comes from _localIp or from the first non-link-local IPv6
						// address of the NIC found by _Ipv6MultiCastNicGet. The scope ID is the
						// IPv6 interface index of the NIC holding that address, and it selects the
						// interface for AddMembership. A missing NIC throws inside this try.
						udpClient.Client.Bind(new IPEndPoint(localIp, UDPMulticastPort));
						udpClient.Client.SetSocketOption(
							SocketOptionLevel.IPv6,
							SocketOptionName.AddMembership,
							new IPv6MulticastOption(
								MulticastAddress,
								scopeId));
						//It is also necessary to generate IPv6TTL setting value because of three or more hop amounts.
						udpClient.Client.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.MulticastTimeToLive, UDP_MULTICAST_TTL);
					}
				}
				catch (Exception exception)
				{
					// Marks every device, not just the Executing ones, because none of them can
					// receive data without the socket.
					foreach (var termInfo in updateTaskStatuses)
					{
						termInfo.SetError(exception);
					}
					return updateTaskStatuses.ToList();
				}

                // Blocks are read only after the socket is ready, so a setup failure never reads
                // the whole file.
                var fwBinalyBlocks = await DivideBinaryFileAsync(firmwareFilePath, blockSize);
                
				var sendTimes = CalculateSendTimes(sendConfirmationInterval, fwBinalyBlocks.Length);

				var sendCount = 0;
				while (sendCount < sendTimes)
				{
					int sendStartNo;
					int sendEndNo;
					// Worked example: 25 blocks with interval 10 gives the windows [1, 11), [11,
					// 21) and [21, 26). The last end is clamped to Length + 1. With one window the
					// range is [1, Length + 1).
					if (sendTimes == 1)
					{
						sendStartNo = 1;
						sendEndNo = fwBinalyBlocks.Length + 1;
					}
					else
					{
						sendStartNo = sendCount * sendConfirmationInterval + 1;
						sendEndNo = sendStartNo + sendConfirmationInterval;
						if (sendEndNo > fwBinalyBlocks.Length + 1)
						{
							sendEndNo = fwBinalyBlocks.Length + 1;
						}
					}
					// Range(start, count) turns the half-open window into 1-based block numbers.
					// For example, [21, 26) becomes 21 through 25.
					var sendIndeces = Enumerable.Range(sendStartNo, sendEndNo - sendStartNo).ToList();
					// retryCount runs from 0 to RetryCount. The first pass sends the whole window,
					// and later passes send only the numbers the confirm step returned.
					foreach (var retryCount in Enumerable.Range(0, RetryCount + 1))
					{
						try
						{
							// Stops resending the window once every device has failed, been
							// canceled or dropped out.
							if (updateTaskStatuses.Where(x => x.Status == FWUpdateStatus.Executing).ToList().Count == 0)
							{
								break;
							}
							await SendFWDataWithMCastAsync(udpClient, multicastEndpoint, fwBinalyBlocks, sendIndeces, retryCount, cancelToken);
						}
						catch (Exception exception)
						{
							// The group is left before throwing. The using block then disposes the
							// client, and the exception bypasses the per-device status handling.
							udpClient.DropMulticastGroup(multicastEndpoint.Address);
							throw new FWUpdateException(TcpCommandExceptionCode.MCastTransmissionError, exception);
						}

						// Cancel by operator.
						await SendMCastCancelIfCancelRequestedAsync(updateTaskStatuses, cancelToken);

						// The lost block numbers from this confirm become the send list for the
						// next retry of the same window.
						sendIndeces =
							await SendMCastFWSendConfirmCommandAsync(
								updateTaskStatuses,
								sendStartNo,
								sendEndNo,
								retryCount,
								cancelToken);
						// Cancel due to confirmation count excess.
						await SendMCastCancelIfResendingExcessAsync(updateTaskStatuses);

						// Cancel by operator.
                        await SendMCastCancelIfCancelRequestedAsync(updateTaskStatuses, cancelToken);

						// No device reported a loss, or the operator canceled, so the window is
						// finished.
						if (sendIndeces.Count == 0 || cancelToken.IsCancellationRequested)
						{
							break;
						}
					}
					if (cancelToken.IsCancellationRequested)
					{
						break;
					}
					sendCount++;
				}
				// Reached after all windows or after a cancel. Devices still Executing here go on
				// to ApplyFWToTermAsync.
				udpClient.DropMulticastGroup(multicastEndpoint.Address);
				return updateTaskStatuses.ToList();
			}
		}

		private byte[] CreateMulticastFWSendDataMessage(
			int index,
			byte[] data)
		{
			// The message is a 2-byte header, a 4-byte big-endian total length, a 4-byte
			// big-endian block number, then the data. Worked example: 1000 data bytes give a
			// length field of 1010, which equals the full array size.
			var stream = new MemoryStream();
			stream.Write(new byte[] { 0, 0x35 }, 0, 2);
			stream.Write(
				ByteUtil.GetBytes(
					(data.Length + 2 + 4 + 4),
					ByteUtil.Endian.Big),
				0,
				4);
			stream.Write(
				ByteUtil.GetBytes(
					index,
					ByteUtil.Endian.Big),
				0,
				4);
			stream.Write(
				data,
				0,
				data.Length);
			stream.Close();
			return stream.ToArray();
		}

		/// <summary>
		/// Each device is handled independently: a cancel check, a TCP request for SFTP
		/// credentials, an upload of that device's own file, then ApplyFWToTermAsync. The
		/// collection is returned after a fixed 5-second wait.
		/// </summary>
		public async Task<IReadOnlyCollection<UpdateTaskStatus>> UpdateFWWithSFTPAsync(
			IReadOnlyCollection<SftpUpdateTerm> updateTerms,
			CpuType cpuType,
			CancellationToken cancelToken,
			SFTPUtil.RegisterPublicKeyCallback registerPublicKeyCallback = null,
			SFTPUtil.DeleteRsaKeyPairCallback deleteRsaKeyPairCallback = null)
		{
			var updateTaskStatuses = new List<UpdateTaskStatus>();
			foreach (var term in updateTerms)
			{
				updateTaskStatuses.Add(new UpdateTaskStatus(term, cpuType));
				updateTaskStatuses.Last().UpdateTaskStatusChanged += UpdateTaskStatusChanged;
				updateTaskStatuses.Last().Mode = FWUpdateMode.UCast;
			}

            await updateTaskStatuses.ForEachAsync(
                async termInfo =>
                {
                    try
					{
						if (cancelToken.IsCancellationRequested)
						{
							termInfo.Status = FWUpdateStatus.Canceled;
							return;
						}
						termInfo.Status = FWUpdateStatus.Executing;
						var client = new TcpCommandClient(
							termInfo.TermInfo.RemoteHost,
							TCPCommandPort,
							termInfo.TermInfo.Id,
							termInfo.TermInfo.Password);
						TcpCommandResponseDTO.IFtpGetCommandResponse response;
						try
						{
							response = await client.SendFtpGetVer1CommandAsync();
						}
						catch (System.Exception exception)
						{
							AppCommon.Logger.Error(exception);
							if (termInfo.TermInfo.IdPassword2SetActive())
							{
								throw;
							}
							client = new TcpCommandClient(
								termInfo.TermInfo.RemoteHost,
								TCPCommandPort,
								termInfo.TermInfo.Id,
								termInfo.TermInfo.Password);
							response = await client.SendFtpGetVer1CommandAsync();
						}
						termInfo.Status = CommonExecutionResultToTaskStatus(response.ExecutionResult);
						if (termInfo.Status == FWUpdateStatus.Executing)
						{
							// Looks up the firmware path by TermNo. When TermNo values repeat, the
							// first matching entry's file is used.
							var firmwareFilePath = updateTerms.Where(x => x.TermNo == termInfo.TermInfo.TermNo).ToList()[0].FirmwareFilePath;
                            var firmwareFileName = Path.GetFileName(firmwareFilePath);
							SFTPUtil.SFTPUploadResult ret;
							// An empty FtpPassword selects key-based upload. The key comes from
							// registerPublicKeyCallback when given, otherwise from a callback
							// built from SftpPrivateKeyFilePath and the returned user.
							if (response.FtpPassword == "")
							{
						        // Private key authentication
						        ret = await SFTPUtil.UploadAsyncWithPrivateKey(
							        termInfo.TermInfo.RemoteHost,
								    firmwareFilePath,
									SftpUploadDirectory,
							        firmwareFileName,
									termInfo.TermInfo.TermNo,
									registerPublicKeyCallback ?? SFTPUtil.PrivateKeyFileCallback(SftpPrivateKeyFilePath, response.FtpUser),
								    deleteRsaKeyPairCallback);
                            }
                            else
                            {
						        // It is password authentication
						        ret = await SFTPUtil.UploadAsyncWithIdAndPasswd(
							        termInfo.TermInfo.RemoteHost,
							        response.FtpUser,
							        response.FtpPassword,
									firmwareFilePath,
									SftpUploadDirectory,
									firmwareFileName);
                            }
                            // Only a successful upload goes on to unzip and update. Every other
                            // outcome leaves the device in a final non-Executing status.
                            if (ret.Status == SFTPUtil.UploadStatus.Success)
                            {
                                await ApplyFWToTermAsync(termInfo, firmwareFileName, cpuType, cancelToken);
                            }
                            else if (ret.Status == SFTPUtil.UploadStatus.Error)
                            {
                                termInfo.SetError(ret.exception);
                                // After an upload error, an unzip cancel is sent on the same
                                // client. If that command throws, the outer catch overwrites the
                                // status with the new error.
                                await client.SendFWUnzipCommandAsync(firmwareFileName, cpuType, FWExecutingMode.Cancel);
                            }
                            else if (ret.Status == SFTPUtil.UploadStatus.PublicKeyRegistrationFailed)
                            {
                                termInfo.Status = FWUpdateStatus.PublicKeyRegistrationFailed;
                            }
                            else if (ret.Status == SFTPUtil.UploadStatus.NoPrivateKeyFile)
                            {
                                termInfo.Status = FWUpdateStatus.NoPrivateKeyFile;
                            }
                            else
                            {
                                termInfo.Status = FWUpdateStatus.Canceled;
                            }
                        }
                    }
					catch (Exception ex)
					{
						termInfo.SetError(ex);
					}
				},
				Concurrency);
            // A fixed 5-second pause after all devices finish, applied even when every device
            // failed.
            await Task.Delay(5000);
            return updateTaskStatuses;
		}

		// It cannot make it to exception occurrences.
		private async Task ApplyFWToTermAsync(
			UpdateTaskStatus termInfo,
			string fileName,
			CpuType cpuType,
			CancellationToken cancelToken)
		{
			try
			{
				// Cancellation is honored here only for Executing devices. The device then stops
				// before any command is sent.
				if (cancelToken.IsCancellationRequested && termInfo.Status == FWUpdateStatus.Executing)
				{
					termInfo.Status = FWUpdateStatus.Canceled;
					return;
				}
				TcpCommandClient client;
				// Each of the four stages runs only while the status is still Executing, so a
				// failure at one stage skips all later ones.
				if (termInfo.Status == FWUpdateStatus.Executing)
				{
					client = new TcpCommandClient(
						termInfo.TermInfo.RemoteHost,
						TCPCommandPort,
						termInfo.TermInfo.Id,
						termInfo.TermInfo.Password);
					var response = await client.SendFWUnzipCommandAsync(
						fileName,
						cpuType,
						FWExecutingMode.Execute);
					termInfo.Status = CommonExecutionResultToTaskStatus(response.ExecutionResult);
					// A non-success unzip result is followed by an unzip cancel, while the mapped
					// failure status stays in place.
					if (termInfo.Status != FWUpdateStatus.Executing)
					{
						// Cancel processing to cancel
						await client.SendFWUnzipCommandAsync(
							fileName,
							cpuType,
							FWExecutingMode.Cancel);
					}
				}

                // The existing note covers the polling. A failed confirm also sends a confirm
                // cancel before the one-second wait.
                if (termInfo.Status == FWUpdateStatus.Executing)
                {
                    client = new TcpCommandClient(
                        termInfo.TermInfo.RemoteHost,
                        TCPCommandPort,
                        termInfo.TermInfo.Id,
                        termInfo.TermInfo.Password);
                    TcpCommandResponseDTO.FWUnzipConfirmCommandResponse response;
                    // The device is polled once a second while it answers InExpansion; the loop
                    // ends on any other reply, even if the status has stopped being Executing.
                    do
                    {
                        response = await client.SendFWUnzipConfirmCommandAsync(
                            cpuType,
                            FWExecutingMode.Execute);
                        termInfo.Status = CommonExecutionResultToTaskStatus(response.ExecutionResult);
                        if (termInfo.Status != FWUpdateStatus.Executing)
                        {
                            // Cancel processing to cancel
                            await client.SendFWUnzipConfirmCommandAsync(
                                cpuType,
                                FWExecutingMode.Cancel);
                        }
                        await Task.Delay(1000);
                    }
                    while (response.UpdateStatus == TcpCommandResponseDTO.FWUnzipConfirmCommandResponse.ExpansionStatus.InExpansion);
                }

				// Starts the update itself. Success maps back to Executing, which lets the
				// progress polling run.
				if (termInfo.Status == FWUpdateStatus.Executing)
				{
					client = new TcpCommandClient(
						termInfo.TermInfo.RemoteHost,
						TCPCommandPort,
						termInfo.TermInfo.Id,
						termInfo.TermInfo.Password);
					var response = await client.SendFWUpdateCommandAsync(cpuType);
					termInfo.Status = CommonExecutionResultToTaskStatus(response.ExecutionResult);
                    
                }
				// Polls progress every 10 seconds until a reply leaves Executing, the status
				// changes, or cancellation makes the device Canceled. Cancellation is checked
				// before each wait.
				if (termInfo.Status == FWUpdateStatus.Executing)
				{
					TcpCommandResponseDTO.FWUpdateConfirmCommandResponse response;
					do
					{
						if (cancelToken.IsCancellationRequested)
						{
							termInfo.Status = FWUpdateStatus.Canceled;
							break;
						}
						await Task.Delay(10 * 1000);
						var client2 = new TcpCommandClient(
							termInfo.TermInfo.RemoteHost,
							TCPCommandPort,
							termInfo.TermInfo.Id,
							termInfo.TermInfo.Password);
						response = await client2.SendFWUpdateConfirmCommandAsync(cpuType, FWExecutingMode.Execute);
						termInfo.Status = CommonExecutionResultToTaskStatus(response.ExecutionResult);
						// A Failure progress overrides the status mapped from the execution
						// result, even when the command itself succeeded.
						if (response.Progress == TcpCommandResponseDTO.FWUpdateConfirmCommandResponse.FWUpdateProgress.Failure)
						{
							termInfo.Status = FWUpdateStatus.FWUpdateFailure;
						}
					} while (termInfo.Status == FWUpdateStatus.Executing
					&& response.Progress == TcpCommandResponseDTO.FWUpdateConfirmCommandResponse.FWUpdateProgress.Executing);
				}

				if (termInfo.Status == FWUpdateStatus.Executing)
				{
					// The only place UpdateSuccessful is set. A device gets it only by passing
					// every stage while staying Executing.
					termInfo.Status = FWUpdateStatus.UpdateSuccessful;
				}
			}
			catch (Exception ex)
			{
				termInfo.SetError(ex);
			}
		}

		/// <summary>
		/// Success maps to Executing, not to a final result, so callers keep moving through their
		/// stages. Unknown values become Error.
		/// </summary>
		private FWUpdateStatus CommonExecutionResultToTaskStatus(
			TcpCommandResponseDTO.CommonExecutionResult result)
		{
			switch (result)
			{
				case TcpCommandResponseDTO.CommonExecutionResult.Success:
					return FWUpdateStatus.Executing;

				case TcpCommandResponseDTO.CommonExecutionResult.Failure:
					return FWUpdateStatus.CommandFailure;

				case TcpCommandResponseDTO.CommonExecutionResult.IdPwMismatch:
					return FWUpdateStatus.IdPwMismatch;

				default:
					return FWUpdateStatus.Error;
			}
		}

		private async Task<byte[][]> DivideBinaryFileAsync(string sourceFile, long blockSize)
		{
			byte[][] buff;

			using (var fs = new FileStream(sourceFile, FileMode.Open, FileAccess.Read))
			{
				// Worked example: a 2500-byte file with block size 1000 gives 2 full blocks, and
				// the remainder of 500 adds a third block of 500 bytes. An empty file yields zero
				// blocks.
				var blockCount = (int)fs.Length / blockSize;
				if ((int)fs.Length % blockSize != 0)
				{
					blockCount++;
				}
				buff = new byte[blockCount][];
				var remain = fs.Length;
				for (var i = 0; i < blockCount; i++)
				{
					buff[i] = new byte[Math.Min(blockSize, remain)];
					var readByte = await fs.ReadAsync(buff[i], 0, buff[i].Length);
					// remain drops by the bytes actually read, which sets the size of the next
					// block.
					remain -= readByte;
				}
			}

			return buff;
		}

		/// <summary>
		/// Returns the 32-byte SHA-256 of the whole file. This value is the hash sent to every
		/// device in the multicast send command.
		/// </summary>
		private byte[] ComputeSHA256(
			string sourceFile)
		{
			byte[] buf;
			using (var fs = new FileStream(sourceFile, FileMode.Open, FileAccess.Read))
			{
				var sh = new SHA256CryptoServiceProvider();
				buf = sh.ComputeHash(fs);
			}
			return buf;
		}

		private void FilePathArgumentValidate(string filePath)
		{
			// This is the only path check. Unreadable files surface later, as exceptions from the
			// hash or block reading.
			if (!File.Exists(filePath))
			{
				throw new ArgumentException("File does not exist.", nameof(filePath));
			}
		}

	}
}
