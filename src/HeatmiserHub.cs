/*
 * Talks to a Heatmiser neoHub over its local API (wss://<IP>:4243, self-signed certificate) for
 * the module, and reports the hub's state back through the display delegates. Each request is one
 * command in one frame; the hub answers each with one frame whose response is a JSON string. All
 * traffic passes through Run, so calls from the poll timer and from the module never interleave
 * on the socket, and the licence or trial check comes first.
 */
using System;
using System.IO;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using Crestron.SimplSharp;

namespace Zenvatix.SimplSharp.HeatmiserNeo
{
    /// <summary>
    /// Each display delegate is called with ?., so one the module leaves unassigned is skipped
    /// without error; the on/off feedbacks pass 1 or 0 through Flag.
    /// </summary>
    public delegate void IntDisplayDelegate(ushort value);
    public delegate void StringDisplayDelegate(SimplSharpString value);
    public delegate void HubStatusDelegate(ushort status, SimplSharpString text);

    public class HeatmiserHub
    {
        public HubStatusDelegate HubHolidayDisplay;
        public IntDisplayDelegate HubAwayDisplay, YearEndDisplay, MonthEndDisplay, DayEndDisplay, HourEndDisplay, MinuteEndDisplay;
        public IntDisplayDelegate InitialisedDisplay, LicencedDisplay, TrialDisplay, ApiDisplay;
        public StringDisplayDelegate TemperatureFormatDisplay, LatestMessageDisplay;

        /// <summary>Public half of the licence key pair (X.509 SubjectPublicKeyInfo, Base64).</summary>
        const string LicencePublicKey = "MIIBIjANBgkqhkiG9w0UKZNSULOZGW3XKJBZStMSIYGBrb9zdNLfCKAMubwWGAjQcBwajutMV1t5H3P2ncTdRUd/bP563B98jvEKdKOeHcHwjFzkovaehbpWmhjT7u6fT+vSNpG2VkdWHDwenT9A9rgMi7m6oPinSr00uQiaL4ZGuKgEvvbYHkVzsEQDdVSoEuPRrPlUGJ9ejk9M9qCnIi4AhLIMJZy+6kYzqtqGi11SDJ9sAo9B9hJ46NGQEOkkHMQdGqpyqrZrz7/rhGldi3ARyE967YHC/9TPu3jGc9x17ruTmF6jSXqoORZCfCFMip1UdyORWkFSIlB8H0g3T/SNa5BRK9kUkjMgeHgTP8d5B4uKT54GTTc6Sv/lAbD/rwGDSJVQ";
        /// <summary>
        /// The trial runs two hours from Initialise on the UTC clock. Once it ends, Run refuses all
        /// hub traffic unless the licence check passed.
        /// </summary>
        static readonly TimeSpan TrialLength = TimeSpan.FromHours(2);
        /// <summary>
        /// TimeoutMs bounds the connect on its own. It bounds each send-and-receive pair in Send
        /// together, with a fresh CancellationTokenSource each time.
        /// </summary>
        const int HubPort = 4243, TimeoutMs = 5000;
        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        /// <summary>
        /// Every Run body holds this lock, so socket and commandId are used by one thread at a
        /// time, whether the call comes from the poll timer or the module.
        /// </summary>
        readonly object sync = new object();
        string ipAddress, apiKey;
        bool licenced, debug;
        DateTime trialEnds;
        /// <summary>
        /// The socket is null before the first connection and after any failure caught by Run. Send
        /// reconnects whenever it is null or not open.
        /// </summary>
        ClientWebSocket socket;
        Timer pollTimer;
        /// <summary>
        /// Pre-incremented in Send, so the first request carries 1.
        /// </summary>
        int commandId;

        public HeatmiserHub() { }

        /// <summary>
        /// Must run before the other calls. It sets the address and key that Send uses, and also
        /// trialEnds, which until then is DateTime.MinValue, so an unlicenced Run before Initialise
        /// refuses at once.
        /// </summary>
        public void Initialise(string ipAddress, string offlineKey, string apiKey, string hubId, int pollFrequency)
        {
            this.ipAddress = ipAddress;
            this.apiKey = apiKey;
            licenced = IsLicenceValid(offlineKey, hubId);
            trialEnds = DateTime.UtcNow + TrialLength;
            LicencedDisplay?.Invoke(Flag(licenced));
            TrialDisplay?.Invoke(Flag(!licenced));
            InitialisedDisplay?.Invoke(1);
            // A frequency of 0 or less creates no timer. Otherwise QueryData runs every
            // pollFrequency seconds, starting after one interval (30 gives 30000 ms). Each tick
            // waits on the lock behind any command in progress.
            if (pollFrequency > 0)
                pollTimer = new Timer(_ => QueryData(), null, pollFrequency * 1000, pollFrequency * 1000);
        }

        /// <summary>(Re)opens the connection, then reads the hub.</summary>
        public void InitialiseHub() => Run(() => { Connect(); ReadHub(); });

        public void QueryData() => Run(ReadHub);

