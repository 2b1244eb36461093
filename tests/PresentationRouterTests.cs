/*
 * Checks the simple and advanced routing modes, audio following, and per-destination feedback.
 * Router starts the module through Host with two sources set, then chooses the mode on d0.
 * Destination m is enabled on d(2 + m), its switcher input comes out on a(1 + m), and its feedback
 * goes in on a(63 + m).
 */
using System.Linq;
using Crestron.Logos.SplusObjects;
using Xunit;
using Router = UserModule_CRESTRON_CONSTRUCT_HELPER_PRESENTATION_ROUTER_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_PRESENTATION_ROUTER_V1_0_0;

// Part 005. Source n: switcher input a(3+n), type a(33+n), label s(93+n), icon s(123+n).
// Destination m: enabled in simple mode d(2+m), show controls d(32+m), feedback a(63+m);
// out switcher input a(1+m), label s(31+m), icon s(61+m), controls button d(m-1), audio active d(29+m).
// a0 SELECTSOURCE, a1 SELECTDEST, a2 SELECTDESTSOURCEAUDIO, a3 active audio feedback;
// out a0 controls type, a1 active audio source; d0 advanced mode, d1 close controls, d2 audio follows.
public class PresentationRouterTests
{
    // Source 1 "Laptop" on switcher input 11, type 3; source 2 "Camera" on input 12, type 0.
    static SplusObject Router(bool advanced = false)
    {
        // Source 2 gets no type, so its type stays 0.
        var module = Host.Start(typeof(Router));
        module.A(4, 11);
        module.A(34, 3);
        module.S(94, "Laptop");
        module.S(124, "fa-laptop");
        module.A(5, 12);
        module.S(95, "Camera");
        module.S(125, "fa-camera");
        // Setting d0 to 0 is no change of level on a new input, so it runs no handlers.
        module.D(0, (ushort)(advanced ? 1 : 0));
        return module;
    }

    /// <summary>
    /// True when every analog output is still 0, meaning an input changed nothing.
    /// </summary>
    static bool NoAnalogOutput(SplusObject module) { return module.m_AnalogOutputList.Values.All(o => o.Value == 0); }

    [Fact]
    public void J10_SimpleModeRoutesTheSourceToEveryEnabledDestination()
    {
        var module = Router();
        // Destinations 1 and 3 are enabled for simple mode, and destination 2 is not.
        module.D(3, 1);
        module.D(5, 1);

        module.A(0, 1);

        Assert.Equal(3, module.AOut(0));
        // a2 to a4 are the switcher inputs of destinations 1 to 3: source 1's input 11 reaches
        // only the enabled destinations.
        Assert.Equal(new ushort[] { 11, 0, 11 }, new[] { module.AOut(2), module.AOut(3), module.AOut(4) });

        module.A(0, 2);
        Assert.Equal(3, module.AOut(0));
        Assert.Equal(12, module.AOut(2));

        // Source 30 is given input 30, the highest source number these tests accept.
        module.A(33, 30);
        module.A(0, 30);
        Assert.Equal(30, module.AOut(2));
    }

    [Fact]
    public void J11_AdvancedModeRecordsTheSourceAndRoutesItOnSelectDest()
    {
        var module = Router(advanced: true);
        module.D(3, 1);

        module.A(0, 2);
        // In advanced mode, choosing a source alone writes no analog output.
        Assert.True(NoAnalogOutput(module));

        // Choosing destination 3 routes the recorded source 2 only there (a4 = 12); enabled
        // destination 1 gets nothing.
        module.A(1, 3);
        Assert.Equal(12, module.AOut(4));
        Assert.Equal(0, module.AOut(2));

        // Destination 30 comes out on a31, the highest destination these tests accept.
        module.A(1, 30);
        Assert.Equal(12, module.AOut(31));
        module.A(33, 30);
        module.A(0, 30);
        module.A(1, 1);
        Assert.Equal(30, module.AOut(2));
    }

