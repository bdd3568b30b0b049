using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NeoHub;
using UserModule_HEATMISERNEO_HUB_V5_2;
using Xunit;

// The stand-in hub listens on the hub's one port, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The module as the example's host joins it, against an in-process stand-in hub with token T.</summary>
public sealed class Rig : IAsyncDisposable
{
    public NeoHubServer Hub;
    public readonly Dictionary<string, string> Outputs = new Dictionary<string, string>();
    public readonly List<string> Messages = new List<string>();
    UserModuleClass_HEATMISERNEO_HUB_V5_2 module;

    /// <summary>
    /// The hub always takes token T while apiKey goes to the module, so any other key makes every
    /// request refused. With hub false nothing listens; poll 0 means no timer; the empty offline
    /// key leaves the module in trial.
    /// </summary>
    public static async Task<Rig> Start(string apiKey = "T", string offlineKey = "", string poll = "0", bool hub = true)
    {
        var rig = new Rig();
        if (hub) await (rig.Hub = new NeoHubServer("T")).StartAsync();
        rig.module = ModuleHost.Start(new[] { "127.0.0.1", offlineKey, apiKey, "HUB1", poll }, rig.Record);
        return rig;
    }

    /// <summary>
    /// Outputs can be written from the poll timer's thread as well as the test's, hence the lock
    /// that the indexer shares.
    /// </summary>
    void Record(string name, string value)
    {
        lock (Outputs)
        {
            Outputs[name] = value;
            if (name == "LATESTMESSAGE$") Messages.Add(value);
        }
    }

    /// <summary>
    /// Gives null for an output never written, which the poll test waits on.
    /// </summary>
    public string this[string name] { get { lock (Outputs) return Outputs.GetValueOrDefault(name); } }

    public Rig Type(params string[] lines)
    {
        foreach (string line in lines) Assert.True(ModuleHost.Type(module, line), line);
        return this;
    }

    public async ValueTask DisposeAsync()
    {
        if (Hub != null) await Hub.DisposeAsync();
    }
}

public class StartTests
{
    [Fact]
    public async Task HostStartsTheModule()
    {
        await using var rig = await Rig.Start(hub: false);
        Assert.Equal("1", rig["ISINITIALISED_FB"]);
    }

    [Fact]
    public async Task EmptyAndMadeUpLicenceKeysRunInTrial()
    {
        // Neither key verifies as a signature over HUB1, so both leave the module unlicenced and
        // in trial.
        foreach (string key in new[] { "", "bWFkZS11cCBrZXk=" })
        {
            await using var rig = await Rig.Start(offlineKey: key, hub: false);
            Assert.Equal("0", rig["ISLICENCED_FB"]);
            Assert.Equal("1", rig["ISINTRIAL_FB"]);
        }
    }
}

public class HubTests
{
    [Fact]
    public async Task InitialiseHubReadsTheHub()
    {
        await using var rig = await Rig.Start();
        rig.Type("INITIALISEHUB");
        Assert.Equal("1", rig["APICONNECTION_FB"]);
        Assert.Equal("0", rig["AWAY_FB"]);
        Assert.Equal("0", rig["HOLIDAY_FB"]);
        Assert.Equal("C", rig["TEMPERATUREFORMAT$"]);
    }

    [Fact]
    public async Task QueryDataConnectsAndReadsTheHubAgain()
    {
        await using var rig = await Rig.Start();
        // Set before QUERYDATA with no INITIALISEHUB, so Send must connect by itself.
        rig.Hub.Away = true;
        rig.Type("QUERYDATA");
        Assert.Equal("1", rig["APICONNECTION_FB"]);
        Assert.Equal("1", rig["AWAY_FB"]);
    }

    [Fact]
    public async Task PollReadsTheHub()
    {
        await using var rig = await Rig.Start(poll: "1");
        rig.Hub.Away = true;
        // Waits up to 50 × 100 ms = 5 s for the first tick, due after 1 s, to write AWAY_FB.
        for (int i = 0; i < 50 && rig["AWAY_FB"] == null; i++) await Task.Delay(100);
        Assert.Equal("1", rig["AWAY_FB"]);
    }

    [Fact]
    public async Task DebugShowsTheTrafficWhileHigh()
    {
        await using var rig = await Rig.Start();
        rig.Type("DEBUG 1", "QUERYDATA");
        Assert.Contains("Sent {'GET_LIVE_DATA':0}", rig.Messages);
        Assert.Contains("Received {\"CORF\":\"C\"}", rig.Messages);
        rig.Messages.Clear();
        rig.Type("DEBUG 0", "QUERYDATA");
        // With debug low nothing is written: the socket is still open, so there is no Connected
        // message either.
        Assert.Empty(rig.Messages);
    }

