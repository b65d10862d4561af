/*
 * Drives a serial-attached radio module over two protocols: a text command mode entered with
 * '+++', whose replies end in CR LF '>', and a binary packet mode with optional escape decoding.
 * Incoming bytes go to one of two splitters, chosen by InteractiveMode. Their callbacks complete a
 * response waiter, which the sending methods reset, write to and then poll in 10 ms ticks until
 * timeout or cancellation. Each public read or write checks state through ThrowAny, sets
 * _isRunning and resets _closeSemaphor, and clears both in finally, so Close can cancel the
 * waiters and wait for the running operation to end. ReadFirmware, ReadModuleConfig and
 * WriteModuleConfig build on these calls, and EnableMode switches protocol while searching baud
 * rates.
 */
using Sellezo.SerialStarSdk.Config;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;


namespace Sellezo.SerialStarSdk.Uart
{

    public class UartTelvaNix : UartBase
    {
        /// <summary>
        /// Terminator of command-mode replies; CmRead strips this many characters from the end of a
        /// reply before parsing it as a number.
        /// </summary>
        internal const string RX_NEWLINE = "\r\n>";
        /// <summary>
        /// Write(string) rejects any text that does not end with this.
        /// </summary>
        private const string TX_NEWLINE = "\r";
        /// <summary>
        /// For confirmed writes in command mode, CmWrite requires the reply to end with this.
        /// </summary>
        private const string OK_CONFIRM = "\r\nOK.\r\n>";
        /// <summary>
        /// The reply to '+++' that EnterCm counts as success and that makes ExitCm send a second
        /// '+++'.
        /// </summary>
        private const string P3_CONFIRM = "\r\nCommand mode.\r\n>";

        /// <summary>
        /// Polling step. A 50 ms budget is five waits of 10 ms, and cancellation is checked before
        /// each one.
        /// </summary>
        private const int TICK_MS = 10;
        private const int P3_RSP_TIMEOUT_MS = 50;

        /// <summary>
        /// Assembles command-mode text replies and passes each one to OnResponse(string).
        /// </summary>
        private readonly RxSplitterCm _cmSplitter;
        private readonly ModuleResponseWaiter<string> _cmWaitHandle;
        /// <summary>
        /// Decodes packet-mode frames and passes each one to OnResponse(IPacket). It can throw
        /// UartFrameCorruptedException from DataReceived.
        /// </summary>
        private readonly RxSplitterPm _pmSplitter;
        /// <summary>
        /// Holds the pending packet request, any matching local acknowledge and the matched
        /// response, so that OnResponse and SendRequestAndWaitResponse can exchange them.
        /// </summary>
        private readonly ModuleResponseWaiter<IPacket> _pmWaitHandle;
        /// <summary>
        /// Backing field of InteractiveMode. It selects the splitter in OnDataReceived and the
        /// waiter whose cancellation IsCancellationRequested reports.
        /// </summary>
        private UartMode _interactiveMode;

        /// <summary>
        /// Reset when an operation starts and set in its finally block. Close blocks on it after
        /// cancelling, so the base port is not closed while an operation is still polling.
        /// </summary>
        private readonly ManualResetEvent _closeSemaphor; 

        public event EventHandler InteractiveModeChanged;
        public event EventHandler<FrameReceivedEventArgs> FrameReceived;
        public event EventHandler<FrameCorruptedEventArgs> FrameCorrupted;

        private bool _isDisposed = false;



        /// <summary>
        /// Uses the inherited UART_BAUD_RATES as the candidate rates.
        /// </summary>
        public int EnableMode(UartMode mode)
        {
            return EnableMode(mode, UartTelvaNix.UART_BAUD_RATES);
        }

        /// <summary>
        /// Returns the baud rate at which the module answered. The current rate is probed first
        /// with one AP read; only if that times out, or finds another packet mode in AP, is the
        /// sequence run over the rates.
        /// </summary>
        public int EnableMode(UartMode mode, int[] baudRates)
        {
            ThrowAny();
            // Only the two packet modes and command mode are valid targets. Any other value throws
            // NotSupportedException, and the message names the requested mode, not the current
            // one.
            if ((mode != UartMode.Packet) && (mode != UartMode.Packet_PacketESC) && (mode != UartMode.AtCommand))
            {
                ThrowWrongModeCall(mode);
            }

            // Saved so that a failed baud-rate sequence can put the mode back.
            var interactiveMode = InteractiveMode;
            try
            {
                // Quick try initial baud rate, return early if it succeeds
                bool modeChanges = (InteractiveMode != mode);
                // The target mode is set before the probe so the reply reaches the right splitter
                // and, for packet modes, the escape decoder matches.
                InteractiveMode = mode;
                var apCmd = new AtConfigParameter("AP");

                // A TimeoutException from this probe falls through to the full sequence; other
                // exceptions propagate to the caller.
                ReadParameter(apCmd);
                // In command mode any parsed reply confirms the link. In a packet mode, AP must
                // equal the target's numeric value; for example, asking for Packet_PacketESC while
                // AP reports Packet goes on to the sequence.
                if (mode == UartMode.AtCommand || apCmd.ParamValue == (int)mode)
                {
                    if (modeChanges)
                    {
                        InteractiveModeChanged?.Invoke(this, EventArgs.Empty);
                    }
                    return BaudRate;
                }
            }
            catch (TimeoutException) { }


            // Prepend the initial baud rate to the list, but ensure it only occurs once
            var rates = SortBaudRates(baudRates, BaudRate);
            try
            {
                DoSequence(mode, rates);
            }
            catch (UartEnableModeException)
            {
                // As in EnterCm, a failure restores the mode held before the call.
                InteractiveMode = interactiveMode;
                throw;
            }

            // After success this is the rate that TryToEnableMode completed at. If cancelled,
            // DoSequence returns quietly and this is the last rate tried.
            return BaudRate;
        }

