/*
 * Checks the three labels, built as a prefix followed by the input, against the ENABLE_UPDATES
 * digital. Player starts the module through Host and sets title, artist and album while updates
 * are still off. The labels therefore first appear at the push.
 */
using Crestron.Logos.SplusObjects;
using Xunit;
using MediaPlayer = UserModule_CRESTRON_CONSTRUCT_HELPER_CEVO_MEDIA_PLAYER_PAGE_CONTENT_V1_0_0.UserModuleClass_CRESTRON_CONSTRUCT_HELPER_CEVO_MEDIA_PLAYER_PAGE_CONTENT_V1_0_0;

// Part 001: in d0 ENABLE_UPDATES, s0..s3 title, artist, album, genre; out s0..s2 labels.
public class MediaPlayerPageContentTests
{
    static SplusObject Player(string title, string artist, string album)
    {
        var module = Host.Start(typeof(MediaPlayer));
        module.S(0, title);
        module.S(1, artist);
        module.S(2, album);
        return module;
    }

    [Fact]
    public void J1_PushWritesTheThreeLabelsFromTheCurrentInputs()
    {
        var module = Player("Song", "Band", "Record");
        // The genre on s3 has no label of its own, and nothing is written before the first push.
        module.S(3, "Jazz");
        Assert.Equal("", module.SOut(0));

        module.D(0, 1);

        Assert.Equal("Title: Song", module.SOut(0));
        Assert.Equal("Artist: Band", module.SOut(1));
        Assert.Equal("Album: Record", module.SOut(2));
    }

    [Fact]
    public void J2_WhileEnabledEachChangeRewritesItsOwnLabelAndGenreNone()
    {
        var module = Player("Song", "Band", "Record");
        module.D(0, 1);

        module.S(0, "Other");
        module.S(3, "Rock");
        Assert.Equal(new[] { "Title: Other", "Artist: Band", "Album: Record" }, new[] { module.SOut(0), module.SOut(1), module.SOut(2) });
        module.S(1, "Duo");
        module.S(2, "Live");
        Assert.Equal(new[] { "Title: Other", "Artist: Duo", "Album: Live" }, new[] { module.SOut(0), module.SOut(1), module.SOut(2) });
    }

    [Fact]
    public void AChangeWhileDisabledIsWrittenOnlyAtTheNextPush()
    {
        var module = Player("Song", "Band", "Record");
        module.D(0, 1);
        // The release turns updates off, so the artist change below waits for the next push.
        module.D(0, 0);

        module.S(1, "Duo");
        Assert.Equal("Artist: Band", module.SOut(1));

        module.D(0, 1);
        Assert.Equal("Artist: Duo", module.SOut(1));
    }

    [Fact]
    public void ALabelHoldsItsPrefixAndTheWholeInputOf50Characters()
    {
        // The expected label keeps 50 of the 60 title characters, so the title is cut to 50 before
        // the prefix. A 50-character artist comes through whole.
        var module = Player(new string('x', 60), new string('y', 50), "Record");
        module.D(0, 1);

        Assert.Equal("Title: " + new string('x', 50), module.SOut(0));
        Assert.Equal("Artist: " + new string('y', 50), module.SOut(1));
    }
}
