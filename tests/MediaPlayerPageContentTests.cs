using Xunit;

using MediaPlayer = UserModule_CRESTRON_CONSTRUCT_HELPER_CEVO_MEDIA_PLAYER_PAGE_CONTENT_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_CEVO_MEDIA_PLAYER_PAGE_CONTENT_V1_0_0;

public class MediaPlayerPageContentTests
{
    [Fact]
    public void J1_PushWritesTheThreeLabelsFromTheCurrentInputs()
    {
        var module = Host.Start<MediaPlayer>();
        module.S(0, "Song");
        module.S(1, "Band");
        module.S(2, "Record");
        module.S(3, "Jazz");
        Assert.Equal("", module.SOut(0));

        module.D(0, 1);

        Assert.Equal("Title: Song", module.SOut(0));
        Assert.Equal("Artist: Band", module.SOut(1));
        Assert.Equal("Album: Record", module.SOut(2));
    }
}
