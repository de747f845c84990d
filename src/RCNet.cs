/*
 * Runs the client's TCP networking for three channels, CDS, lobby and cast server, as a Unity
 * component that survives scene loads. The connect methods start asynchronous connects, and
 * OnAsyncConnect then arms a receive loop. In that loop ReceiveFrames buffers bytes per connector
 * and cuts them into length-prefixed messages for CDS and lobby, or into 17-byte-headed chunks for
 * the cast server, whose payloads of most chunk types go into the RCQueue ring buffer. Results,
 * messages and errors from socket threads become Cmd entries through InsertRcvCmdQ, and
 * PollingMessage drains that queue on the main thread every 0.05 seconds to call the registered
 * callbacks or relay messages. While the application is paused, commands wait in a second list
 * that OnApplicationPause moves back on resume, and Send frames one message with a length prefix
 * and writes it in a single socket call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using XDR;
using XDR.Translator;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;

public class RCNet : MonoBehaviour
{
    /// <summary>
    /// Fixed-size ring buffer of bytes: Write and Push add at front_, Read and Pop take from real_,
    /// and both indexes wrap through Position. The cast receive path fills castQ through Write,
    /// while the cast pump hands the same object to OnCastOggStream on the main thread.
    /// </summary>
    public class RCQueue
    {
        public RCQueue()
        {
            Initialize();
        }

        /// <summary>
        /// A size of zero keeps the 4096-byte default; any other value becomes the capacity, and
        /// Initialize then allocates an array of that size.
        /// </summary>
        public RCQueue(uint BufferSize)                 
        {
            if (BufferSize < 1)
            {
                bufferSize_ = 4096;
            }
            else
            {
                bufferSize_ = (int)BufferSize;
            }

            Initialize();
        }

        public uint Size
        {
            get { return size_; }
        }

        private void Clear()
        {
            front_ = 0;
            real_ = 0;
            size_ = 0;
        }

        /// <summary>
        /// Allocates the array for the current bufferSize_, so the sized constructor must set
        /// bufferSize_ before calling this.
        /// </summary>
        private void Initialize()
        {
            buffer_ = new byte[bufferSize_];

            front_ = 0;
            real_ = 0;
            size_ = 0;
        }

        /// <summary>
        /// Wraps an index into the array by integer division, the same as x % bufferSize_ for the
        /// non-negative indexes used here: with a size of 4096, Position(4097) is 4097 - 1 * 4096 =
        /// 1.
        /// </summary>
        int Position(int x)             
        {
            return x - (x / bufferSize_) * bufferSize_;
        }

        /// <summary>
        /// Stores one byte and returns 1, or returns -1 without storing when the slot after front_
        /// is real_, so Push never fills the last free slot.
        /// </summary>
        private int Push(byte data)             
        {
            if (Position(front_ + 1) == real_)
            {
                return -1;
            }

            buffer_[front_] = data;
            front_ = Position(front_ + 1);
            size_++;
            return 1;
        }

        /// <summary>
        /// Returns the oldest byte as a value from 0 to 255, or -1 when front_ equals real_; the
        /// int return keeps -1 apart from every byte value.
        /// </summary>
        private int Pop()             
        {
            if (front_ == real_)
            {
                return -1;
            }

            int RealData = buffer_[real_];
            real_ = Position(real_ + 1);
            size_--;
            return RealData;
        }

        /// <summary>
        /// Copies up to size_ bytes into data from idx on, limited by the room left in data, and
        /// returns the count copied; an empty queue returns 0 and leaves data untouched.
        /// </summary>
        public uint Read(byte[] data, int idx = 0)             
        {
            uint receivedSize = 0;
            int len;

            uint reading_size = Math.Min(size_, (uint)(data.Length - idx));
            while (reading_size > 0)
            {
                // Each pass copies up to the end of the array and then wraps: with an 8-byte
                // buffer, real_ at 6 and 4 bytes queued, the first pass copies indexes 6 and 7,
                // real_ becomes 0, and the second pass copies indexes 0 and 1, leaving real_ at 2.
                len = Math.Min(bufferSize_ - real_, (int)reading_size);
                Array.Copy(buffer_, (long)real_, data, receivedSize + idx, len);
                real_ = Position(real_ + len);
                size_ -= (uint)len;
                receivedSize += (uint)len;
                reading_size -= (uint)len;
            }
            return receivedSize;
        }

        /// <summary>
        /// Appends bytes from data starting at idx and returns how many were stored; bytes beyond
        /// the free space, bufferSize_ minus size_, are not stored.
        /// </summary>
        public uint Write(byte[] data, int idx = 0, int iSize = 0)             
        {
            uint WrittedSize = 0;
            // Zero means the whole array, which is how the cast receive path calls it; an empty
            // array also gives 0 and stores nothing.
            if (iSize == 0)             
                iSize = data.Length;
            uint length;
            // With idx 0, iSize acts as the byte count; taking the minimum with the free space
            // means a full queue yields 0 and the loop is skipped.
            uint writting_size = (uint)Math.Min(iSize - idx, bufferSize_ - (int)size_);
            while (writting_size > 0)             
            {
                // Splits the copy at the array end: with 8 bytes of storage, front_ at 6, one byte
                // queued and 5 to write, 2 bytes go to indexes 6 and 7, front_ wraps to 0, then 3
                // go to indexes 0 to 2, leaving front_ at 3.
                length = (uint)Math.Min(bufferSize_ - front_, (int)writting_size);
                Array.Copy(data, WrittedSize + idx, buffer_, front_, length);
                front_ = Position(front_ + (int)length);
                size_ += length;
                WrittedSize += length;
                writting_size -= length;
            }
            return WrittedSize;
        }

        /// <summary>
        /// Index where the next written byte goes.
        /// </summary>
        private int front_;         
        /// <summary>
        /// Index of the oldest unread byte.
        /// </summary>
        private int real_;          
        /// <summary>
        /// Count of queued bytes, updated by Read, Write, Push and Pop together with the indexes.
        /// </summary>
        private uint size_;             

        private byte[] buffer_;         

        private int bufferSize_ = 4096;         
    }
    /// <summary>
    /// RCNET_NONE is the one value PollingMessage treats as no connect event; any other value on a
    /// queued Cmd makes it call a connect or disconnect callback chosen by the command name.
    /// </summary>
    public enum ErrorCode
    {
        RCNET_NONE = 0,
        RCNET_SUCCESS,
        RCNET_CDS_NEED_ADDRESS,
        RCNET_CDS_CONNECT_FAIL,
        RCNET_CDS_CONNECT_SUCCESS,
        RCNET_LOBBY_CONNECT_FAIL,
        RCNET_LOBBY_CONNECT_SUCCESS,
        RCNET_CAST_CONNECT_FAIL,
        RCNET_CAST_CONNECT_SUCCESS,
        RCNET_SOCKET_ERROR,
        RCNET_INVALID_PARAM,
    }

    public delegate void MessageHandler(RCNet.Connector conn, IMessage msg);

    /// <summary>
    /// These callbacks are called from PollingMessage on the main thread, not from the socket
    /// threads that produced the result.
    /// </summary>
    public delegate void delegateOnConnect(Connector conn, ErrorCode errCode);
    public delegate void delegateOnError(Connector conn, SocketError errCode);
    public delegate void delegateOnCastOggStream(RCQueue castQ);

    //CDS Server와 Connect할 Server Info
    public string IP;
    /// <summary>
    /// ConnectToCDS parses IP with IPAddress.Parse, so it must be a literal address, and pairs it
    /// with Port.
    /// </summary>
    public int Port;

    /// <summary>
    /// Set to true by ReceiveFrames, on the socket callback thread, each time a CDS or lobby
    /// message is decoded.
    /// </summary>
    public static bool _bCheckRcvKeepAlive = true;

    /// <summary>
    /// Maps a protocol ID read from the stream to the message type to create; frames whose ID is
    /// missing here are skipped and their payload discarded, so a type must be registered before
    /// its messages arrive.
    /// </summary>
    public static Dictionary<int, Type> Protocols = new Dictionary<int, Type>();

    /// <summary>
    /// Awake fills each of these with a private no-op handler, so a command for which no handler
    /// was registered still has a delegate to call.
    /// </summary>
    RCNet.delegateOnConnect OnCDSConnect;
    RCNet.delegateOnConnect OnCDSDisconnect;
    RCNet.delegateOnConnect OnLobbyConnect;
    RCNet.delegateOnConnect OnLobbyDisconnect;
    RCNet.delegateOnConnect OnCastConnect;
    RCNet.delegateOnConnect OnCastDisconnect;
    RCNet.delegateOnError OnError;
    RCNet.delegateOnCastOggStream OnCastOggStream;

    //접속한 CDS와의 통신채널
    public Connector cdsConn = null;
    //접속한 로비 서버와의 통신채널
    public Connector clientConn = null;
    //캐스트 서버와의 통신채널
    public Connector castConn = null;

    /// <summary>
    /// The first RCNet to wake up claims this; a later component keeps running but is not returned
    /// by Instance or GetInstance.
    /// </summary>
    static RCNet instance = null;
    /// <summary>
    /// Guards StartMessagePumping so PollingMessage is scheduled at most once at a time.
    /// </summary>
    private bool isPumping = false;

    /// <summary>
    /// When false, ConnectToCDS returns RCNET_CDS_NEED_ADDRESS without starting anything.
    /// </summary>
    public bool isCDS = true;
    public bool isDevMode = true;
    /// <summary>
    /// Commands waiting for PollingMessage; socket threads append under _rcvcmdQLock and the main
    /// thread removes from the head, so arrival order is dispatch order.
    /// </summary>
    public List<Cmd> rcvCmdQ = new List<Cmd>();
    /// <summary>
    /// Holds commands that arrive while the application is paused, until OnApplicationPause(false)
    /// appends them to rcvCmdQ.
    /// </summary>
    public List<Cmd> rcvCmdQForApplicationPause = new List<Cmd>();
    private List<Cmd> sndCmdQ = new List<Cmd>();

    /// <summary>
    /// 65536-byte ring buffer that receives cast chunk payloads and is handed to OnCastOggStream by
    /// the cast pump.
    /// </summary>
    public RCQueue castQ = new RCQueue(65536); 		

    /// <summary>
    /// Calls to this method, argument expressions included, are removed unless UNITY_EDITOR or
    /// DEVELOPMENT_BUILD is defined.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    [Conditional("DEVELOPMENT_BUILD")]
    public static void Log(string fmt, params object[] args)
    {
        CultureInfo _ci = CultureInfo.InvariantCulture;
    }

    public void SetOnCDSConnect(delegateOnConnect onConnectCallback)
    {
        OnCDSConnect = onConnectCallback;
    }

    public void SetOnLobbyConnect(delegateOnConnect onConnectCallback)
    {
        OnLobbyConnect = onConnectCallback;
    }

    public void SetOnCDSDisconnect(delegateOnConnect onDisconnectCallback)
    {
        OnCDSDisconnect = onDisconnectCallback;
    }

    public void SetOnLobbyDisconnect(delegateOnConnect onDisconnectCallback)
    {
        OnLobbyDisconnect = onDisconnectCallback;
    }

    public void SetOnError(delegateOnError onErrorCallback)
    {
        OnError = onErrorCallback;
    }

    public void SetOnCastServerConnect(delegateOnConnect onConnectCallback)
    {
        OnCastConnect = onConnectCallback;
    }

    public void SetOnCastServerDisconnect(delegateOnConnect onDisconnectCallback)
    {
        OnCastDisconnect = onDisconnectCallback;
    }

    public void SetOnCastOggStream(delegateOnCastOggStream onCastOggStreamCallback)
    {
        OnCastOggStream = onCastOggStreamCallback;
    }

    private void onCDSConnect(Connector conn, ErrorCode errCode)
    {
    }

    private void onLobbyConnect(Connector conn, ErrorCode errCode)
    {
    }

    private void onCDSDisconnect(Connector conn, ErrorCode errCode)
    {
    }
    private void onLobbyDisconnect(Connector conn, ErrorCode errCode)
    {
    }

    private void onError(Connector c, SocketError errCode)
    {
    }

    private void onCastConnect(Connector conn, ErrorCode errCode)
    {
    }

    private void onCastDisconnect(Connector conn, ErrorCode errCode)
    {
    }

    private void onCastOggStream(RCQueue castQ)
    {
    }

    /// <summary>
    /// Maps a SocketError to a fixed Korean description for display; any value without a case
    /// returns "Unknown Error".
    /// </summary>
    public static string GetSocketErrorString(SocketError errCode)
    {
        switch (errCode)
        {
            case SocketError.Success:
                return "Socket 작업을 성공적으로 완료했습니다.";
            case SocketError.Interrupted:
                return "블로킹 Socket 호출이 취소되었습니다.";
            case SocketError.AccessDenied:
                return "지정된 액세스 권한에서 허용하지 않는 방식으로 Socket에 액세스하려고 시도했습니다.";
            case SocketError.Fault:
                return "내부 소켓 공급자에서 잘못된 포인터 주소를 발견했습니다.";
            case SocketError.InvalidArgument:
                return "Socket 멤버에 잘못된 인수를 지정했습니다.";
            case SocketError.TooManyOpenSockets:
                return "내부 소켓 공급자에 열려 있는 소켓이 너무 많습니다.";
            case SocketError.WouldBlock:
                return "비블로킹 소켓에 대한 작업을 즉시 완료할 수 없습니다.";
            case SocketError.InProgress:
                return "블로킹 작업이 진행 중입니다.";
            case SocketError.AlreadyInProgress:
                return "비블로킹 Socket 작업이 이미 진행 중입니다.";
            case SocketError.NotSocket:
                return "소켓이 아닌 위치에서 Socket 작업을 시도했습니다.";
            case SocketError.DestinationAddressRequired:
                return "Socket 작업에 필수 주소가 누락되었습니다.";
            case SocketError.MessageSize:
                return "데이터그램이 너무 깁니다.";
            case SocketError.ProtocolType:
                return "이 Socket의 프로토콜 형식이 잘못되었습니다.";
            case SocketError.ProtocolOption:
                return "알 수 없거나, 잘못되거나, 지원되지 않는 옵션 또는 수준을 Socket에 사용했습니다.";
            case SocketError.ProtocolNotSupported:
                return "프로토콜이 구현되지 않거나 구성되지 않았습니다.";
            case SocketError.SocketNotSupported:
                return "이 주소 패밀리에서는 지정된 소켓 형식이 지원되지 않습니다.";
            case SocketError.OperationNotSupported:
                return "주소 패밀리가 프로토콜 패밀리에서 지원되지 않습니다.";
            case SocketError.ProtocolFamilyNotSupported:
                return "프로토콜 패밀리가 구현되지 않거나 구성되지 않았습니다.";
            case SocketError.AddressFamilyNotSupported:
                return "지정된 주소 패밀리가 지원되지 않습니다. IPv6 주소 패밀리가 지정되었는데 IPv6 스택이 로컬 컴퓨터에 설치되어 있지 않은 경우 이 오류가 반환됩니다. 또한 IPv4 주소 패밀리가 지정되었는데 IPv4 스택이 로컬 컴퓨터에 설치되어 있지 않은 경우에도 이 오류가 반환됩니다.";
            case SocketError.AddressAlreadyInUse:
                return "일반적으로 같은 주소는 한 번만 사용할 수 있습니다.";
            case SocketError.AddressNotAvailable:
                return "선택한 IP 주소가 이 컨텍스트에서 유효하지 않습니다.";
            case SocketError.NetworkDown:
                return "네트워크를 사용할 수 없는 경우";
            case SocketError.NetworkUnreachable:
                return "원격 호스트의 경로가 존재하지 않습니다.";
            case SocketError.NetworkReset:
                return "응용 프로그램에서 시간이 초과된 연결에 KeepAlive를 설정하려고 했습니다.";
            case SocketError.ConnectionAborted:
                return ".NET Framework 또는 내부 소켓 공급자에 의해 연결이 끊어졌습니다.";
            case SocketError.ConnectionReset:
                return "원격 피어가 연결을 다시 설정했습니다.";
            case SocketError.NoBufferSpaceAvailable:
                return "Socket 작업에 사용할 수 있는 여유 버퍼 공간이 없습니다.";
            case SocketError.IsConnected:
                return "Socket이 이미 연결되어 있습니다.";
            case SocketError.NotConnected:
                return "Socket이 연결되지 않은 상태로 응용 프로그램에서 데이터를 보내고 받으려고 했습니다.";
            case SocketError.Shutdown:
                return "Socket이 이미 닫혔기 때문에 데이터를 보내거나 받기 위한 요청이 거부되었습니다.";
            case SocketError.TimedOut:
                return "연결 시도 제한 시간이 초과되었거나 연결된 호스트에서 응답하지 않습니다.";
            case SocketError.ConnectionRefused:
                return "원격 호스트가 연결을 거부했습니다.";
            case SocketError.HostDown:
                return "원격 호스트가 다운되어 작업이 실패했습니다.";
            case SocketError.HostUnreachable:
                return "지정된 호스트에 대한 네트워크 경로가 존재하지 않습니다.";
            case SocketError.ProcessLimit:
                return "내부 소켓 공급자를 사용하는 프로세스가 너무 많습니다.";
            case SocketError.SystemNotReady:
                return "네트워크 하위 시스템을 사용할 수 없습니다.";
            case SocketError.VersionNotSupported:
                return "내부 소켓 공급자의 버전이 범위를 벗어났습니다.";
            case SocketError.NotInitialized:
                return "내부 소켓 공급자가 초기화되지 않았습니다.";
            case SocketError.Disconnecting:
                return "정상적으로 종료하는 중입니다.";
            case SocketError.TypeNotFound:
                return "지정된 클래스를 찾을 수 없습니다.";
            case SocketError.HostNotFound:
                return "호스트를 확인할 수 없습니다. 이름이 공식 호스트 이름 또는 별칭이 아닙니다.";
            case SocketError.TryAgain:
                return "호스트 이름을 확인할 수 없습니다. 나중에 다시 시도하십시오.";
            case SocketError.NoRecovery:
                return "오류를 복구할 수 없거나 요청된 데이터베이스를 찾을 수 없습니다.";
            case SocketError.NoData:
                return "요청된 이름 또는 IP 주소를 이름 서버에서 찾을 수 없습니다.";
            case SocketError.IOPending:
                return "응용 프로그램에서 즉시 완료할 수 없는 겹쳐진 작업을 시작했습니다.";
            case SocketError.OperationAborted:
                return "Socket을 닫아서 겹쳐진 작업이 중단되었습니다.";
            case SocketError.SocketError:
                return "지정되지 않은 Socket 오류가 발생했습니다.";
            default:
                return "Unknown Error";
        }
    }


    /// <summary>
    /// Unlike GetInstance this never returns null; a newly created component runs Awake during
    /// AddComponent, which stores it and starts the message pump.
    /// </summary>
    public static RCNet Instance
    {
        get
        {
            // The live component (the one ProjectCommon holds), else one on a new object, so that
            // it pumps and keeps its connections.
            if (instance == null)
            {
                instance = FindObjectOfType<RCNet>();
                if (instance == null)
                    instance = new GameObject("RCNet").AddComponent<RCNet>();
            }
            return instance;
        }
    }


    /// <summary>
    /// Returns the stored instance without searching or creating, so it is null until an RCNet has
    /// woken up or Instance has run.
    /// </summary>
    public static RCNet GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// Default handlers are installed before pumping starts so each dispatch in PollingMessage has
    /// a target; later SetOn calls from other code replace them.
    /// </summary>
    void Awake()
    {
        SetOnCDSConnect(onCDSConnect);
        SetOnLobbyConnect(onLobbyConnect);
        SetOnCDSDisconnect(onCDSDisconnect);
        SetOnLobbyDisconnect(onLobbyDisconnect);
        SetOnCastServerConnect(onCastConnect);
        SetOnCastServerDisconnect(onCastDisconnect);
        SetOnCastOggStream(onCastOggStream);
        SetOnError(onError);

        // Only the first awakened component claims the static instance, while DontDestroyOnLoad
        // and pumping still run for any later one.
        if (instance == null)
        {
            instance = this;
        }

        DontDestroyOnLoad(this);

        StartMessagePumping();
    }

    /// <summary>
    /// Closes all three channels and empties both queues; socket callbacks still pending then find
    /// their connector's socket null and return.
    /// </summary>
    void OnDestroy()
    {
        CloseAllConnector();
    }

    /// <summary>
    /// Records the last step PollingMessage reached, so a hang or exception inside a handler can be
    /// located from this value; 17 and 18 mean the queue was fully drained.
    /// </summary>
    public static int POLLING_DEBUG_LINE = 0;

    /// <summary>
    /// Set by OnApplicationPause and read by InsertRcvCmdQ to choose between rcvCmdQ and the pause
    /// buffer.
    /// </summary>
    bool _bPaused = false;

    /// <summary>
    /// Runs on the main thread and keeps taking commands from the head until the queue is empty,
    /// including commands that socket threads add while the loop runs.
    /// </summary>
    void PollingMessage()
    {
        POLLING_DEBUG_LINE = 1;

        while (rcvCmdQ.Count > 0)
        {
            POLLING_DEBUG_LINE = 2;

            // A null entry is removed and reported to the server as a client message, and the loop
            // carries on with the next command.
            if (rcvCmdQ[0] == null)
            {
                RemoveRcvCmdQ();

                MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ClientMessage_Req("rcvCmdQ[0] is null!!");
            }
            else
            {
                // The head is copied and removed before dispatch, so a handler that throws does
                // not leave the same command at the head for the next poll, and a handler that
                // clears the queue through CloseAllConnector still gets its own command.
                Cmd c = new Cmd();
                c.msgName = rcvCmdQ[0].msgName;
                c.msg = rcvCmdQ[0].msg;
                c.conn = rcvCmdQ[0].conn;
                c.ec = rcvCmdQ[0].ec;
                c.sc = rcvCmdQ[0].sc;

                POLLING_DEBUG_LINE = 3;

                RemoveRcvCmdQ();

                POLLING_DEBUG_LINE = 4;

                // Checked in order: a non-NONE ec is a connect or disconnect result, a non-Success
                // sc is a socket error, and otherwise a decoded message is relayed; an ec command
                // whose name matches no branch is dropped.
                if (c.ec != RCNet.ErrorCode.RCNET_NONE)
                {
                    POLLING_DEBUG_LINE = 5;

                    if (c.msgName == "OnCDSConnect")
                    {
                        POLLING_DEBUG_LINE = 6;

                        OnCDSConnect(c.conn, c.ec);
                    }
                    else if (c.msgName == "OnCDSDisconnect")
                    {
                        POLLING_DEBUG_LINE = 7;

                        OnCDSDisconnect(c.conn, c.ec);
                    }
                    else if (c.msgName == "OnLobbyConnect")
                    {
                        POLLING_DEBUG_LINE = 8;

                        OnLobbyConnect(c.conn, c.ec);
                    }
                    else if (c.msgName == "OnLobbyDisconnect")
                    {
                        POLLING_DEBUG_LINE = 9;

                        OnLobbyDisconnect(c.conn, c.ec);
                    }
                    else if (c.msgName == "OnCastConnect")
                    {
                        POLLING_DEBUG_LINE = 10;

                        OnCastConnect(c.conn, c.ec);
                    }
                    else if (c.msgName == "OnCastDisconnect")
                    {
                        POLLING_DEBUG_LINE = 11;

                        OnCastDisconnect(c.conn, c.ec);
                    }
                }
                else if (c.sc != SocketError.Success)
                {
                    // Only commands named OnError reach OnError; ReceiveFrames uses that name for
                    // each socket error it reports.
                    POLLING_DEBUG_LINE = 12;

                    if (c.msgName == "OnError")
                    {
                        POLLING_DEBUG_LINE = 13;

                        OnError(c.conn, c.sc);
                    }
                }
                else if (c.msg != null)
                {
                    // Decoded CDS and lobby messages go to ProtocolConvertor whatever their name.
                    POLLING_DEBUG_LINE = 14;

                    // send the message to message dispatcher
                    MonoSingleton<ProtocolConvertor>.Inst.OnRelayPacket(c.msg);
                    POLLING_DEBUG_LINE = 15;
                }
                else
                {
                    // Reached by a command carrying no error codes and no message; each connection
                    // name leads to an empty branch.
                    POLLING_DEBUG_LINE = 16;

                    if (c.conn.name.Equals("CDS"))
                    {
                    }
                    else if (c.conn.name.Equals("Lobby"))
                    {
                    }
                    else if (c.conn.name.Equals("CastServer"))
                    {
                    }
                }
            }
        }

        POLLING_DEBUG_LINE = 17;

        // After the drain, Global is told that this poll's messages are done, but only when its
        // singleton exists.
        if (MonoSingleton<Global>.GetInstance())
        {
            POLLING_DEBUG_LINE = 18;

            MonoSingleton<Global>.Inst.EndRcvMsg();
        }
    }

    /// <summary>
    /// InvokeRepeating runs the first poll one second after this call and then every 0.05 seconds.
    /// </summary>
    void StartMessagePumping()
    {
        if (isPumping == false)
        {
            isPumping = true;
            InvokeRepeating("PollingMessage", 1.0f, 0.05f);
        }
    }

    void StopMessagePumping()
    {
        if (isPumping)
        {
            CancelInvoke("PollingMessage");
            isPumping = false;
        }
    }

    /// <summary>
    /// Hands the whole ring buffer to the cast callback, which decides how many bytes to Read from
    /// it.
    /// </summary>
    void PollingCastOggStream()
    {
        OnCastOggStream(castQ);
    }

    /// <summary>
    /// Same timing as the message pump; CancelInvoke in StopCastOggStreamPumping removes every
    /// pending PollingCastOggStream call.
    /// </summary>
    void StartCastOggStreamPumping()
    {
        InvokeRepeating("PollingCastOggStream", 1.0f, 0.05f);
    }

    void StopCastOggStreamPumping()
    {
        CancelInvoke("PollingCastOggStream");
    }

    /// <summary>
    /// Starts an asynchronous connect and returns at once; RCNET_CDS_CONNECT_SUCCESS only means the
    /// attempt began, and the real result reaches OnCDSConnect through the queue.
    /// </summary>
    public ErrorCode ConnectToCDS()
    {
        if (!isCDS)
        {
            return ErrorCode.RCNET_CDS_NEED_ADDRESS;
        }

        // The connector object is kept across reconnects so OnAsyncConnect can match it against
        // cdsConn by reference; a socket that is still connected is closed first.
        if (cdsConn == null)
        {
            cdsConn = new Connector("CDS");
        }
        else if (cdsConn.socket != null)
        {
            if (cdsConn.socket.Connected)
            {
                CloseConnector(cdsConn);
            }
        }

        try
        {
            cdsConn.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            IPAddress ipAdd = IPAddress.Parse(IP);
            IPEndPoint remoteEP = new IPEndPoint(ipAdd, Port);
            // Must pass the cdsConn to socket for gettting disconnect event at context
            cdsConn.socket.BeginConnect(remoteEP, new AsyncCallback(OnAsyncConnect), cdsConn);
        }
        catch(ArgumentOutOfRangeException e)
        {
            // Caught before ArgumentException because it derives from it; IPEndPoint throws it for
            // a port outside 0 to 65535.
            return ErrorCode.RCNET_CDS_CONNECT_FAIL;
        }
        catch(ArgumentException e)
        {
            // IPAddress.Parse throws ArgumentNullException, a subtype of ArgumentException, when
            // IP is null.
            return ErrorCode.RCNET_INVALID_PARAM;
        }
        catch
        {
            // Anything else, such as the FormatException from a string that is not an address,
            // counts as a connect failure.
            return ErrorCode.RCNET_CDS_CONNECT_FAIL;
        }

        return ErrorCode.RCNET_CDS_CONNECT_SUCCESS;
    }

    //서버에 접속을 시도할 수 있는 상태를 소켓을 close하는 방법으로 정리한다.
    public static void CloseConnector(Connector c)
    {
        // A receive that is reading a frame holds the connector (OnAsyncReceive), so the close waits
        // for that read to end and never closes the reader under it.
        if (c != null) lock (c) CloseSocket(c);
    }

    /// <summary>
    /// Runs from CloseConnector under the connector's lock and does nothing when the connector or
    /// its socket is already null.
    /// </summary>
    static void CloseSocket(Connector c)
    {
        if (c == null) return;

        if (c.socket == null) return;

        string msg = string.Empty;

        // Shutdown is tried only on a connected socket, and its exception is caught so Close and
        // the cleanup below still run.
        if (c.socket.Connected)
        {
            try
            {
                c.socket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
        }

        c.socket.Close();
        c.socket = null;
        // The buffered stream is dropped, so the next connection starts a new one (a cast one reads
        // its response header again). After this the reader is closed.
        c.stream = null;
        if (c.reader != null)
            c.reader.Close();
    }

    /// <summary>
    /// Three cases: with no connector one is created and connected, a connector without a socket
    /// reconnects on the same object, and a connector whose socket is still set returns success
    /// without starting anything.
    /// </summary>
    public ErrorCode ConnectToCast(string ip, int port)
    {
        if (castConn == null)
        {
            castConn = new Connector("CastServer");
            try
            {
                castConn.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                IPAddress ipAdd = IPAddress.Parse(ip);
                IPEndPoint remoteEP = new IPEndPoint(ipAdd, port);
                castConn.socket.BeginConnect(remoteEP, new AsyncCallback(OnAsyncConnect), castConn);
            }

            catch (ArgumentOutOfRangeException e)
            {
                return ErrorCode.RCNET_CAST_CONNECT_FAIL;
            }
            catch (ArgumentException e)
            {
                return ErrorCode.RCNET_INVALID_PARAM;
            }
            catch
            {
                return ErrorCode.RCNET_CAST_CONNECT_FAIL;
            }
        }
        else if (castConn.socket == null)  
        {
            // CloseConnector nulls the socket but keeps the connector, so a reconnect reuses the
            // object that OnAsyncConnect and ReceiveFrames compare against castConn.
            try
            {
                castConn.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                IPAddress ipAdd = IPAddress.Parse(ip);
                IPEndPoint remoteEP = new IPEndPoint(ipAdd, port);
                castConn.socket.BeginConnect(remoteEP, new AsyncCallback(OnAsyncConnect), castConn);
            }

            catch (ArgumentOutOfRangeException e)
            {
                return ErrorCode.RCNET_CAST_CONNECT_FAIL;
            }
            catch (ArgumentException e)
            {
                return ErrorCode.RCNET_INVALID_PARAM;
            }
            catch
            {
                return ErrorCode.RCNET_CAST_CONNECT_FAIL;
            }
        }
        // Means an attempt started or a socket already exists; the connect result arrives later as
        // an OnCastConnect command.
        return ErrorCode.RCNET_CAST_CONNECT_SUCCESS;
    }


    /// <summary>
    /// Same three cases as ConnectToCast for the lobby channel; the outcome arrives later as an
    /// OnLobbyConnect command.
    /// </summary>
    public ErrorCode ConnectToLobby(string ip, int port)
    {
        if (clientConn == null)
        {

            clientConn = new Connector("Lobby");
            try
            {
                clientConn.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                IPAddress ipAdd = IPAddress.Parse(ip);
                IPEndPoint remoteEP = new IPEndPoint(ipAdd, port);
                clientConn.socket.BeginConnect(remoteEP, new AsyncCallback(OnAsyncConnect), clientConn);
            }

            catch (ArgumentOutOfRangeException e)
            {
                return ErrorCode.RCNET_LOBBY_CONNECT_FAIL;
            }
            catch (ArgumentException e)
            {
                return ErrorCode.RCNET_INVALID_PARAM;
            }
            catch
            {
                return ErrorCode.RCNET_LOBBY_CONNECT_FAIL;
            }
        }
        else if (clientConn.socket == null)  
        {
            try
            {
                clientConn.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                IPAddress ipAdd = IPAddress.Parse(ip);
                IPEndPoint remoteEP = new IPEndPoint(ipAdd, port);
                clientConn.socket.BeginConnect(remoteEP, new AsyncCallback(OnAsyncConnect), clientConn);
            }

            catch (ArgumentOutOfRangeException e)
            {
                return ErrorCode.RCNET_LOBBY_CONNECT_FAIL;
            }
            catch (ArgumentException e)
            {
                return ErrorCode.RCNET_INVALID_PARAM;
            }
            catch
            {
                return ErrorCode.RCNET_LOBBY_CONNECT_FAIL;
            }
        }
        return ErrorCode.RCNET_LOBBY_CONNECT_SUCCESS;
    }

    /// <summary>
    /// 서버와 연결을 시도한 결과가 정상인지 , 아니면 뭔가 문제가 있는지 체크한다.
    /// 만일 뭔가 문제가 발생했다면 연결을 끊는동작을 추가한 부분으로 넣어서
    /// 다시 접속을 시도할 수 있도록 처리한다.
    /// </summary>
    /// <param name="ar"></param>
    internal void OnAsyncConnect(IAsyncResult ar)
    {
        // Each branch sets its own success code before EndConnect and any failure replaces it;
        // since none of these values is RCNET_NONE, each posted result is dispatched as a connect
        // event.
        ErrorCode ec = ErrorCode.RCNET_CDS_CONNECT_SUCCESS;

        // A connect ended by a close (CloseConnector, CloseAllConnector) finds its socket gone, and
        // the connector may no longer be any of the three: there is nothing to report.
        if (((Connector)ar.AsyncState).socket == null) return;

        // Connector does not override Equals, so this compares references between the state object
        // and the current field.
        if (((Connector)ar.AsyncState).Equals(cdsConn))
        {
            try
            {
                // EndConnect reports a failed connect by throwing; each caught type just marks the
                // attempt failed.
                cdsConn.socket.EndConnect(ar);
            }
            catch (ArgumentNullException e)
            {
                ec = ErrorCode.RCNET_CDS_CONNECT_FAIL;
            }
            catch (ArgumentException e)
            {
                ec = ErrorCode.RCNET_CDS_CONNECT_FAIL;
            } 
            catch (InvalidOperationException e)
            {
                ec = ErrorCode.RCNET_CDS_CONNECT_FAIL;
            }
            catch (SocketException e)
            {
                ec = ErrorCode.RCNET_CDS_CONNECT_FAIL;
            }

            try
            {
                // Receiving starts only after a successful connect, into the connector's 1024-byte
                // buffer with the connector as state, which OnAsyncReceive locks on.
                if (ec == ErrorCode.RCNET_CDS_CONNECT_SUCCESS)
                {
                    cdsConn.socket.BeginReceive(cdsConn.buffer, 0, Connector.BufferSize, SocketFlags.None, new AsyncCallback(OnAsyncReceive), cdsConn);
                }
            }
            catch (Exception e)
            {
                ec = ErrorCode.RCNET_CDS_CONNECT_FAIL;
            }

            // The result is queued rather than called, so OnCDSConnect runs on the main thread
            // during a later PollingMessage.
            InsertRcvCmdQ(cdsConn, "OnCDSConnect", null, ec);
        }
        else if (((Connector)ar.AsyncState).Equals(clientConn))
        {
            ec = ErrorCode.RCNET_LOBBY_CONNECT_SUCCESS;

            try
            {
                clientConn.socket.EndConnect(ar);
            }
            catch (ArgumentNullException e)
            {
                ec = ErrorCode.RCNET_LOBBY_CONNECT_FAIL;
            }
            catch (ArgumentException e)
            {
                ec = ErrorCode.RCNET_LOBBY_CONNECT_FAIL;
            } 
            catch (InvalidOperationException e)
            {
                ec = ErrorCode.RCNET_LOBBY_CONNECT_FAIL;
            }
            catch (SocketException e)
            {
                ec = ErrorCode.RCNET_LOBBY_CONNECT_FAIL;
            }

            try
            {
                if (ec == ErrorCode.RCNET_LOBBY_CONNECT_SUCCESS)
                {
                    clientConn.socket.BeginReceive(clientConn.buffer, 0, Connector.BufferSize, SocketFlags.None, new AsyncCallback(OnAsyncReceive), clientConn);
                }
            }
            catch (Exception e)
            {
                ec = ErrorCode.RCNET_LOBBY_CONNECT_FAIL;
            }

            InsertRcvCmdQ(clientConn, "OnLobbyConnect", null, ec);
        }
        else   
        {
            // Any connector that is neither cdsConn nor clientConn is handled as the cast
            // connection.
            ec = ErrorCode.RCNET_CAST_CONNECT_SUCCESS;
            try
            {
                castConn.socket.EndConnect(ar);
            }
            catch (ArgumentNullException e)
            {
                ec = ErrorCode.RCNET_CAST_CONNECT_FAIL;
            }
            catch (ArgumentException e)
            {
                ec = ErrorCode.RCNET_CAST_CONNECT_FAIL;
            }
            catch (InvalidOperationException e)
            {
                ec = ErrorCode.RCNET_CAST_CONNECT_FAIL;
            }
            catch (SocketException e)
            {
                ec = ErrorCode.RCNET_CAST_CONNECT_FAIL;
            }
            
            try
            {
                if (ec == ErrorCode.RCNET_CAST_CONNECT_SUCCESS)
                {
                    castConn.socket.BeginReceive(castConn.buffer, 0, Connector.BufferSize, SocketFlags.None, new AsyncCallback(OnAsyncReceive), castConn);
                }
            }
            catch (Exception e)
            {
                ec = ErrorCode.RCNET_CAST_CONNECT_FAIL;
            }

            InsertRcvCmdQ(castConn, "OnCastConnect", null, ec);
        }
    }

    /// <summary>
    /// Streaming을 통한 통신이므로 어쩔수 없는 구조 설명
    /// 제일 앞이 Length, 그 다음에 protocol ID, 그리고 payload 형태
    /// header 가 4바이트 이하인 경우. 12바이트
    ///     => length : 4바이트, 전송된 총 사이즈와 의미 동일.
    ///     => ID : 4바이트 protocol ID
    /// 4바이트 이상인 경우 대응하는 byte 을 읽어 처리함. 
    /// 4일경우 payload 가 없는 패킷이고 그렇지 않은 경우는 있는 것.
    /// </summary>
    /// <param name="ar"></param>
    internal void OnAsyncReceive(IAsyncResult ar)
    {
        // The read holds its connector, which CloseConnector takes too: a close waits for a frame
        // being read, and a read after a close finds the socket gone.
        lock (ar.AsyncState) ReceiveFrames(ar);
    }

    /// <summary>
    /// Appends the new bytes to the connector's pending stream, decodes as many whole frames as it
    /// holds, keeps a partial frame for the next call and re-arms the receive; paths that report an
    /// error or close the connector return without re-arming.
    /// </summary>
    void ReceiveFrames(IAsyncResult ar)
    {
        SocketError sErrCode;
        Connector c = (Connector)ar.AsyncState;

        // The connector may have been closed while this receive was pending or waiting for the
        // close to end. CloseConnector nulls the socket, so nothing more is read.
        if (c.socket == null) return;

        // A zero-byte read means the remote side closed the connection; it is reported like a socket
        // error, since re-arming on a closed socket would only read zero bytes again.
        int recvDataSize = c.socket.EndReceive(ar, out sErrCode); 
        if (recvDataSize == 0 && sErrCode == SocketError.Success) sErrCode = SocketError.ConnectionReset;

        // A failed or closed read is reported once, and the receive loop ends here because no new
        // BeginReceive is issued.
        if (sErrCode != SocketError.Success)
        {
            InsertRcvCmdQ(c, "OnError", null, ErrorCode.RCNET_NONE, sErrCode);
            return;
        }

        // For the cast connection this is true only on the first read after its stream was dropped
        // by a close, so the response header is parsed once per connection.
        bool bNewStream = false;

        // stream bufferring for cds and lobby server
        if (c.stream == null)
        {
            c.stream = new MemoryStream();
            bNewStream = true;
        }
        // write new data
        c.stream.Write(c.buffer, 0, recvDataSize);
        // set read position
        c.stream.Seek(0, SeekOrigin.Begin);
        // make binary stream reader
        c.reader = new BinaryReader(c.stream);         

        // Two framings: CDS and lobby carry length-prefixed messages, while the cast connection
        // carries a response header followed by typed chunks.
        if (c != castConn) // cds or lobby
        {
            // Loops while a full 8-byte frame header remains; fewer bytes stay buffered for the
            // next receive.
            while (c.stream.Position <= c.stream.Length - 8)
            {
                // length counts the protocol ID plus the payload, so the payload is length - 4
                // bytes and a length of 4 means no payload.
                int length = Serializer.LoadInt(c.reader);    
                int protocolID = Serializer.LoadInt(c.reader);

                // A length below 4 cannot cover the ID, so the stream can no longer be framed: the
                // connection is closed and a Fault reported. CloseConnector takes the lock this
                // thread already holds, which Monitor allows.
                if (length < 4)
                {
                    CloseConnector(c);
                    sErrCode = SocketError.Fault;
                    InsertRcvCmdQ(c, "OnError", null, ErrorCode.RCNET_NONE, sErrCode);
                    c.stream = null;
                    return;
                }

                Type protocolType = null;
                // Unknown IDs are skipped when their whole payload is present; otherwise the 8
                // header bytes are rewound and kept so the skip is retried once more data arrives.
                if (!Protocols.TryGetValue(protocolID, out protocolType))
                {
                    if (length - 4 <= c.stream.Length - c.stream.Position)
                    {
                        c.stream.Seek(length - 4, SeekOrigin.Current);
                    }
                    else
                    {
                        c.stream.Seek(-8, SeekOrigin.Current);
                        break;      
                    }
                    continue; 
                }

                // Rewinding 8 bytes puts the position back at the frame start so the copy below
                // keeps the header. Example: 20 buffered bytes holding a 12-byte frame and then a
                // header with length 10 decode the first frame, find 0 of the 6 payload bytes, and
                // keep the last 8 bytes.
                if ((length - 4) > (c.stream.Length - c.stream.Position))
                {
                    c.stream.Seek(-8, SeekOrigin.Current);
                    break;
                }

                // Creates the message through the type's public parameterless constructor.
                IMessage msg = (IMessage)protocolType.InvokeMember(null, BindingFlags.CreateInstance | BindingFlags.Public | BindingFlags.Instance, null, null, null);

                // The next frame is read from wherever LoadMessage stops, so it must consume
                // exactly length - 4 bytes for the framing to stay aligned.
                Serializer.LoadMessage(c.reader, msg);

                _bCheckRcvKeepAlive = true;

                // Queued under the message's own name with default codes, so PollingMessage relays
                // it instead of treating it as a connect or error event.
                InsertRcvCmdQ(c, msg.GetName(), msg);
            }

            // Unread bytes are copied into a new stream whose position sits at its end, so the
            // next Write appends after them; with nothing left the stream is dropped.
            if (c.stream.Length - c.stream.Position > 0)
            {
                MemoryStream s = new MemoryStream();
                s.Write(c.stream.GetBuffer(), (int)c.stream.Position, (int)(c.stream.Length - c.stream.Position));
                c.stream = s;
            }
            else
            {
                c.stream = null;
            }
        }
        //CASTING SERVERS 에 대한 receive 에 대한 처리
        else     
        {
            try
            {
                bool bShouldHeaderParse = true;

                // The header must arrive whole in this first read; ReadByte past the end throws
                // EndOfStreamException, which closes the connection below.
                if (bNewStream)
                {
                    // The first 15 bytes are taken as the start of the status line, and any
                    // occurrence of 200 in them counts as acceptance.
                    string header = Encoding.ASCII.GetString(c.reader.ReadBytes(15));

                    int total = 0;

                    if (header.IndexOf("200") != -1)
                    {
                        int lengh = 512;

                        // Scans at most 511 passes for an empty line: total counts consecutive CR
                        // LF pairs and any other byte resets it, so reaching 2 means CR LF CR LF
                        // ended the header.
                        while ((lengh = lengh - 1) > 0)
                        {
                            byte b = c.reader.ReadByte();
                            if (b == 13)         
                            {
                                b = c.reader.ReadByte();
                                if (b == 10)     
                                {
                                    total++;
                                }
                                else
                                {
                                    total = 0; 
                                }
                            }
                            else
                            {
                                total = 0; 
                            }
                            if (total == 2)
                                break; 
                        }
                        // Bytes after the header move into a new stream read from its start, so
                        // chunk parsing sees a chunk header at position 0.
                        if (c.stream.Length - c.stream.Position > 0)
                        {
                            MemoryStream s = new MemoryStream();
                            s.Write(c.stream.GetBuffer(), (int)c.stream.Position, (int)(c.stream.Length - c.stream.Position));
                            c.stream = s;
                            c.stream.Seek(0, SeekOrigin.Begin);
                            c.reader = new BinaryReader(c.stream);
                        }
                        else
                        {
                            // A read that ended exactly at the header leaves an empty stream
                            // rather than null, so the next read is not taken for a new stream.
                            c.stream = new MemoryStream();
                            bShouldHeaderParse = false;
                        }
                    }
                    else
                    {
                        // A response without 200 in its first 15 bytes closes the cast connection
                        // and reports a Fault.
                        CloseConnector(c);
                        sErrCode = SocketError.Fault;
                        InsertRcvCmdQ(c, "OnError", null, ErrorCode.RCNET_NONE, sErrCode);
                        return;
                    }
                }

                if (bShouldHeaderParse)
                {
                    // Each chunk starts with a 17-byte header: 13 bytes whose first byte is the
                    // type, then a 4-byte size that BinaryReader reads little-endian.
                    byte[] type = c.reader.ReadBytes(13);

                    int size = c.reader.ReadInt32();
                    if (size < 0)
                        throw new InvalidDataException();

                    bool bAllReaded = true;

                    // Assumes the chunk header sits at the start of the stream, which the stream
                    // rebuilds below keep true.
                    int remainingSize = (int)(c.stream.Length - 17);
                    while (size <= remainingSize)
                    {
                        bAllReaded = false;

                        // Chunks whose type starts with V or K are read and discarded; any other
                        // type has its payload written to castQ.
                        if (type[0] == (byte)'V')
                        {
                            c.reader.ReadBytes(size);
                        }
                        else if (type[0] == (byte)'K')
                        {
                            c.reader.ReadBytes(size);
                        }
                        else
                        {
                            var data = c.reader.ReadBytes(size);
                            // castQ.Write stores at most its free space, so with a full queue the
                            // rest of this payload is not kept.
                            castQ.Write(data, 0, 0);
                        }

                        // Example: 47 bytes holding a header with size 10, its payload, then a
                        // header with size 5 and 3 bytes start with 30 remaining; after the first
                        // payload 20 remain, the second header leaves 3, less than 5, so the
                        // position steps back 17 and 20 bytes are kept.
                        remainingSize = remainingSize - size;

                        // With fewer than 17 bytes left, the partial header stays unread for the
                        // next call.
                        if (remainingSize >= 17)
                        {
                            type = c.reader.ReadBytes(13);
                            size = c.reader.ReadInt32();
                            if (size < 0)
                                throw new InvalidDataException();
                            remainingSize -= 17;

                            // The next payload is incomplete, so its header is rewound and the
                            // while condition, now false, ends the loop at that header.
                            if (remainingSize < size) 
                                c.stream.Seek(-17, SeekOrigin.Current);
                        }
                        else
                            break;
                    }

                    // No chunk was complete: the stream is kept whole with its position at the
                    // end, so the next Write appends and the next call re-reads the same first
                    // header from position 0.
                    if (bAllReaded)
                    {
                        c.stream.Seek(0, SeekOrigin.End);
                    }
                    else
                    {
                        MemoryStream s = new MemoryStream();
                        s.Write(c.stream.GetBuffer(), (int)c.stream.Position, (int)(c.stream.Length - c.stream.Position));
                        c.stream = s;
                    }
                }
            }
            catch (EndOfStreamException e)
            {
                // Running out of bytes mid-header or mid-scan, or a negative size in the catch
                // below, closes the cast connection, reports a Fault and clears OggStream and the
                // pending stream.
                CloseConnector(c);
                sErrCode = SocketError.Fault;
                InsertRcvCmdQ(c, "OnError", null, ErrorCode.RCNET_NONE, sErrCode);

                OggStream = null;
                c.stream = null;
                return;
            }
            catch (InvalidDataException e)
            {
                CloseConnector(c);
                sErrCode = SocketError.Fault;
                InsertRcvCmdQ(c, "OnError", null, ErrorCode.RCNET_NONE, sErrCode);

                OggStream = null;
                c.stream = null;
                return;
            }   
        }
        // Receive next data

        try
        {
            // Arms the next read with the same buffer and connector state, continuing the loop
            // through OnAsyncReceive.
            c.socket.BeginReceive(c.buffer, 0, Connector.BufferSize, SocketFlags.None, new AsyncCallback(OnAsyncReceive), c);
        }
        catch (SocketException e)
        {
            sErrCode = e.SocketErrorCode;
        }
        catch (Exception e)
        {
            sErrCode = SocketError.Fault;
        }

        // A failed re-arm is reported as OnError and ends the receive loop.
        if (sErrCode != SocketError.Success)
        {
            InsertRcvCmdQ(c, "OnError", null, ErrorCode.RCNET_NONE, sErrCode);
            return;
        }


        return;
    }


    /// <summary>
    /// Packet Serialize 부분.
    /// Serialzie 시 memory 를 할당하여 직렬화.
    /// 실제로 data 단위로 패킷을 전송.
    /// First 4 byte : 전체 전송 길이
    /// Serialize 과정을 board 별로 역어 준 것을 볼 수 있음. OnAsyncEvent 와 대응됨.
    /// </summary>
    /// <param name="c"></param>
    /// <param name="msg"></param>

    public void Send(Cmd c)
    {
        // Sends the command's message on its connector and discards the success flag.
        Send(c.conn, c.msg);
    }

    /// <summary>
    /// Goes through Instance, so it can create an RCNet when none exists, and returns false when
    /// the lobby connector is missing or not connected.
    /// </summary>
    public static bool SendToLobby(IMessage msg)
    {
        return RCNet.Send(RCNet.Instance.clientConn, msg);
    }

    /// <summary>
    /// Returns false without sending when the connector has no connected socket; otherwise writes
    /// the frame and returns true when the send call reports Success.
    /// </summary>
    public static bool Send(Connector c, IMessage msg)
    {
        if ((c == null) || (c.socket == null) || (!c.socket.Connected))
        {
            return false;
        }

        // The whole frame is built in memory first so one Send call writes the prefix and body
        // together.
        MemoryStream s = new MemoryStream();
        BinaryWriter w = new BinaryWriter(s);

        // On a little-endian host HostToNetworkOrder reverses the bytes, so BinaryWriter's
        // little-endian write puts the length on the wire high byte first.
        w.Write(IPAddress.HostToNetworkOrder(msg.GetLength()));
        msg.Save(w);

        w.Flush();

        bool SendComplete = false;

        try
        {
            SocketError errCode;

            int lastPos = 0;
            // This overload reports socket failures through errCode rather than throwing
            // SocketException; a non-Success code leaves the result false without queuing a
            // disconnect.
            c.socket.Send(s.GetBuffer(), lastPos, (int)s.Length - lastPos, SocketFlags.None, out errCode); 

            if (errCode == SocketError.Success)
            {
                SendComplete = true;
            }

        }
        catch (ArgumentNullException e)
        {
            // Exceptions from the send are queued as a disconnect with RCNET_SOCKET_ERROR:
            // OnCDSDisconnect for the connector named CDS and OnLobbyDisconnect for any other
            // name, the cast connector included.
            if (c.name == "CDS")
                Instance.InsertRcvCmdQ(c, "OnCDSDisconnect", null, ErrorCode.RCNET_SOCKET_ERROR);
            else
                Instance.InsertRcvCmdQ(c, "OnLobbyDisconnect", null, ErrorCode.RCNET_SOCKET_ERROR);
        }
        catch (ArgumentOutOfRangeException e)
        {
            if (c.name == "CDS")
                Instance.InsertRcvCmdQ(c, "OnCDSDisconnect", null, ErrorCode.RCNET_SOCKET_ERROR);
            else
                Instance.InsertRcvCmdQ(c, "OnLobbyDisconnect", null, ErrorCode.RCNET_SOCKET_ERROR);
        }
        catch (ObjectDisposedException e)
        {
            if (c.name == "CDS")
                Instance.InsertRcvCmdQ(c, "OnCDSDisconnect", null, ErrorCode.RCNET_SOCKET_ERROR);
            else
                Instance.InsertRcvCmdQ(c, "OnLobbyDisconnect", null, ErrorCode.RCNET_SOCKET_ERROR);
        }
        catch (SocketException e)
        {
            if (c.name == "CDS")
                Instance.InsertRcvCmdQ(c, "OnCDSDisconnect", null, ErrorCode.RCNET_SOCKET_ERROR);
            else
                Instance.InsertRcvCmdQ(c, "OnLobbyDisconnect", null, ErrorCode.RCNET_SOCKET_ERROR);
        }

        // Closing the writer also closes the MemoryStream under it, after the send has used its
        // buffer.
        w.Close();          
        return SendComplete;
    }

    /// <summary>
    /// Called from socket callback threads and from the main thread; the event is packed whole into
    /// a Cmd so PollingMessage can dispatch it later.
    /// </summary>
    public void InsertRcvCmdQ(Connector c, string msgName, IMessage msg, ErrorCode ec = ErrorCode.RCNET_NONE, SocketError sc = SocketError.Success)
    {
        if (!_bPaused)
        {
            Cmd cmd = new Cmd();
            cmd.msgName = msgName;
            cmd.msg = msg;
            cmd.conn = c;
            cmd.ec = ec;
            cmd.sc = sc;
            // The lock pairs with RemoveRcvCmdQ and OnApplicationPause so these additions and
            // removals never touch the list at once.
            lock (_rcvcmdQLock)
            {
                rcvCmdQ.Add(cmd);
            }
        }
        else
        {
            // A NextRaceInfo signal that arrives while paused rebuilds the pause buffer from the
            // held commands less those the new race makes stale, and then the signal itself is added.
            if (msgName == "Cmd_HorseRace_NextRaceInfo_Sig") 
            {
                List<Cmd> listRcvCmd = new List<Cmd>();

                
                // Example: a pause buffer of KeepAlive_Ans, an unlisted message X and
                // RaceStart_Sig becomes X alone, and the new NextRaceInfo_Sig is then added after
                // it.
                for (int i = 0; i < rcvCmdQForApplicationPause.Count; i++)
                {
                    if (rcvCmdQForApplicationPause[i].msgName != "Cmd_HorseRace_KeepAlive_Ans" &&
                       rcvCmdQForApplicationPause[i].msgName != "Cmd_HorseRace_NextRaceInfo_Sig" &&
                       rcvCmdQForApplicationPause[i].msgName != "Cmd_HorseRace_RaceSyncInfo_Sig" &&
                       rcvCmdQForApplicationPause[i].msgName != "Cmd_HorseRace_Race_TimeAlarm_Sig" &&
                       rcvCmdQForApplicationPause[i].msgName != "Cmd_HorseRace_RaceStart_Sig" &&
                       rcvCmdQForApplicationPause[i].msgName != "Cmd_HorseRace_RaceResult_Sig")
                    {
                        listRcvCmd.Add(rcvCmdQForApplicationPause[i]);
                    }
                }

                rcvCmdQForApplicationPause.Clear();
                for (int i = 0; i < listRcvCmd.Count; i++)
                {
                    rcvCmdQForApplicationPause.Add(listRcvCmd[i]);
                }

            }         
            Cmd cmd = new Cmd();
            cmd.msgName = msgName;
            cmd.msg = msg;
            cmd.conn = c;
            cmd.ec = ec;
            cmd.sc = sc;
            rcvCmdQForApplicationPause.Add(cmd);
        }
    }

    /// <summary>
    /// Unity calls this with true on pause and false on resume; on resume the held commands are
    /// appended to rcvCmdQ in arrival order, behind anything already queued, and the pause buffer
    /// is emptied.
    /// </summary>
    void OnApplicationPause(bool bPaused)
    {
        _bPaused = bPaused;

        if (!bPaused)
        {
            lock (_rcvcmdQLock)
            {
                for (int i = 0; i < rcvCmdQForApplicationPause.Count; i++)
                {
                    rcvCmdQ.Add(rcvCmdQForApplicationPause[i]);
                }

                rcvCmdQForApplicationPause.Clear();
            }
        }
    }

    /// <summary>
    /// Shared by InsertRcvCmdQ, RemoveRcvCmdQ and OnApplicationPause for their changes to rcvCmdQ.
    /// </summary>
    private readonly object _rcvcmdQLock = new object();

    /// <summary>
    /// PollingMessage calls this after checking that the queue holds a command; on an empty list
    /// RemoveAt(0) throws ArgumentOutOfRangeException.
    /// </summary>
    public void RemoveRcvCmdQ()
    {
        lock (_rcvcmdQLock)
        {
            rcvCmdQ.RemoveAt(0);
        }
    }

    /// <summary>
    /// Puts back the built-in no-op handler, so later CDS connect results do nothing until a new
    /// handler is set.
    /// </summary>
    public void ResetOnCDSConnect()
    {
        SetOnCDSConnect(onCDSConnect);
    }

    public void ResetOnLobbyConnect()
    {
        SetOnLobbyConnect(onLobbyConnect);
    }

    /// <summary>
    /// Closes and forgets all three connectors and empties both queues, so results already queued
    /// for them are never dispatched.
    /// </summary>
    public void CloseAllConnector()
    {
        CloseConnector(cdsConn);
        cdsConn = null;

        CloseConnector(clientConn);
        clientConn = null;

        CloseConnector(castConn);
        castConn = null;

        rcvCmdQ.Clear();
        rcvCmdQForApplicationPause.Clear();
    }

    /// <summary>
    /// The cast receive path sets this to null when it closes the cast connection after a parse
    /// error.
    /// </summary>
    public Stream OggStream = new MemoryStream();

    /// <summary>
    /// Lobby, CastServer 접속 정보를 저장
    /// </summary>
    public class Connector
    {
        /// <summary>
        /// Size of each receive; a frame longer than this is assembled across several receives in
        /// stream.
        /// </summary>
        public const int BufferSize = 1024;         

        public string name;
        public Socket socket;
        /// <summary>
        /// Bytes received but not yet decoded; null when nothing is pending, and dropped by
        /// CloseSocket.
        /// </summary>
        public MemoryStream stream;
        /// <summary>
        /// Rebuilt over stream on every receive, and again in the cast path when the stream is
        /// replaced after the header.
        /// </summary>
        public BinaryReader reader;                     
        /// <summary>
        /// Target of each BeginReceive on this connector; ReceiveFrames copies its bytes into
        /// stream before re-arming, so the next receive can overwrite it.
        /// </summary>
        public Byte[] buffer = new Byte[BufferSize];        

        public Connector(string strName)
        {
            name = strName;
        }
    }

    /// <summary>
    /// One queued event: ec marks a connect result, sc a socket error and msg a decoded message,
    /// and PollingMessage checks them in that order.
    /// </summary>
    public class Cmd
    {
        public string msgName = String.Empty;
        public IMessage msg;
        public Connector conn;
        public ErrorCode ec;
        public SocketError sc;
    }
}