        /// <summary>
        /// Any nonzero value turns away on, 1 and 65535 alike.
        /// </summary>
        public void AwayMode(ushort away) => Command(away != 0 ? "{'AWAY_ON':0}" : "{'AWAY_OFF':0}");

        /// <summary>Passes the numbers on as given: the hub refuses an impossible date or an end before the start.</summary>
        public void StartHoliday(ushort startDay, ushort startMonth, ushort startYear, ushort startHour, ushort startMinute,
            ushort endDay, ushort endMonth, ushort endYear, ushort endHour, ushort endMinute)
        {
            // For 24/12/2026 10:30 this gives 10300024122026; for 2/1/2027 18:45 the end is
            // 18450002012027.
            string start = HubTime(startDay, startMonth, startYear, startHour, startMinute);
            string end = HubTime(endDay, endMonth, endYear, endHour, endMinute);
            Command("{'HOLIDAY':['" + start + "','" + end + "']}");
        }

        /// <summary>
        /// Uses local time, matching ReadHub, which shows the end in local time. The end keeps the
        /// start's time of day: 3 days from 10:30 on 30 Dec ends at 10:30 on 2 Jan, with the year
        /// rolled over. Seconds are lost because HubTime writes 00.
        /// </summary>
        public void StartHolidayForDays(int days)
        {
            DateTime start = DateTime.Now, end = start.AddDays(days);
            StartHoliday((ushort)start.Day, (ushort)start.Month, (ushort)start.Year, (ushort)start.Hour, (ushort)start.Minute,
                (ushort)end.Day, (ushort)end.Month, (ushort)end.Year, (ushort)end.Hour, (ushort)end.Minute);
        }

        public void CancelHoliday() => Command("{'CANCEL_HOLIDAY':0}");

        public void SetCelcius() => Command("{'SET_FORMAT':'C'}");

        public void SetFahrenheit() => Command("{'SET_FORMAT':'F'}");

        /// <summary>
        /// Any nonzero value makes Send echo each command and each raw response to the latest
        /// message.
        /// </summary>
        public void SetDebug(ushort on) => debug = on != 0;

        /// <summary>
        /// True only when offlineKey, Base64-decoded, is an RSA PKCS#1 v1.5 SHA-256 signature over
        /// the UTF-8 bytes of hubId under LicencePublicKey. Malformed Base64 gives false through
        /// the FormatException catch; other exceptions are not caught here.
        /// </summary>
        static bool IsLicenceValid(string offlineKey, string hubId)
        {
            try
            {
                using (var rsa = RSA.Create())
                {
                    rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(LicencePublicKey), out _);
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(hubId), Convert.FromBase64String(offlineKey),
                        HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                }
            }
            catch (FormatException) { return false; }
        }

        static ushort Flag(bool on) => on ? (ushort)1 : (ushort)0;

        /// <summary>The hub's time format, HHMMSSDDMMYYYY, with seconds 00.</summary>
        static string HubTime(ushort day, ushort month, ushort year, ushort hour, ushort minute) =>
            $"{hour:D2}{minute:D2}00{day:D2}{month:D2}{year:D4}";

        /// <summary>
        /// Status texts, refusals, errors and debug echoes all share LatestMessageDisplay, so that
        /// output holds only the most recent one.
        /// </summary>
        void Message(string text) => LatestMessageDisplay?.Invoke(new SimplSharpString(text));

        /// <summary>
        /// The trial check runs on every call, before the lock. Once an unlicenced trial ends, each
        /// call only reports it and clears the trial flag. Any exception from work, including a
        /// refusal that Command does not catch, is caught here and goes no further.
        /// </summary>
        void Run(Action work)
        {
            if (!licenced && DateTime.UtcNow >= trialEnds)
            {
                Message("Trial period has ended");
                TrialDisplay?.Invoke(0);
                return;
            }
            lock (sync)
            {
                try { work(); }
                catch (Exception e)
                {
                    // The socket is aborted and dropped so the next Send reconnects from scratch.
                    // The API flag then goes to 0.
                    socket?.Abort();
                    socket = null;
                    ApiDisplay?.Invoke(0);
                    // GetBaseException reaches the innermost cause, so a failed connect shows the
                    // socket error's own text, such as Connection refused.
                    Message(e.GetBaseException().Message);
                }
            }
        }

        /// <summary>Sends one command, puts the hub's answer or refusal on the message, then reads the hub's new state.</summary>
        void Command(string command) => Run(() =>
        {
            // A refusal is caught here, so it only sets the message and the connection stays up.
            // Any other failure falls through to Run, which drops the socket.
            try { Message(Send(command).GetRawText()); }
            catch (HubRefusedException e) { Message(e.Message); }
            // ReadHub runs even after a refusal, so the feedback always reflects the hub's current
            // state.
            ReadHub();
        });

