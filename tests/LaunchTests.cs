/*
 * Checks that a first boot writes user.bin under DataPath, gives the default unlocked cards 3 and
 * 4, skin 1 and daily task 1, and shows the start button.
 */
using System.IO;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void Launch_creates_and_saves_the_profile_and_shows_the_start_screen()
    {
        Boot();

        Assert.True(File.Exists(Path.Combine(DataPath, "user.bin")));
        Assert.Equal(new[] { 3, 4 }, User.UnlockedCards);
        Assert.Equal(1, User.Skin);
        Assert.Equal(1, User.DailyTask);
        Assert.NotNull(Find("UI_Start/Btn_Start"));
        NoExceptions();
    }
}
