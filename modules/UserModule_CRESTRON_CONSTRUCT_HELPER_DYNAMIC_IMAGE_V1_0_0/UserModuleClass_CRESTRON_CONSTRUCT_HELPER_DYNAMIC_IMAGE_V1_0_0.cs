/*
 * Builds relative image paths from up to twenty file names and drives them out as string signals.
 * When a name input changes, and the disable input is low, the handler rewrites only that slot's
 * output. A push on the update-all input rewrites every slot whose name is non-empty, whatever the
 * disable input says. Each output is the fixed folder prefix followed by the name, and an empty
 * name leaves its output at the last value sent. LogosSplusInitialize creates the signals,
 * registers them and attaches both handlers.
 */
using System;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;
using Crestron.SimplSharp;

namespace UserModule_CRESTRON_CONSTRUCT_HELPER_DYNAMIC_IMAGE_V1_0_0
{
    public class UserModuleClass_CRESTRON_CONSTRUCT_HELPER_DYNAMIC_IMAGE_V1_0_0 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        /// <summary>
        /// Signal numbers: the two digital inputs are 0 and 1, and each array counts up from 0, so
        /// name element i and URL element i share the same number.
        /// </summary>
        const uint UPDATEALLOUTPUTS__DigitalInput__ = 0;
        const uint DISABLEUPDATEONCHANGE__DigitalInput__ = 1;
        const uint IMAGE_NAME__AnalogSerialInput__ = 0;
        const uint IMAGE_URL__AnalogSerialOutput__ = 0;
        
        DigitalInput UPDATEALLOUTPUTS;
        DigitalInput DISABLEUPDATEONCHANGE;
        InOutArray<StringInput> IMAGE_NAME;
        InOutArray<StringOutput> IMAGE_URL;
        
        SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Recomputes every URL from the current names and shares its per-slot rule with
        /// IMAGE_NAME_OnChange_1.
        /// </summary>
        private void UPDATEALLURLS (SplusExecutionContext __context__) 
            { 
            UInt16 U = 0;
            
            __context__.SourceCodeLine = 139;
            ushort __FN_FORSTART_VAL__1 = (ushort) 1;
            ushort __FN_FOREND_VAL__1 = (ushort) 20;
            int __FN_FORSTEP_VAL__1 = (int)1; 
            // With a step of +1 the test reduces to 1 <= U <= 20. Each slot is visited once, and
            // the loop ends when U reaches 21.
            for (U  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (U  >= __FN_FORSTART_VAL__1) && (U  <= __FN_FOREND_VAL__1) ) : ( (U  <= __FN_FORSTART_VAL__1) && (U  >= __FN_FOREND_VAL__1) ) ; U  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 141;
                // A zero length tests false, so an empty slot keeps its previous URL instead of
                // getting the bare folder path. For example, "logo.png" in slot 3 sets output 3 to
                // "./app/project/assets/img/logo.png".
                if ( Functions.TestForTrue  ( ( Functions.Length( IMAGE_NAME[ U ] ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 143;
                    IMAGE_URL [ U]  .UpdateValue ( "./app/project/assets/img/" + IMAGE_NAME [ U ]  ) ; 
                    } 
                
                __context__.SourceCodeLine = 139;
                } 
            
            
            }
            
        /// <summary>
        /// Runs on a push of UPDATEALLOUTPUTS and refreshes all slots. This is how edits made while
        /// DISABLEUPDATEONCHANGE was high finally reach the outputs.
        /// </summary>
        object UPDATEALLOUTPUTS_OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eventInfoVar__ = __EventInfo__ as SignalEventArgs; 
            try
            {
            // Exceptions from this point on go to ObjectCatchHandler, and ObjectFinallyHandler
            // runs with the event either way.
            SplusExecutionContext __context__ = SplusThreadStartCode(__eventInfoVar__);
            
            __context__.SourceCodeLine = 157;
            UPDATEALLURLS (  __context__  ) ; 
            
            }  
            catch ( System.Exception __splus_exception__ ) { this.ObjectCatchHandler(__splus_exception__); }
            finally { this.ObjectFinallyHandler(__eventInfoVar__); }
            
            return this;
            
        }
        /// <summary>
        /// One handler serves all twenty name inputs. It works out which slot fired from the event
        /// rather than from a per-input binding.
        /// </summary>
        object IMAGE_NAME_OnChange_1 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eventInfoVar__ = __EventInfo__ as SignalEventArgs; 
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__eventInfoVar__);
            UInt16 S = 0;
            
            
            __context__.SourceCodeLine = 164;
            // While DISABLEUPDATEONCHANGE is high, name edits are stored on the inputs but no URL
            // is updated until the next update-all push.
            if ( Functions.TestForTrue  ( ( Functions.Not( DISABLEUPDATEONCHANGE  .Value ))  ) ) 
                { 
                __context__.SourceCodeLine = 166;
                // The index is 1-based and matches the IMAGE_NAME[i+1] layout, so it addresses the
                // same slot in IMAGE_URL.
                S = (ushort) ( Functions.GetLastModifiedArrayIndex( __eventInfoVar__ ) ) ; 
                __context__.SourceCodeLine = 168;
                // Clearing a name does not clear its URL; the output keeps the last path sent.
                if ( Functions.TestForTrue  ( ( Functions.Length( IMAGE_NAME[ S ] ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 169;
                    IMAGE_URL [ S]  .UpdateValue ( "./app/project/assets/img/" + IMAGE_NAME [ S ]  ) ; 
                    } 
                
                } 
            
            
            }  
            catch ( System.Exception __splus_exception__ ) { this.ObjectCatchHandler(__splus_exception__); }
            finally { this.ObjectFinallyHandler(__eventInfoVar__); }
            
            return this;
            
        }
        
    /// <summary>
    /// Only waits for initialization; all output changes come from the two input handlers.
    /// </summary>
    public override object FunctionMain (  object __obj__ ) 
        { 
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            
            __context__.SourceCodeLine = 184;
            WaitForInitializationComplete ( ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        return __obj__;
        }
        
        
    /// <summary>
    /// The signals must exist and be registered before the loops below can attach handlers to them.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new SplusNVRAM(this);
        
        UPDATEALLOUTPUTS = new DigitalInput( UPDATEALLOUTPUTS__DigitalInput__, this );
        m_DigitalInputList.Add( UPDATEALLOUTPUTS__DigitalInput__, UPDATEALLOUTPUTS );
        
        DISABLEUPDATEONCHANGE = new DigitalInput( DISABLEUPDATEONCHANGE__DigitalInput__, this );
        m_DigitalInputList.Add( DISABLEUPDATEONCHANGE__DigitalInput__, DISABLEUPDATEONCHANGE );
        
        IMAGE_NAME = new InOutArray<StringInput>( 20, this );
        for( uint i = 0; i < 20; i++ )
        {
            // Array slot i+1 holds signal number i, so slot 1 is signal 0 and slot 20 is signal
            // 19.
            IMAGE_NAME[i+1] = new StringInput( IMAGE_NAME__AnalogSerialInput__ + i, IMAGE_NAME__AnalogSerialInput__, 150, this );
            m_StringInputList.Add( IMAGE_NAME__AnalogSerialInput__ + i, IMAGE_NAME[i+1] );
        }
        
        IMAGE_URL = new InOutArray<StringOutput>( 20, this );
        for( uint i = 0; i < 20; i++ )
        {
            // Uses the same numbering as the name inputs, so name slot n and URL slot n line up.
            IMAGE_URL[i+1] = new StringOutput( IMAGE_URL__AnalogSerialOutput__ + i, this );
            m_StringOutputList.Add( IMAGE_URL__AnalogSerialOutput__ + i, IMAGE_URL[i+1] );
        }
        
        
        UPDATEALLOUTPUTS.OnDigitalPush.Add( new InputChangeHandlerWrapper( UPDATEALLOUTPUTS_OnPush_0, false ) );
        // Every name element gets the same change handler, which finds its slot itself.
        for( uint i = 0; i < 20; i++ )
            IMAGE_NAME[i+1].OnSerialChange.Add( new InputChangeHandlerWrapper( IMAGE_NAME_OnChange_1, false ) );
            
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    public UserModuleClass_CRESTRON_CONSTRUCT_HELPER_DYNAMIC_IMAGE_V1_0_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise, giving an integer result rather than a bool.
    /// </summary>
    public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
    
    
    /// <summary>
    /// Declares no fields, so this module keeps no values in NVRAM.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
    }
    
    
    /// <summary>
    /// Each wrapper turns the base class's bool results into 1 or 0.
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
    /// As with __CEvent__, WaitForMutex reports success as 1 and failure as 0.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
}
}
