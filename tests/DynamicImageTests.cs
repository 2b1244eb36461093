/*
 * Checks that a name on slot n turns into a URL on the same slot. It covers both ways of writing:
 * per change, and all at once through d0 even while d1 turns per-change writing off.
 */
using Xunit;
using DynamicImage = UserModule_CRESTRON_CONSTRUCT_HELPER_DYNAMIC_IMAGE_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_DYNAMIC_IMAGE_V1_0_0;

// Part 002: in d0 UPDATEALLOUTPUTS, d1 DISABLEUPDATEONCHANGE, s0..s19 names; out s0..s19 URLs.
public class DynamicImageTests
{
    /// <summary>
    /// A URL is this folder followed by the name, so "logo.png" becomes Folder + "logo.png".
    /// </summary>
    const string Folder = "./app/project/assets/img/";

    [Fact]
    public void J3_ANameSetsTheUrlOfItsOwnSlot()
    {
        var module = Host.Start(typeof(DynamicImage));

        module.S(0, "logo.png");
        module.S(19, "last.png");

        Assert.Equal(Folder + "logo.png", module.SOut(0));
        Assert.Equal("", module.SOut(1));
        Assert.Equal(Folder + "last.png", module.SOut(19));
    }

    [Fact]
    public void J4_UpdateAllWritesEveryNamedSlotEvenWhileChangesAreDisabled()
    {
        var module = Host.Start(typeof(DynamicImage));
        // With d1 high, a name change alone leaves its URL empty.
        module.D(1, 1);
        module.S(0, "a.png");
        module.S(5, "b.png");
        Assert.Equal("", module.SOut(0));

        // Going high on d0 writes every slot that has a name, and a slot without one stays "".
        module.D(0, 1);

        Assert.Equal(Folder + "a.png", module.SOut(0));
        Assert.Equal(Folder + "b.png", module.SOut(5));
        Assert.Equal("", module.SOut(1));
    }

    [Fact]
    public void AnEmptyNameLeavesTheUrlAsItWas()
    {
        var module = Host.Start(typeof(DynamicImage));
        module.S(2, "a.png");

        // An empty name neither clears the URL nor overwrites it on the next update.
        module.S(2, "");
        Assert.Equal(Folder + "a.png", module.SOut(2));

        module.D(0, 1);
        Assert.Equal(Folder + "a.png", module.SOut(2));
    }
}
