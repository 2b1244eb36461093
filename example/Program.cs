// The host's part, as the control processor plays it: starts one of the six modules, sets its
// inputs from typed lines and prints the outputs each line changed.
using System;
using System.Collections.Generic;
using System.Linq;
using Crestron.Logos.SplusObjects;

/// <summary>
/// Runs one module from the command line. Main starts the module chosen by N, then feeds each typed
/// line to Apply. After each line it prints only the outputs whose values changed, by comparing
/// against the last snapshot that Outputs took.
/// </summary>
static class Program
{
    /// <summary>
    /// The module types that can be run: the command-line number N picks Parts[N - 1], so N = 1
    /// runs the first entry.
    /// </summary>
    static readonly Type[] Parts =
    {
        typeof(UserModule_CRESTRON_CONSTRUCT_HELPER_CEVO_MEDIA_PLAYER_PAGE_CONTENT_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_CEVO_MEDIA_PLAYER_PAGE_CONTENT_V1_0_0),
        typeof(UserModule_CRESTRON_CONSTRUCT_HELPER_DYNAMIC_IMAGE_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_DYNAMIC_IMAGE_V1_0_0),
        typeof(UserModule_CRESTRON_CONSTRUCT_HELPER_CEVO_VOLUME_POPUP_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_CEVO_VOLUME_POPUP_V1_0_0),
        typeof(UserModule_CRESTRON_CONSTRUCT_HELPER_BACKGROUND_IMAGE_MANAGER_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_BACKGROUND_IMAGE_MANAGER_V1_0_0),
        typeof(UserModule_CRESTRON_CONSTRUCT_HELPER_PRESENTATION_ROUTER_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_PRESENTATION_ROUTER_V1_0_0),
        typeof(UserModule_CRESTRON_HELPER_NVX_ROUTER_V1_0_0.UserModuleClass_CRESTRON_HELPER_NVX_ROUTER_V1_0_0),
    };

