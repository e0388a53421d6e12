using RobotReinToScimitar.Languages;
using Xunit;

public class RobotReinToScimitarTests
{
    [Fact]
    public void LangStringsResolveFromEmbeddedResource()
    {
        Assert.False(string.IsNullOrEmpty(Lang.Title));
    }
}
