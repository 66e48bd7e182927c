/*
 * Checks the title screen: where Play leads on a fresh save and on a later day, whether title
 * music starts with the music setting on or off, the prompt blinking every half second, and a
 * tutorial past its first step being ended and kept for the next run.
 */
using Xunit;

public class TitleAndLoadingTests
{
    [Fact]
    public void PlayOnDayZeroGoesThroughLoadingToTheLevel()
    {
        using (Session s = new Session())
        {
            string tapped = s.Run("tap clickBtnPlay");
            // IndexOf gives -1 for a missing line, so the check needs all three lines to appear,
            // in order.
            int click = tapped.IndexOf("sound: btnClick"), loading = tapped.IndexOf("scene: LoadingScene");
            Assert.True(click >= 0 && loading > click && tapped.IndexOf("scene: testSpine") > loading, tapped);
        }
    }

    [Fact]
    public void PlayOnALaterDayGoesToMapSelect()
    {
        using (Session s = new Session("DAY_GAME=3"))
        {
            Assert.Contains("scene: SelectMap", s.Run("tap clickBtnPlay"));
        }
    }

    [Fact]
    public void TitleMusicFollowsTheMusicSetting()
    {
        using (Session on = new Session())
            Assert.Contains("sound: musicTitle (loop)", on.Run());
        using (Session off = new Session("MUSIC_MANAGER=0"))
            Assert.DoesNotContain("musicTitle", off.Run());
    }

    [Fact]
    public void PromptBlinksEveryHalfSecond()
    {
        using (Session s = new Session())
        {
            Assert.Contains("txtText:", s.Run("show"));
            Assert.DoesNotContain("txtText:", s.Run("wait 0.5", "show"));
            Assert.Contains("txtText:", s.Run("wait 0.5", "show"));
        }
    }

    [Fact]
    public void ATutorialPastItsFirstStepIsEndedOnTheTitleAndKeptByTheNextRun()
    {
        using (Session s = new Session("COUNT_TUTORIAL=3"))
        {
            // The title's start ends the tutorial in the save file, and a second start on the same
            // file must keep the -1.
            s.Start();
            Assert.Contains("COUNT_TUTORIAL=-1", s.Run("prefs"));
        }
    }
}
