using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SteelBlocks;
using Xunit;

public class SteelBlocksTests
{
    [Fact]
    public void SheetMassFromThicknessAndWidth()
    {
        var p = new sProfile { t = 10, bl = 200 };
        p.CalcSheetMass();
        Assert.Equal(15.7, p.m, 9);
    }

    [Fact]
    public void SaveLoadRoundTripKeepsUnsavedFields()
    {
        var p = new sProfile { Name = "PL 10x200", Stal = "S355", nr = 4, dl = 1500, bl = 200, t = 10, IsProfile = false, h = 99 };
        p.CalcSheetMass();
        var ms = new MemoryStream();
        p.Save(new BinaryWriter(ms));
        ms.Position = 0;

        var q = new sProfile { h = 7 };
        q.Load(new BinaryReader(ms), 1.0);

        Assert.Equal(("PL 10x200", "S355", 4, 1500.0, p.m, 200.0, 10.0, false), (q.Name, q.Stal, q.nr, q.dl, q.m, q.bl, q.t, q.IsProfile));
        Assert.Equal(7, q.h);
    }

    [Fact]
    public void IsOnListAddsToFirstMatchOnly()
    {
        var el = new sElement();
        el.Profiles.Add(new sPosition { barInd = 3, count = 1 });
        el.Profiles.Add(new sPosition { barInd = 3, count = 1 });

        Assert.True(el.IsOnList(3, 2));
        Assert.Equal(3, el.Profiles[0].count);
        Assert.Equal(1, el.Profiles[1].count);
        Assert.False(el.IsOnList(5, 2));
        Assert.False(el.IsOnList(5));
    }

    [Fact]
    public void ProfilesAndElementsOrder()
    {
        var profiles = new List<sProfile> { new sProfile { nr = 3 }, new sProfile { nr = 1 } };
        var elements = new List<sElement> { new sElement { name = "B" }, new sElement { name = "A" } };
        profiles.Sort();
        elements.Sort();
        Assert.Equal(new[] { 1, 3 }, profiles.Select(p => p.nr));
        Assert.Equal(new[] { "A", "B" }, elements.Select(e => e.name));
        Assert.Throws<ArgumentException>(() => new sProfile().CompareTo("x"));
    }
}
