using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Parser;
using Xunit;

public class ParserTests
{
    static readonly int[] Expected = { 1, 2, 3, 4, 5, 8, 10, 15, 20 };

    [Fact]
    public void AllParsersReadSinglesRangesAndSteps()
    {
        var scan = new ScanToArray();
        var array = new ArrayList { 99 };
        var list = new List<int> { 99 };
        var stat = new List<int>();

        scan.ParseToArrayList("1A5 8 10A20K5", ref array);
        scan.ParseToList("1A5 8 10A20K5", ref list);
        ScanToArray.ToList("1A5 8 10A20K5", ref stat);

        Assert.Equal(Expected, array.Cast<int>());
        Assert.Equal(Expected, list);
        Assert.Equal(Expected, stat);
    }

    [Theory]
    [InlineData("1xx5", new[] { 1, 2, 3, 4, 5 })]
    [InlineData("5A1", new int[0])]
    [InlineData("1A10K0", new int[0])]
    public void ParseRules(string text, int[] expected)
    {
        var list = new List<int>();
        new ScanToArray().ParseToList(text, ref list);
        Assert.Equal(expected, list);
    }

    [Fact]
    public void OldParserOpensRangeWithDoubledLetter()
    {
        var list = new List<int>();
        new ScanToArray().oldParseToList("1xx4 7", ref list);
        Assert.Equal(new[] { 1, 2, 3, 4, 7 }, list);
    }

    [Fact]
    public void ListToStringJoinsRunsOnlyWithSeparator()
    {
        var scan = new ScanToArray();
        var list = new List<int> { 8, 1, 2, 3, 5, 7 };
        Assert.Equal("1-3 5 7-8", scan.ListToString(ref list, "-"));
        Assert.Equal("1 2 3 5 7 8", scan.ListToString(list));
    }

    [Theory]
    [InlineData(new[] { 5, 2 }, "5 2")]
    [InlineData(new[] { 7, 6, 4 }, "4 6-7")]
    [InlineData(new[] { 5, 3, 1 }, "1 3 5")]
    public void ListToStringRunRules(int[] values, string expected)
    {
        var list = new List<int>(values);
        Assert.Equal(expected, new ScanToArray().ListToString(ref list, "-"));
    }

    [Theory]
    [InlineData("Replace", "4 5 6 7")]
    [InlineData("Plus", "1 2 3 4 5 6 7")]
    [InlineData("Minus", "1 2 3")]
    [InlineData("Toggle", "1 2 3 6 7")]
    [InlineData("Other", "1 2 3 4 5")]
    public void AddToListCombinesTwoLists(string param, string expected)
    {
        Assert.Equal(expected, new ScanToArray().AddToList("1A5", "4A7", param));
    }

    [Fact]
    public void StepLetterWithoutNumberThrows()
    {
        var list = new List<int>();
        Assert.Throws<FormatException>(() => new ScanToArray().ParseToList("K5", ref list));
    }
}
