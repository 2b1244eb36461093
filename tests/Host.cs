using System;
using Crestron.Logos.SplusObjects;

// Starts a module as the control processor does; the tests then drive it by join. Each start gets
// a new instance name, so no NVRAM is carried over, unless the test names the instance.
static class Host
{
    public static SplusObject Start(Type part, string instanceName = null)
    {
        var module = (SplusObject)Activator.CreateInstance(part, instanceName ?? Guid.NewGuid().ToString(), "1", CrestronStringEncoding.eEncodingASCII);
        module.LogosSplusInitialize();
        module.LogosSimplSharpInitialize();
        module.FunctionMain(null);
        return module;
    }

    public static void D(this SplusObject module, uint join, ushort value) { module.m_DigitalInputList[join].Set(value); }
    public static void A(this SplusObject module, uint join, ushort value) { module.m_AnalogInputList[join].Set(value); }
    public static void S(this SplusObject module, uint join, string text) { module.m_StringInputList[join].Set(text); }
    public static ushort DOut(this SplusObject module, uint join) { return module.m_DigitalOutputList[join].Value; }
    public static ushort AOut(this SplusObject module, uint join) { return module.m_AnalogOutputList[join].Value; }
    public static string SOut(this SplusObject module, uint join) { return module.m_StringOutputList[join].Value; }
}
