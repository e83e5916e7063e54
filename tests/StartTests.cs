/*
 * A fresh start passes the title into the stable, showing Back, Start and the 1000 and 50 labels.
 */
using EngineHost;
using Xunit;

public class StartTests
{
    [Fact]
    public void TitleStartButtonLeadsToTheStable()
    {
        Play.Fresh();
        Play.ToStable();
        Assert.True(Play.Shows("button", "Back"));
        Assert.True(Play.Shows("button", "Start"));
        Assert.True(Play.Shows("label", "1000"));
        Assert.True(Play.Shows("label", "50"));
    }
}