        /// <summary>
        /// Tries the rates in order and stops at the first rate whose attempt completes without a
        /// TimeoutException. Cancellation ends the loop with no exception.
        /// </summary>
        private void DoSequence(UartMode mode, IEnumerable<int> rates)
        {
            // Try all attempts with specified baud rate
            foreach (var baudRate in rates)
            {
                // The command-mode waiter is checked because each attempt starts with EnterCm.
                if (_cmWaitHandle.IsCancellationRequested) return;
                BaudRate = baudRate;
                try
                {
                    TryToEnableMode(mode);
                    return;
                }
                catch (TimeoutException) { }
            }

            // If no response is received from any of the attempts, but didn't get cancelled, report:
            if (!_cmWaitHandle.IsCancellationRequested)
            {
                // On total failure the port falls back to DEFAULT_BAUD_RATE before throwing,
                // rather than staying at the last candidate.
                BaudRate = DEFAULT_BAUD_RATE;
                throw new UartEnableModeException(mode);
            }
        }

        /// <summary>
        /// Enters command mode. For a packet target it reads AP; only when AP differs does it write
        /// the new value and send AI, and then it leaves command mode into the target. For a
        /// command-mode target it stays in command mode. The nested writes run while
        /// InteractiveMode is AtCommand, so they take the text path.
        /// </summary>
        private void TryToEnableMode(UartMode mode)
        {
            EnterCm();
            if (mode != UartMode.AtCommand)
            {
                var apCmd = new AtConfigParameter("AP");
                ReadParameter(apCmd);
                var apMode = (UartMode)apCmd.ParamValue;
                if (mode != apMode)
                {
                    apCmd.ParamValue = (int)mode;
                    WriteParameter(apCmd);
                    var aiAt = new AtSupervised("AI");
                    WriteSupervised(aiAt);
                }
                // ExitCm sets InteractiveMode to the target, so later bytes go to the packet
                // splitter.
                ExitCm(mode);
            }
        }

        /// <summary>
        /// Only copies of the default rate are removed from the input; repeated other rates are
        /// kept and tried more than once.
        /// </summary>
        private IEnumerable<int> SortBaudRates(int[] rates, int defaultBaudRate)
        {
            var sorted = new List<int>(){
                defaultBaudRate
            };
            sorted.AddRange(rates.Where(x => x != defaultBaudRate).OrderBy(x => x));
            return sorted;
        }

        /// <summary>
        /// The setter also sets escape decoding for the two packet modes. AtCommand and Unknown
        /// leave the decoder as it was.
        /// </summary>
        public UartMode InteractiveMode
        {
            get => _interactiveMode;
            set
            {
                _interactiveMode = value;
                switch (InteractiveMode)
                {
                    case UartMode.Packet:
                        _pmSplitter.DisableEscDecoder();
                        break;
                    case UartMode.Packet_PacketESC:
                        _pmSplitter.EnableEscDecoder();
                        break;
                }
            }
        }

        /// <summary>
        /// Both splitters get the matching overload of OnResponse. The packet splitter starts
        /// without escape decoding, and the mode starts as Unknown, so read and write calls throw
        /// until EnableMode or EnterCm sets a mode.
        /// </summary>
        public UartTelvaNix(string portName, bool useCtsRts)
            : base(portName, useCtsRts)
        {
            _cmWaitHandle = new ModuleResponseWaiter<string>();
            _cmSplitter = new RxSplitterCm(OnResponse);
            _pmWaitHandle = new ModuleResponseWaiter<IPacket>();
            _pmSplitter = new RxSplitterPm(OnResponse, enableEscDecoder: false);
            // Starts unset; Close waits on it only while _isRunning is true.
            _closeSemaphor = new ManualResetEvent(false);
            InteractiveMode = UartMode.Unknown;
        }

        /// <summary>
        /// A running operation is cancelled through both waiters, so its polling loop ends at the
        /// next tick. Close then waits, with no timeout, until that operation's finally block sets
        /// the event.
        /// </summary>
        public override void Close()
        {
            if(_isDisposed) return;
            if (_isRunning)
            {
                _cmWaitHandle.Cancel();
                _pmWaitHandle.Cancel();
                _closeSemaphor.WaitOne();
            }
            base.Close();
        }