    [Theory]
    [InlineData(false, 0, 31)]
    [InlineData(true, 1, 31)]
    public void ASourceOrDestinationAbove30IsIgnored(bool advanced, uint join, ushort value)
    {
        // Source 30 is given an input so that 31 is just past the last used slot. In advanced
        // mode, source 1 is recorded first so that only the destination is out of range.
        var module = Router(advanced);
        module.A(33, 30);
        module.D(3, 1);
        if (advanced)
            module.A(0, 1);

        module.A(join, value);

        Assert.True(NoAnalogOutput(module));
    }

    [Fact]
    public void J12_AudioFollowsTheRouteAndTheActiveFlagFollowsTheSwitcherFeedback()
    {
        var module = Router(advanced: true);
        // With audio following on (d2) and the active audio feedback on a3 at 11, routing source 1
        // should make 11 the audio source.
        module.D(2, 1);
        module.A(3, 11);

        module.A(0, 1);
        module.A(1, 1);
        Assert.Equal(11, module.AOut(1));
        // d30 is destination 1's audio-active flag; it is 1 because a3 reports input 11.
        Assert.Equal(1, module.DOut(30));

        module.A(0, 2);
        module.A(1, 2);
        Assert.Equal(12, module.AOut(1));
        // Destination 2's flag stays 0, since a3 still reports 11 rather than 12.
        Assert.Equal(0, module.DOut(31));

        module.A(64, 12);
        module.A(65, 12);
        module.A(66, 11);
        module.A(3, 12);
        // With destinations 1 and 2 reporting 12, destination 3 reporting 11 and a3 at 12, only
        // the first two flags are set.
        Assert.Equal(new ushort[] { 1, 1, 0 }, new[] { module.DOut(30), module.DOut(31), module.DOut(32) });
    }

    [Fact]
    public void J13_SelectDestSourceAudioTakesTheInputLastRoutedToThatDestination()
    {
        var module = Router(advanced: true);
        module.A(0, 1);
        module.A(1, 1);
        module.A(0, 2);
        module.A(1, 2);

        // a2 names a destination, and the audio source becomes the input last routed to it:
        // destination 1 gives 11 and destination 2 gives 12.
        module.A(2, 1);
        Assert.Equal(11, module.AOut(1));
        module.A(2, 2);
        Assert.Equal(12, module.AOut(1));

        module.A(0, 1);
        module.A(1, 30);
        module.A(2, 30);
        // Destination 30 works as well and gives source 1's input 11.
        Assert.Equal(11, module.AOut(1));
    }

    [Fact]
    public void J14_FeedbackShowsTheLabelIconAndControlsOfTheSourceOnThatInput()
    {
        var module = Router();

        // Feedback input 11 belongs to source 1, so destination 1 shows its label and icon. The
        // expected controls button follows the source type: type 3 gives 1, and source 2's type 0
        // below gives 0.
        module.A(64, 11);
        Assert.Equal(new object[] { "Laptop", "fa-laptop", (ushort)1 }, new object[] { module.SOut(32), module.SOut(62), module.DOut(0) });

        module.A(65, 12);
        Assert.Equal(new object[] { "Camera", "fa-camera", (ushort)0 }, new object[] { module.SOut(33), module.SOut(63), module.DOut(1) });
    }

    [Fact]
    public void FeedbackThatMatchesNoSourceShowsNoneAndClearsTheButton()
    {
        var module = Router();
        module.A(64, 11);

        // Input 99 belongs to no source, so the label, icon and button of the earlier match are
        // replaced.
        module.A(64, 99);

        Assert.Equal(new object[] { "None", "fas fa-ban", (ushort)0 }, new object[] { module.SOut(32), module.SOut(62), module.DOut(0) });
    }

    [Fact]
    public void J15_ShowSourceControlsTakesTheTypeOfTheSourceOnTheFeedbackInputAndCloseClearsIt()
    {
        var module = Router();
        // Source 2 gets type 5, and destination 2 reports source 2's input 12.
        module.A(35, 5);
        module.A(64, 12);

        // d33 asks for destination 2's controls, so a0 takes the type 5 of the source on its
        // feedback input; d1 then closes them and a0 returns to 0.
        module.D(33, 1);
        Assert.Equal(5, module.AOut(0));

        module.D(1, 1);
        Assert.Equal(0, module.AOut(0));
    }
}