    [Fact]
    public async Task RefusedTokenOrNoHubDropsTheConnection()
    {
        await using (var rig = await Rig.Start(apiKey: "X"))
        {
            // The hub refuses GET_LIVE_DATA inside ReadHub, outside Command's catch, so Run drops
            // the connection.
            rig.Type("INITIALISEHUB");
            Assert.Equal("0", rig["APICONNECTION_FB"]);
            Assert.Equal("Hub refused: Invalid token", rig["LATESTMESSAGE$"]);
        }
        await using (var rig = await Rig.Start(hub: false))
        {
            rig.Type("INITIALISEHUB");
            Assert.Equal("0", rig["APICONNECTION_FB"]);
            // With nothing listening, the socket error's text reaches the message through
            // GetBaseException.
            Assert.Equal("Connection refused", rig["LATESTMESSAGE$"]);
        }
    }
}

public class CommandTests
{
    /// <summary>
    /// Spans the year end: from 24 Dec 2026 10:30 to 2 Jan 2027 18:45.
    /// </summary>
    static readonly string[] Holiday = { "HOLIDAYSTARTDAY# 24", "HOLIDAYSTARTMONTH# 12", "HOLIDAYSTARTYEAR# 2026",
        "HOLIDAYSTARTHOUR# 10", "HOLIDAYSTARTMINUTE# 30", "HOLIDAYENDDAY# 2", "HOLIDAYENDMONTH# 1",
        "HOLIDAYENDYEAR# 2027", "HOLIDAYENDHOUR# 18", "HOLIDAYENDMINUTE# 45" };

    [Fact]
    public async Task AwayOnAndOff()
    {
        await using var rig = await Rig.Start();
        rig.Type("AWAYON");
        Assert.Equal("1", rig["AWAY_FB"]);
        Assert.True(rig.Hub.Away);
        rig.Type("AWAYOFF");
        Assert.Equal("0", rig["AWAY_FB"]);
    }

    [Fact]
    public async Task StartHoliday()
    {
        await using var rig = await Rig.Start();
        rig.Type(Holiday).Type("STARTHOLIDAY");
        Assert.Equal("1", rig["HOLIDAY_FB"]);
        Assert.Equal("02/01/2027 18:45", rig["HOLIDAYEND$"]);
        Assert.Equal(new[] { "2", "1", "2027", "18", "45" }, new[] { rig["HOLIDAYENDDAY_FB#"], rig["HOLIDAYENDMONTH_FB#"],
            rig["HOLIDAYENDYEAR_FB#"], rig["HOLIDAYENDHOUR_FB#"], rig["HOLIDAYENDMINUTE_FB#"] });
        Assert.Equal(new DateTime(2026, 12, 24, 10, 30, 0), rig.Hub.HolidayStart);
    }

    [Fact]
    public async Task StartHolidayForDays()
    {
        await using var rig = await Rig.Start();
        rig.Type("HOLIDAYFORDAYS# 3", "STARTHOLIDAYFORDAYS");
        Assert.Equal("1", rig["HOLIDAY_FB"]);
        // Exactly 3 days, since the end is the start plus 3 days and both lose their seconds
        // alike.
        Assert.Equal(3, (rig.Hub.HolidayEnd - rig.Hub.HolidayStart).Value.TotalDays);
        // The start has its seconds zeroed, so it falls up to a couple of minutes before now.
        Assert.InRange((rig.Hub.HolidayStart - DateTime.Now).Value.TotalMinutes, -2, 0);
    }

    [Fact]
    public async Task CancelHoliday()
    {
        await using var rig = await Rig.Start();
        rig.Type(Holiday).Type("STARTHOLIDAY", "CANCELHOLIDAY");
        Assert.Equal("0", rig["HOLIDAY_FB"]);
        Assert.Equal("", rig["HOLIDAYEND$"]);
        // A cancelled holiday sets every end part to 0 and the end text to empty.
        Assert.Equal("0", rig["HOLIDAYENDYEAR_FB#"]);
        Assert.Null(rig.Hub.HolidayEnd);
    }

    [Fact]
    public async Task FahrenheitAndCelcius()
    {
        await using var rig = await Rig.Start();
        rig.Type("SETFAHRENHEIT");
        Assert.Equal("F", rig["TEMPERATUREFORMAT$"]);
        rig.Type("SETCELCIUS");
        Assert.Equal("C", rig["TEMPERATUREFORMAT$"]);
    }

    [Fact]
    public async Task HubRefusesAnImpossibleHoliday()
    {
        await using var rig = await Rig.Start();
        // The later month line overrides the one in Holiday. The refusal passes through Command's
        // catch, so the connection stays up.
        rig.Type(Holiday).Type("HOLIDAYSTARTMONTH# 13", "STARTHOLIDAY");
        Assert.Equal("Hub refused: Invalid date", rig["LATESTMESSAGE$"]);
        Assert.Equal("0", rig["HOLIDAY_FB"]);
        Assert.Equal("1", rig["APICONNECTION_FB"]);
    }
}
