/*
 * Stand-in for a Heatmiser neoHub's local API, for trying and testing the module without the
 * device. It serves wss://127.0.0.1:4243 with a self-signed certificate made at start, refuses any
 * token but the one it was started with, keeps its own state (away, holiday start and end,
 * temperature format) and answers each command from that state. Run it with the token as its
 * argument, or start a NeoHubServer in-process.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace NeoHub
{
    public class NeoHubServer : IAsyncDisposable
    {
        public const int Port = 4243;
        const string DeviceId = "NEOHUB-STAND-IN";

        // The hub's state; the tests may change it as a person at the hub would.
        public bool Away;
        public DateTime? HolidayStart, HolidayEnd;
        public string Format = "C";

        readonly string token;
        WebApplication app;

        public NeoHubServer(string token) { this.token = token; }

        public static async Task Main(string[] args)
        {
            await using var hub = new NeoHubServer(args.Length > 0 ? args[0] : throw new ArgumentException("usage: NeoHub <token>"));
            await hub.StartAsync();
            Console.WriteLine($"neoHub stand-in on wss://127.0.0.1:{Port}; Ctrl+C stops it");
            await hub.app.WaitForShutdownAsync();
        }

        public Task StartAsync()
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, Port, listen => listen.UseHttps(SelfSignedCertificate())));
            app = builder.Build();
            app.UseWebSockets();
            app.Run(Serve);
            return app.StartAsync();
        }

        public async ValueTask DisposeAsync()
        {
            await app.StopAsync();
            await app.DisposeAsync();
        }

        static X509Certificate2 SelfSignedCertificate()
        {
            using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
            var request = new CertificateRequest("CN=neohub", key, HashAlgorithmName.SHA256);
            using var made = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
            return X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pfx), null);
        }

        async Task Serve(HttpContext context)
        {
            if (!context.WebSockets.IsWebSocketRequest) { context.Response.StatusCode = 400; return; }
            using var socket = await context.WebSockets.AcceptWebSocketAsync();
            using var stop = CancellationTokenSource.CreateLinkedTokenSource(context.RequestAborted, app.Lifetime.ApplicationStopping);
            var buffer = new byte[4096];
            while (true)
            {
                using var text = new MemoryStream();
                WebSocketReceiveResult result;
                do
                {
                    result = await socket.ReceiveAsync(buffer, stop.Token);
                    if (result.MessageType == WebSocketMessageType.Close) return;
                    text.Write(buffer, 0, result.Count);
                } while (!result.EndOfMessage);
                foreach (string reply in Answer(Encoding.UTF8.GetString(text.ToArray())))
                    await socket.SendAsync(Encoding.UTF8.GetBytes(reply), WebSocketMessageType.Text, true, stop.Token);
            }
        }

        /// <summary>One reply frame for each command of a hm_get_command_queue request.</summary>
        string[] Answer(string request)
        {
            using var outer = JsonDocument.Parse(request);
            using var message = JsonDocument.Parse(outer.RootElement.GetProperty("message").GetString());
            bool tokenGood = message.RootElement.GetProperty("token").GetString() == token;
            return message.RootElement.GetProperty("COMMANDS").EnumerateArray().Select(command => JsonSerializer.Serialize(new
            {
                command_id = command.GetProperty("COMMANDID").GetInt32(),
                device_id = DeviceId,
                message_type = "hm_set_command_response",
                response = JsonSerializer.Serialize(tokenGood ? Apply(command.GetProperty("COMMAND").GetString()) : new { error = "Invalid token" }),
            })).ToArray();
        }

        /// <summary>Applies one command, written with single quotes such as {'AWAY_ON':0}, to the state.</summary>
        object Apply(string command)
        {
            using var parsed = JsonDocument.Parse(command.Replace('\'', '"'));
            JsonProperty only = parsed.RootElement.EnumerateObject().First();
            JsonElement value = only.Value;
            lock (this)
            {
                switch (only.Name)
                {
                    case "GET_LIVE_DATA":
                        // Gives only the away flag, the holiday flag and the holiday end, with no
                        // record for any zone. A real neoHub's live data also lists each device it
                        // controls.
                        return new
                        {
                            HUB_AWAY = Away,
                            HUB_HOLIDAY = HolidayEnd != null,
                            HOLIDAY_END = HolidayEnd == null ? 0 : new DateTimeOffset(HolidayEnd.Value).ToUnixTimeSeconds(),
                        };
                    case "GET_SYSTEM":
                        // Answers with the temperature format alone. A real neoHub's system reply
                        // carries many more hub settings alongside CORF.
                        return new { CORF = Format };
                    case "AWAY_ON":
                    case "AWAY_OFF":
                        Away = only.Name == "AWAY_ON";
                        return new { result = Away ? "away on" : "away off" };
                    case "HOLIDAY":
                        if (!TryParseTime(value[0].GetString(), out DateTime start) || !TryParseTime(value[1].GetString(), out DateTime end))
                            return new { error = "Invalid date" };
                        if (end <= start) return new { error = "Holiday end is not after its start" };
                        (HolidayStart, HolidayEnd) = (start, end);
                        return new { result = "holiday set" };
                    case "CANCEL_HOLIDAY":
                        (HolidayStart, HolidayEnd) = (null, null);
                        return new { result = "holiday cancelled" };
                    case "SET_FORMAT":
                        string format = value.GetString();
                        if (format != "C" && format != "F") return new { error = "Invalid format" };
                        Format = format;
                        return new { result = "format set to " + format };
                    default:
                        return new { error = "Unknown command " + only.Name };
                }
            }
        }

        static bool TryParseTime(string text, out DateTime time) =>
            DateTime.TryParseExact(text, "HHmmssddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out time);
    }
}
