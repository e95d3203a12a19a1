/*
 * Checks the report's two outputs: the xlsx download, named from the text box, whose values must
 * match the on-page report, and the print view's headings and rows. It also checks the error shown
 * when no report name is given.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

public class ExportPrintTests
{
    [Fact]
    public async Task ExportSendsTheReportAsANamedWorkbook()
    {
        var page = await ReportTests.Report("Detail");
        page["txtexcelname"] = "November hours";
        var response = await page.Send(null, "btnxl");
        Assert.Equal("November hours.xlsx", response.Content.Headers.ContentDisposition.FileName.Trim('"'));
        var zip = new ZipArchive(await response.Content.ReadAsStreamAsync());
        string sheet = new StreamReader(zip.GetEntry("xl/worksheets/sheet1.xml").Open()).ReadToEnd();
        // Every header and cell value in the sheet XML, in order, must equal the on-page table
        // read row by row; the optional x: prefix accepts either namespace style.
        Assert.Equal(page.Report().SelectMany(r => r), Regex.Matches(sheet, "<(?:x:)?v>([^<]*)<").Select(m => m.Groups[1].Value));
    }

    [Fact]
    public async Task ExportWithoutANameAsksForOne()
    {
        var page = await (await ReportTests.Report()).Click("btnxl");
        Assert.True(page.Shows("lblerror"));
        Assert.Contains(">Enter the report name<", page.Html);
    }

    [Fact]
    public async Task PrintShowsTheHeadingAndTheRows()
    {
        var page = await (await ReportTests.Report()).Click("btnprintmaster");
        string print = page.Html.Substring(page.Html.IndexOf("<h3>"));
        Assert.Contains("<h3>Anna Arts College</h3><h3>Black Box</h3><h3>From : 1-11-2026  To : 5-11-2026</h3>", print);
        Assert.Equal(page.Report(), BlackBoxPage.Rows(print));
        Assert.Contains("window.print()", print);
    }
}
