using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using AnalysisData;
using SteelSection;
using Xunit;

public class SteelSectionTests
{
    static SteelSectionTests()
    {
        StSection.InstallationPath = AppContext.BaseDirectory;
    }

    [Fact]
    public void CatalogueIsBrowsedByTableFamilyAndSize()
    {
        var tables = new List<string>();
        var families = new List<string>();
        var sizes = new List<string>();

        Assert.True(DataBase.GetTableNames(tables));
        Assert.True(DataBase.GetFamilyNames(tables[0], families));
        Assert.True(DataBase.GetSectionsList(tables[0], "IPE", sizes));

        Assert.Equal(new[] { "PROFILES" }, tables);
        Assert.Equal(new[] { "HEA", "HEB", "IPE" }, families);
        Assert.Equal(new[] { "IPE 100", "IPE 200", "IPE 300" }, sizes);
    }

    [Fact]
    public void SectionLoadsItsPropertiesByName()
    {
        var s = new StSection("PROFILES", "IPE", "IPE 200");
        Assert.Equal(shapeFamily.IPE, s.shape);
        Assert.Equal((28.48, 1943.0, 142.4, 22.4, 200.0, 100.0), (s.A, s.Iy, s.Iz, s.M, s.H, s.B));

        var unknown = new StSection("PROFILES", "HEB", "HEB 999");
        Assert.Equal(shapeFamily.HEB, unknown.shape);
        Assert.Equal((0.0, 0.0, 0.0), (unknown.A, unknown.Iy, unknown.M));
    }

    [Fact]
    public void GetSelectionIsFalseOnBadSql()
    {
        var rows = new ArrayList();
        Assert.True(DataBase.GetSelection("SELECT NAME_CAD FROM PROFILES WHERE NAME = 'HEA'", rows));
        Assert.Equal(2, rows.Count);
        Assert.False(DataBase.GetSelection("SELECT * FROM NOWHERE", new ArrayList()));
    }

    [Fact]
    public void StrengthBandsByGradeAndThickness()
    {
        var s = new StSection();
        Assert.Equal(235, s.Re(oznaczenie.S235JR, 16));
        Assert.Equal(225, s.Re(oznaczenie.S235JR, 16.1));
        Assert.Equal(1, s.Re(oznaczenie.S450J0, 150.2));
        Assert.Equal(355, s.Re(2));
        Assert.Equal(510, s.Rm(oznaczenie.S355J2, 2.9));
        Assert.Equal(470, s.Rm(oznaczenie.S355J2, 3));
        Assert.Equal(1, s.Rm(oznaczenie.S355J2, 400.2));
    }

    [Fact]
    public void GradeNameAndFamilyShape()
    {
        var s = new StSection { Steel = oznaczenie.S275J2 };
        Assert.Equal("S275J2", s.Nazwa());
        Assert.Equal("S450J0", s.Nazwa(oznaczenie.S450J0));
        Assert.Equal("błąd", s.Nazwa((oznaczenie)99));
        Assert.Equal(shapeFamily.HEA, StSection.FamilyToShape("HEAA"));
        Assert.Equal(shapeFamily.INV, StSection.FamilyToShape("XYZ"));
    }

    [Fact]
    public void CadDataRoundTrip()
    {
        var s = new StSection("PROFILES", "HEA", "HEA 300");
        var ms = new MemoryStream();
        s.SaveCADData(new BinaryWriter(ms));
        ms.Position = 0;

        var t = new StSection();
        t.LoadCADData(new BinaryReader(ms), 1.0);
        Assert.Equal(("HEA 300", shapeFamily.HEA, 290.0, 300.0, 8.5, 14.0, 27.0, 0.0, 88.3),
            (t.Name, t.shape, t.D, t.BF, t.TW, t.TF, t.RA, t.RI, t.WEIGHT));
    }
}
