/*
 * Checks the selection, publishing, flagging and kept selection of the module. Manager starts it
 * through Host with two complete entries. Tests that reuse a Guid as the instance name start a
 * second module under it to see what the non-volatile store kept.
 */
using System;
using Crestron.Logos.SplusObjects;
using Xunit;
using BackgroundImages = UserModule_CRESTRON_CONSTRUCT_HELPER_BACKGROUND_IMAGE_MANAGER_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_BACKGROUND_IMAGE_MANAGER_V1_0_0;

// Part 004: in d0 INITIALIZE, a0 SELECT_IMAGE, s1..s20 names, s21..s40 URLs;
// out a0 selected number, s1 name, s2 URL, d0..d19 list flags.
public class BackgroundImageManagerTests
{
    static SplusObject Manager(string instanceName = null)
    {
        // Entry n takes its name on s(n) and its URL on s(20 + n), so these fill entries 1 and 2.
        var module = Host.Start(typeof(BackgroundImages), instanceName);
        module.S(1, "Lobby");
        module.S(21, "lobby.jpg");
        module.S(2, "Hall");
        module.S(22, "hall.jpg");
        return module;
    }

    [Fact]
    public void J6_FirstStartSelectsEntryOneAndPublishesIt()
    {
        // The module is built by hand so that entry 1 can be filled between the two initializers.
        // The entry is then in place before FunctionMain, which is expected to select entry 1 and
        // publish it.
        var module = new BackgroundImages(Guid.NewGuid().ToString(), "1", CrestronStringEncoding.eEncodingASCII);
        module.LogosSplusInitialize();
        module.S(1, "Lobby");
        module.S(21, "lobby.jpg");
        module.LogosSimplSharpInitialize();
        module.FunctionMain(null);

        Assert.Equal(1, module.AOut(0));
        Assert.Equal("Lobby", module.SOut(1));
        Assert.Equal("lobby.jpg", module.SOut(2));
    }

    [Fact]
    public void J7_SelectingPublishesTheEntry()
    {
        var module = Manager();

        module.A(0, 2);
        Assert.Equal(new object[] { (ushort)2, "Hall", "hall.jpg" }, new object[] { module.AOut(0), module.SOut(1), module.SOut(2) });

        module.A(0, 1);
        Assert.Equal(new object[] { (ushort)1, "Lobby", "lobby.jpg" }, new object[] { module.AOut(0), module.SOut(1), module.SOut(2) });
    }

    [Fact]
    public void J7_ASelectionOfZeroOrAboveTwentyIsIgnoredAndNotStored()
    {
        // The shared name lets the later restart show what selection was stored.
        string name = Guid.NewGuid().ToString();
        var module = Manager(name);
        module.A(0, 2);

        module.A(0, 0);
        module.A(0, 21);
        Assert.Equal(new object[] { (ushort)2, "Hall", "hall.jpg" }, new object[] { module.AOut(0), module.SOut(1), module.SOut(2) });
        // The restart still reports 2, so neither 0 nor 21 replaced the stored selection.
        Assert.Equal(2, Host.Start(typeof(BackgroundImages), name).AOut(0));
    }

    [Fact]
    public void J8_InitializeFlagsEntriesWithBothANameAndAUrlAndRepublishes()
    {
        var module = Manager();
        // Entry 3 has only a name and entry 4 only a URL, so neither should be flagged.
        module.S(3, "Name only");
        module.S(24, "url-only.jpg");

        module.D(0, 1);

        // Flag d(n - 1) belongs to entry n: entries 1 and 2 give 1, and entries 3 to 5 give 0.
        Assert.Equal(new ushort[] { 1, 1, 0, 0, 0 }, new[] { module.DOut(0), module.DOut(1), module.DOut(2), module.DOut(3), module.DOut(4) });
        Assert.Equal("Lobby", module.SOut(1));
        Assert.Equal("lobby.jpg", module.SOut(2));
    }

    [Fact]
    public void J9_ARestartUnderTheSameNameKeepsTheSelectionAndAnotherNameStartsAtOne()
    {
        string name = Guid.NewGuid().ToString();
        Manager(name).A(0, 5);

        // Entry 5 is empty, yet its number is what the restart under the same name restores; a
        // fresh name starts at 1.
        Assert.Equal(5, Host.Start(typeof(BackgroundImages), name).AOut(0));
        Assert.Equal(1, Host.Start(typeof(BackgroundImages)).AOut(0));
    }
}
