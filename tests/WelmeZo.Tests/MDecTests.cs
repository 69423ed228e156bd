/*
 * Pins down BlackMarket.MDec, a non-negative number held as a top part and two lower parts of four
 * decimal digits, through parsing, carrying arithmetic, comparison and comma grouping.
 */
using System;
using Xunit;

public class MDecTests
{
    [Fact]
    public void ParsesDigitsWithOrWithoutCommasIntoItsThreeParts()
    {
        // Commas are ignored when parsing: "12,3456,7890" splits from the right into 12, 3456 and
        // 7890.
        BlackMarket.MDec d = new BlackMarket.MDec("12,3456,7890");
        Assert.Equal(12, d.BillionPart);
        Assert.Equal(3456, d.MillionPart);
        Assert.Equal(7890, d.ThousandPart);
        d.Create(5);
        Assert.Equal("5", d.ToString());
        // Thirteen digits leave 10000 in the top part, so it is not capped at four digits.
        Assert.Equal(10000, new BlackMarket.MDec("1000000000000").BillionPart);
        Assert.Equal(0, new BlackMarket.MDec("").ThousandPart);
        // Any non-digit, including a minus sign, makes the constructor throw a plain Exception.
        Assert.Throws<Exception>(() => new BlackMarket.MDec("12a"));
        Assert.Throws<Exception>(() => new BlackMarket.MDec("-5"));
    }

    [Fact]
    public void AddingAndSubtractingCarryAcrossParts()
    {
        // Adding 2 to 9999,9999 carries out of both lower parts into the top, giving 1,0000,0001.
        Assert.Equal("1,0000,0001", (new BlackMarket.MDec("9999,9999") + 2).ToString());
        Assert.Equal("2,0000,0000", (new BlackMarket.MDec("1,9999,9999") + new BlackMarket.MDec(1)).ToString());
        Assert.Equal("9999,9999", (new BlackMarket.MDec("1,0000,0000") - 1).ToString());
        // Borrowing runs the other way: 1,0000,0000 minus 1,9999 is 9998,0001.
        Assert.Equal("9998,0001", (new BlackMarket.MDec("1,0000,0000") - new BlackMarket.MDec("1,9999")).ToString());
    }

    [Fact]
    public void MultiplyingAndDividingCarryAcrossParts()
    {
        Assert.Equal("1,0000,0000", (new BlackMarket.MDec(50000000) * 2).ToString());
        Assert.Equal("3,7036,9629", (new BlackMarket.MDec("1,2345,6543") * 3).ToString());
        // Division undoes the multiplication above: 3,7036,9629 divided by 3 is 1,2345,6543.
        Assert.Equal("1,2345,6543", (new BlackMarket.MDec("3,7036,9629") / 3).ToString());
        Assert.Equal("5000,0000", (new BlackMarket.MDec("1,0000,0000") / 2).ToString());
        Assert.Equal("500", (new BlackMarket.MDec(5000) / 10).ToString());
    }

    [Fact]
    public void ComparesPartByPart()
    {
        BlackMarket.MDec d = new BlackMarket.MDec("1,0000,0000");
        Assert.True(d > 99999999);
        Assert.True(d == 100000000);
        Assert.True(d < new BlackMarket.MDec("1,0000,0001"));
        Assert.True(new BlackMarket.MDec("9999,9999") < d);
        Assert.Equal(BlackMarket.MDec.enmMDecCompareResult.Equal, d.Compare(new BlackMarket.MDec("100000000")));
    }

    [Fact]
    public void PrintsGroupsOfFourFromTheRight()
    {
        // Output is grouped in fours from the right with no leading zeros in the top group, and
        // zero prints as "0".
        Assert.Equal("0", new BlackMarket.MDec().ToString());
        Assert.Equal("2000", new BlackMarket.MDec(2000).ToString());
        Assert.Equal("1,0005", new BlackMarket.MDec(10005).ToString());
        Assert.Equal("1,0000,0005", new BlackMarket.MDec("100000005").ToString());
        Assert.Equal(-1, new BlackMarket.MDec("21,0000,0000").TryParseInt());
    }
}
