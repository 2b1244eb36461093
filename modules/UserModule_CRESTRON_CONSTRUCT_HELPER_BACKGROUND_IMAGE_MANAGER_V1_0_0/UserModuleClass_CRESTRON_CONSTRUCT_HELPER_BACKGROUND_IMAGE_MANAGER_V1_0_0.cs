/*
 * Keeps a list of up to twenty background images, each a name and URL string pair, and publishes
 * the one that is selected. LogosSplusInitialize builds every signal and binds the two event
 * handlers, then FunctionMain runs once, picks image 1 on the first run and publishes the stored
 * choice. The selected index and a first-run marker live in the SplusNVRAM structure that is
 * handed to the base class as NVRAM, and every handler reads and writes the selection there.
 * Pushing INITIALIZE refreshes which list rows are shown and republishes the selection, while a
 * change on SELECT_IMAGE stores and publishes a new one.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;

namespace UserModule_CRESTRON_CONSTRUCT_HELPER_BACKGROUND_IMAGE_MANAGER_V1_0_0
{
    public class UserModuleClass_CRESTRON_CONSTRUCT_HELPER_BACKGROUND_IMAGE_MANAGER_V1_0_0 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        
        
        const uint INITIALIZE__DigitalInput__ = 0;
        const uint SELECT_IMAGE__AnalogSerialInput__ = 0;
        const uint SELECTED_IMAGE_FB__AnalogSerialOutput__ = 0;
        const uint SELECTED_IMAGE_NAME__AnalogSerialOutput__ = 1;
        const uint SELECTED_IMAGE_URL__AnalogSerialOutput__ = 2;
        const uint SHOW_LIST_ITEM__DigitalOutput__ = 0;
        /// <summary>
        /// Analog and serial inputs share one numbering: SELECT_IMAGE takes 0, the twenty names
        /// take 1 to 20, and the twenty URLs start at 21 and take 21 to 40.
        /// </summary>
        const uint IMAGE_NAME__AnalogSerialInput__ = 1;
        const uint IMAGE_URL__AnalogSerialInput__ = 21;
        
        DigitalInput INITIALIZE;
        AnalogInput SELECT_IMAGE;
        AnalogOutput SELECTED_IMAGE_FB;
        StringOutput SELECTED_IMAGE_NAME;
        StringOutput SELECTED_IMAGE_URL;
        InOutArray<DigitalOutput> SHOW_LIST_ITEM;
        InOutArray<StringInput> IMAGE_NAME;
        InOutArray<StringInput> IMAGE_URL;
        SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Sets each SHOW_LIST_ITEM[I] high only when both the name and the URL at that index are
        /// non-empty. For example, a name "Lobby" with an empty URL gives 0. Only the INITIALIZE
        /// push calls this, so later edits to names or URLs don't change these outputs until the
        /// next push.
        /// </summary>
        private void UPDATESHOWLISTITEM (SplusExecutionContext __context__) 
            { 
            ushort I = 0;
            
            
            __context__.SourceCodeLine = 141;
            ushort __FN_FORSTART_VAL__1 = (ushort) (1);
            ushort __FN_FOREND_VAL__1 = (ushort) (20);
            int __FN_FORSTEP_VAL__1 = (int)1;
            for (I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ((I >= __FN_FORSTART_VAL__1) && (I <= __FN_FOREND_VAL__1))  : ((I <= __FN_FORSTART_VAL__1) && (I >= __FN_FOREND_VAL__1)) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 143;
                if (Functions.TestForTrue  ( (Functions.BoolToInt ( Functions.TestForTrue ( Functions.Length( IMAGE_NAME[ I ] ) )  &&  Functions.TestForTrue ( Functions.Length( IMAGE_URL[ I ] ) ) ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 145;
                    SHOW_LIST_ITEM[ I] . Value = (ushort) (1); 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 149;
                    SHOW_LIST_ITEM[ I] . Value = (ushort) (0); 
                    } 
                
                __context__.SourceCodeLine = 141;
                } 
            
            
            }
            
        /// <summary>
        /// Runs on a rising edge of INITIALIZE: refreshes the row visibility, then republishes the
        /// stored selection from the current name and URL inputs.
        /// </summary>
        object INITIALIZE_OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            
            __context__.SourceCodeLine = 183;
            UPDATESHOWLISTITEM (  __context__  ) ; 
            __context__.SourceCodeLine = 184;
            SELECTED_IMAGE_FB  .Value = (ushort) (_SplusNVRAM._ISELECTEDIMAGE); 
            __context__.SourceCodeLine = 185;
            SELECTED_IMAGE_URL  .UpdateValue ( IMAGE_URL[ _SplusNVRAM._ISELECTEDIMAGE ]  ) ; 
            __context__.SourceCodeLine = 186;
            SELECTED_IMAGE_NAME  .UpdateValue ( IMAGE_NAME[ _SplusNVRAM._ISELECTEDIMAGE ]  ) ; 
            
            
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__eInfo__); }
            return this;
            
        }
        
    /// <summary>
    /// Stores and publishes a new selection whenever the analog input changes.
    /// </summary>
    object SELECT_IMAGE_OnChange_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
        try
        {
        SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
        
        __context__.SourceCodeLine = 191;
        // The arrays are indexed 1 to 20, so a value of 0 or above 20 is ignored and the stored
        // selection stays.
        if (Functions.TestForTrue  ( (Functions.BoolToInt ( (SELECT_IMAGE  .UshortValue < 1) || (SELECT_IMAGE  .UshortValue > 20) ))  ) ) 
            { 
            // The early return is inside the try, so the finally block still calls
            // ObjectFinallyHandler for this event.
            return  this; 
            } 
        
        // The index is written to NVRAM before the outputs, so a later INITIALIZE push or
        // FunctionMain republishes this same choice.
        _SplusNVRAM._ISELECTEDIMAGE = (ushort) ( SELECT_IMAGE  .UshortValue ) ; 
        __context__.SourceCodeLine = 192;
        SELECTED_IMAGE_FB  .Value = (ushort) (_SplusNVRAM._ISELECTEDIMAGE); 
        __context__.SourceCodeLine = 193;
        // The strings are copied from the inputs as they stand now, and later edits to the
        // selected pair are not pushed until the next selection change or INITIALIZE push.
        SELECTED_IMAGE_URL  .UpdateValue ( IMAGE_URL[ _SplusNVRAM._ISELECTEDIMAGE ]  ) ; 
        __context__.SourceCodeLine = 194;
        SELECTED_IMAGE_NAME  .UpdateValue ( IMAGE_NAME[ _SplusNVRAM._ISELECTEDIMAGE ]  ) ; 
        
        
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__eInfo__); }
        return this;
        
    }
    
/// <summary>
/// Runs once after LogosSplusInitialize and publishes the selection held in NVRAM.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
    SplusExecutionContext __context__ = SplusFunctionMainStartCode();
    
    
    __context__.SourceCodeLine = 206;
    // Waits until initialization is complete before the stored index and the input strings are
    // read.
    WaitForInitializationComplete ( ) ; 
    __context__.SourceCodeLine = 208;
    // On the first run the marker is not "yes", so it is set and the index defaults to 1. The
    // field starts at 0, which lies outside the 1 to 20 range that the arrays use. On later runs
    // the stored index is kept.
    if (Functions.TestForTrue  ( (Functions.BoolToInt ( _SplusNVRAM._SISINITIALIZED != "yes" ))  ) ) 
        { 
        __context__.SourceCodeLine = 210;
        _SplusNVRAM._SISINITIALIZED  .UpdateValue ( "yes"  ) ; 
        __context__.SourceCodeLine = 211;
        _SplusNVRAM._ISELECTEDIMAGE = (ushort) (1); 
        } 
    
    __context__.SourceCodeLine = 214;
    SELECTED_IMAGE_FB  .Value = (ushort) (_SplusNVRAM._ISELECTEDIMAGE); 
    __context__.SourceCodeLine = 215;
    SELECTED_IMAGE_URL  .UpdateValue ( IMAGE_URL[ _SplusNVRAM._ISELECTEDIMAGE ]  ) ; 
    __context__.SourceCodeLine = 217;
    SELECTED_IMAGE_NAME  .UpdateValue ( IMAGE_NAME[ _SplusNVRAM._ISELECTEDIMAGE ]  ) ; 
    
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__;
    }
    
/// <summary>
/// Creates every signal, registers each one in the base class list under its index, and then
/// attaches the handlers. This has to complete before any handler can fire.
/// </summary>
public override void LogosSplusInitialize()
{
    _SplusNVRAM = new SplusNVRAM( this ) ;
    SocketInfo __socketinfo__ = new SocketInfo( 1, this );
    InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
    
    // A capacity of 3 characters holds exactly the marker "yes".
    _SplusNVRAM._SISINITIALIZED  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 3, this );
    INITIALIZE = new Crestron.Logos.SplusObjects.DigitalInput( INITIALIZE__DigitalInput__, this );
    m_DigitalInputList.Add( INITIALIZE__DigitalInput__, INITIALIZE );
    
    SHOW_LIST_ITEM = new InOutArray<DigitalOutput>( 20, this );
    for( uint i = 0; i < 20; i++ )
    {
        // InOutArray elements are numbered from 1, so element i+1 gets signal index base+i. For
        // example, SHOW_LIST_ITEM[1] is output 0 and SHOW_LIST_ITEM[20] is output 19.
        SHOW_LIST_ITEM[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( SHOW_LIST_ITEM__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( SHOW_LIST_ITEM__DigitalOutput__ + i, SHOW_LIST_ITEM[i+1] );
    }
    
    SELECT_IMAGE = new Crestron.Logos.SplusObjects.AnalogInput( SELECT_IMAGE__AnalogSerialInput__, this );
    m_AnalogInputList.Add( SELECT_IMAGE__AnalogSerialInput__, SELECT_IMAGE );
    
    SELECTED_IMAGE_FB = new Crestron.Logos.SplusObjects.AnalogOutput( SELECTED_IMAGE_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( SELECTED_IMAGE_FB__AnalogSerialOutput__, SELECTED_IMAGE_FB );
    
    IMAGE_NAME = new InOutArray<StringInput>( 20, this );
    for( uint i = 0; i < 20; i++ )
    {
        // Each name input holds up to 150 characters.
        IMAGE_NAME[i+1] = new Crestron.Logos.SplusObjects.StringInput( IMAGE_NAME__AnalogSerialInput__ + i, IMAGE_NAME__AnalogSerialInput__, 150, this );
        m_StringInputList.Add( IMAGE_NAME__AnalogSerialInput__ + i, IMAGE_NAME[i+1] );
    }
    
    IMAGE_URL = new InOutArray<StringInput>( 20, this );
    for( uint i = 0; i < 20; i++ )
    {
        // Each URL input holds up to 350 characters. IMAGE_URL[1] is input 21 and IMAGE_URL[20] is
        // input 40.
        IMAGE_URL[i+1] = new Crestron.Logos.SplusObjects.StringInput( IMAGE_URL__AnalogSerialInput__ + i, IMAGE_URL__AnalogSerialInput__, 350, this );
        m_StringInputList.Add( IMAGE_URL__AnalogSerialInput__ + i, IMAGE_URL[i+1] );
    }
    
    SELECTED_IMAGE_NAME = new Crestron.Logos.SplusObjects.StringOutput( SELECTED_IMAGE_NAME__AnalogSerialOutput__, this );
    m_StringOutputList.Add( SELECTED_IMAGE_NAME__AnalogSerialOutput__, SELECTED_IMAGE_NAME );
    
    SELECTED_IMAGE_URL = new Crestron.Logos.SplusObjects.StringOutput( SELECTED_IMAGE_URL__AnalogSerialOutput__, this );
    m_StringOutputList.Add( SELECTED_IMAGE_URL__AnalogSerialOutput__, SELECTED_IMAGE_URL );
    
    
    INITIALIZE.OnDigitalPush.Add( new InputChangeHandlerWrapper( INITIALIZE_OnPush_0, false ) );
    SELECT_IMAGE.OnAnalogChange.Add( new InputChangeHandlerWrapper( SELECT_IMAGE_OnChange_1, false ) );
    
    // Builds the member list from the SplusStructAttribute indices, 0 for the selected index and 1
    // for the marker, and then hands the structure to the base class as NVRAM.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

public override void LogosSimplSharpInitialize()
{
    
    
}

/// <summary>
/// Passes the instance name, reference id and string encoding straight to SplusObject.
/// </summary>
public UserModuleClass_CRESTRON_CONSTRUCT_HELPER_BACKGROUND_IMAGE_MANAGER_V1_0_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}


/// <summary>
/// Returns 1 when obj is null and 0 otherwise.
/// </summary>
public int IsNull (object obj)
{
	return (obj == null) ? 1 : 0;
}
/// <summary>
/// Holds the selected index, which is valid from 1 to 20 once set, and the first-run marker. Both
/// fields are read and written by FunctionMain and the two handlers.
/// </summary>
[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    [SplusStructAttribute(0, false, true)]
    public ushort _ISELECTEDIMAGE = 0;
    [SplusStructAttribute(1, false, true)]
    public CrestronString _SISINITIALIZED;
    
    
    public SplusNVRAM( SplusObject __caller__ ) : base ( __caller__ ) {}
    
}

/// <summary>
/// Wraps CEvent so that Reset, Set and Wait return 1 for true and 0 for false instead of a bool.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() : base() {}
    public new void Close() { base.Close(); }
    public new int Reset() { return base.Reset() ? 1 : 0; }
    public new int Set() { return base.Set() ? 1 : 0; }
    public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
}

/// <summary>
/// Wraps CMutex so that WaitForMutex returns 1 or 0 instead of a bool, and Close and ReleaseMutex
/// pass straight through.
/// </summary>
public class __CMutex__ : CMutex
{
    public __CMutex__() : base() {}
	public new void Close() { base.Close(); }
	public new void ReleaseMutex() { base.ReleaseMutex(); } 
	public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}
}
}
