// A plain stand-in for the control processor's S+ runtime, which can't be had here: the base of
// every module, with the join tables the host drives and the module's non-volatile store.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Crestron.Logos.SplusObjects
{
    public abstract class SplusObject
    {
        // The structure each instance name last held as NVRAM, kept for as long as the process runs.
        static readonly Dictionary<string, SplusStructureBase> nonVolatile = new Dictionary<string, SplusStructureBase>();
        readonly string instanceName;
        SplusExecutionContext context = new SplusExecutionContext();
        SplusStructureBase nvram;

        public Dictionary<uint, DigitalInput> m_DigitalInputList { get; } = new Dictionary<uint, DigitalInput>();
        public Dictionary<uint, AnalogInput> m_AnalogInputList { get; } = new Dictionary<uint, AnalogInput>();
        public Dictionary<uint, StringInput> m_StringInputList { get; } = new Dictionary<uint, StringInput>();
        public Dictionary<uint, DigitalOutput> m_DigitalOutputList { get; } = new Dictionary<uint, DigitalOutput>();
        public Dictionary<uint, AnalogOutput> m_AnalogOutputList { get; } = new Dictionary<uint, AnalogOutput>();
        public Dictionary<uint, StringOutput> m_StringOutputList { get; } = new Dictionary<uint, StringOutput>();

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding)
        {
            this.instanceName = instanceName;
        }

        // A module made anew under an instance name that already ran gets the non-volatile values
        // held under that name before its new structure is held in their place.
        public SplusStructureBase NVRAM
        {
            get { return nvram; }
            set
            {
                lock (nonVolatile)
                {
                    if (nonVolatile.TryGetValue(instanceName, out SplusStructureBase kept))
                        value.CopyNonVolatileFrom(kept);
                    nonVolatile[instanceName] = nvram = value;
                }
            }
        }

        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();
        public virtual object FunctionMain(object obj) { return obj; }

        protected SplusExecutionContext SplusThreadStartCode(object eventInfo) { return context = new SplusExecutionContext(); }
        protected SplusExecutionContext SplusFunctionMainStartCode() { return context = new SplusExecutionContext(); }

        // Reports a handler's error; the event that raised it is then over.
        protected void ObjectCatchHandler(Exception e)
        {
            Console.Error.WriteLine(instanceName + ", line " + context.SourceCodeLine + ": " + e.GetType().Name + ": " + e.Message);
        }

        protected void ObjectFinallyHandler(object eventInfo = null) { }

        // The host runs both initializers before FunctionMain, on this thread, so the module is
        // initialized by the time this is called.
        protected void WaitForInitializationComplete() { }
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int index, bool isStructure, bool isNonVolatile) { IsNonVolatile = isNonVolatile; }
        public bool IsNonVolatile { get; }
    }

    public abstract class SplusStructureBase
    {
        readonly List<FieldInfo> nonVolatileFields = new List<FieldInfo>();

        protected SplusStructureBase(SplusObject owner) { }

        // Finds the fields marked non-volatile, the ones kept across a restart.
        public void PopulateCustomAttributeList(bool includeFields)
        {
            nonVolatileFields.Clear();
            foreach (FieldInfo field in GetType().GetFields())
                if (field.GetCustomAttribute<SplusStructAttribute>()?.IsNonVolatile == true)
                    nonVolatileFields.Add(field);
        }

        internal void CopyNonVolatileFrom(SplusStructureBase kept)
        {
            foreach (FieldInfo field in nonVolatileFields)
            {
                object value = field.GetValue(kept);
                if (value is CrestronString text)
                    ((CrestronString)field.GetValue(this)).UpdateValue(text);
                else
                    field.SetValue(this, value);
            }
        }
    }
}
