/*
 * Routes up to 25 NVX decoders to encoder streams and reports back which encoder each decoder is
 * actually receiving. When a decoder's source number changes, the matching encoder's multicast
 * address is copied to that decoder's stream-location output, or the output is cleared for source
 * 0. When a decoder's stream-location feedback changes, that stream is looked up among the 25
 * encoder address inputs and the 1-based encoder index, or 0 if there is no match, goes to the
 * decoder's source feedback output. Both directions read the same encoder address inputs, and
 * every signal array uses the same 1-based index for the same decoder or encoder.
 */
using System;
using System.Drawing.Drawing2D;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronIO;
using Crestron.SimplSharpPro;
using Amib.Threading.Internal;
using SimplSharpHelperInterface;

namespace UserModule_CRESTRON_HELPER_NVX_ROUTER_V1_0_0
{
    public class UserModuleClass_CRESTRON_HELPER_NVX_ROUTER_V1_0_0 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        
        /// <summary>
        /// Base join offsets: input signals take slots 0-24 for decoder sources, 25-49 for encoder
        /// addresses and 50-74 for decoder stream feedback, while outputs number separately from 0,
        /// with source feedback at 0-24 and stream locations at 25-49.
        /// </summary>
        const uint NVX_DECODER_SOURCE__AnalogSerialInput__ = 0;
        const uint NVX_ENCODER_MULTICASTADDRESS_FB__AnalogSerialInput__ = 25;
        const uint NVX_DECODER_STREAMLOCATION_FB__AnalogSerialInput__ = 50;
        const uint NVX_DECODER_SOURCE_FB__AnalogSerialOutput__ = 0;
        const uint NVX_DECODER_STREAMLOCATION__AnalogSerialOutput__ = 25;
        /// <summary>
        /// Each array holds 25 entries addressed 1..25, so index n of every array refers to decoder
        /// n or encoder n.
        /// </summary>
        InOutArray<AnalogInput> NVX_DECODER_SOURCE;
        InOutArray<StringInput> NVX_ENCODER_MULTICASTADDRESS_FB;
        InOutArray<StringInput> NVX_DECODER_STREAMLOCATION_FB;
        InOutArray<AnalogOutput> NVX_DECODER_SOURCE_FB;
        InOutArray<StringOutput> NVX_DECODER_STREAMLOCATION;
        
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) { }
        }
        
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Expects IDECODER in 1..25 and ISOURCEVALUE in 0..25. For example, source 3 sends the
        /// text on encoder address input 3 (slot 27) to decoder IDECODER's stream-location output.
        /// </summary>
        private void ROUTESOURCETODECODER( SplusExecutionContext __context__, ushort ISOURCEVALUE , ushort IDECODER ) 
        {
            CrestronString SSTREAM;
            // The 50-character capacity matches the width given to the string inputs, so a full
            // encoder address fits without truncation.
            SSTREAM  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 50, this );
            
            __context__.SourceCodeLine = 144;
            // Source 0 means unroute, so the decoder is given an empty stream location rather than
            // any encoder's address.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( ISOURCEVALUE == 0 ) ))  ) 
                { 
                __context__.SourceCodeLine = 146;
                NVX_DECODER_STREAMLOCATION [ IDECODER ]  .UpdateValue ( ""  ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 150;
                SSTREAM  .UpdateValue ( NVX_ENCODER_MULTICASTADDRESS_FB[ ISOURCEVALUE ]  ) ; 
                __context__.SourceCodeLine = 151;
                NVX_DECODER_STREAMLOCATION [ IDECODER ]  .UpdateValue ( SSTREAM  ) ; 
                } 
            
            
            }
            
        /// <summary>
        /// Maps a stream address back to an encoder number by comparing it with each encoder
        /// address input in turn. Returns 0 when nothing matches.
        /// </summary>
        private ushort GETSOURCEVALUE( SplusExecutionContext __context__, CrestronString SNVXDECODERSTREAMFB ) 
        {
            ushort ELEMENTINC = 0;
            ushort FOUNDINDEX = 0;
            
            
            __context__.SourceCodeLine = 159;
            FOUNDINDEX = (ushort) ( 0 ) ;
            __context__.SourceCodeLine = 160;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)25; 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            // With a positive step, only the first branch of the condition applies, so ELEMENTINC
            // runs from 1 to 25 inclusive.
            for ( ELEMENTINC  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (ELEMENTINC  >= __FN_FORSTART_VAL__1) && (ELEMENTINC  <= __FN_FOREND_VAL__1) ) : ( (ELEMENTINC  <= __FN_FORSTART_VAL__1) && (ELEMENTINC  >= __FN_FOREND_VAL__1) ) ; ELEMENTINC  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 162;
                // An empty stream matches no encoder, so an unrouted decoder reports 0 even while
                // some encoder's address is still empty.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.Length( SNVXDECODERSTREAMFB ) ) && NVX_ENCODER_MULTICASTADDRESS_FB [ ELEMENTINC ] == SNVXDECODERSTREAMFB ) ))  ) 
                    { 
                    __context__.SourceCodeLine = 164;
                    FOUNDINDEX = (ushort) ( ELEMENTINC ) ; 
                    __context__.SourceCodeLine = 165;
                    // Stopping at the first match means duplicate addresses resolve to the lowest
                    // encoder. If encoders 4 and 7 both report the same stream, the result is 4.
                    break ; 
                    } 
                
                __context__.SourceCodeLine = 160;
                } 
            
            __context__.SourceCodeLine = 169;
            return (ushort)( FOUNDINDEX ) ; 
            
            }
            
        /// <summary>
        /// Handles a change on any of the 25 decoder source inputs and immediately routes that
        /// decoder to the requested encoder.
        /// </summary>
        private object NVX_DECODER_SOURCE_OnChange_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                ushort IDECODER = 0;
                ushort SOURCEVALUE = 0;
                
                
                __context__.SourceCodeLine = 181;
                // Gives the 1-based position of the input that fired, which also picks the
                // decoder's stream-location output.
                IDECODER = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
                __context__.SourceCodeLine = 183;
                SOURCEVALUE = (ushort) ( NVX_DECODER_SOURCE[ IDECODER ] .UshortValue ) ; 
                __context__.SourceCodeLine = 184;
                ROUTESOURCETODECODER (  __context__ , (ushort)( SOURCEVALUE ), (ushort)( IDECODER )) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
    /// <summary>
    /// Handles a change in a decoder's reported stream and converts it into a source number. The
    /// feedback therefore follows what the decoder reports, not what was last requested. A change
    /// to an encoder address alone does not refresh it.
    /// </summary>
    private object NVX_DECODER_STREAMLOCATION_FB_OnChange_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            ushort IDECODER = 0;
            ushort SOURCEVALUE = 0;
            
            CrestronString SDECCURSTREAM;
            SDECCURSTREAM  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 50, this );
            
            
            __context__.SourceCodeLine = 192;
            IDECODER = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
            __context__.SourceCodeLine = 193;
            // The feedback text is copied into a local 50-character buffer, and that copy is what
            // gets searched.
            SDECCURSTREAM  .UpdateValue ( NVX_DECODER_STREAMLOCATION_FB [ IDECODER ]  ) ; 
            __context__.SourceCodeLine = 195;
            SOURCEVALUE = (ushort) ( GETSOURCEVALUE( __context__ , SDECCURSTREAM ) ) ; 
            __context__.SourceCodeLine = 196;
            // A stream that matches no encoder, including an empty one, sets the feedback to 0.
            NVX_DECODER_SOURCE_FB[ IDECODER ] .Value = (ushort) ( SOURCEVALUE ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Builds all five signal arrays and registers each element under its join number. It then attaches
/// the change handlers, so both handlers only become active once every array they read or write
/// exists.
/// </summary>
public override void LogosSplusInitialize()
{
    _SplusNVRAM = new SplusNVRAM( this );
    
    NVX_DECODER_SOURCE = new InOutArray<AnalogInput>( 25, this );
    for( uint i = 0; i < 25; i++ )
    {
        // The first argument is the element's own join number and the second is the base of its
        // array.
        NVX_DECODER_SOURCE[i+1] = new AnalogInput(NVX_DECODER_SOURCE__AnalogSerialInput__ + i, NVX_DECODER_SOURCE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( NVX_DECODER_SOURCE__AnalogSerialInput__ + i, NVX_DECODER_SOURCE[i+1] );
    }
    
    NVX_DECODER_SOURCE_FB = new InOutArray<AnalogOutput>( 25, this );
    for( uint i = 0; i < 25; i++ )
    {
        NVX_DECODER_SOURCE_FB[i+1] = new AnalogOutput(NVX_DECODER_SOURCE_FB__AnalogSerialOutput__ + i, this );
        m_AnalogOutputList.Add( NVX_DECODER_SOURCE_FB__AnalogSerialOutput__ + i, NVX_DECODER_SOURCE_FB[i+1] );
    }
    
    NVX_ENCODER_MULTICASTADDRESS_FB = new InOutArray<StringInput>( 25, this );
    for( uint i = 0; i < 25; i++ )
    {
        NVX_ENCODER_MULTICASTADDRESS_FB[i+1] = new StringInput( NVX_ENCODER_MULTICASTADDRESS_FB__AnalogSerialInput__ + i, NVX_ENCODER_MULTICASTADDRESS_FB__AnalogSerialInput__, 50, this );
        m_StringInputList.Add( NVX_ENCODER_MULTICASTADDRESS_FB__AnalogSerialInput__ + i, NVX_ENCODER_MULTICASTADDRESS_FB[i+1] );
    }
    
    NVX_DECODER_STREAMLOCATION_FB = new InOutArray<StringInput>( 25, this );
    for( uint i = 0; i < 25; i++ )
    {
        NVX_DECODER_STREAMLOCATION_FB[i+1] = new StringInput( NVX_DECODER_STREAMLOCATION_FB__AnalogSerialInput__ + i, NVX_DECODER_STREAMLOCATION_FB__AnalogSerialInput__, 50, this );
        m_StringInputList.Add( NVX_DECODER_STREAMLOCATION_FB__AnalogSerialInput__ + i, NVX_DECODER_STREAMLOCATION_FB[i+1] );
    }
    
    NVX_DECODER_STREAMLOCATION = new InOutArray<StringOutput>( 25, this );
    for( uint i = 0; i < 25; i++ )
    {
        NVX_DECODER_STREAMLOCATION[i+1] = new StringOutput( NVX_DECODER_STREAMLOCATION__AnalogSerialOutput__ + i, this );
        m_StringOutputList.Add( NVX_DECODER_STREAMLOCATION__AnalogSerialOutput__ + i, NVX_DECODER_STREAMLOCATION[i+1] );
    }
    
    
    // All 25 inputs share one handler delegate. The handler tells them apart by the last modified
    // array index.
    for( uint i = 0; i < 25; i++ )
        NVX_DECODER_SOURCE[i+1].OnAnalogChange.Add( new InputChangeHandlerWrapper( NVX_DECODER_SOURCE_OnChange_0, false ) );
        
    // Only decoder stream feedback triggers a reverse lookup. Encoder address inputs have no
    // handler attached.
    for( uint i = 0; i < 25; i++ )
        NVX_DECODER_STREAMLOCATION_FB[i+1].OnSerialChange.Add( new InputChangeHandlerWrapper( NVX_DECODER_STREAMLOCATION_FB_OnChange_1, false ) );
        
    // The NVRAM structure declares no members, so the attribute list is built from an empty
    // structure before being assigned to the object.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

public override void LogosSimplSharpInitialize()
{
    
    
}

/// <summary>
/// Passes the instance name, reference ID and string encoding straight to the base SplusObject.
/// </summary>
public UserModuleClass_CRESTRON_HELPER_NVX_ROUTER_V1_0_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}




/// <summary>
/// Returns an integer flag (1 for null, 0 otherwise) instead of a bool.
/// </summary>
public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }


/// <summary>
/// Wraps CEvent so that Reset, Set and Wait report success as 1 and failure as 0.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() {}
    public void Close() { base.Close(); }
    public int Reset() { return base.Reset() ? 1 : 0; } 
    public int Set() { return base.Set() ? 1 : 0; }
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
}
/// <summary>
/// Wraps CMutex in the same way, so WaitForMutex returns 1 when the mutex was acquired and 0
/// otherwise.
/// </summary>
public class __CMutex__ : CMutex
{
    public __CMutex__() {}
    public void Close() { base.Close(); }
    public void ReleaseMutex() { base.ReleaseMutex(); }
    public int WaitForMutex()  { return base.WaitForMutex() ? 1 : 0; }
}
}
}