        /// <summary>
        /// Reports the waiter of the current mode. It returns false in Unknown and other modes, and
        /// true once disposed.
        /// </summary>
        public bool IsCancellationRequested
        {
            get
            {
                if(_isDisposed) return true;
                if (InteractiveMode == UartMode.AtCommand)
                {
                    return _cmWaitHandle.IsCancellationRequested;
                }
                else if ((InteractiveMode == UartMode.Packet) || (InteractiveMode == UartMode.Packet_PacketESC))
                {
                    return _pmWaitHandle.IsCancellationRequested;
                }

                return false;
            }
        }

        /// <summary>
        /// Sends '+++' up to twice, each time polling for up to 50 ms. An exact P3_CONFIRM reply
        /// succeeds, and cancellation also returns without error; both raise InteractiveModeChanged
        /// even when the mode was already AtCommand. After two misses the earlier mode is restored
        /// and a TimeoutException is thrown, which DoSequence catches to try the next rate.
        /// </summary>
        public void EnterCm()
        {
            int cnt = 0;
            var interactiveMode = InteractiveMode;
            InteractiveMode = UartMode.AtCommand;
            do
            {
                cnt++;
                // Clearing the splitter and the waiter before writing keeps a stale partial reply
                // or an old response from being taken as the answer.
                _cmSplitter.Discard();
                _cmWaitHandle.Reset();
                Write3Plus(P3_DELAY_MS);

                int timeoutMs = P3_RSP_TIMEOUT_MS;
                while (!IsCancellationRequested && timeoutMs > 0)
                {
                    timeoutMs -= TICK_MS;
                    _cmWaitHandle.WaitOne(TICK_MS);
                }

                // NotSignalled being false means a reply arrived; it must then match the
                // confirmation exactly.
                if (IsCancellationRequested || (_cmWaitHandle.NotSignalled == false && _cmWaitHandle.Response == P3_CONFIRM))
                {
                    InteractiveModeChanged?.Invoke(this, EventArgs.Empty);
                    return;
                }
            } while (cnt < 2);

            InteractiveMode = interactiveMode;
            throw new TimeoutException("Timout waiting response for '+++'");
        }