    static int Main(string[] args)
    {
        // Anything but exactly one integer from 1 to Parts.Length is rejected: for example "0",
        // "7" or "x" prints the usage and exits with 1.
        if (args.Length != 1 || !int.TryParse(args[0], out int part) || part < 1 || part > Parts.Length)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- N   (N = 1 to 6, the number of the part)");
            return 1;
        }
        SplusObject module = Start(Parts[part - 1]);
        // The first snapshot is compared against a blank copy of itself, so only outputs the
        // start-up wrote are printed; an analog output still at 0 or a string still empty stays
        // silent.
        List<(string Name, string Value)> before = Outputs(module);
        before = PrintChanges(Blank(before), before);
        string line;
        // ReadLine gives null at the end of input, which ends the loop and returns 0.
        while ((line = Console.ReadLine()) != null)
        {
            if (line == "restart")
            {
                // The new module has the same type and the fixed instance name, so the NVRAM
                // setter hands it the non-volatile values the old one stored under that name.
                module = Start(Parts[part - 1]);
                // Comparing against blanks prints everything the fresh start wrote, as on the
                // first start; the list from the old module fits because the same type yields the
                // same output joins in the same order.
                before = Blank(before);
            }
            else
            {
                string error = Apply(module, line);
                if (error != null)
                {
                    Console.WriteLine(error);
                    // A rejected line prints only its error, and the change printing is skipped.
                    continue;
                }
            }
            // Each applied line or restart prints the outputs that differ, and the new snapshot
            // becomes the baseline for the next line.
            before = PrintChanges(before, Outputs(module));
        }
        return 0;
    }

    // Construct under a fixed instance name, then start as the processor does.
    static SplusObject Start(Type part)
    {
        // CreateInstance needs a public constructor taking the instance name, "1" and the
        // encoding, or it throws.
        SplusObject module = (SplusObject)Activator.CreateInstance(part, "Example", "1", CrestronStringEncoding.eEncodingASCII);
        // Both initializers run before FunctionMain, in this order, because
        // WaitForInitializationComplete in the module base class takes that order as given.
        module.LogosSplusInitialize();
        module.LogosSimplSharpInitialize();
        module.FunctionMain(null);
        return module;
    }

    // "d JOIN VALUE", "a JOIN VALUE" or "s JOIN TEXT"; returns what is wrong with the line, or null.
    static string Apply(SplusObject module, string line)
    {
        // A limit of three keeps the spaces inside the text: "s 5 hello world" gives "s", "5" and
        // "hello world".
        string[] words = line.Split(' ', 3);
        // Missing words become "", which fails both parses below and so reaches an error message.
        string join = words.Length > 1 ? words[1] : "";
        string rest = words.Length > 2 ? words[2] : "";
        bool isJoin = uint.TryParse(join, out uint number);
        // The value must fit a ushort: "70000" or "-1" fails here.
        bool isValue = ushort.TryParse(rest, out ushort value);
        switch (words[0])
        {
            case "d":
                // The join is checked before the value, so a line naming an unknown join reports
                // the join even when its value is also bad.
                if (!isJoin || !module.m_DigitalInputList.ContainsKey(number))
                    return "no digital input " + join;
                if (!isValue)
                    return "not a number from 0 to 65535: " + rest;
                // Any nonzero value drives the input high; only a change of level runs the
                // module's handlers.
                module.m_DigitalInputList[number].Set(value);
                return null;
            case "a":
                if (!isJoin || !module.m_AnalogInputList.ContainsKey(number))
                    return "no analog input " + join;
                if (!isValue)
                    return "not a number from 0 to 65535: " + rest;
                module.m_AnalogInputList[number].Set(value);
                return null;
            case "s":
                if (!isJoin || !module.m_StringInputList.ContainsKey(number))
                    return "no string input " + join;
                // Text is taken as it stands, including empty, with no number check; the input
                // cuts it to its capacity.
                module.m_StringInputList[number].Set(rest);
                return null;
        }
        // Any other first word, including that of an empty line, ends up here.
        return "unknown line: " + line + "   (d JOIN VALUE, a JOIN VALUE, s JOIN TEXT or restart)";
    }

    // Digital first, then analog, then string, each by join.
    static List<(string Name, string Value)> Outputs(SplusObject module)
    {
        // Each kind is sorted by join so that two snapshots of one module line up entry for entry,
        // which PrintChanges relies on.
        return module.m_DigitalOutputList.OrderBy(o => o.Key).Select(o => ("d " + o.Key, o.Value.Value.ToString()))
            .Concat(module.m_AnalogOutputList.OrderBy(o => o.Key).Select(o => ("a " + o.Key, o.Value.Value.ToString())))
            .Concat(module.m_StringOutputList.OrderBy(o => o.Key).Select(o => ("s " + o.Key, o.Value.Value)))
            .ToList();
    }

    // The outputs of a module that has not written any yet: 0 or empty.
    static List<(string Name, string Value)> Blank(List<(string Name, string Value)> outputs)
    {
        // The kind is read from the first letter of the name: ("a 3", "7") becomes ("a 3", "0")
        // and ("s 1", "x") becomes ("s 1", "").
        return outputs.Select(o => (o.Name, o.Name[0] == 's' ? "" : "0")).ToList();
    }

    /// <summary>
    /// Entries are paired by position, so both lists must have the same length and order; a changed
    /// entry prints as, for example, "d 2 = 1". Returning now lets the caller keep it as the next
    /// baseline.
    /// </summary>
    static List<(string Name, string Value)> PrintChanges(List<(string Name, string Value)> before, List<(string Name, string Value)> now)
    {
        for (int i = 0; i < now.Count; i++)
            if (now[i].Value != before[i].Value)
                Console.WriteLine(now[i].Name + " = " + now[i].Value);
        return now;
    }
}
