/*
 * Does the host's part, as a control processor running a control program does: creates the
 * module, sets its five parameters, starts it, and then drives its inputs by name from typed
 * lines, printing each output as NAME = value.
 *   usage: Example IPADDRESS OPTIONALOFFLINEKEY APIKEY HUBID POLLFREQUENCY
 * A digital input's name pulses it (push, then release); "NAME 1" or "NAME 0" sets its level;
 * an analog input's name with a number sets it.
 */
using System;
using System.Collections.Generic;
using Crestron.Logos.SplusObjects;
using UserModule_HEATMISERNEO_HUB_V5_2;

public static class ModuleHost
{
    // The module's signal names; each one's position is the module's index constant of its kind.
    static readonly string[] DigitalInputs = { "INITIALISEHUB", "DEBUG", "QUERYDATA", "AWAYON", "AWAYOFF",
        "SETCELCIUS", "SETFAHRENHEIT", "CANCELHOLIDAY", "STARTHOLIDAY", "STARTHOLIDAYFORDAYS" };
    static readonly string[] AnalogInputs = { "HOLIDAYFORDAYS#", "HOLIDAYSTARTDAY#", "HOLIDAYSTARTMONTH#",
        "HOLIDAYSTARTYEAR#", "HOLIDAYSTARTHOUR#", "HOLIDAYSTARTMINUTE#", "HOLIDAYENDDAY#", "HOLIDAYENDMONTH#",
        "HOLIDAYENDYEAR#", "HOLIDAYENDHOUR#", "HOLIDAYENDMINUTE#" };
    static readonly string[] DigitalOutputs = { "ISINITIALISED_FB", "ISLICENCED_FB", "ISINTRIAL_FB",
        "APICONNECTION_FB", "AWAY_FB", "HOLIDAY_FB" };
    static readonly string[] AnalogSerialOutputs = { "HOLIDAYENDDAY_FB#", "HOLIDAYENDMONTH_FB#",
        "HOLIDAYENDYEAR_FB#", "HOLIDAYENDHOUR_FB#", "HOLIDAYENDMINUTE_FB#", "HOLIDAYEND$", "TEMPERATUREFORMAT$",
        "LATESTMESSAGE$" };
    const uint FirstParameter = 10; // IPADDRESS, OPTIONALOFFLINEKEY, APIKEY, HUBID, then POLLFREQUENCY

    public static void Main(string[] args)
    {
        if (args.Length != 5)
        {
            Console.Error.WriteLine("usage: Example IPADDRESS OPTIONALOFFLINEKEY APIKEY HUBID POLLFREQUENCY");
            Environment.Exit(2);
        }
        var module = Start(args, (name, value) => Console.WriteLine($"{name} = {value}"));
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!Type(module, line)) Console.Error.WriteLine("unknown input: " + line);
    }

    /// <summary>Creates and starts the module with the five parameters, reporting each output through output.</summary>
    public static UserModuleClass_HEATMISERNEO_HUB_V5_2 Start(string[] parameters, Action<string, string> output)
    {
        var module = new UserModuleClass_HEATMISERNEO_HUB_V5_2("HEATMISERNEO_HUB", "1", CrestronStringEncoding.eEncodingASCII);
        module.LogosSplusInitialize();
        for (uint i = 0; i < 4; i++) ((StringParameter)module.m_ParameterList[FirstParameter + i]).Value = parameters[i];
        ((UShortParameter)module.m_ParameterList[FirstParameter + 4]).Value = ushort.Parse(parameters[4]);
        Watch<ushort, DigitalOutput>(module.m_DigitalOutputList, DigitalOutputs, output);
        Watch<ushort, AnalogOutput>(module.m_AnalogOutputList, AnalogSerialOutputs, output);
        Watch<string, StringOutput>(module.m_StringOutputList, AnalogSerialOutputs, output);
        module.LogosSimplSharpInitialize();
        module.FunctionMain(null);
        return module;
    }

    static void Watch<T, TOutput>(Dictionary<uint, TOutput> outputs, string[] names, Action<string, string> output)
        where TOutput : SplusOutput<T>
    {
        foreach (var (index, signal) in outputs) signal.Changed += value => output(names[index], value);
    }

    /// <summary>Drives one input from a typed line; false when the line names no input.</summary>
    public static bool Type(UserModuleClass_HEATMISERNEO_HUB_V5_2 module, string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        int index = Array.IndexOf(DigitalInputs, words[0]);
        if (index >= 0)
        {
            DigitalInput input = module.m_DigitalInputList[(uint)index];
            if (words.Length > 1) input.Value = words[1] != "0";
            else { input.Value = true; input.Value = false; }
            return true;
        }
        index = Array.IndexOf(AnalogInputs, words[0]);
        if (index < 0 || words.Length < 2 || !ushort.TryParse(words[1], out ushort value)) return false;
        module.m_AnalogInputList[(uint)index].UshortValue = value;
        return true;
    }
}
