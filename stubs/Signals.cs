// A plain stand-in for the control processor's S+ runtime, which can't be had here: the signals.
// The host sets inputs, which run the module's handlers at once on the caller's thread, in the
// order added; outputs hold what the module last wrote, for the host to read.
using System;
using System.Collections.Generic;

namespace Crestron.Logos.SplusObjects
{
    public class SignalEventArgs : EventArgs
    {
        public SignalEventArgs(uint join, uint baseJoin) { Join = join; BaseJoin = baseJoin; }
        public uint Join { get; }
        public uint BaseJoin { get; }
    }

    public class InputChangeHandlerWrapper
    {
        readonly Func<object, object> handler;

        // The stand-in runs every handler at once, so the flag changes nothing.
        public InputChangeHandlerWrapper(Func<object, object> handler, bool flag) { this.handler = handler; }

        internal void Run(SignalEventArgs args) { handler(args); }
    }

    // An input in an array is built with the array's base join; a lone input is its own base.
    public abstract class InputSignal
    {
        readonly uint join, baseJoin;

        protected InputSignal(uint join, uint baseJoin) { this.join = join; this.baseJoin = baseJoin; }

        protected void Run(List<InputChangeHandlerWrapper> handlers)
        {
            SignalEventArgs args = new SignalEventArgs(join, baseJoin);
            foreach (InputChangeHandlerWrapper handler in handlers)
                handler.Run(args);
        }
    }

    public class DigitalInput : InputSignal
    {
        public DigitalInput(uint join, SplusObject owner) : base(join, join) { }
        public DigitalInput(uint join, uint baseJoin, SplusObject owner) : base(join, baseJoin) { }

        public List<InputChangeHandlerWrapper> OnDigitalPush { get; } = new List<InputChangeHandlerWrapper>();
        public List<InputChangeHandlerWrapper> OnDigitalRelease { get; } = new List<InputChangeHandlerWrapper>();
        public ushort Value { get; private set; }

        // Any value but 0 is high. Going high runs the push handlers, going low the release
        // handlers, and the same level again nothing.
        public void Set(ushort value)
        {
            ushort level = (ushort)(value == 0 ? 0 : 1);
            if (level == Value)
                return;
            Value = level;
            Run(level == 1 ? OnDigitalPush : OnDigitalRelease);
        }
    }

    public class AnalogInput : InputSignal
    {
        public AnalogInput(uint join, SplusObject owner) : base(join, join) { }
        public AnalogInput(uint join, uint baseJoin, SplusObject owner) : base(join, baseJoin) { }

        public List<InputChangeHandlerWrapper> OnAnalogChange { get; } = new List<InputChangeHandlerWrapper>();
        public ushort UshortValue { get; private set; }

        public void Set(ushort value)
        {
            UshortValue = value;
            Run(OnAnalogChange);
        }
    }

    public class StringInput : InputSignal
    {
        readonly CrestronString text;

        public StringInput(uint join, int capacity, SplusObject owner) : this(join, join, capacity, owner) { }
        public StringInput(uint join, uint baseJoin, int capacity, SplusObject owner) : base(join, baseJoin)
        {
            text = new CrestronString(CrestronStringEncoding.eEncodingASCII, capacity, owner);
        }

        public List<InputChangeHandlerWrapper> OnSerialChange { get; } = new List<InputChangeHandlerWrapper>();

        // The text is cut to the capacity given at construction.
        public void Set(string value)
        {
            text.UpdateValue(value);
            Run(OnSerialChange);
        }

        public override string ToString() { return text; }
        public static implicit operator string(StringInput input) { return input.text; }
    }

    public class DigitalOutput
    {
        public DigitalOutput(uint join, SplusObject owner) { }
        public ushort Value { get; set; }
    }

    public class AnalogOutput
    {
        public AnalogOutput(uint join, SplusObject owner) { }
        public ushort Value { get; set; }
    }

    public class StringOutput
    {
        public StringOutput(uint join, SplusObject owner) { }
        public string Value { get; private set; } = "";
        public void UpdateValue(string text) { Value = text; }
    }

    // Slots 1 to size hold the signals; slot 0 exists and stays empty.
    public class InOutArray<T> where T : class
    {
        readonly T[] slots;

        public InOutArray(uint size, SplusObject owner) { slots = new T[size + 1]; }

        public T this[uint index]
        {
            get { return slots[index]; }
            set { slots[index] = value; }
        }
    }
}
