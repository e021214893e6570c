using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void Start_shows_only_the_root_window()
    {
        Play.Start();
        Assert.Equal("scene Scene_RootGUI | windows: Wnd_Root", Play.State());
    }
}
