/*
 * Drives the volume popup module through its digital, analog and serial inputs and checks its ten
 * serial outputs. While the show input is held, output 0 carries the level text and the other
 * outputs are blank. On release, the outputs go back to the field contents captured at the push.
 * ShownAt builds a module already in the pushed state, and Fields reads every output so a whole
 * state can be compared at once.
 */
using Crestron.Logos.SplusObjects;
using Xunit;
using VolumePopup = UserModule_CRESTRON_CONSTRUCT_HELPER_CEVO_VOLUME_POPUP_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_CEVO_VOLUME_POPUP_V1_0_0;

// Part 003: in d0 SHOW_VOLUME_LEVEL, a0 level, s1..s10 field contents; out s0..s9 fields.
public class VolumePopupTests
{
    static SplusObject ShownAt(ushort level)
    {
        var module = Host.Start(typeof(VolumePopup));
        module.S(1, "Zone");
        module.S(2, "Input");
        module.S(10, "Last");
        module.A(0, level);
        // The level is set before the push, so the first output already carries it: 7 gives
        // Custom_Volume7.
        module.D(0, 1);
        return module;
    }

    static string[] Fields(SplusObject module)
    {
        var fields = new string[10];
        for (uint join = 0; join < 10; join++)
            fields[join] = module.SOut(join);
        return fields;
    }

    [Fact]
    public void J5_PushShowsTheLevelWhileHeldAndReleaseRestoresTheFields()
    {
        var module = ShownAt(7);
        Assert.Equal(new[] { "Custom_Volume7", "", "", "", "", "", "", "", "", "" }, Fields(module));

        module.A(0, 12);
        Assert.Equal("Custom_Volume12", module.SOut(0));

        module.D(0, 0);
        Assert.Equal(new[] { "Zone", "Input", "", "", "", "", "", "", "", "Last" }, Fields(module));
    }

    [Fact]
    public void ReleaseRestoresWhatWasSavedAtThePushAndALevelChangeAfterwardsWritesNothing()
    {
        var module = ShownAt(7);
        // This changes an input after the push, yet release still restores Zone, so the fields
        // were saved at push time.
        module.S(1, "Changed");
        module.D(0, 0);
        Assert.Equal("Zone", module.SOut(0));

        module.A(0, 3);
        Assert.Equal("Zone", module.SOut(0));
        Assert.Equal("Input", module.SOut(1));
    }
}
