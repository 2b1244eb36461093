/*
 * Turns a digital input into a temporary volume display on ten serial content outputs. While
 * SHOW_VOLUME_LEVEL is high, output 1 carries "Custom_Volume" followed by the VOLUME_LEVEL_IMAGE
 * analog value in decimal, and outputs 2 to 10 are blank. The push handler first copies the ten
 * content inputs into _SPREVIOUSCEVOITEMCONTENT and sets _BSHOWVOLUME. The analog change handler
 * rewrites output 1 only while that flag is set. The release handler clears the flag and writes
 * the copies back, so the restore returns whatever the latest push captured. LogosSplusInitialize
 * creates every signal and attaches the three handlers.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_CRESTRON_CONSTRUCT_HELPER_CEVO_VOLUME_POPUP_V1_0_0
{
    public class UserModuleClass_CRESTRON_CONSTRUCT_HELPER_CEVO_VOLUME_POPUP_V1_0_0 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Signal numbers: the volume analog input is 0 and the ten content string inputs are 1
        /// through 10 of the same analog/serial input range, while the ten content outputs are 0
        /// through 9.
        /// </summary>
        const uint SHOW_VOLUME_LEVEL__DigitalInput__ = 0;
        const uint SHOW_MUTE_ON__DigitalInput__ = 1;
        const uint VOLUME_LEVEL_IMAGE__AnalogSerialInput__ = 0;
        const uint CEVO_ITEM_CONTENT_IN__AnalogSerialInput__ = 1;
        const uint CEVO_ITEM_CONTENT__AnalogSerialOutput__ = 0;
        
        DigitalInput SHOW_VOLUME_LEVEL;
        DigitalInput SHOW_MUTE_ON;
        AnalogInput VOLUME_LEVEL_IMAGE;
        
        InOutArray<StringInput> CEVO_ITEM_CONTENT_IN;
        
        InOutArray<StringOutput> CEVO_ITEM_CONTENT;
        
        /// <summary>
        /// Set to 1 at the end of a push and to 0 at the start of a release; the analog change
        /// handler writes outputs only while it is nonzero.
        /// </summary>
        ushort _BSHOWVOLUME = 0;
        
        /// <summary>
        /// Snapshot of the content inputs taken on each push. It is indexed 1 to 10 to match the
        /// 1-based signal arrays, so element 0 is allocated but never read or written here.
        /// </summary>
        CrestronString[] _SPREVIOUSCEVOITEMCONTENT;
        
        SplusNVRAM _SplusNVRAM;
        
        object SHOW_VOLUME_LEVEL_OnPush_0 ( Object __EventInfo__ )
        
            { 
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
                ushort __FN_FORSTART_VAL__2 = (ushort) (2);
                ushort __FN_FOREND_VAL__2 = (ushort)(10);
                int __FN_FORSTEP_VAL__2 = (int)( 1 );
                ushort I = 0;
                
                
                __context__.SourceCodeLine = 175;
                ushort __FN_FORSTART_VAL__0 = (ushort) (1);
                ushort __FN_FOREND_VAL__0 = (ushort)(10);
                int __FN_FORSTEP_VAL__0 = (int)( 1 );
                // With a step of 1 the generic loop condition reduces to 1 <= I <= 10, copying
                // every content input so the release can put it back.
                for ( I  = __FN_FORSTART_VAL__0; (__FN_FORSTEP_VAL__0 > 0)  ? ( (I >= __FN_FORSTART_VAL__0) && (I <= __FN_FOREND_VAL__0) ) : ( (I <= __FN_FORSTART_VAL__0) && (I >= __FN_FOREND_VAL__0) ) ; I  += (ushort)__FN_FORSTEP_VAL__0) 
                    { 
                    __context__.SourceCodeLine = 177;
                    _SPREVIOUSCEVOITEMCONTENT [ I ]  .UpdateValue ( CEVO_ITEM_CONTENT_IN [ I ] ) ; 
                    __context__.SourceCodeLine = 175;
                    } 
                
                __context__.SourceCodeLine = 180;
                // ItoA gives the decimal digits of the 0 to 65535 level, so a level of 37 sends
                // "Custom_Volume37" on the first output.
                CEVO_ITEM_CONTENT [ 1 ]  .UpdateValue ( "Custom_Volume" + Functions.ItoA (  (int) ( VOLUME_LEVEL_IMAGE  .UshortValue ) )  ) ; 
                __context__.SourceCodeLine = 183;
                // Blanks items 2 through 10 so only the volume item shows in the popup content.
                for ( I  = __FN_FORSTART_VAL__2; (__FN_FORSTEP_VAL__2 > 0)  ? ( (I >= __FN_FORSTART_VAL__2) && (I <= __FN_FOREND_VAL__2) ) : ( (I <= __FN_FORSTART_VAL__2) && (I >= __FN_FOREND_VAL__2) ) ; I  += (ushort)__FN_FORSTEP_VAL__2) 
                    { 
                    __context__.SourceCodeLine = 185;
                    CEVO_ITEM_CONTENT [ I ]  .UpdateValue ( "" ) ; 
                    __context__.SourceCodeLine = 183;
                    } 
                
                __context__.SourceCodeLine = 188;
                // The flag is raised only after the outputs are written, which lets later level
                // changes update output 1.
                _BSHOWVOLUME = (ushort) (1) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __EventInfo__ ); }
            return this;
            
        }
    
    object SHOW_VOLUME_LEVEL_OnRelease_1 ( Object __EventInfo__ )
    
        { 
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
            ushort I = 0;
            
            
            __context__.SourceCodeLine = 195;
            // Cleared before the restore so later level changes no longer overwrite output 1.
            _BSHOWVOLUME = (ushort) (0) ; 
            __context__.SourceCodeLine = 197;
            ushort __FN_FORSTART_VAL__0 = (ushort) (1);
            ushort __FN_FOREND_VAL__0 = (ushort)(10);
            int __FN_FORSTEP_VAL__0 = (int)( 1 );
            for ( I  = __FN_FORSTART_VAL__0; (__FN_FORSTEP_VAL__0 > 0)  ? ( (I >= __FN_FORSTART_VAL__0) && (I <= __FN_FOREND_VAL__0) ) : ( (I <= __FN_FORSTART_VAL__0) && (I >= __FN_FOREND_VAL__0) ) ; I  += (ushort)__FN_FORSTEP_VAL__0) 
                { 
                __context__.SourceCodeLine = 199;
                // Writes the values captured at the last push, not the current inputs, so any
                // content input change made while the volume was shown is not sent out here.
                CEVO_ITEM_CONTENT [ I ]  .UpdateValue ( _SPREVIOUSCEVOITEMCONTENT [ I ]  ) ; 
                __context__.SourceCodeLine = 197;
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __EventInfo__ ); }
        return this;
        
    }
    
object VOLUME_LEVEL_IMAGE_OnChange_2 ( Object __EventInfo__ )

    { 
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__EventInfo__);
        ushort __FN_FORSTART_VAL__1 = (ushort) (2);
        ushort __FN_FOREND_VAL__1 = (ushort)(10);
        int __FN_FORSTEP_VAL__1 = (int)( 1 );
        ushort I = 0;
        
        
        __context__.SourceCodeLine = 207;
        // TestForTrue treats any nonzero flag as true; when the flag is 0 a level change leaves
        // the outputs untouched.
        if ( Functions.TestForTrue  ( ( _BSHOWVOLUME )  ) ) 
            { 
            __context__.SourceCodeLine = 209;
            // Same text as the push handler builds, so output 1 follows the level for as long as
            // the input stays high.
            CEVO_ITEM_CONTENT [ 1 ]  .UpdateValue ( "Custom_Volume" + Functions.ItoA (  (int) ( VOLUME_LEVEL_IMAGE  .UshortValue ) )  ) ; 
            __context__.SourceCodeLine = 212;
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I >= __FN_FORSTART_VAL__1) && (I <= __FN_FOREND_VAL__1) ) : ( (I <= __FN_FORSTART_VAL__1) && (I >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 214;
                CEVO_ITEM_CONTENT [ I ]  .UpdateValue ( "" ) ; 
                __context__.SourceCodeLine = 212;
                } 
            
            } 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __EventInfo__ ); }
    return this;
    
}


public override object FunctionMain (  object __obj__ ) 
 { 
 try{
 SplusExecutionContext __context__ = SplusFunctionMainStartCode();
 __context__.SourceCodeLine = 229;
 // Blocks until the S+ runtime reports initialization finished; the module's work is done entirely
 // in the event handlers.
 WaitForInitializationComplete ( ) ; 
 
 } 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(); }
return __obj__;
 }
    
    public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new SplusNVRAM( this );
        
        // Eleven slots so indices 1 to 10 can be used directly; each string holds up to 50 ASCII
        // characters, the same length as the content inputs.
        _SPREVIOUSCEVOITEMCONTENT  = new CrestronString[ 11 ];
        for( uint i = 0; i < 11; i++ )
            _SPREVIOUSCEVOITEMCONTENT [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
        
        
        SHOW_VOLUME_LEVEL = new DigitalInput( SHOW_VOLUME_LEVEL__DigitalInput__, this );
        m_DigitalInputList.Add( SHOW_VOLUME_LEVEL__DigitalInput__, SHOW_VOLUME_LEVEL );
        
        SHOW_MUTE_ON = new DigitalInput( SHOW_MUTE_ON__DigitalInput__, this );
        m_DigitalInputList.Add( SHOW_MUTE_ON__DigitalInput__, SHOW_MUTE_ON );
        
        VOLUME_LEVEL_IMAGE = new AnalogInput( VOLUME_LEVEL_IMAGE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( VOLUME_LEVEL_IMAGE__AnalogSerialInput__, VOLUME_LEVEL_IMAGE );
        
        // InOutArray is indexed from 1, hence the i+1 when filling it, while the signal numbers
        // start at the base constant plus i.
        CEVO_ITEM_CONTENT_IN = new InOutArray<StringInput>( 10, this );
        for( uint i = 0; i < 10; i++ )
        {
            CEVO_ITEM_CONTENT_IN[i+1] = new StringInput( CEVO_ITEM_CONTENT_IN__AnalogSerialInput__ + i, CEVO_ITEM_CONTENT_IN__AnalogSerialInput__, 50, this );
            m_StringInputList.Add( CEVO_ITEM_CONTENT_IN__AnalogSerialInput__ + i, CEVO_ITEM_CONTENT_IN[i+1] );
        }
        
        CEVO_ITEM_CONTENT = new InOutArray<StringOutput>( 10, this );
        for( uint i = 0; i < 10; i++ )
        {
            CEVO_ITEM_CONTENT[i+1] = new StringOutput( CEVO_ITEM_CONTENT__AnalogSerialOutput__ + i, this );
            m_StringOutputList.Add( CEVO_ITEM_CONTENT__AnalogSerialOutput__ + i, CEVO_ITEM_CONTENT[i+1] );
        }
        
        // The push, release and analog change events are each bound to their handler here.
        SHOW_VOLUME_LEVEL.OnDigitalPush.Add( new InputChangeHandlerWrapper( SHOW_VOLUME_LEVEL_OnPush_0, false ) );
        SHOW_VOLUME_LEVEL.OnDigitalRelease.Add( new InputChangeHandlerWrapper( SHOW_VOLUME_LEVEL_OnRelease_1, false ) );
        VOLUME_LEVEL_IMAGE.OnAnalogChange.Add( new InputChangeHandlerWrapper( VOLUME_LEVEL_IMAGE_OnChange_2, false ) );
        
        // The NVRAM structure declares no fields, so there is nothing persistent to populate
        // beyond the base attributes.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// Passes the instance name, reference id and string encoding straight to the SplusObject base.
    /// </summary>
    public UserModuleClass_CRESTRON_CONSTRUCT_HELPER_CEVO_VOLUME_POPUP_V1_0_0 ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    /// <summary>
    /// Returns 1 when the reference is null and 0 otherwise, giving an integer result instead of a
    /// bool.
    /// </summary>
    public int IsNull ( object obj )
        {
        if ( obj == null ) 
            {
            return 1;
            }
        return 0;
        }
        
    
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ){}
        
    }
    
    /// <summary>
    /// Wraps CEvent so Reset, Set and Wait return 1 for true and 0 for false.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() {}
        public new void Close() { base.Close(); }
        public new int Reset() { return base.Reset() ? 1 : 0; } 
        public new int Set() { return base.Set() ? 1 : 0;  }
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    /// <summary>
    /// Wraps CMutex so WaitForMutex returns 1 or 0 instead of a bool.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() {}
        public new void Close() { base.Close(); }
        public new void ReleaseMutex() { base.ReleaseMutex(); }
        public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
    
}
}
