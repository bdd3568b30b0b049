/*
 * Stand-in for the control processor's SIMPL+ runtime, the host that loads the module. It holds
 * only the types and members that the module and the HeatmiserHub library call, plus the setters
 * a host uses: a digital input set high runs its push handlers and set low its release handlers,
 * an analog input and a parameter hold what the host set, and an output holds its last value and
 * tells the host of each value written to it. Handlers run on the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Crestron.Logos.SplusLibrary;

namespace Crestron.SimplSharp
{
    public class SimplSharpString
    {
        readonly string value;
        public SimplSharpString(string value) { this.value = value ?? ""; }
        public override string ToString() => value;
    }

    public class CCriticalSection { }

    /// <summary>An auto-reset event, clear at first.</summary>
    public class CEvent
    {
        readonly AutoResetEvent handle = new AutoResetEvent(false);
        public void Close() => handle.Dispose();
        public bool Reset() => handle.Reset();
        public bool Set() => handle.Set();
        public bool Wait(int timeOutInMs) => handle.WaitOne(timeOutInMs);
    }

    public class CMutex
    {
        readonly Mutex handle = new Mutex();
        public void Close() => handle.Dispose();
        public void ReleaseMutex() => handle.ReleaseMutex();
        public bool WaitForMutex() => handle.WaitOne();
    }
}

namespace Crestron.Logos.SplusLibrary
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int index, bool isStructure, bool isArray) { }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(Crestron.Logos.SplusObjects.SplusObject caller) { }
        public void PopulateCustomAttributeList(bool isStructure) { }
    }
}

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII }

    public class SplusExecutionContext
    {
        public int SourceCodeLine { get; set; }
    }

    public class SignalEventArgs : EventArgs { }

    public abstract class SplusObject
    {
        public Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        public Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        public Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        public Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        public Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        public Dictionary<uint, object> m_ParameterList = new Dictionary<uint, object>();
        public SplusStructureBase NVRAM;

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding) { }

        public virtual void LogosSplusInitialize() { }
        public virtual void LogosSimplSharpInitialize() { }
        public virtual object FunctionMain(object obj) => obj;

        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs args) => new SplusExecutionContext();
        protected SplusExecutionContext SplusSimplSharpDelegateThreadStartCode() => new SplusExecutionContext();
        protected SplusExecutionContext SplusFunctionMainStartCode() => new SplusExecutionContext();

        /// <summary>Logs the exception to the console, as a processor logs it.</summary>
        protected void ObjectCatchHandler(Exception e) => Console.Error.WriteLine("Error in S+ module: " + e);
        protected void ObjectFinallyHandler() { }
        protected void ObjectFinallyHandler(SignalEventArgs args) { }
    }

    public class InputChangeHandlerWrapper
    {
        readonly Func<object, object> handler;
        public InputChangeHandlerWrapper(Func<object, object> handler, bool isLocal) { this.handler = handler; }
        public void Invoke(SignalEventArgs args) => handler(args);
    }

    public class DigitalInput
    {
        bool value;
        public List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();
        public List<InputChangeHandlerWrapper> OnDigitalRelease = new List<InputChangeHandlerWrapper>();
        public DigitalInput(uint index, SplusObject owner) { }

        /// <summary>Set by the host: a rise runs the push handlers and a fall the release handlers.</summary>
        public bool Value
        {
            get => value;
            set
            {
                if (this.value == value) return;
                this.value = value;
                foreach (var handler in value ? OnDigitalPush : OnDigitalRelease) handler.Invoke(new SignalEventArgs());
            }
        }
    }

    public class AnalogInput
    {
        public AnalogInput(uint index, SplusObject owner) { }
        /// <summary>Set by the host.</summary>
        public ushort UshortValue { get; set; }
        public int IntValue => UshortValue;
    }

    /// <summary>An output that holds its last value and tells the host of each value written.</summary>
    public class SplusOutput<T>
    {
        T value;
        public event Action<string> Changed;
        public T Value
        {
            get => value;
            set { this.value = value; Changed?.Invoke(value.ToString()); }
        }
    }

    public class DigitalOutput : SplusOutput<ushort>
    {
        public DigitalOutput(uint index, SplusObject owner) { }
    }

    public class AnalogOutput : SplusOutput<ushort>
    {
        public AnalogOutput(uint index, SplusObject owner) { }
    }

    public class StringOutput : SplusOutput<string>
    {
        public StringOutput(uint index, SplusObject owner) { Value = ""; }
        public void UpdateValue(CrestronString text) => Value = text.ToString();
    }

    /// <summary>Set by the host before start.</summary>
    public class StringParameter
    {
        public StringParameter(uint index, SplusObject owner) { }
        public string Value { get; set; } = "";
        public override string ToString() => Value;
    }

    /// <summary>Set by the host before start.</summary>
    public class UShortParameter
    {
        public UShortParameter(uint index, SplusObject owner) { }
        public ushort Value { get; set; }
    }

    /// <summary>A string that holds at most its capacity; the rest of a longer value is dropped.</summary>
    public class CrestronString
    {
        readonly int capacity;
        string value = "";
        public CrestronString(CrestronStringEncoding encoding, int capacity, SplusObject owner) { this.capacity = capacity; }
        public void UpdateValue(string text) => value = text.Length > capacity ? text.Substring(0, capacity) : text;
        public override string ToString() => value;
    }
}
