using System.IO;
using ReinforcementBlocks;
using Xunit;

public class ReinforcementBlocksTests
{
    [Fact]
    public void AreaPerMetreFromDiameterAndSpacing()
    {
        Assert.Equal(5.65, new rRange().As());
    }

    [Fact]
    public void RangeSaveLoadAndCloneKeepEveryField()
    {
        var r = new rRange(7, 16, "G") { distance = 150, typ = "B", element = "P1" };
        var ms = new MemoryStream();
        r.Save(new BinaryWriter(ms));
        ms.Position = 0;
        var loaded = new rRange();
        loaded.Load(new BinaryReader(ms), 1.0);

        foreach (var q in new[] { loaded, (rRange)r.Clone() })
            Assert.Equal((7, 2, 16, 150.0, "B", "G", "P1"), (q.nr, q.count, q.diameter, q.distance, q.typ, q.arrangement, q.element));
    }

    [Fact]
    public void ElementPositionsAndRatio()
    {
        var el = new rElement { Mass = 125.456 };
        el.Bars.Add(new rPosition { barInd = 2, count = 1 });
        el.Bars.Add(new rPosition { barInd = 2, count = 1 });

        Assert.True(el.IsOnList(2, 3));
        Assert.Equal((4, 1), (el.Bars[0].count, el.Bars[1].count));
        Assert.False(el.IsOnList(9, 3));
        Assert.True(el.IsOnList(2));
        Assert.Equal(0.01, el.ratio);
        el.Volume = 0.5;
        Assert.Equal(250.91, el.ratio);
    }
}
