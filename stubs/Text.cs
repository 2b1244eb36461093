// A plain stand-in for the control processor's S+ runtime, which can't be had here: strings of a
// fixed capacity and the S+ functions the modules call.
using System.Globalization;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII }

    public class CrestronString
    {
        readonly int capacity;
        string text = "";

        public CrestronString(CrestronStringEncoding encoding, int capacity, SplusObject owner) { this.capacity = capacity; }

        // Keeps at most the capacity's number of characters.
        public void UpdateValue(string value) { text = value.Length > capacity ? value.Substring(0, capacity) : value; }

        public override string ToString() { return text; }
        public override bool Equals(object other) { return other != null && text == other.ToString(); }
        public override int GetHashCode() { return text.GetHashCode(); }
        public static implicit operator string(CrestronString value) { return value.text; }
        public static bool operator ==(CrestronString left, string right) { return left.text == right; }
        public static bool operator !=(CrestronString left, string right) { return left.text != right; }
        public static bool operator ==(string left, CrestronString right) { return left == right.text; }
        public static bool operator !=(string left, CrestronString right) { return left != right.text; }
    }
}

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue(int value) { return value != 0; }
        public static int Not(int value) { return value == 0 ? 1 : 0; }
        public static int BoolToInt(bool value) { return value ? 1 : 0; }
        public static int Length(string text) { return text.Length; }
        public static string ItoA(int value) { return value.ToString(CultureInfo.InvariantCulture); }

        // The 1-based slot of the input that raised the event.
        public static int GetLastModifiedArrayIndex(SignalEventArgs args) { return (int)(args.Join - args.BaseJoin + 1); }
    }
}
