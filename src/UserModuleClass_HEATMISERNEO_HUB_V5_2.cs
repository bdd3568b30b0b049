/*
 * Passes signals between a control program and a HeatmiserHub object held in G_DEVICE, in both
 * directions. LogosSplusInitialize builds the digital, analog and string inputs, outputs and
 * parameters and attaches the push and release handlers. LogosSimplSharpInitialize creates
 * G_DEVICE. FunctionMain then points G_DEVICE's display delegates at the ON* methods and calls
 * Initialise with the parameter values. Each input handler turns a push (and, for DEBUG, also a
 * release) into a single G_DEVICE call, reading any analog values at that moment. Values come back
 * only through those delegates, whose targets copy each reported value onto a matching output.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
using Zenvatix.SimplSharp.HeatmiserNeo;

namespace UserModule_HEATMISERNEO_HUB_V5_2
{
    /// <summary>
    /// Each module instance holds one G_DEVICE. Every handler and every callback in this class
    /// works on that one object, so all commands and feedback for one hub pass through it.
    /// </summary>
    public class UserModuleClass_HEATMISERNEO_HUB_V5_2 : SplusObject
    {
        /// <summary>
        /// Because this lock is static, one lock object is shared by every instance of this module
        /// class, not one per hub.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();  
        
        
        
        /// <summary>
        /// Null until LogosSimplSharpInitialize assigns it. FunctionMain wires its delegates and
        /// starts it, and every push and release handler calls into it.
        /// </summary>
        private Zenvatix.SimplSharp.HeatmiserNeo.HeatmiserHub G_DEVICE;
        
        
        
        /// <summary>
        /// Runs when INITIALISEHUB is pushed. All the input handlers follow the same steps: cast
        /// the event info to SignalEventArgs, start the thread context with it, and make one
        /// G_DEVICE call. Any exception goes to ObjectCatchHandler, and ObjectFinallyHandler always
        /// runs with the same args. The handler then returns the module itself.
        /// </summary>
        object INITIALISEHUB_OnPush_0(Object __EventInfo__)
        
            { 
            try
            {
                SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
                SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
                __context__.SourceCodeLine = 145;
                // InitialiseHub is a separate call from the Initialise that FunctionMain makes
                // with the parameters. It runs on every push, so the control program can ask for
                // it at any time after start-up.
                G_DEVICE . InitialiseHub ( ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( (SignalEventArgs)__EventInfo__ ); }
            return this;
            
        }
        
    
    /// <summary>
    /// This handler writes no outputs itself. Outputs change only when G_DEVICE calls one of the
    /// ON* methods assigned in FunctionMain.
    /// </summary>
    object QUERYDATA_OnPush_1(Object __EventInfo__)
    
        { 
        try
        {
            SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
            SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
            __context__.SourceCodeLine = 150;
            G_DEVICE . QueryData ( ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( (SignalEventArgs)__EventInfo__ ); }
        return this;
        
    }
    
/// <summary>
/// Away on and away off are two separate momentary inputs that call the same AwayMode method: this
/// one passes 1, and AWAYOFF_OnPush_3 passes 0.
/// </summary>
object AWAYON_OnPush_2(Object __EventInfo__)

    { 
    try
    {
        SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
        SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
        __context__.SourceCodeLine = 155;
        G_DEVICE . AwayMode ( 1 ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( (SignalEventArgs)__EventInfo__ ); }
    return this;
    
}

/// <summary>
/// Counterpart of AWAYON_OnPush_2, passing 0. Only pushes are handled, so releasing either input
/// sends nothing. If both are pushed in turn, the value from the last push is the last one sent.
/// </summary>
object AWAYOFF_OnPush_3(Object __EventInfo__)

    { 
    try
    {
        SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
        SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
        __context__.SourceCodeLine = 160;
        G_DEVICE . AwayMode ( 0 ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( (SignalEventArgs)__EventInfo__ ); }
    return this;
    
}

/// <summary>
/// Reads the ten analog inputs only at the moment of the push. The start and end values must
/// already be on those inputs before STARTHOLIDAY is pushed, because changing them on their own
/// sends nothing.
/// </summary>
object STARTHOLIDAY_OnPush_4(Object __EventInfo__)

    { 
    try
    {
        SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
        SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
        __context__.SourceCodeLine = 165;
        // The argument order is start day, month, year, hour and minute, then end day, month,
        // year, hour and minute. Each value is read through UshortValue, which covers 0 to 65535,
        // so a four-digit year fits directly. No range or calendar check is made here, and the
        // values are passed exactly as read.
        G_DEVICE . StartHoliday ( HOLIDAYSTARTDAY__POUND__  .UshortValue , HOLIDAYSTARTMONTH__POUND__  .UshortValue , HOLIDAYSTARTYEAR__POUND__  .UshortValue , HOLIDAYSTARTHOUR__POUND__  .UshortValue , HOLIDAYSTARTMINUTE__POUND__  .UshortValue , HOLIDAYENDDAY__POUND__  .UshortValue , HOLIDAYENDMONTH__POUND__  .UshortValue , HOLIDAYENDYEAR__POUND__  .UshortValue , HOLIDAYENDHOUR__POUND__  .UshortValue , HOLIDAYENDMINUTE__POUND__  .UshortValue ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( (SignalEventArgs)__EventInfo__ ); }
    return this;
    
}

/// <summary>
/// Takes no inputs. HOLIDAY_FB and the holiday end outputs are written only by ONHUBHOLIDAY and the
/// ONYEAR to ONMINUTE callbacks, never by this handler.
/// </summary>
object CANCELHOLIDAY_OnPush_5(Object __EventInfo__)

    { 
    try
    {
        SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
        SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
        __context__.SourceCodeLine = 170;
        G_DEVICE . CancelHoliday ( ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( (SignalEventArgs)__EventInfo__ ); }
    return this;
    
}

/// <summary>
/// Celsius and Fahrenheit are separate inputs, each with its own G_DEVICE call that takes no
/// arguments. TEMPERATUREFORMAT__DOLLAR__ changes only when ONTEMPERATUREFORMAT runs.
/// </summary>
object SETCELCIUS_OnPush_6(Object __EventInfo__)

    { 
    try
    {
        SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
        SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
        __context__.SourceCodeLine = 175;
        G_DEVICE . SetCelcius ( ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( (SignalEventArgs)__EventInfo__ ); }
    return this;
    
}

/// <summary>
/// Mirror of SETCELCIUS_OnPush_6. If both inputs are pushed, the one pushed last sends the last
/// request.
/// </summary>
object SETFAHRENHEIT_OnPush_7(Object __EventInfo__)

    { 
    try
    {
        SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
        SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
        __context__.SourceCodeLine = 180;
        G_DEVICE . SetFahrenheit ( ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( (SignalEventArgs)__EventInfo__ ); }
    return this;
    
}

/// <summary>
/// Alternative to STARTHOLIDAY that sends only a count of days. The count is taken from
/// HOLIDAYFORDAYS__POUND__ at the moment of the push.
/// </summary>
object STARTHOLIDAYFORDAYS_OnPush_8(Object __EventInfo__)

    { 
    try
    {
        SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
        SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
        __context__.SourceCodeLine = 185;
        // Read through IntValue and passed as an int, where STARTHOLIDAY_OnPush_4 reads
        // UshortValue. The count goes to G_DEVICE with no range check.
        G_DEVICE . StartHolidayForDays ( HOLIDAYFORDAYS__POUND__  .IntValue ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( (SignalEventArgs)__EventInfo__ ); }
    return this;
    
}

/// <summary>
/// DEBUG is the only input with both a push and a release handler, so the debug setting follows the
/// input's level: high sends 1 here, and low sends 0 in DEBUG_OnRelease_10.
/// </summary>
object DEBUG_OnPush_9(Object __EventInfo__)

    { 
    try
    {
        SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
        SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
        __context__.SourceCodeLine = 190;
        G_DEVICE . SetDebug ( 1 ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( (SignalEventArgs)__EventInfo__ ); }
    return this;
    
}

/// <summary>
/// Dropping DEBUG always sends 0, so holding the input high is what keeps the debug setting at 1.
/// </summary>
object DEBUG_OnRelease_10(Object __EventInfo__)

    { 
    try
    {
        SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
        SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
        __context__.SourceCodeLine = 195;
        G_DEVICE . SetDebug ( 0 ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( (SignalEventArgs)__EventInfo__ ); }
    return this;
    
}

/// <summary>
/// Target of InitialisedDisplay; it is called by G_DEVICE, not by a signal. All the ON* callbacks
/// follow the same steps: start a delegate thread context, write the reported value to an output,
/// and always run ObjectFinallyHandler. There is no catch block, so an exception here passes back
/// to the caller inside G_DEVICE once the finally block has run.
/// </summary>
public void ONINITIALISED ( ushort INITIALISEDSTATUS ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 200;
        // The reported value is written to the output as it is, with no mapping or check.
        ISINITIALISED_FB . Value = INITIALISEDSTATUS ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// Same steps as ONINITIALISED. FunctionMain assigns this method as LicencedDisplay.
/// </summary>
public void ONISLICENCED ( ushort LICENCESTATUS ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 205;
        ISLICENCED_FB . Value = LICENCESTATUS ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// Same steps as ONINITIALISED. FunctionMain assigns this method as TrialDisplay.
/// </summary>
public void ONISINTRIAL ( ushort TRIALSTATUS ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 210;
        ISINTRIAL_FB . Value = TRIALSTATUS ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// Same steps as ONINITIALISED. FunctionMain assigns this method as ApiDisplay, so APICONNECTION_FB
/// shows only what G_DEVICE last reported.
/// </summary>
public void ONAPICONNECTION ( ushort APISTATUS ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 215;
        APICONNECTION_FB . Value = APISTATUS ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// Target of HubHolidayDisplay and the only callback that receives two values: a holiday flag and
/// the end date as text. TEMP is a new ASCII string with a capacity of 200, created on every call.
/// </summary>
public void ONHUBHOLIDAY ( ushort HOLIDAY , SimplSharpString ENDDATE ) 
    { 
    CrestronString TEMP;
    
    TEMP  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 200, this ) ;
    
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 221;
        // TEMP carries the text from the SimplSharpString to the string output. It is converted
        // with ToString first.
        TEMP  .UpdateValue ( ENDDATE  .ToString ( ) ) ; 
        __context__.SourceCodeLine = 222;
        // The end date is written before the flag. By the time HOLIDAY_FB changes,
        // HOLIDAYEND__DOLLAR__ already holds the date that goes with it.
        HOLIDAYEND__DOLLAR__  .UpdateValue ( TEMP  ) ; 
        __context__.SourceCodeLine = 223;
        HOLIDAY_FB . Value = HOLIDAY ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// Target of HubAwayDisplay. AWAY_FB shows what G_DEVICE reports, not which of AWAYON or AWAYOFF
/// was pushed last.
/// </summary>
public void ONHUBAWAY ( ushort AWAYSTATUS ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 228;
        AWAY_FB . Value = AWAYSTATUS ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// Target of TemperatureFormatDisplay. TEMP is an ASCII string with a capacity of 20, the smallest
/// of the three text buffers in this class.
/// </summary>
public void ONTEMPERATUREFORMAT ( SimplSharpString FORMAT ) 
    { 
    CrestronString TEMP;
    
    TEMP  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 20, this ) ;
    
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 234;
        // The text is copied into TEMP and then onto TEMPERATUREFORMAT__DOLLAR__, using the same
        // two steps as ONHUBHOLIDAY.
        TEMP  .UpdateValue ( FORMAT  .ToString ( ) ) ; 
        __context__.SourceCodeLine = 235;
        TEMPERATUREFORMAT__DOLLAR__  .UpdateValue ( TEMP  ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// Target of LatestMessageDisplay, using a buffer with a capacity of 100. Each call replaces the
/// text on LATESTMESSAGE__DOLLAR__, so only the newest message is shown.
/// </summary>
public void ONMESSAGE ( SimplSharpString MESSAGE ) 
    { 
    CrestronString TEMP;
    
    TEMP  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this ) ;
    
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 241;
        TEMP  .UpdateValue ( MESSAGE  .ToString ( ) ) ; 
        __context__.SourceCodeLine = 242;
        LATESTMESSAGE__DOLLAR__  .UpdateValue ( TEMP  ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// ONYEAR, ONMONTH, ONDAY, ONHOUR and ONMINUTE each take one part of the holiday end and set one
/// analog output. This gives the control program the end as separate numbers as well as the
/// HOLIDAYEND__DOLLAR__ text. Each part arrives through its own call, so between calls the five
/// outputs can show a mix of old and new parts.
/// </summary>
public void ONYEAR ( ushort YEAR ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 247;
        HOLIDAYENDYEAR_FB__POUND__ . Value = YEAR ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// Sets the month part of the holiday end; assigned as MonthEndDisplay.
/// </summary>
public void ONMONTH ( ushort MONTH ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 252;
        HOLIDAYENDMONTH_FB__POUND__ . Value = MONTH ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// Sets the day part of the holiday end; assigned as DayEndDisplay.
/// </summary>
public void ONDAY ( ushort DAY ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 257;
        HOLIDAYENDDAY_FB__POUND__ . Value = DAY ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// Sets the hour part of the holiday end; assigned as HourEndDisplay.
/// </summary>
public void ONHOUR ( ushort HOUR ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 262;
        HOLIDAYENDHOUR_FB__POUND__ . Value = HOUR ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// Sets the minute part of the holiday end; assigned as MinuteEndDisplay.
/// </summary>
public void ONMINUTE ( ushort MINUTE ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 267;
        HOLIDAYENDMINUTE_FB__POUND__ . Value = MINUTE ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}

/// <summary>
/// Assigns every display delegate before calling Initialise. This way any callback G_DEVICE makes
/// from Initialise onward already has a target; moving Initialise above these assignments would
/// leave the early callbacks without one.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        __context__.SourceCodeLine = 278;
        // Each ON* method becomes one of the library's delegate types. HubStatusDelegate is
        // used for the two-value holiday callback, IntDisplayDelegate for single ushort values,
        // and StringDisplayDelegate for text.
        G_DEVICE . HubHolidayDisplay = ONHUBHOLIDAY ; 
        __context__.SourceCodeLine = 279;
        G_DEVICE . HubAwayDisplay = ONHUBAWAY ; 
        __context__.SourceCodeLine = 280;
        G_DEVICE . TemperatureFormatDisplay = ONTEMPERATUREFORMAT ; 
        __context__.SourceCodeLine = 281;
        G_DEVICE . LatestMessageDisplay = ONMESSAGE ; 
        __context__.SourceCodeLine = 282;
        G_DEVICE . YearEndDisplay = ONYEAR ; 
        __context__.SourceCodeLine = 283;
        G_DEVICE . MonthEndDisplay = ONMONTH ; 
        __context__.SourceCodeLine = 284;
        G_DEVICE . DayEndDisplay = ONDAY ; 
        __context__.SourceCodeLine = 285;
        G_DEVICE . HourEndDisplay = ONHOUR ; 
        __context__.SourceCodeLine = 286;
        G_DEVICE . MinuteEndDisplay = ONMINUTE ; 
        __context__.SourceCodeLine = 287;
        G_DEVICE . InitialisedDisplay = ONINITIALISED ; 
        __context__.SourceCodeLine = 288;
        G_DEVICE . LicencedDisplay = ONISLICENCED ; 
        __context__.SourceCodeLine = 289;
        G_DEVICE . TrialDisplay = ONISINTRIAL ; 
        __context__.SourceCodeLine = 290;
        G_DEVICE . ApiDisplay = ONAPICONNECTION ; 
        __context__.SourceCodeLine = 292;
        // The parameters are read only here. Four are passed as strings and the poll frequency as
        // an int. Any exception from Initialise goes to ObjectCatchHandler, so it does not leave
        // FunctionMain.
        G_DEVICE . Initialise ( IPADDRESS  .ToString() , OPTIONALOFFLINEKEY  .ToString() , APIKEY  .ToString() , HUBID  .ToString() , POLLFREQUENCY  .Value ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    // Returns the object it was given, unchanged.
    return __obj__;
    }
    
    
    /// <summary>
    /// Index of each digital input. LogosSplusInitialize uses it both to construct the input and as
    /// the input's key in m_DigitalInputList, so each value must be unique within its group.
    /// </summary>
    const uint INITIALISEHUB__DigitalInput__ = 0;
    const uint DEBUG__DigitalInput__ = 1;
    const uint QUERYDATA__DigitalInput__ = 2;
    const uint AWAYON__DigitalInput__ = 3;
    const uint AWAYOFF__DigitalInput__ = 4;
    const uint SETCELCIUS__DigitalInput__ = 5;
    const uint SETFAHRENHEIT__DigitalInput__ = 6;
    const uint CANCELHOLIDAY__DigitalInput__ = 7;
    const uint STARTHOLIDAY__DigitalInput__ = 8;
    const uint STARTHOLIDAYFORDAYS__DigitalInput__ = 9;
    /// <summary>
    /// Analog input indexes run from 0 to 10, with HOLIDAYFORDAYS first, then the five start parts
    /// and the five end parts.
    /// </summary>
    const uint HOLIDAYFORDAYS__POUND____AnalogSerialInput__ = 0;
    const uint HOLIDAYSTARTDAY__POUND____AnalogSerialInput__ = 1;
    const uint HOLIDAYSTARTMONTH__POUND____AnalogSerialInput__ = 2;
    const uint HOLIDAYSTARTYEAR__POUND____AnalogSerialInput__ = 3;
    const uint HOLIDAYSTARTHOUR__POUND____AnalogSerialInput__ = 4;
    const uint HOLIDAYSTARTMINUTE__POUND____AnalogSerialInput__ = 5;
    const uint HOLIDAYENDDAY__POUND____AnalogSerialInput__ = 6;
    const uint HOLIDAYENDMONTH__POUND____AnalogSerialInput__ = 7;
    const uint HOLIDAYENDYEAR__POUND____AnalogSerialInput__ = 8;
    const uint HOLIDAYENDHOUR__POUND____AnalogSerialInput__ = 9;
    const uint HOLIDAYENDMINUTE__POUND____AnalogSerialInput__ = 10;
    /// <summary>
    /// Digital output indexes run from 0 to 5 and are used as keys in m_DigitalOutputList.
    /// </summary>
    const uint ISINITIALISED_FB__DigitalOutput__ = 0;
    const uint ISLICENCED_FB__DigitalOutput__ = 1;
    const uint ISINTRIAL_FB__DigitalOutput__ = 2;
    const uint APICONNECTION_FB__DigitalOutput__ = 3;
    const uint AWAY_FB__DigitalOutput__ = 4;
    const uint HOLIDAY_FB__DigitalOutput__ = 5;
    /// <summary>
    /// Analog and string outputs share one index range. The analog outputs take 0 to 4, and the
    /// string outputs continue at 5 to 7 instead of starting again at 0.
    /// </summary>
    const uint HOLIDAYENDDAY_FB__POUND____AnalogSerialOutput__ = 0;
    const uint HOLIDAYENDMONTH_FB__POUND____AnalogSerialOutput__ = 1;
    const uint HOLIDAYENDYEAR_FB__POUND____AnalogSerialOutput__ = 2;
    const uint HOLIDAYENDHOUR_FB__POUND____AnalogSerialOutput__ = 3;
    const uint HOLIDAYENDMINUTE_FB__POUND____AnalogSerialOutput__ = 4;
    const uint HOLIDAYEND__DOLLAR____AnalogSerialOutput__ = 5;
    const uint TEMPERATUREFORMAT__DOLLAR____AnalogSerialOutput__ = 6;
    const uint LATESTMESSAGE__DOLLAR____AnalogSerialOutput__ = 7;
    /// <summary>
    /// Parameter indexes run from 10 to 14 and are used as keys in m_ParameterList.
    /// </summary>
    const uint IPADDRESS__Parameter__ = 10;
    const uint OPTIONALOFFLINEKEY__Parameter__ = 11;
    const uint APIKEY__Parameter__ = 12;
    const uint HUBID__Parameter__ = 13;
    const uint POLLFREQUENCY__Parameter__ = 14;
    /// <summary>
    /// Signal objects are built in LogosSplusInitialize. The digital inputs are only ever used to
    /// trigger the handlers attached there.
    /// </summary>
    private Crestron.Logos.SplusObjects.DigitalInput INITIALISEHUB;
    private Crestron.Logos.SplusObjects.DigitalInput DEBUG;
    private Crestron.Logos.SplusObjects.DigitalInput QUERYDATA;
    private Crestron.Logos.SplusObjects.DigitalInput AWAYON;
    private Crestron.Logos.SplusObjects.DigitalInput AWAYOFF;
    private Crestron.Logos.SplusObjects.DigitalInput SETCELCIUS;
    private Crestron.Logos.SplusObjects.DigitalInput SETFAHRENHEIT;
    private Crestron.Logos.SplusObjects.DigitalInput CANCELHOLIDAY;
    private Crestron.Logos.SplusObjects.DigitalInput STARTHOLIDAY;
    private Crestron.Logos.SplusObjects.DigitalInput STARTHOLIDAYFORDAYS;
    /// <summary>
    /// Analog inputs are never handled on change. They are read only when STARTHOLIDAY or
    /// STARTHOLIDAYFORDAYS is pushed.
    /// </summary>
    private Crestron.Logos.SplusObjects.AnalogInput HOLIDAYFORDAYS__POUND__;
    private Crestron.Logos.SplusObjects.AnalogInput HOLIDAYSTARTDAY__POUND__;
    private Crestron.Logos.SplusObjects.AnalogInput HOLIDAYSTARTMONTH__POUND__;
    private Crestron.Logos.SplusObjects.AnalogInput HOLIDAYSTARTYEAR__POUND__;
    private Crestron.Logos.SplusObjects.AnalogInput HOLIDAYSTARTHOUR__POUND__;
    private Crestron.Logos.SplusObjects.AnalogInput HOLIDAYSTARTMINUTE__POUND__;
    private Crestron.Logos.SplusObjects.AnalogInput HOLIDAYENDDAY__POUND__;
    private Crestron.Logos.SplusObjects.AnalogInput HOLIDAYENDMONTH__POUND__;
    private Crestron.Logos.SplusObjects.AnalogInput HOLIDAYENDYEAR__POUND__;
    private Crestron.Logos.SplusObjects.AnalogInput HOLIDAYENDHOUR__POUND__;
    private Crestron.Logos.SplusObjects.AnalogInput HOLIDAYENDMINUTE__POUND__;
    /// <summary>
    /// Outputs are written only by the ON* callbacks, never by the input handlers.
    /// </summary>
    private Crestron.Logos.SplusObjects.DigitalOutput ISINITIALISED_FB;
    private Crestron.Logos.SplusObjects.DigitalOutput ISLICENCED_FB;
    private Crestron.Logos.SplusObjects.DigitalOutput ISINTRIAL_FB;
    private Crestron.Logos.SplusObjects.DigitalOutput APICONNECTION_FB;
    private Crestron.Logos.SplusObjects.DigitalOutput AWAY_FB;
    private Crestron.Logos.SplusObjects.DigitalOutput HOLIDAY_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput HOLIDAYENDDAY_FB__POUND__;
    private Crestron.Logos.SplusObjects.AnalogOutput HOLIDAYENDMONTH_FB__POUND__;
    private Crestron.Logos.SplusObjects.AnalogOutput HOLIDAYENDYEAR_FB__POUND__;
    private Crestron.Logos.SplusObjects.AnalogOutput HOLIDAYENDHOUR_FB__POUND__;
    private Crestron.Logos.SplusObjects.AnalogOutput HOLIDAYENDMINUTE_FB__POUND__;
    private Crestron.Logos.SplusObjects.StringOutput HOLIDAYEND__DOLLAR__;
    private Crestron.Logos.SplusObjects.StringOutput TEMPERATUREFORMAT__DOLLAR__;
    private Crestron.Logos.SplusObjects.StringOutput LATESTMESSAGE__DOLLAR__;
    /// <summary>
    /// Read only in FunctionMain, where they are passed to G_DEVICE.Initialise.
    /// </summary>
    private Crestron.Logos.SplusObjects.StringParameter IPADDRESS;
    private Crestron.Logos.SplusObjects.StringParameter OPTIONALOFFLINEKEY;
    private Crestron.Logos.SplusObjects.StringParameter APIKEY;
    private Crestron.Logos.SplusObjects.StringParameter HUBID;
    private Crestron.Logos.SplusObjects.UShortParameter POLLFREQUENCY;
    
    /// <summary>
    /// Declares no fields, so nothing from this module is kept in non-volatile memory. It is still
    /// created and assigned to NVRAM during LogosSplusInitialize.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
        
    }
    
    /// <summary>
    /// Set in LogosSplusInitialize and then shared through NVRAM.
    /// </summary>
    SplusNVRAM _SplusNVRAM = null;
    
    /// <summary>
    /// Turns each bool result from CEvent into an int: 1 for true and 0 for false.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() : base() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    /// <summary>
    /// Turns the bool result of WaitForMutex into 1 or 0, in the same way as __CEvent__.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() : base() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
     }
    /// <summary>
    /// Returns 1 when obj is null and 0 otherwise.
    /// </summary>
    public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
    
    /// <summary>
    /// Each signal is constructed with its index and added to its list under that same index. The
    /// handlers are attached only after every signal exists, and the NVRAM structure is finished
    /// last.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new SplusNVRAM( this );
        
        INITIALISEHUB = new Crestron.Logos.SplusObjects.DigitalInput( INITIALISEHUB__DigitalInput__, this );
        m_DigitalInputList.Add( INITIALISEHUB__DigitalInput__, INITIALISEHUB );
        
        DEBUG = new Crestron.Logos.SplusObjects.DigitalInput( DEBUG__DigitalInput__, this );
        m_DigitalInputList.Add( DEBUG__DigitalInput__, DEBUG );
        
        QUERYDATA = new Crestron.Logos.SplusObjects.DigitalInput( QUERYDATA__DigitalInput__, this );
        m_DigitalInputList.Add( QUERYDATA__DigitalInput__, QUERYDATA );
        
        AWAYON = new Crestron.Logos.SplusObjects.DigitalInput( AWAYON__DigitalInput__, this );
        m_DigitalInputList.Add( AWAYON__DigitalInput__, AWAYON );
        
        AWAYOFF = new Crestron.Logos.SplusObjects.DigitalInput( AWAYOFF__DigitalInput__, this );
        m_DigitalInputList.Add( AWAYOFF__DigitalInput__, AWAYOFF );
        
        SETCELCIUS = new Crestron.Logos.SplusObjects.DigitalInput( SETCELCIUS__DigitalInput__, this );
        m_DigitalInputList.Add( SETCELCIUS__DigitalInput__, SETCELCIUS );
        
        SETFAHRENHEIT = new Crestron.Logos.SplusObjects.DigitalInput( SETFAHRENHEIT__DigitalInput__, this );
        m_DigitalInputList.Add( SETFAHRENHEIT__DigitalInput__, SETFAHRENHEIT );
        
        CANCELHOLIDAY = new Crestron.Logos.SplusObjects.DigitalInput( CANCELHOLIDAY__DigitalInput__, this );
        m_DigitalInputList.Add( CANCELHOLIDAY__DigitalInput__, CANCELHOLIDAY );
        
        STARTHOLIDAY = new Crestron.Logos.SplusObjects.DigitalInput( STARTHOLIDAY__DigitalInput__, this );
        m_DigitalInputList.Add( STARTHOLIDAY__DigitalInput__, STARTHOLIDAY );
        
        STARTHOLIDAYFORDAYS = new Crestron.Logos.SplusObjects.DigitalInput( STARTHOLIDAYFORDAYS__DigitalInput__, this );
        m_DigitalInputList.Add( STARTHOLIDAYFORDAYS__DigitalInput__, STARTHOLIDAYFORDAYS );
        
        ISINITIALISED_FB = new Crestron.Logos.SplusObjects.DigitalOutput( ISINITIALISED_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( ISINITIALISED_FB__DigitalOutput__, ISINITIALISED_FB );
        
        ISLICENCED_FB = new Crestron.Logos.SplusObjects.DigitalOutput( ISLICENCED_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( ISLICENCED_FB__DigitalOutput__, ISLICENCED_FB );
        
        ISINTRIAL_FB = new Crestron.Logos.SplusObjects.DigitalOutput( ISINTRIAL_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( ISINTRIAL_FB__DigitalOutput__, ISINTRIAL_FB );
        
        APICONNECTION_FB = new Crestron.Logos.SplusObjects.DigitalOutput( APICONNECTION_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( APICONNECTION_FB__DigitalOutput__, APICONNECTION_FB );
        
        AWAY_FB = new Crestron.Logos.SplusObjects.DigitalOutput( AWAY_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( AWAY_FB__DigitalOutput__, AWAY_FB );
        
        HOLIDAY_FB = new Crestron.Logos.SplusObjects.DigitalOutput( HOLIDAY_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( HOLIDAY_FB__DigitalOutput__, HOLIDAY_FB );
        
        HOLIDAYFORDAYS__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( HOLIDAYFORDAYS__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOLIDAYFORDAYS__POUND____AnalogSerialInput__, HOLIDAYFORDAYS__POUND__ );
        
        HOLIDAYSTARTDAY__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( HOLIDAYSTARTDAY__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOLIDAYSTARTDAY__POUND____AnalogSerialInput__, HOLIDAYSTARTDAY__POUND__ );
        
        HOLIDAYSTARTMONTH__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( HOLIDAYSTARTMONTH__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOLIDAYSTARTMONTH__POUND____AnalogSerialInput__, HOLIDAYSTARTMONTH__POUND__ );
        
        HOLIDAYSTARTYEAR__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( HOLIDAYSTARTYEAR__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOLIDAYSTARTYEAR__POUND____AnalogSerialInput__, HOLIDAYSTARTYEAR__POUND__ );
        
        HOLIDAYSTARTHOUR__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( HOLIDAYSTARTHOUR__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOLIDAYSTARTHOUR__POUND____AnalogSerialInput__, HOLIDAYSTARTHOUR__POUND__ );
        
        HOLIDAYSTARTMINUTE__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( HOLIDAYSTARTMINUTE__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOLIDAYSTARTMINUTE__POUND____AnalogSerialInput__, HOLIDAYSTARTMINUTE__POUND__ );
        
        HOLIDAYENDDAY__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( HOLIDAYENDDAY__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOLIDAYENDDAY__POUND____AnalogSerialInput__, HOLIDAYENDDAY__POUND__ );
        
        HOLIDAYENDMONTH__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( HOLIDAYENDMONTH__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOLIDAYENDMONTH__POUND____AnalogSerialInput__, HOLIDAYENDMONTH__POUND__ );
        
        HOLIDAYENDYEAR__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( HOLIDAYENDYEAR__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOLIDAYENDYEAR__POUND____AnalogSerialInput__, HOLIDAYENDYEAR__POUND__ );
        
        HOLIDAYENDHOUR__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( HOLIDAYENDHOUR__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOLIDAYENDHOUR__POUND____AnalogSerialInput__, HOLIDAYENDHOUR__POUND__ );
        
        HOLIDAYENDMINUTE__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( HOLIDAYENDMINUTE__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOLIDAYENDMINUTE__POUND____AnalogSerialInput__, HOLIDAYENDMINUTE__POUND__ );
        
        HOLIDAYENDDAY_FB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( HOLIDAYENDDAY_FB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( HOLIDAYENDDAY_FB__POUND____AnalogSerialOutput__, HOLIDAYENDDAY_FB__POUND__ );
        
        HOLIDAYENDMONTH_FB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( HOLIDAYENDMONTH_FB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( HOLIDAYENDMONTH_FB__POUND____AnalogSerialOutput__, HOLIDAYENDMONTH_FB__POUND__ );
        
        HOLIDAYENDYEAR_FB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( HOLIDAYENDYEAR_FB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( HOLIDAYENDYEAR_FB__POUND____AnalogSerialOutput__, HOLIDAYENDYEAR_FB__POUND__ );
        
        HOLIDAYENDHOUR_FB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( HOLIDAYENDHOUR_FB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( HOLIDAYENDHOUR_FB__POUND____AnalogSerialOutput__, HOLIDAYENDHOUR_FB__POUND__ );
        
        HOLIDAYENDMINUTE_FB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( HOLIDAYENDMINUTE_FB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( HOLIDAYENDMINUTE_FB__POUND____AnalogSerialOutput__, HOLIDAYENDMINUTE_FB__POUND__ );
        
        HOLIDAYEND__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( HOLIDAYEND__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( HOLIDAYEND__DOLLAR____AnalogSerialOutput__, HOLIDAYEND__DOLLAR__ );
        
        TEMPERATUREFORMAT__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( TEMPERATUREFORMAT__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( TEMPERATUREFORMAT__DOLLAR____AnalogSerialOutput__, TEMPERATUREFORMAT__DOLLAR__ );
        
        LATESTMESSAGE__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( LATESTMESSAGE__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( LATESTMESSAGE__DOLLAR____AnalogSerialOutput__, LATESTMESSAGE__DOLLAR__ );
        
        POLLFREQUENCY = new Crestron.Logos.SplusObjects.UShortParameter( POLLFREQUENCY__Parameter__, this );
        m_ParameterList.Add( POLLFREQUENCY__Parameter__, POLLFREQUENCY );
        
        IPADDRESS = new Crestron.Logos.SplusObjects.StringParameter( IPADDRESS__Parameter__, this );
        m_ParameterList.Add( IPADDRESS__Parameter__, IPADDRESS );
        
        OPTIONALOFFLINEKEY = new Crestron.Logos.SplusObjects.StringParameter( OPTIONALOFFLINEKEY__Parameter__, this );
        m_ParameterList.Add( OPTIONALOFFLINEKEY__Parameter__, OPTIONALOFFLINEKEY );
        
        APIKEY = new Crestron.Logos.SplusObjects.StringParameter( APIKEY__Parameter__, this );
        m_ParameterList.Add( APIKEY__Parameter__, APIKEY );
        
        HUBID = new Crestron.Logos.SplusObjects.StringParameter( HUBID__Parameter__, this );
        m_ParameterList.Add( HUBID__Parameter__, HUBID );
        
        
        // Only pushes are handled, apart from DEBUG, which also has a release handler. The order
        // in which handlers are attached does not depend on the input indexes.
        INITIALISEHUB.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( INITIALISEHUB_OnPush_0, false ) );
        QUERYDATA.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( QUERYDATA_OnPush_1, false ) );
        AWAYON.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( AWAYON_OnPush_2, false ) );
        AWAYOFF.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( AWAYOFF_OnPush_3, false ) );
        STARTHOLIDAY.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( STARTHOLIDAY_OnPush_4, false ) );
        CANCELHOLIDAY.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( CANCELHOLIDAY_OnPush_5, false ) );
        SETCELCIUS.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SETCELCIUS_OnPush_6, false ) );
        SETFAHRENHEIT.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( SETFAHRENHEIT_OnPush_7, false ) );
        STARTHOLIDAYFORDAYS.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( STARTHOLIDAYFORDAYS_OnPush_8, false ) );
        DEBUG.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( DEBUG_OnPush_9, false ) );
        DEBUG.OnDigitalRelease.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( DEBUG_OnRelease_10, false ) );
        // Called after all signals and handlers are in place, just before the structure is exposed
        // as NVRAM.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
    }
    
    /// <summary>
    /// Creates the single G_DEVICE. No delegates are set here; FunctionMain assigns them.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        G_DEVICE  = new Zenvatix.SimplSharp.HeatmiserNeo.HeatmiserHub();
    }
    
    /// <summary>
    /// Passes the instance name, reference ID and encoding straight to SplusObject; all setup
    /// happens in the initialise methods and FunctionMain.
    /// </summary>
    public UserModuleClass_HEATMISERNEO_HUB_V5_2 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
}

}
