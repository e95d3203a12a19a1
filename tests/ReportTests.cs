/*
 * Runs the report over 1 to 5 November 2026 in count and detail modes. Checks headers, rows,
 * column reordering and the message for each bad input.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

public class ReportTests
{
    /// <summary>
    /// Shared with ExportPrintTests: opens the page, sets the fixed range and mode, and presses Go.
    /// </summary>
    public static async Task<BlackBoxPage> Report(string kind = "Count")
    {
        var page = await BlackBoxPage.Open();
        page["tbfdate"] = "1-11-2026";
        page["tbtodate"] = "5-11-2026";
        page["rdiobtndetailornot"] = kind;
        return await page.Click("Buttongo");
    }

    [Fact]
    public async Task CountGivesEachStaffTheirHoursEnteredAndNot()
    {
        var rows = (await Report()).Report();
        Assert.Equal("S.No Department Designation Category Staff type Staff Code Staff Name Total Hours Entered Not Entered", string.Join(" ", rows[0]));
        Assert.Equal(new[] { "1", "Computer Science", "Professor", "Teaching", "Permanent", "S01", "Arul", "4", "3", "1" }, rows[1]);
        // Columns from index 6 are name, total, entered and not entered; for example, Bala has 3
        // hours with 1 entered, so 2 are not.
        Assert.Equal(new[] { "Bala 3 1 2", "Chitra 3 3 0", "Devi 2 1 1" }, rows.Skip(2).Select(r => string.Join(" ", r.Skip(6))));
    }

    [Fact]
    public async Task DetailGivesEachClassHour()
    {
        var page = await Report("Detail");
        var rows = page.Report();
        Assert.Equal("Staff Name Date Hour Degree Subject Entered On", string.Join(" ", rows[0].Skip(6)));
        // One header row plus twelve class-hour rows.
        Assert.Equal(13, rows.Count);
        Assert.Equal("3 Arul 4-11-2026 2 B.Sc Computer Science Databases Not Entered", string.Join(" ", rows[3].Where((c, i) => i == 0 || i > 5)));
        // Index 11 is Entered On (S.No, six staff columns, then Date, Hour, Degree, Subject),
        // holding the stored entry time.
        Assert.Equal("2026-11-05 08:30", rows[10][11]);
        Assert.True(page.Shows("btnxl") && page.Shows("btnprintmaster") && page.Shows("txtexcelname"));
    }

    [Fact]
    public async Task ColumnsFollowTheOrderOfTicking()
    {
        var page = await Report();
        // Unticking Department, then Staff type, then reticking Department moves it after Staff
        // Name; with Staff type gone, Staff Name sits at index 4.
        page["chklscolumn$0"] = null;
        page = await page.Post("chklscolumn");
        page["chklscolumn$3"] = null;
        page = await page.Post("chklscolumn");
        page["chklscolumn$0"] = "Department";
        page = await page.Post("chklscolumn");
        Assert.Equal("S.No Designation Category Staff Code Staff Name Department Total Hours", string.Join(" ", page.Report()[0].Take(7)));
        Assert.Equal("Arul", page.Report()[1][4]);
    }

    [Theory]
    [InlineData("tbfdate", "2026-11-01", "lblerror", "Enter the dates as d-MM-yyyy")]
    [InlineData("chklststaff", null, "lblerror", "Select the staff")]
    [InlineData("cblDegSubject", null, "lblerror", "Select the subjects")]
    [InlineData("chklsthour", null, "lblerror", "Select the hours")]
    [InlineData("tbfdate", "6-11-2026", "lbldatediff", "From Date Should not be greater than To Date")]
    [InlineData("tbtodate", "1-11-2026", "Labelstaf", "There is no class for the staff between the given date")]
    public async Task EachMistakeShowsItsMessageAndHidesTheReport(string field, string value, string label, string message)
    {
        // Each case spoils one input of an otherwise valid report. The to date 1-11-2026 leaves no
        // class rows and brings up the no-rows message.
        var page = await Report();
        page[field] = value;
        page = await page.Click("Buttongo");
        Assert.True(page.Shows(label));
        Assert.Contains(">" + message + "<", page.Html);
        Assert.False(page.Shows("FpSpread1") || page.Shows("btnxl") || page.Shows("btnprintmaster"));
    }
}
