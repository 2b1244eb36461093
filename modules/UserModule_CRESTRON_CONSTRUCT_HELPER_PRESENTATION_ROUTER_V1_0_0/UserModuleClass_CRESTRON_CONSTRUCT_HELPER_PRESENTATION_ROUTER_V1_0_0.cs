/*
 * Maps up to 30 presentation sources onto up to 30 switcher destinations. Source selections become
 * per-destination switcher input numbers, and switcher feedback becomes source labels, icons and
 * control states. Each source has a switcher input, a type, a label and an icon in parallel
 * 1-based arrays; ROUTESOURCE writes a source's input to a destination, and
 * GETSOURCEFROMSWITCHERINPUT maps an input number back to the lowest-index source that uses it.
 * With ADVANCEDROUTINGMODE low, a source change routes to every enabled destination at once, while
 * SELECTDEST routes the held source to one destination in either mode. When
 * AUDIOFOLLOWSLASTVIDEOROUTE is high, audio follows each video route, and the per-destination
 * audio flags are recomputed whenever the reported active audio input changes.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_CRESTRON_CONSTRUCT_HELPER_PRESENTATION_ROUTER_V1_0_0
{
    /// <summary>
    /// Every signal is a field, and every array is 1-based with 30 elements. LogosSplusInitialize
    /// creates them all and binds the event handlers that drive the private routines below.
    /// </summary>
    public class UserModuleClass_CRESTRON_CONSTRUCT_HELPER_PRESENTATION_ROUTER_V1_0_0 : SplusObject
    {
        /// <summary>
        /// Static, so one lock object is shared by every instance of this module class.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        
        
        /// <summary>
        /// One per destination. DESTSWITCHERINPUTFB_OnChange_5 sets it high when the source found
        /// on that destination's feedback has a nonzero SOURCETYPE, and low otherwise, including
        /// when no source matches.
        /// </summary>
        InOutArray<DigitalOutput> ENSOURCEDESTCONTROLSBUTTON;
        /// <summary>
        /// One per destination: high when that destination's switcher input is nonzero and equals
        /// SWITCHERACTIVEAUDIOSOURCE_FB. SETDESTACTIVEAUDIOSOURCEICON writes all 30 of them, and
        /// ROUTESOURCE writes a single one.
        /// </summary>
        InOutArray<DigitalOutput> DESTSOURCEAUDIOACTIVE;
        /// <summary>
        /// When high, a source change routes nothing and only SELECTDEST_OnChange_3 routes. When
        /// low, SELECTSOURCE_OnChange_1 sends the source to every destination enabled in
        /// ENDESTONSIMPLESOURCE.
        /// </summary>
        DigitalInput ADVANCEDROUTINGMODE;
        DigitalInput CLOSESOURCECONTROLS;
        /// <summary>
        /// Read on each ROUTESOURCE call. When low, routing leaves SWITCHERACTIVEAUDIOSOURCE and
        /// every DESTSOURCEAUDIOACTIVE flag untouched.
        /// </summary>
        DigitalInput AUDIOFOLLOWSLASTVIDEOROUTE;
        /// <summary>
        /// Per-destination enable flags, read only by ROUTESIMPLESOURCE at the moment of a source
        /// change; changing a flag later does not reroute anything.
        /// </summary>
        InOutArray<DigitalInput> ENDESTONSIMPLESOURCE;
        InOutArray<DigitalInput> DESTSHOWSOURCECONTROLS;
        /// <summary>
        /// Digital input join offsets: the three single inputs take 0 to 2, ENDESTONSIMPLESOURCE
        /// takes 3 to 32 and DESTSHOWSOURCECONTROLS takes 33 to 62. Each array's offset equals the
        /// previous offset plus its length, so resizing an array means moving every later offset.
        /// </summary>
        private const uint ADVANCEDROUTINGMODE__DigitalInput__ = 0;
        private const uint CLOSESOURCECONTROLS__DigitalInput__ = 1;
        private const uint AUDIOFOLLOWSLASTVIDEOROUTE__DigitalInput__ = 2;
        private const uint ENDESTONSIMPLESOURCE__DigitalInput__ = 3;
        private const uint DESTSHOWSOURCECONTROLS__DigitalInput__ = 33;
        private const uint ENSOURCEDESTCONTROLSBUTTON__DigitalOutput__ = 0;
        private const uint DESTSOURCEAUDIOACTIVE__DigitalOutput__ = 30;
        AnalogInput SELECTSOURCE;
        AnalogInput SELECTDEST;
        AnalogInput SELECTDESTSOURCEAUDIO;
        AnalogInput SWITCHERACTIVEAUDIOSOURCE_FB;
        /// <summary>
        /// Source index (1 to 30) to switcher input number. ROUTESOURCE reads it forward, and
        /// GETSOURCEFROMSWITCHERINPUT scans it in reverse.
        /// </summary>
        InOutArray<AnalogInput> SOURCESWITCHERINPUT;
        /// <summary>
        /// Per-source type. A nonzero value is copied to SHOWSOURCECONTROLSTYPE and enables a
        /// destination's controls button, while 0 suppresses both.
        /// </summary>
        InOutArray<AnalogInput> SOURCETYPE;
        /// <summary>
        /// The switcher input each destination reports, as opposed to DESTSWITCHERINPUT, which is
        /// what this module commands.
        /// </summary>
        InOutArray<AnalogInput> DESTSWITCHERINPUTFB;
        InOutArray<StringInput> SOURCELABEL;
        InOutArray<StringInput> SOURCEICON;
        /// <summary>
        /// Set to a source's type when its controls are shown and reset to 0 by
        /// CLOSESOURCECONTROLS. Selecting a source whose type is 0 leaves the previous value in
        /// place.
        /// </summary>
        AnalogOutput SHOWSOURCECONTROLSTYPE;
        AnalogOutput SWITCHERACTIVEAUDIOSOURCE;
        InOutArray<AnalogOutput> DESTSWITCHERINPUT;
        InOutArray<StringOutput> DESTSOURCELABEL;
        InOutArray<StringOutput> DESTSOURCEICON;
        /// <summary>
        /// Analog and string inputs share one numbering: the single analog inputs take 0 to 3, then
        /// 30-wide blocks start at 4, 34, 64, 94 and 124, ending at join 153.
        /// </summary>
        private const uint SELECTSOURCE__AnalogSerialInput__ = 0;
        private const uint SELECTDEST__AnalogSerialInput__ = 1;
        private const uint SELECTDESTSOURCEAUDIO__AnalogSerialInput__ = 2;
        private const uint SWITCHERACTIVEAUDIOSOURCE_FB__AnalogSerialInput__ = 3;
        private const uint SOURCESWITCHERINPUT__AnalogSerialInput__ = 4;
        private const uint SOURCETYPE__AnalogSerialInput__ = 34;
        private const uint DESTSWITCHERINPUTFB__AnalogSerialInput__ = 64;
        private const uint SOURCELABEL__AnalogSerialInput__ = 94;
        private const uint SOURCEICON__AnalogSerialInput__ = 124;
        /// <summary>
        /// Analog and string outputs share one numbering too: the singles take 0 and 1,
        /// DESTSWITCHERINPUT takes 2 to 31, DESTSOURCELABEL 32 to 61 and DESTSOURCEICON 62 to 91.
        /// </summary>
        private const uint SHOWSOURCECONTROLSTYPE__AnalogSerialOutput__ = 0;
        private const uint SWITCHERACTIVEAUDIOSOURCE__AnalogSerialOutput__ = 1;
        private const uint DESTSWITCHERINPUT__AnalogSerialOutput__ = 2;
        private const uint DESTSOURCELABEL__AnalogSerialOutput__ = 32;
        private const uint DESTSOURCEICON__AnalogSerialOutput__ = 62;
        /// <summary>
        /// Created in LogosSplusInitialize and published through the inherited NVRAM member.
        /// </summary>
        private SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Writes the source's switcher input to one destination's output. With audio follow on, it
        /// also drives SWITCHERACTIVEAUDIOSOURCE to that input and sets the destination's audio
        /// flag against the feedback value present at that moment, which may still be the old one.
        /// Example: routing source 3 (input 7) to destination 2 while feedback reads 5 gives
        /// DESTSWITCHERINPUT[2]=7, audio output 7 and flag 0. Once feedback turns 7,
        /// SWITCHERACTIVEAUDIOSOURCE_FB_OnChange_6 recomputes every flag and this one becomes 1.
        /// </summary>
        void ROUTESOURCE (SplusExecutionContext __context__, ushort ISOURCE, ushort IDESTINATION)
            {
            ushort LSWITCHERINPUT = 0;
            
                
                __context__.SourceCodeLine = 165;
                LSWITCHERINPUT = (ushort)(SOURCESWITCHERINPUT[ ISOURCE ] .UshortValue);
                
                __context__.SourceCodeLine = 166;
                DESTSWITCHERINPUT[ IDESTINATION] . Value = (ushort) ( LSWITCHERINPUT ) ;
                
                __context__.SourceCodeLine = 168;
                if ( Functions.TestForTrue  ( ( AUDIOFOLLOWSLASTVIDEOROUTE  .Value)  ) ) 
                    { 
                    __context__.SourceCodeLine = 170;
                    SWITCHERACTIVEAUDIOSOURCE . Value = (ushort) ( SOURCESWITCHERINPUT[ ISOURCE ] .UshortValue ) ; 
                    __context__.SourceCodeLine = 172;
                    // An input of 0 never counts as active audio, even when feedback also reads 0.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt( LSWITCHERINPUT > 0 ) ) && Functions.TestForTrue ( Functions.BoolToInt( LSWITCHERINPUT == SWITCHERACTIVEAUDIOSOURCE_FB  .UshortValue ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 174;
                        DESTSOURCEAUDIOACTIVE [ IDESTINATION] . Value = (ushort) ( 1 ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 178;
                        DESTSOURCEAUDIOACTIVE [ IDESTINATION] . Value = (ushort) ( 0 ) ; 
                        }
                    
                    } 
                
                
            
            
        }
        
    /// <summary>
    /// Hides the source controls by resetting the type output to 0; no routing or other state
    /// changes.
    /// </summary>
    object CLOSESOURCECONTROLS_OnPush_0 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 257;
            SHOWSOURCECONTROLSTYPE  .Value = (ushort) ( 0 ) ; 
            
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }

/// <summary>
/// In simple mode, a new source sets the controls type and routes to all enabled destinations at
/// once. In advanced mode nothing happens here; the input keeps its value for SELECTDEST_OnChange_3
/// to use later.
/// </summary>
object SELECTSOURCE_OnChange_1 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 262;
        // Any value above 30 is ignored. A value of 0 still falls through to
        // ROUTESIMPLESOURCE, which sends the input held at source index 0 to every enabled
        // destination.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SELECTSOURCE  .UshortValue <= 30 ))  ) ) 
            { 
            __context__.SourceCodeLine = 265;
            if ( Functions.TestForTrue  ( ( Functions.Not( ADVANCEDROUTINGMODE  .Value ))  ) ) 
                { 
                __context__.SourceCodeLine = 268;
                // The SELECTSOURCE > 0 test keeps SOURCETYPE from being indexed at 0.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt( SELECTSOURCE  .UshortValue > 0 ) ) && Functions.TestForTrue ( Functions.BoolToInt( SOURCETYPE[ SELECTSOURCE  .UshortValue ] .UshortValue > 0 ) ) ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 270;
                    SHOWSOURCECONTROLSTYPE . Value = (ushort) ( SOURCETYPE[ SELECTSOURCE  .UshortValue ] .UshortValue ) ; 
                    } 
                
                __context__.SourceCodeLine = 274;
                // Runs whether or not the type was nonzero, so sources of type 0 are still routed;
                // they just show no controls.
                ROUTESIMPLESOURCE (  __context__ , (ushort)( SELECTSOURCE  .UshortValue )) ; 
                } 
            
            }
        
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Opens the controls for the source a pressed destination is showing, working from that
/// destination's reported feedback rather than from the last command sent.
/// </summary>
object DESTSHOWSOURCECONTROLS_OnPush_2 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        ushort LINDEX = 0;
        
        ushort LSWITCHERINPUT = 0;
        
        ushort LSOURCE = 0;
        
        
        __context__.SourceCodeLine = 283;
        // All 30 buttons share this handler, and this index (1 to 30) tells which destination
        // fired.
        LINDEX = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ;
        
        __context__.SourceCodeLine = 286;
        LSWITCHERINPUT = (ushort)(DESTSWITCHERINPUTFB[ LINDEX ] .UshortValue) ;
        
        __context__.SourceCodeLine = 288;
        // The switcher input is turned into the index of the first source on it; 0 means none,
        // and the check LSOURCE > 0 keeps SOURCETYPE from being read at index 0.
        LSOURCE = (ushort) ( GETSOURCEFROMSWITCHERINPUT(  __context__ , (ushort)( LSWITCHERINPUT )) ) ; 
        
        __context__.SourceCodeLine = 289;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt( LSOURCE > 0 ) ) && Functions.TestForTrue ( Functions.BoolToInt( SOURCETYPE[ LSOURCE ] .UshortValue > 0 ) ) ))  ) ) 
            { 
            __context__.SourceCodeLine = 291;
            SHOWSOURCECONTROLSTYPE . Value = (ushort) ( SOURCETYPE[ LSOURCE ] .UshortValue ) ; 
            } 
        
        
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Routes the currently held SELECTSOURCE value to the chosen destination whatever
/// ADVANCEDROUTINGMODE is. In advanced mode the source must therefore be selected before the
/// destination; choosing the destination first routes the old source.
/// </summary>
object SELECTDEST_OnChange_3 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 299;
        // Only destinations 1 to 30 pass this check.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt( SELECTDEST  .UshortValue > 0 ) ) && Functions.TestForTrue ( Functions.BoolToInt( SELECTDEST  .UshortValue <= 30 ) ) ))  ) ) 
            { 
            __context__.SourceCodeLine = 304;
            // Only the source's upper bound is checked here, so a SELECTSOURCE of 0 is passed on
            // to ROUTESOURCE as is.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SELECTSOURCE  .UshortValue <= 30 ))  ) ) 
                { 
                __context__.SourceCodeLine = 306;
                ROUTESOURCE (  __context__ , (ushort)( SELECTSOURCE  .UshortValue ), (ushort)( SELECTDEST  .UshortValue )) ; 
                } 
            
            }
        
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Reverse lookup from switcher input to source index: a linear scan of sources 1 to 30 that
/// returns the first match, or 0 when none matches. Example: if sources 4 and 9 both use input 5, a
/// lookup of 5 returns 4, so duplicates always resolve to the lowest index. An argument of 0
/// matches the first source whose switcher input is 0.
/// </summary>
ushort GETSOURCEFROMSWITCHERINPUT (  SplusExecutionContext __context__, ushort ISWITCHERINPUT )
    {
    ushort LINPUTINDEX = 0;
    ushort LSOURCE = 0;
    
    
        { 
        __context__.SourceCodeLine = 203;
        LSOURCE = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 205;
        ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
        ushort __FN_FOREND_VAL__1 = (ushort)30;
        int __FN_FORSTEP_VAL__1 = (int)1;
        // The step is fixed at +1, so the condition reduces to 1 <= LINPUTINDEX <= 30.
        for ( LINPUTINDEX  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (LINPUTINDEX  >= __FN_FORSTART_VAL__1) && (LINPUTINDEX  <= __FN_FOREND_VAL__1) ) : ( (LINPUTINDEX  <= __FN_FORSTART_VAL__1) && (LINPUTINDEX  >= __FN_FOREND_VAL__1) ) ; LINPUTINDEX  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 207;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SOURCESWITCHERINPUT[ LINPUTINDEX ] .UshortValue == ISWITCHERINPUT ))  ) ) 
                { 
                __context__.SourceCodeLine = 209;
                LSOURCE = (ushort) ( LINPUTINDEX ) ; 
                __context__.SourceCodeLine = 210;
                // Stopping at the first hit is what gives the lowest source index priority among
                // duplicates.
                break ; 
                } 
            
            } 
        
        __context__.SourceCodeLine = 214;
        return (ushort)( LSOURCE) ; 
        
        }
        
    }
    
/// <summary>
/// Calls ROUTESOURCE for every destination whose ENDESTONSIMPLESOURCE flag is high, in ascending
/// order. With audio follow on, each call writes the same value to SWITCHERACTIVEAUDIOSOURCE, so
/// the audio ends up on this source's input. If no flag is high, nothing is routed.
/// </summary>
void ROUTESIMPLESOURCE (  SplusExecutionContext __context__, ushort ISOURCE )
    {
    ushort LINDEX = 0;
    
    
        { 
        __context__.SourceCodeLine = 189;
        ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
        ushort __FN_FOREND_VAL__1 = (ushort)30;
        int __FN_FORSTEP_VAL__1 = (int)1;
        for ( LINDEX  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (LINDEX  >= __FN_FORSTART_VAL__1) && (LINDEX  <= __FN_FOREND_VAL__1) ) : ( (LINDEX  <= __FN_FORSTART_VAL__1) && (LINDEX  >= __FN_FOREND_VAL__1) ) ; LINDEX  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 191;
            if ( Functions.TestForTrue  ( ( ENDESTONSIMPLESOURCE[ LINDEX ] . Value)  ) ) 
                { 
                __context__.SourceCodeLine = 193;
                ROUTESOURCE (  __context__ , (ushort)( ISOURCE ), (ushort)( LINDEX )) ; 
                } 
            
            } 
        
        
        }
        
    }
    
/// <summary>
/// Rewrites all 30 audio flags from the destinations' reported inputs and the reported active audio
/// input. Each flag ends at 0 or 1, and any flag ROUTESOURCE set earlier is replaced.
/// </summary>
void SETDESTACTIVEAUDIOSOURCEICON (  SplusExecutionContext __context__ )
    {
    ushort LINPUTINDEX = 0;
    
    ushort LSOURCEINPUT = 0;
    
    
        { 
        __context__.SourceCodeLine = 221;
        ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
        ushort __FN_FOREND_VAL__1 = (ushort)30;
        int __FN_FORSTEP_VAL__1 = (int)1;
        for ( LINPUTINDEX  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (LINPUTINDEX  >= __FN_FORSTART_VAL__1) && (LINPUTINDEX  <= __FN_FOREND_VAL__1) ) : ( (LINPUTINDEX  <= __FN_FORSTART_VAL__1) && (LINPUTINDEX  >= __FN_FOREND_VAL__1) ) ; LINPUTINDEX  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 224;
            // Feedback is used rather than the commanded DESTSWITCHERINPUT, so a flag follows what
            // the switcher reports.
            LSOURCEINPUT = (ushort)(DESTSWITCHERINPUTFB[ LINPUTINDEX ] .UshortValue) ;
            __context__.SourceCodeLine = 227;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt( LSOURCEINPUT > 0 ) ) && Functions.TestForTrue ( Functions.BoolToInt( LSOURCEINPUT == SWITCHERACTIVEAUDIOSOURCE_FB  .UshortValue ) ) ))  ) ) 
                { 
                __context__.SourceCodeLine = 229;
                DESTSOURCEAUDIOACTIVE [ LINPUTINDEX] . Value = (ushort) ( 1 ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 233;
                DESTSOURCEAUDIOACTIVE [ LINPUTINDEX] . Value = (ushort) ( 0 ) ; 
                }
            
            } 
        
        
        }
        
    }
    
/// <summary>
/// Puts audio on a chosen destination's source. It takes the input last commanded to that
/// destination (DESTSWITCHERINPUT, not feedback), maps it to a source and outputs that source's
/// switcher input. When a source is found, the output equals the commanded input; for example,
/// destination 6 commanded to input 12, held by source 3, yields 12.
/// </summary>
object SELECTDESTSOURCEAUDIO_OnChange_4 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        ushort LINPUT = 0;
        
        ushort LSOURCE = 0;
        
        
        __context__.SourceCodeLine = 315;
        // A value of 0 or above 30 leaves SWITCHERACTIVEAUDIOSOURCE unchanged.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt( SELECTDESTSOURCEAUDIO  .UshortValue > 0 ) ) && Functions.TestForTrue ( Functions.BoolToInt( SELECTDESTSOURCEAUDIO  .UshortValue <= 30 ) ) ))  ) ) 
            { 
            __context__.SourceCodeLine = 318;
            LINPUT = (ushort)(DESTSWITCHERINPUT[ SELECTDESTSOURCEAUDIO  .UshortValue ] .Value) ;
            __context__.SourceCodeLine = 321;
            LSOURCE = (ushort) ( GETSOURCEFROMSWITCHERINPUT(  __context__ , (ushort)( LINPUT )) ) ; 
            __context__.SourceCodeLine = 324;
            SWITCHERACTIVEAUDIOSOURCE . Value = (ushort) ( SOURCESWITCHERINPUT[ LSOURCE ] .UshortValue ) ; 
            } 
        
        
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Keeps one destination's label, icon and controls button in step with the switcher's reported
/// input. Each change touches only the element that fired, found through GetLastModifiedArrayIndex.
/// </summary>
object DESTSWITCHERINPUTFB_OnChange_5 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        ushort LINDEX = 0;
        
        ushort LINPUT = 0;
        
        ushort LSOURCE = 0;
        
        
        __context__.SourceCodeLine = 332;
        LINDEX = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ;
        
        __context__.SourceCodeLine = 335;
        LINPUT = (ushort)(DESTSWITCHERINPUTFB[ LINDEX ] .UshortValue) ;
        
        __context__.SourceCodeLine = 338;
        // A result of 0 means no source among 1 to 30 uses the reported input, which selects the
        // placeholder branch below.
        LSOURCE = (ushort) ( GETSOURCEFROMSWITCHERINPUT(  __context__ , (ushort)( LINPUT )) ) ; 
        __context__.SourceCodeLine = 342;
        // When feedback matches no source, the label and icon show a placeholder and
        // ENSOURCEDESTCONTROLSBUTTON goes low.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( LSOURCE > 0 ))  ) ) 
            { 
            __context__.SourceCodeLine = 345;
            // The label and icon come from the lowest-index source on that input, as chosen by
            // GETSOURCEFROMSWITCHERINPUT.
            DESTSOURCELABEL [ LINDEX]  .UpdateValue ( SOURCELABEL[ LSOURCE ]  ) ; 
            __context__.SourceCodeLine = 346;
            DESTSOURCEICON [ LINDEX]  .UpdateValue ( SOURCEICON[ LSOURCE ]  ) ; 
            __context__.SourceCodeLine = 349;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SOURCETYPE[ LSOURCE ] .UshortValue > 0 ))  ) ) 
                { 
                __context__.SourceCodeLine = 351;
                ENSOURCEDESTCONTROLSBUTTON [ LINDEX] . Value = (ushort) ( 1 ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 355;
                ENSOURCEDESTCONTROLSBUTTON [ LINDEX] . Value = (ushort) ( 0 ) ; 
                }
            
            } 
        
        else 
            {
            __context__.SourceCodeLine = 361;
            DESTSOURCELABEL [ LINDEX]  .UpdateValue ( "None"  ) ; 
            __context__.SourceCodeLine = 362;
            DESTSOURCEICON [ LINDEX]  .UpdateValue ( "fas fa-ban"  ) ; 
            __context__.SourceCodeLine = 363;
            ENSOURCEDESTCONTROLSBUTTON [ LINDEX] . Value = (ushort) ( 0 ) ; 
            }
        
        
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Any change in the reported audio input refreshes the audio flag of every destination, not only
/// the last routed one.
/// </summary>
object SWITCHERACTIVEAUDIOSOURCE_FB_OnChange_6 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 368;
        SETDESTACTIVEAUDIOSOURCEICON (  __context__  ) ; 
        
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Creates every signal, registers each under its join number in the matching list, then attaches
/// the event handlers last, after every array they read exists.
/// </summary>
public override void LogosSplusInitialize()
    {
    // The NVRAM structure declares no fields. It is created first and assigned to NVRAM once the
    // handlers are attached.
    _SplusNVRAM = new SplusNVRAM( this );
    ADVANCEDROUTINGMODE = new Crestron.Logos.SplusObjects.DigitalInput( ADVANCEDROUTINGMODE__DigitalInput__, this );
    m_DigitalInputList.Add( ADVANCEDROUTINGMODE__DigitalInput__, ADVANCEDROUTINGMODE );
    
    CLOSESOURCECONTROLS = new Crestron.Logos.SplusObjects.DigitalInput( CLOSESOURCECONTROLS__DigitalInput__, this );
    m_DigitalInputList.Add( CLOSESOURCECONTROLS__DigitalInput__, CLOSESOURCECONTROLS );
    
    AUDIOFOLLOWSLASTVIDEOROUTE = new Crestron.Logos.SplusObjects.DigitalInput( AUDIOFOLLOWSLASTVIDEOROUTE__DigitalInput__, this );
    m_DigitalInputList.Add( AUDIOFOLLOWSLASTVIDEOROUTE__DigitalInput__, AUDIOFOLLOWSLASTVIDEOROUTE );
    
    // Every array holds 30 elements, filled starting at element 1. The join number for element N
    // is the offset constant plus N-1.
    ENDESTONSIMPLESOURCE = new Crestron.Logos.SplusObjects.InOutArray<DigitalInput>( 30, this );
    for( uint i = 0; i < 30; i++ )
        {
        ENDESTONSIMPLESOURCE[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( ENDESTONSIMPLESOURCE__DigitalInput__ + i, ENDESTONSIMPLESOURCE__DigitalInput__, this );
        m_DigitalInputList.Add( ENDESTONSIMPLESOURCE__DigitalInput__ + i, ENDESTONSIMPLESOURCE[i+1] );
        }
    
    DESTSHOWSOURCECONTROLS = new Crestron.Logos.SplusObjects.InOutArray<DigitalInput>( 30, this );
    for( uint i = 0; i < 30; i++ )
        {
        DESTSHOWSOURCECONTROLS[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( DESTSHOWSOURCECONTROLS__DigitalInput__ + i, DESTSHOWSOURCECONTROLS__DigitalInput__, this );
        m_DigitalInputList.Add( DESTSHOWSOURCECONTROLS__DigitalInput__ + i, DESTSHOWSOURCECONTROLS[i+1] );
        }
    
    ENSOURCEDESTCONTROLSBUTTON = new Crestron.Logos.SplusObjects.InOutArray<DigitalOutput>( 30, this );
    for( uint i = 0; i < 30; i++ )
        {
        ENSOURCEDESTCONTROLSBUTTON[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( ENSOURCEDESTCONTROLSBUTTON__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( ENSOURCEDESTCONTROLSBUTTON__DigitalOutput__ + i, ENSOURCEDESTCONTROLSBUTTON[i+1] );
        }
    
    DESTSOURCEAUDIOACTIVE = new Crestron.Logos.SplusObjects.InOutArray<DigitalOutput>( 30, this );
    for( uint i = 0; i < 30; i++ )
        {
        // DESTSOURCEAUDIOACTIVE takes digital outputs 30 to 59, right after
        // ENSOURCEDESTCONTROLSBUTTON's 0 to 29.
        DESTSOURCEAUDIOACTIVE[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( DESTSOURCEAUDIOACTIVE__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( DESTSOURCEAUDIOACTIVE__DigitalOutput__ + i, DESTSOURCEAUDIOACTIVE[i+1] );
        }
    
    SELECTSOURCE = new Crestron.Logos.SplusObjects.AnalogInput( SELECTSOURCE__AnalogSerialInput__, this );
    m_AnalogInputList.Add( SELECTSOURCE__AnalogSerialInput__, SELECTSOURCE );
    
    SELECTDEST = new Crestron.Logos.SplusObjects.AnalogInput( SELECTDEST__AnalogSerialInput__, this );
    m_AnalogInputList.Add( SELECTDEST__AnalogSerialInput__, SELECTDEST );
    
    SELECTDESTSOURCEAUDIO = new Crestron.Logos.SplusObjects.AnalogInput( SELECTDESTSOURCEAUDIO__AnalogSerialInput__, this );
    m_AnalogInputList.Add( SELECTDESTSOURCEAUDIO__AnalogSerialInput__, SELECTDESTSOURCEAUDIO );
    
    SWITCHERACTIVEAUDIOSOURCE_FB = new Crestron.Logos.SplusObjects.AnalogInput( SWITCHERACTIVEAUDIOSOURCE_FB__AnalogSerialInput__, this );
    m_AnalogInputList.Add( SWITCHERACTIVEAUDIOSOURCE_FB__AnalogSerialInput__, SWITCHERACTIVEAUDIOSOURCE_FB );
    
    SOURCESWITCHERINPUT = new Crestron.Logos.SplusObjects.InOutArray<AnalogInput>( 30, this );
    for( uint i = 0; i < 30; i++ )
        {
        // For example, SOURCESWITCHERINPUT[1] is analog input 4 and SOURCESWITCHERINPUT[30] is 33,
        // and SOURCETYPE starts right after at 34.
        SOURCESWITCHERINPUT[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( SOURCESWITCHERINPUT__AnalogSerialInput__ + i, SOURCESWITCHERINPUT__AnalogSerialInput__, this );
        m_AnalogInputList.Add( SOURCESWITCHERINPUT__AnalogSerialInput__ + i, SOURCESWITCHERINPUT[i+1] );
        }
    
    SOURCETYPE = new Crestron.Logos.SplusObjects.InOutArray<AnalogInput>( 30, this );
    for( uint i = 0; i < 30; i++ )
        {
        SOURCETYPE[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( SOURCETYPE__AnalogSerialInput__ + i, SOURCETYPE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( SOURCETYPE__AnalogSerialInput__ + i, SOURCETYPE[i+1] );
        }
    
    DESTSWITCHERINPUTFB = new Crestron.Logos.SplusObjects.InOutArray<AnalogInput>( 30, this );
    for( uint i = 0; i < 30; i++ )
        {
        DESTSWITCHERINPUTFB[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( DESTSWITCHERINPUTFB__AnalogSerialInput__ + i, DESTSWITCHERINPUTFB__AnalogSerialInput__, this );
        m_AnalogInputList.Add( DESTSWITCHERINPUTFB__AnalogSerialInput__ + i, DESTSWITCHERINPUTFB[i+1] );
        }
    
    SOURCELABEL = new Crestron.Logos.SplusObjects.InOutArray<StringInput>( 30, this );
    for( uint i = 0; i < 30; i++ )
        {
        // Source labels, and icons below, are limited to 50 characters each.
        SOURCELABEL[i+1] = new Crestron.Logos.SplusObjects.StringInput( SOURCELABEL__AnalogSerialInput__ + i, SOURCELABEL__AnalogSerialInput__, 50, this );
        m_StringInputList.Add( SOURCELABEL__AnalogSerialInput__ + i, SOURCELABEL[i+1] );
        }
    
    SOURCEICON = new Crestron.Logos.SplusObjects.InOutArray<StringInput>( 30, this );
    for( uint i = 0; i < 30; i++ )
        {
        SOURCEICON[i+1] = new Crestron.Logos.SplusObjects.StringInput( SOURCEICON__AnalogSerialInput__ + i, SOURCEICON__AnalogSerialInput__, 50, this );
        m_StringInputList.Add( SOURCEICON__AnalogSerialInput__ + i, SOURCEICON[i+1] );
        }
    
    SHOWSOURCECONTROLSTYPE = new Crestron.Logos.SplusObjects.AnalogOutput( SHOWSOURCECONTROLSTYPE__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( SHOWSOURCECONTROLSTYPE__AnalogSerialOutput__, SHOWSOURCECONTROLSTYPE );
    
    SWITCHERACTIVEAUDIOSOURCE = new Crestron.Logos.SplusObjects.AnalogOutput( SWITCHERACTIVEAUDIOSOURCE__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( SWITCHERACTIVEAUDIOSOURCE__AnalogSerialOutput__, SWITCHERACTIVEAUDIOSOURCE );
    
    DESTSWITCHERINPUT = new Crestron.Logos.SplusObjects.InOutArray<AnalogOutput>( 30, this );
    for( uint i = 0; i < 30; i++ )
        {
        DESTSWITCHERINPUT[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( DESTSWITCHERINPUT__AnalogSerialOutput__ + i, this );
        m_AnalogOutputList.Add( DESTSWITCHERINPUT__AnalogSerialOutput__ + i, DESTSWITCHERINPUT[i+1] );
        }
    
    DESTSOURCELABEL = new Crestron.Logos.SplusObjects.InOutArray<StringOutput>( 30, this );
    for( uint i = 0; i < 30; i++ )
        {
        DESTSOURCELABEL[i+1] = new Crestron.Logos.SplusObjects.StringOutput( DESTSOURCELABEL__AnalogSerialOutput__ + i, this );
        m_StringOutputList.Add( DESTSOURCELABEL__AnalogSerialOutput__ + i, DESTSOURCELABEL[i+1] );
        }
    
    DESTSOURCEICON = new Crestron.Logos.SplusObjects.InOutArray<StringOutput>( 30, this );
    for( uint i = 0; i < 30; i++ )
        {
        DESTSOURCEICON[i+1] = new Crestron.Logos.SplusObjects.StringOutput( DESTSOURCEICON__AnalogSerialOutput__ + i, this );
        m_StringOutputList.Add( DESTSOURCEICON__AnalogSerialOutput__ + i, DESTSOURCEICON[i+1] );
        }
    
    
    // The two array loops below attach one shared handler to all 30 elements of their array. The
    // handler tells elements apart with GetLastModifiedArrayIndex.
    CLOSESOURCECONTROLS.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( CLOSESOURCECONTROLS_OnPush_0, false ) );
    SELECTSOURCE.OnAnalogChange.Add( new InputChangeHandlerWrapper( SELECTSOURCE_OnChange_1, false ) );
    for( uint i = 0; i < 30; i++ )
        DESTSHOWSOURCECONTROLS[i+1].OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( DESTSHOWSOURCECONTROLS_OnPush_2, false ) );
        
    SELECTDEST.OnAnalogChange.Add( new InputChangeHandlerWrapper( SELECTDEST_OnChange_3, false ) );
    SELECTDESTSOURCEAUDIO.OnAnalogChange.Add( new InputChangeHandlerWrapper( SELECTDESTSOURCEAUDIO_OnChange_4, false ) );
    for( uint i = 0; i < 30; i++ )
        DESTSWITCHERINPUTFB[i+1].OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( DESTSWITCHERINPUTFB_OnChange_5, false ) );
        
    SWITCHERACTIVEAUDIOSOURCE_FB.OnAnalogChange.Add( new InputChangeHandlerWrapper( SWITCHERACTIVEAUDIOSOURCE_FB_OnChange_6, false ) );
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
    }

public override void LogosSimplSharpInitialize()
    {
    
    
    }

/// <summary>
/// Passes the instance name, reference ID and string encoding on to SplusObject; signals are
/// created later, in LogosSplusInitialize.
/// </summary>
public UserModuleClass_CRESTRON_CONSTRUCT_HELPER_PRESENTATION_ROUTER_V1_0_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}




/// <summary>
/// Returns 1 for null and 0 otherwise, an integer truth value rather than a bool.
/// </summary>
public int IsNull(object obj)
{
    return (obj == null) ? 1 : 0;
}

/// <summary>
/// Declares no fields, so this module keeps nothing in NVRAM.
/// </summary>
[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    
    
}

/// <summary>
/// Wraps CEvent so each bool result becomes 1 or 0; Close hides the base member with new and
/// forwards to it.
/// </summary>
public class __CEvent__ : CEvent
    {
    public __CEvent__() {}
    public new void Close() { base.Close(); }
    public int Reset() { return base.Reset() ? 1 : 0; }
    public int Set() { return base.Set() ? 1 : 0; }
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
/// <summary>
/// Applies the same bool-to-int wrapping to CMutex; ReleaseMutex and Close only forward to the base
/// class.
/// </summary>
public class __CMutex__ : CMutex
    {
    public __CMutex__() {}
    public new void Close() { base.Close(); }
    public void ReleaseMutex() { base.ReleaseMutex(); }
    public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
}
}
