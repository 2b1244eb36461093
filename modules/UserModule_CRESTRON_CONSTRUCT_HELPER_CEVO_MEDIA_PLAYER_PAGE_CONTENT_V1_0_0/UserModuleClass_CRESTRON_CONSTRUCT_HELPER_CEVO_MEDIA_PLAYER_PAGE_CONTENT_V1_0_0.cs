/*
 * Turns media player metadata into labels for three string outputs of a button array. A digital
 * input gates updates: its push rebuilds all three labels from the current title, artist and album
 * inputs and then sets an update flag, and its release clears the flag. While the flag is set, a
 * change on title, artist or album rebuilds only its own label through CREATECONTENT. The genre
 * input has a change handler that only starts an execution context. LogosSplusInitialize must run
 * first, because it creates every input, output and handler binding the other methods use.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_CRESTRON_CONSTRUCT_HELPER_CEVO_MEDIA_PLAYER_PAGE_CONTENT_V1_0_0
{
    public class UserModuleClass_CRESTRON_CONSTRUCT_HELPER_CEVO_MEDIA_PLAYER_PAGE_CONTENT_V1_0_0 : Crestron.Logos.SplusObjects.SplusObject
    {
        /// <summary>
        /// Static, so one lock object is shared by every instance of this module class.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Declares no fields, so the NVRAM container handed to the base class in
        /// LogosSplusInitialize carries no user data.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
            
        }
        
        /// <summary>
        /// Wraps CEvent so that each boolean result comes back as an integer, 1 for true and 0 for
        /// false.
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
        /// Same 1/0 conversion as the event wrapper, applied to the mutex wait result.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__() {}
            public void Close() { base.Close(); }
            public void ReleaseMutex() { base.ReleaseMutex(); }
            public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        }
        
        /// <summary>
        /// Join indices are zero-based within each signal list, so the digital input and the first
        /// string input can both use 0 without clashing.
        /// </summary>
        const uint ENABLE_UPDATES__DigitalInput__ = 0;
        const uint PLAYER_TITLE__AnalogSerialInput__ = 0;
        const uint PLAYER_ARTIST__AnalogSerialInput__ = 1;
        const uint PLAYER_ALBUM__AnalogSerialInput__ = 2;
        const uint PLAYER_GENRE__AnalogSerialInput__ = 3;
        /// <summary>
        /// Base index for the output array; the initialization loop adds 0 to 2 to this base.
        /// </summary>
        const uint CEVO_PG1_BUTTON_CONTENT__AnalogSerialOutput__ = 0;
        Crestron.Logos.SplusObjects.DigitalInput ENABLE_UPDATES;
        Crestron.Logos.SplusObjects.StringInput PLAYER_TITLE;
        Crestron.Logos.SplusObjects.StringInput PLAYER_ARTIST;
        Crestron.Logos.SplusObjects.StringInput PLAYER_ALBUM;
        Crestron.Logos.SplusObjects.StringInput PLAYER_GENRE;
        /// <summary>
        /// Used with indices 1 to 3 only, as filled by the initialization loop; slot n holds the
        /// label for content type n-1.
        /// </summary>
        InOutArray<Crestron.Logos.SplusObjects.StringOutput> CEVO_PG1_BUTTON_CONTENT;
        /// <summary>
        /// Holds 0 or 1. The push handler sets it, the release handler clears it, and the title,
        /// artist and album change handlers read it.
        /// </summary>
        ushort _BALLOWUPDATES = 0;
        SplusNVRAM _SplusNVRAM;
        /// <summary>
        /// Builds one button label from the current input value. ICONTENTTYPE 0 is title, 1 is
        /// artist and 2 is album. The 58-character buffer holds the longest prefix, "Artist: ", and
        /// a full 50-character input. Any other value matches no case and returns the newly created
        /// ASCII string with no value written to it. Genre has no case here.
        /// </summary>
        private CrestronString CREATECONTENT ( SplusExecutionContext __context__, ushort ICONTENTTYPE )
            {
            CrestronString LSXRETURN; 
            LSXRETURN  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 58, this );
            
            
            // The SourceCodeLine assignments in this class track the current statement in the
            // execution context and do not change any computed value.
            __context__.SourceCodeLine = 148;
            switch ( ICONTENTTYPE )
                { 
                case (0):
                    {
                        __context__.SourceCodeLine = 152;
                        // For example, a title input of "Song" yields "Title: Song".
                        LSXRETURN  .UpdateValue ( "Title: " + PLAYER_TITLE  ) ; 
                        __context__.SourceCodeLine = 153;
                        break ; 
                    } 
                case (1):
                    {
                        __context__.SourceCodeLine = 158;
                        // With a 50-character artist, the result is 8 + 50 = 58 characters, which
                        // exactly fills the buffer.
                        LSXRETURN  .UpdateValue ( "Artist: " + PLAYER_ARTIST  ) ; 
                        __context__.SourceCodeLine = 159;
                        break ; 
                    } 
                case (2):
                    {
                        __context__.SourceCodeLine = 164;
                        LSXRETURN  .UpdateValue ( "Album: " + PLAYER_ALBUM  ) ; 
                        __context__.SourceCodeLine = 165;
                        break ; 
                    } 
                
                } 
            
            __context__.SourceCodeLine = 169;
            return LSXRETURN;
            
            }
            
        /// <summary>
        /// Push handler. It refreshes every label before the flag is set, so any input changes
        /// dropped while updates were off reach the outputs here.
        /// </summary>
        object ENABLE_UPDATES_OnPush_0 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 179;
                // Output slot is the content type plus one: slot 1 gets type 0, slot 2 type 1,
                // slot 3 type 2.
                CEVO_PG1_BUTTON_CONTENT  [1]  .UpdateValue ( CREATECONTENT (  __context__ , (ushort)( 0 ))  ) ; 
                __context__.SourceCodeLine = 182;
                CEVO_PG1_BUTTON_CONTENT  [2]  .UpdateValue ( CREATECONTENT (  __context__ , (ushort)( 1 ))  ) ; 
                __context__.SourceCodeLine = 185;
                CEVO_PG1_BUTTON_CONTENT  [3]  .UpdateValue ( CREATECONTENT (  __context__ , (ushort)( 2 ))  ) ; 
                __context__.SourceCodeLine = 187;
                // Set only after all three outputs are written. Later single-field changes then
                // update their own slot.
                _BALLOWUPDATES = (ushort) ( 1 ) ; 
                
                
            }
            catch(System.Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Release handler. It only clears the flag; nothing resets the outputs, so they keep showing
    /// their last labels.
    /// </summary>
    object ENABLE_UPDATES_OnRelease_1 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 192;
            _BALLOWUPDATES = (ushort) ( 0 ) ; 
            
            
        }
        catch(System.Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
object PLAYER_TITLE_OnChange_2 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 197;
        // Any nonzero flag counts as true; when the flag is 0 the new title is ignored until the
        // next push.
        if ( Functions.TestForTrue  ( ( _BALLOWUPDATES)  ) ) 
            { 
            __context__.SourceCodeLine = 198;
            // Rebuilds slot 1 only, leaving the artist and album labels unchanged.
            CEVO_PG1_BUTTON_CONTENT  [1]  .UpdateValue ( CREATECONTENT (  __context__ , (ushort)( 0 ))  ) ; 
            } 
        
        
    }
    catch(System.Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object PLAYER_ARTIST_OnChange_3 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 203;
        // Same gate as the title handler; while the flag is 0, an artist change does not reach
        // slot 2.
        if ( Functions.TestForTrue  ( ( _BALLOWUPDATES)  ) ) 
            { 
            __context__.SourceCodeLine = 204;
            // Writes type 1 to slot 2, following the slot = type + 1 mapping.
            CEVO_PG1_BUTTON_CONTENT  [2]  .UpdateValue ( CREATECONTENT (  __context__ , (ushort)( 1 ))  ) ; 
            } 
        
        
    }
    catch(System.Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object PLAYER_ALBUM_OnChange_4 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 209;
        // Same gate as the title handler, applied to album changes.
        if ( Functions.TestForTrue  ( ( _BALLOWUPDATES)  ) ) 
            { 
            __context__.SourceCodeLine = 210;
            // Writes type 2 to slot 3, the last slot in the array.
            CEVO_PG1_BUTTON_CONTENT  [3]  .UpdateValue ( CREATECONTENT (  __context__ , (ushort)( 2 ))  ) ; 
            } 
        
        
    }
    catch(System.Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Genre values are accepted and stored in the input, but this handler writes no output.
/// </summary>
object PLAYER_GENRE_OnChange_5 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        
    }
    catch(System.Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Creates each signal and registers it under its join index, then binds the handlers. All fields
/// are assigned before any handler is attached, so no handler sees an unset field.
/// </summary>
public override void LogosSplusInitialize()
    {
    _SplusNVRAM = new SplusNVRAM( this );
    
    ENABLE_UPDATES = new Crestron.Logos.SplusObjects.DigitalInput( ENABLE_UPDATES__DigitalInput__, this );
    m_DigitalInputList.Add( ENABLE_UPDATES__DigitalInput__, ENABLE_UPDATES );
    
    // Capacity 50 matches the sizing of the 58-character buffer in CREATECONTENT.
    PLAYER_TITLE = new Crestron.Logos.SplusObjects.StringInput( PLAYER_TITLE__AnalogSerialInput__, 50, this );
    m_StringInputList.Add( PLAYER_TITLE__AnalogSerialInput__, PLAYER_TITLE );
    
    PLAYER_ARTIST = new Crestron.Logos.SplusObjects.StringInput( PLAYER_ARTIST__AnalogSerialInput__, 50, this );
    m_StringInputList.Add( PLAYER_ARTIST__AnalogSerialInput__, PLAYER_ARTIST );
    
    PLAYER_ALBUM = new Crestron.Logos.SplusObjects.StringInput( PLAYER_ALBUM__AnalogSerialInput__, 50, this );
    m_StringInputList.Add( PLAYER_ALBUM__AnalogSerialInput__, PLAYER_ALBUM );
    
    PLAYER_GENRE = new Crestron.Logos.SplusObjects.StringInput( PLAYER_GENRE__AnalogSerialInput__, 50, this );
    m_StringInputList.Add( PLAYER_GENRE__AnalogSerialInput__, PLAYER_GENRE );
    
    // Three elements. The loop maps i = 0, 1 and 2 to slots i+1 and output indices 0 + i; for
    // example, i = 2 fills slot 3 with output index 2.
    CEVO_PG1_BUTTON_CONTENT = new InOutArray<StringOutput>( 3, this );
    for( uint i = 0; i < 3; i++ )
        {
        CEVO_PG1_BUTTON_CONTENT[i+1] = new Crestron.Logos.SplusObjects.StringOutput( CEVO_PG1_BUTTON_CONTENT__AnalogSerialOutput__ + i, this );
        // Registers each output under the same index it was created with, keeping the list key and
        // the signal index equal.
        m_StringOutputList.Add( CEVO_PG1_BUTTON_CONTENT__AnalogSerialOutput__ + i, CEVO_PG1_BUTTON_CONTENT[i+1] );
        }
    
    
    // Push and release are bound separately, giving one handler per edge of the enable input.
    ENABLE_UPDATES.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( ENABLE_UPDATES_OnPush_0, false ) ); 
    ENABLE_UPDATES.OnDigitalRelease.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( ENABLE_UPDATES_OnRelease_1, false ) ); 
    // Each string input gets its own change handler; genre's is bound as well, even though its
    // body does no work.
    PLAYER_TITLE.OnSerialChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PLAYER_TITLE_OnChange_2, false ) ); 
    PLAYER_ARTIST.OnSerialChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PLAYER_ARTIST_OnChange_3, false ) ); 
    PLAYER_ALBUM.OnSerialChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PLAYER_ALBUM_OnChange_4, false ) ); 
    PLAYER_GENRE.OnSerialChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper( PLAYER_GENRE_OnChange_5, false ) ); 
    
    // Push the user NVRAM structure to the SimplSharpPro Implementation, and have it returned to a generic NVRAM container
    _SplusNVRAM.PopulateCustomAttributeList( true );
    // Hands the empty NVRAM structure to the base class's generic container.
    NVRAM = _SplusNVRAM;
    
    
    }
    
/// <summary>
/// No SIMPL# setup is done; all wiring happens in LogosSplusInitialize.
/// </summary>
public override void LogosSimplSharpInitialize()
    {
    
    
    }
    
/// <summary>
/// Only passes its arguments to the base constructor; no signals exist until LogosSplusInitialize
/// runs.
/// </summary>
public UserModuleClass_CRESTRON_CONSTRUCT_HELPER_CEVO_MEDIA_PLAYER_PAGE_CONTENT_V1_0_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}

/// <summary>
/// Returns an integer truth value, 1 for null and 0 otherwise, following the 1/0 convention of the
/// wrappers above.
/// </summary>
public int IsNull( object obj ) { return ( obj == null ) ? 1 : 0; }


}
}
