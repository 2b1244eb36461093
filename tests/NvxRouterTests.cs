/*
 * Checks routing decoders to encoder addresses and reading a stream address back to an encoder
 * number. Router starts the module through Host with encoders 1 and 2 given addresses.
 */
using Crestron.Logos.SplusObjects;
using Xunit;
using NvxRouter = UserModule_CRESTRON_HELPER_NVX_ROUTER_V1_0_0.UserModuleClass_CRESTRON_HELPER_NVX_ROUTER_V1_0_0;

// Part 006: decoder k: in a(k-1) source, s(49+k) stream feedback; out a(k-1) source feedback,
// s(24+k) stream location. Encoder n: in s(24+n) address.
public class NvxRouterTests
{
    static SplusObject Router()
    {
        var module = Host.Start(typeof(NvxRouter));
        // Encoder n takes its address on s(24 + n): here encoders 1 and 2.
        module.S(25, "239.0.0.1");
        module.S(26, "239.0.0.2");
        return module;
    }

    [Fact]
    public void J16_ADecoderSourceSetsItsStreamToThatEncodersAddressAndZeroClearsIt()
    {
        var module = Router();

        // Decoder 1 (a0) takes encoder 2, so s25 gets its address; decoder 3 (a2) takes encoder 1,
        // so s27 gets encoder 1's.
        module.A(0, 2);
        module.A(2, 1);
        Assert.Equal("239.0.0.2", module.SOut(25));
        Assert.Equal("239.0.0.1", module.SOut(27));

        module.A(0, 0);
        Assert.Equal("", module.SOut(25));
    }

    [Fact]
    public void J17_StreamFeedbackGivesTheLowestMatchingEncoderElseZero()
    {
        var module = Router();
        // Encoder 6 shares encoder 2's address, yet the feedback below expects 2, the lowest
        // match.
        module.S(30, "239.0.0.2");

        module.S(50, "239.0.0.2");
        module.S(51, "239.0.0.1");
        Assert.Equal(new ushort[] { 2, 1 }, new[] { module.AOut(0), module.AOut(1) });

        module.S(50, "239.9.9.9");
        Assert.Equal(0, module.AOut(0));

        // An empty stream address matches no encoder and gives 0.
        module.S(51, "");
        Assert.Equal(0, module.AOut(1));
    }
}
