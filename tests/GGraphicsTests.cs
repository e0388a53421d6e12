using System;
using System.Collections.Generic;
using System.Linq;
using GGraphics;
using Xunit;

public class GGraphicsTests
{
    [Fact]
    public void NodesSortByNumber()
    {
        var nodes = new List<SNode> { new SNode { nr = 3, X = 1 }, new SNode { nr = 1, X = 9 }, new SNode { nr = 2 } };
        nodes.Sort();
        Assert.Equal(new[] { 1, 2, 3 }, nodes.Select(n => n.nr));
        Assert.Throws<ArgumentException>(() => nodes[0].CompareTo("x"));
    }

    [Fact]
    public void DistancesAreAbsolutePerAxis()
    {
        var d = new oDL(new SNode { X = 3, Y = 4, Z = 12 }, new SNode());
        Assert.Equal((3.0, 4.0, 12.0, 5.0, 13.0), (d.dLx, d.dLy, d.dLz, d.dLxy, d.dL));
    }
}