        /// <summary>
        /// Sends '+++' and polls for up to 50 ms. If the module answers with P3_CONFIRM, a second
        /// '+++' is written without waiting for its reply. Whatever the reply or cancellation, the
        /// mode becomes continueMode and the event is raised; no timeout is thrown here.
        /// </summary>
        public void ExitCm(UartMode continueMode)
        {
            // Forces command-mode routing so the reply to '+++' reaches _cmSplitter.
            InteractiveMode = UartMode.AtCommand;
            _cmSplitter.Discard();
            _cmWaitHandle.Reset();
            Write3Plus(P3_DELAY_MS);

            int timeoutMs = P3_RSP_TIMEOUT_MS;
            while (!IsCancellationRequested && timeoutMs > 0)
            {
                timeoutMs -= TICK_MS;
                _cmWaitHandle.WaitOne(TICK_MS);
            }

            if (!IsCancellationRequested)
            {
                if (!(_cmWaitHandle.NotSignalled || _cmWaitHandle.Response != P3_CONFIRM))
                    Write3Plus(P3_DELAY_MS);
            }

            InteractiveMode = continueMode;
            InteractiveModeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Cancelling the given token cancels both waiters, which stops the polling loops and makes
        /// ThrowAny fail.
        /// </summary>
        public void LinkToken(CancellationToken token)
        {
            _cmWaitHandle.LinkToken(token);
            _pmWaitHandle.LinkToken(token);
        }

        /// <summary>
        /// The mode is read once per chunk; in Unknown the bytes are dropped. Corrupt frames raise
        /// FrameCorrupted instead of escaping into the receive path.
        /// </summary>
        protected override void OnDataReceived(byte[] data, int length)
        {
            var mode = InteractiveMode;
            switch (mode)
            {
                case UartMode.Packet:
                case UartMode.Packet_PacketESC:
                    try
                    {
                        _pmSplitter.DataReceived(data, length);
                    }
                    catch (UartFrameCorruptedException ex)
                    {
                        FrameCorrupted?.Invoke(this, new FrameCorruptedEventArgs(ex));
                    }
                    break;
                case UartMode.AtCommand:
                    _cmSplitter.DataReceived(data, length);
                    break;
            }
        }


        private void OnResponse(string response)
        {
            _cmWaitHandle.Set(response);
        }

        /// <summary>
        /// Matches a frame against the pending request. A local acknowledge is checked only when
        /// the request's fid is nonzero; a matching one is stored, and a non-Ok status signals the
        /// waiter with null so the wait ends without a response frame. A frame that passes
        /// IsResponse completes the waiter. Every frame is then published, including frames that
        /// arrive with no request pending.
        /// </summary>
        private void OnResponse(IPacket frame)
        {
            if (_pmWaitHandle.Request != null)
            {
                if ((frame is ILocalAcknowledge) && ((_pmWaitHandle.Request as IFid).Fid > 0))
                {
                    if ((frame as ILocalAcknowledge).IsLocalAck(_pmWaitHandle.Request))
                    {
                        _pmWaitHandle.LocalAcknowledge = frame;
                        if ((frame as IPacketAtStatus).Status != StatusAtCommand.Ok)
                            _pmWaitHandle.Set(null);
                    }
                }
                else if ((frame is IRemoteAcknowledge) && (_pmWaitHandle.Request is IRfOptions) && ((_pmWaitHandle.Request as IRfOptions).Options.HasFlag(RfOptions.DisabledAcknowledge) == false))
                {
                    if ((frame as IRemoteAcknowledge).IsRemoteAck(_pmWaitHandle.Request))
                    {
                    }
                }
                else if (frame is IResponse)
                {
                    if ((frame as IResponse).IsResponse(_pmWaitHandle.Request))
                    {
                        _pmWaitHandle.Set(frame);
                    }
                }
            }
            FrameReceived?.Invoke(this, new FrameReceivedEventArgs(frame));
        }

        /// <summary>
        /// A timeout of zero or less sends without waiting. Otherwise the loop ends only on
        /// cancellation or when the budget runs out, not when a reply arrives; for example, 105 ms
        /// gives 11 waits (95, 85, … -5). On cancellation it returns without error, so callers
        /// check IsCancellationRequested themselves.
        /// </summary>
        private void SendRequestAndWaitResponse(String text, String mnemonic, int timeoutMs)
        {
            _cmSplitter.Discard();
            _cmWaitHandle.Reset();
            Write(text);
            if (timeoutMs > 0)
            {
                while (!IsCancellationRequested && timeoutMs > 0)
                {
                    timeoutMs -= TICK_MS;
                    _cmWaitHandle.WaitOne(TICK_MS);
                }

                if (_cmWaitHandle.NotSignalled && !IsCancellationRequested)
                    throw new ResponseTimeoutException("Timout waiting response for " + mnemonic + " in Command Mode.");
            }
        }

        /// <summary>
        /// Reset(request) records the request so OnResponse can match acknowledges and responses
        /// against it. Without a response, a stored non-Ok local acknowledge throws
        /// ResponseStatusException; otherwise ResponseTimeoutException is thrown, naming the
        /// destination in hex when the request has IDid, for example 165 as 0x00A5. A parameter
        /// response with a non-Ok status also throws.
        /// </summary>
        private void SendRequestAndWaitResponse(IPacketAtParameter request, int timeoutMs)
        {
            _pmSplitter.Discard();
            _pmWaitHandle.Reset(request);
            Write(request.Serialize());
            if (timeoutMs > 0)
            {
                while (!IsCancellationRequested && timeoutMs > 0)
                {
                    timeoutMs -= TICK_MS;
                    _pmWaitHandle.WaitOne(TICK_MS);
                }

                if (!IsCancellationRequested)
                {
                    if (_pmWaitHandle.NotSignalled)
                    {
                        if (_pmWaitHandle.LocalAcknowledge != null)
                        {
                            var localAcknowledge = _pmWaitHandle.LocalAcknowledge as IPacketAtStatus;
                            if (localAcknowledge.Status != StatusAtCommand.Ok)
                            {
                                throw new ResponseStatusException(string.Format(
                                    "Local status for {0} is {1}."
                                    , request.Mnemonic
                                    , localAcknowledge.Status)
                                );
                            }
                        }

                        var emsg = "Timout waiting response for " + request.Mnemonic + " ";
                        if(request is IDid) emsg += string.Format("from node 0x{0:X4}", (request as IDid).DestinationId);
                        throw new ResponseTimeoutException(emsg);
                    }

                    if (_pmWaitHandle.Response is IPacketAtParameterResponse)
                    {
                        var rsp = _pmWaitHandle.Response as IPacketAtParameterResponse;
                        if (rsp.Status != StatusAtCommand.Ok)
                        {
                            throw new ResponseStatusException(string.Format(
                                "Response status for {0} is {1}."
                                , request.Mnemonic
                                , rsp.Status)
                            );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The text is encoded with UartBase.Encoding before being sent.
        /// </summary>
        private void Write(String text)
        {
            if (!text.EndsWith(TX_NEWLINE))
            {
                throw new ArgumentException("Argument 'text' must be ends with a newline characters");
            }
            Write(UartBase.Encoding.GetBytes(text));
        }

        public void ReadParameter(IAtConfigParameter at, RemoteArgs ra = null)
        {
            ReadParameters(new List<IAtConfigParameter>() { at }, ra);
        }

        /// <summary>
        /// Each item is read through command text, a local packet or a remote packet, depending on
        /// the mode and on whether ra is given. Cancellation stops without error and leaves later
        /// items unread. On an exception, items before the failing one keep their new values.
        /// </summary>
        public void ReadParameters(IEnumerable<IAtConfigParameter> ats, RemoteArgs ra = null)
        {
            ThrowAny();
            if ((InteractiveMode != UartMode.AtCommand) && (InteractiveMode != UartMode.Packet) && (InteractiveMode != UartMode.Packet_PacketESC))
            {
                ThrowWrongModeCall();
            }

            // Setting _isRunning after ThrowAny marks the operation as running, and Close then
            // waits for it.
            _isRunning = true;
            _closeSemaphor.Reset();
            try
            {
                foreach (var at in ats)
                {
                    if (InteractiveMode == UartMode.AtCommand)
                    {
                        CmRead(at);
                    }
                    else if (ra == null)
                    {
                        PmRead(at);
                    }
                    else
                    {
                        PmReadRemote(at, ra);
                    }
                    if (IsCancellationRequested)
                    {
                        return;
                    }
                }
                return;
            }
            finally
            {
                _isRunning = false;
                _closeSemaphor.Set();
                // The finally block runs on success, cancellation and exceptions alike, so the
                // packet waiter is emptied and Close is released in every case.
                _pmWaitHandle.Empty();
            }
        }

        public void WriteParameter(IAtConfigParameter at, RemoteArgs ra = null)
        {
            WriteParameters(new List<IAtConfigParameter>() { at}, ra);
        }

        /// <summary>
        /// Mirrors ReadParameters: the mode and ra pick the transport for each item, and
        /// cancellation stops before the remaining items.
        /// </summary>
        public void WriteParameters(IEnumerable<IAtConfigParameter> ats, RemoteArgs ra = null)
        {
            ThrowAny();
            if ((InteractiveMode != UartMode.AtCommand) && (InteractiveMode != UartMode.Packet) && (InteractiveMode != UartMode.Packet_PacketESC))
            {
                ThrowWrongModeCall();
            }
            _isRunning = true;
            _closeSemaphor.Reset();
            try
            {
                foreach (var at in ats)
                {
                    if (InteractiveMode == UartMode.AtCommand)
                    {
                        CmWrite(at);
                    }
                    else if (ra == null)
                    {
                        PmWrite(at);
                    }
                    else
                    {
                        PmWriteRemote(at, ra);
                    }
                    if (IsCancellationRequested)
                    {
                        return;
                    }
                }
                return;
            }
            finally
            {
                _isRunning = false;
                _closeSemaphor.Set();
                _pmWaitHandle.Empty();
            }
        }

        /// <summary>
        /// Only items whose Ability is ReadOnly can be read, and WriteSupervised rejects exactly
        /// those. So each supervised item is either readable here or writable there, never both.
        /// </summary>
        public void ReadSupervised(IAtSupervised at, RemoteArgs ra = null)
        {
            ThrowAny();
            if ((InteractiveMode != UartMode.AtCommand) && (InteractiveMode != UartMode.Packet) && (InteractiveMode != UartMode.Packet_PacketESC))
            {
                ThrowWrongModeCall();
            }

            if (at.Ability != Supervice.ReadOnly)
            {
                throw new InvalidOperationException("Command " + at.Mnemonic + " is not readable.");
            }
            _isRunning = true;
            _closeSemaphor.Reset();
            try
            {
                if (InteractiveMode == UartMode.AtCommand)
                {
                    CmRead(at);
                }
                else if (ra == null)
                {
                    PmRead(at);
                }
                else
                {
                    PmReadRemote(at, ra);
                }
                return;
            }
            finally
            {
                _isRunning = false;
                _closeSemaphor.Set();
                _pmWaitHandle.Empty();
            }
        }

        /// <summary>
        /// Supervised writes wait for a reply only when Ability is WriteOnlyOkConfirm; other items
        /// are sent without waiting.
        /// </summary>
        public void WriteSupervised(IAtSupervised at, RemoteArgs ra = null)
        {
            ThrowAny();
            if ((InteractiveMode != UartMode.AtCommand) && (InteractiveMode != UartMode.Packet) && (InteractiveMode != UartMode.Packet_PacketESC))
            {
                ThrowWrongModeCall();
            }
            if (at.Ability == Supervice.ReadOnly)
            {
                throw new InvalidOperationException("Command " + at.Mnemonic + " is read only.");
            }
            _isRunning = true;
            _closeSemaphor.Reset();
            try
            {
                if (InteractiveMode == UartMode.AtCommand)
                {
                    CmWrite(at);
                }
                else if (ra == null)
                {
                    PmWrite(at);
                }
                else
                {
                    PmWriteRemote(at, ra);
                }
                return;
            }
            finally
            {
                _isRunning = false;
                _closeSemaphor.Set();
                _pmWaitHandle.Empty();
            }
        }

        /// <summary>
        /// Works only in a packet mode with a remote target. ra is checked before ThrowAny, so a
        /// null ra throws ArgumentNullException even on a closed port.
        /// </summary>
        public ISamplingResponse ReadIoData(RemoteArgs ra)
        {
            ISamplingResponse result = null;

            if (ra == null) throw new ArgumentNullException("ra");
            ThrowAny();
            if ((InteractiveMode != UartMode.Packet) && (InteractiveMode != UartMode.Packet_PacketESC))
            {
                ThrowWrongModeCall();
            }

            _isRunning = true;
            _closeSemaphor.Reset();
            try
            {
                var at = new AtSupervised("IO");
                PmReadRemote(at, ra);
                // The response is taken inside try, before the finally calls Empty. It is null
                // when cancelled or when the reply is not a sampling response.
                result = _pmWaitHandle.Response as ISamplingResponse;
            }
            finally
            {
                _isRunning = false;
                _closeSemaphor.Set();
                _pmWaitHandle.Empty();
            }
            return result;
        }

        /// <summary>
        /// Reads B1 and VR and parses VR by mode; packet mode requires exactly 9 bytes. On any
        /// status error the board is taken from B1 (1 selects ESP, else PRO) with an unknown
        /// version. Returns null when cancelled.
        /// </summary>
        public Firmware ReadFirmware(RemoteArgs ra = null)
        {
            Firmware result = null;
            var b1Cmd = new AtConfigParameter("B1");
            var vrCmd = new AtSupervised("VR");

            try
            {
                ReadParameter(b1Cmd, ra);
                ReadSupervised(vrCmd, ra);
                // Cancellation during either read returns null, which ReadModuleConfig and
                // WriteModuleConfig treat as a reason to stop.
                if (IsCancellationRequested) return result;

                switch (InteractiveMode)
                {
                    case UartMode.Packet:
                    case UartMode.Packet_PacketESC:
                        {
                            // In packet mode VR arrives as raw bytes; in command mode it arrives
                            // as the reply string.
                            var vrBytes = (byte[])vrCmd.SuperValue;
                            if (vrBytes.Length != VR_PmResponse.STRUCT_LENGTH) throw new ResponseStatusException("Incomplete VR_PmResponse");
                            result = new Firmware(VR_PmResponse.Parse(vrBytes));
                        }
                        break;
                    case UartMode.AtCommand:
                        result = new Firmware(VR_Response.Parse(vrCmd.SuperValue as String));
                        break;
                    default:
                        ThrowWrongModeCall();
                        break;
                }
            }
            catch (ResponseStatusException)
            {
                result = Firmware.FromIDs(
                    (b1Cmd.ParamValue == 1 ? FwBoardId.TelvaNix868_20 : FwBoardId.TelvaNix868_30)
                    , FwVersionId.Unknown
                );
            }
            return result;
        }

        /// <summary>
        /// The pin assignment is dropped before reading, so those items are not requested; Flush is
        /// called after all values are read. Returns null when the firmware read is cancelled.
        /// </summary>
        public IModuleConfig ReadModuleConfig(RemoteArgs ra = null)
        {
            var firmware = ReadFirmware(ra);
            if (firmware == null) return null;
            var result = ModuleConfig.Create(firmware);
            result.DropPinAssignment();
            ReadParameters(result.Items.Values, ra);
            result.Flush();

            return result;
        }

        /// <summary>
        /// Reads the firmware first and rejects a configuration made for another board, or for a
        /// newer firmware version than the module reports; an older version is accepted. The
        /// finalize command is sent only when the parameter writes were not cancelled.
        /// </summary>
        public void WriteModuleConfig(IModuleConfig moduleConfig, IAtSupervised finalize = null, bool onlyChanged = false, RemoteArgs ra = null)
        {
            var firmware = ReadFirmware(ra);
            if (firmware == null) return;
            if ((firmware.BoardId != moduleConfig.Firmware.BoardId) || (firmware.FwVersion < moduleConfig.Firmware.FwVersion))
            {
                throw new IncompatibleConfigurationsException(moduleConfig, firmware);
            }
            // onlyChanged is passed on to CloneForWriter, which builds the list of items to write.
            var ats = ModuleConfig.CloneForWriter(moduleConfig, onlyChanged);

            if (IsCancellationRequested == false)
            {
                WriteParameters(ats, ra);
            }
            if (IsCancellationRequested == false && finalize != null)
            {
                WriteSupervised(finalize, ra);
            }
        }

        /// <summary>
        /// Sends "AT" plus the mnemonic plus CR. A parameter reply has the 3-character terminator
        /// removed and is parsed with NumberStyles.None, which allows only digits: "12\r\n&gt;"
        /// gives 12, while "-1\r\n&gt;" throws ResposneFormatException. A supervised item stores
        /// the whole reply, terminator included.
        /// </summary>
        private void CmRead(IAtCommand at)
        {
            SendRequestAndWaitResponse(
                "AT" + at.Mnemonic + TX_NEWLINE
                , at.Mnemonic
                , at.RxTimeout
            );

            if (IsCancellationRequested == false)
            {
                if (at is IAtConfigParameter)
                {
                    if (Int32.TryParse(
                        _cmWaitHandle.Response.Substring(0, _cmWaitHandle.Response.Length - RX_NEWLINE.Length)
                        , NumberStyles.None
                        , CultureInfo.InvariantCulture
                        , out int cfg_value)
                    )
                    {
                        (at as IAtConfigParameter).ParamValue = cfg_value;
                        return;
                    }
                    throw new ResposneFormatException(
                        "CM Reading numeric value of " + at.Mnemonic + " parameter."
                    );
                }

                if (at is IAtSupervised)
                {
                    (at as IAtSupervised).SuperValue = _cmWaitHandle.Response;
                    return;
                }

                throw new InvalidOperationException("Invalid CmRead call for unknown IAtCommand type.");
            }
        }

        /// <summary>
        /// A parameter is sent with its value appended, for example mnemonic AP and value 2 give
        /// "ATAP2\r". Parameters and WriteOnlyOkConfirm items wait and need a reply ending in
        /// OK_CONFIRM; other supervised items are written without waiting.
        /// </summary>
        private void CmWrite(IAtCommand at)
        {
            String text;
            if (at is IAtConfigParameter)
            {
                text = String.Format("AT{0}{1}{2}"
                    , at.Mnemonic
                    , (at as IAtConfigParameter).ParamValue
                    , TX_NEWLINE
                );
            }
            else
            {
                text = "AT" + at.Mnemonic + TX_NEWLINE;
            }

            if ((at is IAtConfigParameter) || ((at is IAtSupervised) && (at as IAtSupervised).Ability == Supervice.WriteOnlyOkConfirm))
            {
                SendRequestAndWaitResponse(text, at.Mnemonic, at.RxTimeout);
                if (!IsCancellationRequested)
                {
                    if (!_cmWaitHandle.Response.EndsWith(OK_CONFIRM))
                    {
                        throw new ResposneFormatException(
                            "CmWrite " + at.Mnemonic + " not have 'OK' response."
                        );
                    }
                }
            }
            else if ((at is IAtSupervised) && ((at as IAtSupervised).Ability != Supervice.WriteOnlyOkConfirm))
            {
                Write(text);
                return;
            }
            else
            {
                throw new InvalidOperationException("Invalid CmWrite call for unknown IAtCommand type.");
            }
        }

        /// <summary>
        /// Builds a local request with the next fid and waits the item's RxTimeout. A non-Ok status
        /// throws; otherwise the value is copied into the item by its type.
        /// </summary>
        private void PmRead(IAtCommand at)
        {
            var request = new P0x07(Fider.Next, at.Mnemonic);
            SendRequestAndWaitResponse(request, at.RxTimeout);
            if (!IsCancellationRequested)
            {
                var rsp = _pmWaitHandle.Response as IPacketAtParameterResponse;
                if (rsp.Status != StatusAtCommand.Ok)
                {
                    throw new ResposneFormatException(
                        string.Format(
                            "PmRead {0} status {1}."
                            , at.Mnemonic
                            , rsp.Status)
                    );
                }

                if (at is IAtConfigParameter)
                {
                    (at as IAtConfigParameter).ParamValue = rsp.ParamValue.Value;
                }
                else if (at is IAtSupervised)
                {
                    (at as IAtSupervised).SuperValue = ((_pmWaitHandle.Response as ISuperValue).SuperValue);
                }
                else
                {
                    throw new InvalidOperationException("Invalid PmRead call for unknown IAtCommand type.");
                }

            }
        }

        /// <summary>
        /// A parameter request carries its value and PackLength. The rule for waiting is the same
        /// as in CmWrite, and a non-Ok status on a waited reply throws.
        /// </summary>
        private void PmWrite(IAtCommand at)
        {
            P0x07 request;
            if (at is IAtConfigParameter)
            {
                request = new P0x07(
                    Fider.Next
                    , at.Mnemonic
                    , (at as IAtConfigParameter).ParamValue
                    , (at as IAtConfigParameter).PackLength
                );
            }
            else
            {
                request = new P0x07(Fider.Next, at.Mnemonic);
            }

            if ((at is IAtConfigParameter) || ((at is IAtSupervised) && (at as IAtSupervised).Ability == Supervice.WriteOnlyOkConfirm))
            {
                SendRequestAndWaitResponse(request, at.RxTimeout);
                if (!IsCancellationRequested)
                {
                    var rsp = _pmWaitHandle.Response as IPacketAtParameterResponse;
                    if (rsp.Status != StatusAtCommand.Ok)
                    {
                        throw new ResposneFormatException(
                            string.Format(
                                "PmWrite {0} status {1}."
                                , at.Mnemonic
                                , rsp.Status)
                        );
                    }
                }
            }
            else if ((at is IAtSupervised) && ((at as IAtSupervised).Ability != Supervice.WriteOnlyOkConfirm))
            {
                Write(request.Serialize());
            }
            else
            {
                throw new InvalidOperationException("Invalid PmWrite call for unknown IAtCommand type.");
            }
        }

        /// <summary>
        /// Addresses the request to ra.Did with ra.OptionsAt and waits ra.TimeoutMs, not the item's
        /// RxTimeout. Values are copied only from a parameter response, whose status
        /// SendRequestAndWaitResponse has already checked. Any other response, such as the sampling
        /// reply used by ReadIoData, leaves the item unchanged and stays in the waiter.
        /// </summary>
        private void PmReadRemote(IAtCommand at, RemoteArgs ra)
        {
            if(ra == null) throw new ArgumentNullException("ra");

            var request = new P0x17(
                Fider.Next
                , ra.Did
                , ra.OptionsAt
                , at.Mnemonic
            );

            SendRequestAndWaitResponse(request, ra.TimeoutMs);
            if (!IsCancellationRequested)
            {
                if (_pmWaitHandle.Response is IPacketAtParameterResponse)
                {
                    var rsp = _pmWaitHandle.Response as IPacketAtParameterResponse;
                    if (at is IAtConfigParameter)
                    {
                        (at as IAtConfigParameter).ParamValue = rsp.ParamValue.Value;
                    }
                    else if (at is IAtSupervised)
                    {
                        (at as IAtSupervised).SuperValue = ((_pmWaitHandle.Response as ISuperValue).SuperValue);
                    }
                    else
                    {
                        throw new InvalidOperationException("Invalid PmReadRemote call for unknown IAtCommand type.");
                    }
                }
            }
        }

        /// <summary>
        /// With acknowledgement enabled, or for WriteOnlyOkConfirm items, it waits ra.TimeoutMs and
        /// checks the status. With DisabledAcknowledge set, any other item is only written.
        /// </summary>
        private void PmWriteRemote(IAtCommand at, RemoteArgs ra)
        {
            if (ra == null) throw new ArgumentNullException("ra");

            P0x17 request;
            if (at is IAtConfigParameter)
            {
                request = new P0x17(
                    Fider.Next
                    , ra.Did
                    , ra.OptionsAt
                    , at.Mnemonic
                    , (at as IAtConfigParameter).ParamValue
                    , (at as IAtConfigParameter).PackLength
                );
            }
            else
            {
                request = new P0x17(
                    Fider.Next
                    , ra.Did
                    , ra.OptionsAt
                    , at.Mnemonic
                );
            }

            bool acknowledgeDisabled = ra.OptionsAt.HasFlag(RfOptionsAt.DisabledAcknowledge);
            if (!acknowledgeDisabled || ((at is IAtSupervised) && (at as IAtSupervised).Ability == Supervice.WriteOnlyOkConfirm))
            {
                SendRequestAndWaitResponse(request, ra.TimeoutMs);
                if (!IsCancellationRequested)
                {
                    var rsp = _pmWaitHandle.Response as IPacketAtParameterResponse;
                    if (rsp.Status != StatusAtCommand.Ok)
                    {
                        throw new ResposneFormatException(
                            string.Format(
                                "PmWriteRemote {0} status {1}."
                                , at.Mnemonic
                                , rsp.Status)
                        );
                    }
                }
            }
            else if (acknowledgeDisabled || ((at is IAtSupervised) && ((at as IAtSupervised).Ability != Supervice.WriteOnlyOkConfirm)))
            {
                Write(request.Serialize());
                return;
            }
            else
            {
                throw new InvalidOperationException("Invalid PmWriteRemote call for unknown IAtCommand type.");
            }
        }

        /// <summary>
        /// Checks run in order: disposed, closed, port missing, already running. Then, in command
        /// or packet mode, a pending cancellation throws OperationCanceledException before any I/O.
        /// </summary>
        private void ThrowAny()
        {
            ThrowIfDisposed();
            ThrowIfClosed();
            ThrowIfPortNotExists();
            ThrowIfIsRunning();

            switch (InteractiveMode)
            {
                case UartMode.AtCommand:
                    if (IsCancellationRequested)
                    {
                        throw new OperationCanceledException();
                    }
                    break;
                case UartMode.Packet:
                case UartMode.Packet_PacketESC:
                    if (IsCancellationRequested)
                    {
                        throw new OperationCanceledException();
                    }
                    break;
            }
        }

        private void ThrowWrongModeCall(UartMode? mode = null)
        {
            // For example, calling ReadParameters in Unknown mode gives "Unknown mode is not
            // supported for operation 'ReadParameters'.".
            StackTrace st = new StackTrace();
            // Frame 1 is the caller, so its name appears in the message; mode is the one asked for, if any.
            MethodBase method = st.GetFrame(1).GetMethod();
            throw new NotSupportedException(string.Format(
                "{0} mode is not supported for operation '{1}'."
                , mode ?? InteractiveMode
                , method.Name
            ));
        }

        /// <summary>
        /// Disposes the base first, then both waiters, then the event. Exceptions are swallowed and
        /// _isDisposed is set either way, so later Close calls return at once and
        /// IsCancellationRequested reports true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (_isDisposed) return;

            try
            {
                base.Dispose(disposing);
                _cmWaitHandle.Dispose();
                _pmWaitHandle.Dispose();
                _closeSemaphor.Dispose();
            }
            catch (Exception) { }

            _isDisposed = true;
        }

        /// <summary> Reserved class for fid field generator</summary>
        public static class Fider
        {
            /// <summary>
            /// Static, so one counter is shared by every instance in the process.
            /// </summary>
            static byte _fid;

            public static byte Zero => 0;

            /// <summary>
            /// Yields 1 through 255 and then wraps to 1, never 0: from 255 it resets to 0 and
            /// increments to 1. A nonzero fid is what OnResponse needs before it matches local
            /// acknowledges.
            /// </summary>
            public static byte Next
            {
                get
                {
                    if (_fid == byte.MaxValue) _fid = 0;
                    return ++_fid;
                }
            }

        }
    }
}