        /// <summary>
        /// Makes two requests, live data and then system, and sets ApiDisplay to 1 only after the
        /// first answers. With no holiday, the end parts are 0 and the text is empty whatever
        /// HOLIDAY_END holds. An end of 2 Jan 2027 18:45 gives 02/01/2027 18:45 and parts 2, 1,
        /// 2027, 18, 45.
        /// </summary>
        void ReadHub()
        {
            JsonElement live = Send("{'GET_LIVE_DATA':0}");
            ApiDisplay?.Invoke(1);
            HubAwayDisplay?.Invoke(Flag(live.GetProperty("HUB_AWAY").GetBoolean()));
            bool holiday = live.GetProperty("HUB_HOLIDAY").GetBoolean();
            // HOLIDAY_END is Unix seconds, converted to the processor's local time, so the
            // displayed parts follow its time zone.
            DateTime end = DateTimeOffset.FromUnixTimeSeconds(live.GetProperty("HOLIDAY_END").GetInt64()).LocalDateTime;
            ushort Part(int value) => holiday ? (ushort)value : (ushort)0;
            HubHolidayDisplay?.Invoke(Flag(holiday), new SimplSharpString(holiday ? end.ToString("dd/MM/yyyy HH:mm") : ""));
            YearEndDisplay?.Invoke(Part(end.Year));
            MonthEndDisplay?.Invoke(Part(end.Month));
            DayEndDisplay?.Invoke(Part(end.Day));
            HourEndDisplay?.Invoke(Part(end.Hour));
            MinuteEndDisplay?.Invoke(Part(end.Minute));
            TemperatureFormatDisplay?.Invoke(new SimplSharpString(Send("{'GET_SYSTEM':0}").GetProperty("CORF").GetString()));
        }

        /// <summary>
        /// Disposes any previous socket first, so InitialiseHub always opens a new connection. A
        /// connect that fails or exceeds TimeoutMs throws into Run.
        /// </summary>
        void Connect()
        {
            socket?.Dispose();
            socket = new ClientWebSocket();
            socket.Options.RemoteCertificateValidationCallback = (sender, certificate, chain, errors) => true; // the hub's certificate is self-signed
            using (var timeout = new CancellationTokenSource(TimeoutMs))
                socket.ConnectAsync(new Uri($"wss://{ipAddress}:{HubPort}"), timeout.Token).GetAwaiter().GetResult();
            Message("Connected to hub at " + ipAddress);
        }

        /// <summary>Sends one command (the hub's JSON written with single quotes) and returns its answer; connects first when needed.</summary>
        JsonElement Send(string command)
        {
            if (socket == null || socket.State != WebSocketState.Open) Connect();
            // The command is a string inside message, and message is itself a string inside the
            // outer request, so JSON is serialized twice. The inner one looks like
            // {"token":…,"COMMANDS":[{"COMMAND":"{'GET_LIVE_DATA':0}","COMMANDID":1}]}.
            string message = JsonSerializer.Serialize(new { token = apiKey, COMMANDS = new[] { new { COMMAND = command, COMMANDID = ++commandId } } }, Json);
            string request = JsonSerializer.Serialize(new { message_type = "hm_get_command_queue", message }, Json);
            if (debug) Message("Sent " + command);
            string response;
            using (var timeout = new CancellationTokenSource(TimeoutMs))
            {
                socket.SendAsync(Encoding.UTF8.GetBytes(request), WebSocketMessageType.Text, true, timeout.Token).GetAwaiter().GetResult();
                // Only the first frame after the send is read, and its response property is itself
                // a JSON string that is parsed again below.
                response = JsonSerializer.Deserialize<JsonElement>(Receive(timeout.Token)).GetProperty("response").GetString();
            }
            if (debug) Message("Received " + response);
            JsonElement answer = JsonSerializer.Deserialize<JsonElement>(response);
            // Only an object answer with an error property counts as a refusal, and its text
            // becomes the message, for example Hub refused: Invalid token.
            if (answer.ValueKind == JsonValueKind.Object && answer.TryGetProperty("error", out JsonElement error))
                throw new HubRefusedException(error.GetString());
            return answer;
        }

        /// <summary>
        /// Joins fragments until EndOfMessage, so a reply longer than 4096 bytes still arrives
        /// whole. A close frame becomes an exception, which Run handles by dropping the socket.
        /// </summary>
        string Receive(CancellationToken cancel)
        {
            var buffer = new byte[4096];
            using (var text = new MemoryStream())
            {
                WebSocketReceiveResult result;
                do
                {
                    result = socket.ReceiveAsync(new ArraySegment<byte>(buffer), cancel).GetAwaiter().GetResult();
                    if (result.MessageType == WebSocketMessageType.Close) throw new WebSocketException("The hub closed the connection");
                    text.Write(buffer, 0, result.Count);
                } while (!result.EndOfMessage);
                return Encoding.UTF8.GetString(text.ToArray());
            }
        }

        /// <summary>
        /// Keeps the hub's own refusals apart from transport failures, so Command can report them
        /// without dropping the connection.
        /// </summary>
        class HubRefusedException : Exception
        {
            public HubRefusedException(string reason) : base("Hub refused: " + reason) { }
        }
    }
}
