/*
 * Drives the cascading filter lists through postbacks against the seeded data. Checks each list's
 * summary text, its select-all box, and which staff or subjects remain.
 */
using System;
using System.Threading.Tasks;
using Xunit;

public class FilterTests
{
    /// <summary>
    /// Summary text boxes in a fixed order: branch, designation, staff, subject, hour.
    /// </summary>
    static string[] TextBoxes(BlackBoxPage page) => new[] { page["txtbranch"], page["txtdesi"], page["txtstaff"], page["txtDegSubject"], page["txthour"] };

    [Fact]
    public async Task OpeningThePageFillsAndTicksEveryList()
    {
        var page = await BlackBoxPage.Open();
        Assert.Equal(DateTime.Today.ToString("d-MM-yyyy"), page["tbfdate"]);
        Assert.Equal("Count", page["rdiobtndetailornot"]);
        // The sixth column item's field is posted only when ticked, showing the column list starts
        // ticked.
        Assert.NotNull(page["chklscolumn$5"]);
        Assert.Contains(">Kaveri Science College</option>", page.Html);
        Assert.Equal(new[] { "Department (2)", "Designation (2)", "Staff (4)", "Subject (4)", "Hour (5)" }, TextBoxes(page));
        // The staff select-all posts "on" because every staff item starts ticked.
        Assert.Equal("on", page["chkstaff"]);
        Assert.False(page.Shows("FpSpread1") || page.Shows("btnxl"));
    }

    [Fact]
    public async Task AnotherCollegeBindsItsOwnLists()
    {
        var page = await BlackBoxPage.Open();
        page["ddlcollege"] = "2";
        page = await page.Post("ddlcollege");
        Assert.Equal(new[] { "Department (1)", "Designation (1)", "Staff (1)", "Subject (1)", "Hour (4)" }, TextBoxes(page));
        Assert.Equal(new[] { "Ezhil" }, page.Items("chklststaff"));
    }

    [Fact]
    public async Task TickingChangesTheTextBoxSelectAllAndTheStaff()
    {
        var page = await BlackBoxPage.Open();
        // Unticking the first designation drops two staff and unchecks the designation select-all,
        // whose field is then absent.
        page["cbldesi$0"] = null;
        page = await page.Post("cbldesi");
        Assert.Equal("Designation (1)", page["txtdesi"]);
        Assert.Null(page["chkdesi"]);
        Assert.Equal(new[] { "Bala", "Devi" }, page.Items("chklststaff"));

        // Ticking the select-all restores every designation. Then unticking the first department
        // limits staff by department instead.
        page["chkdesi"] = "on";
        page = await page.Post("chkdesi");
        page["chklstbranch$0"] = null;
        page = await page.Post("chklstbranch");
        Assert.Equal("Designation (2)", page["txtdesi"]);
        Assert.Equal(new[] { "Chitra", "Devi" }, page.Items("chklststaff"));
    }

    [Fact]
    public async Task UntickingAllDepartmentsLeavesNoStaff()
    {
        var page = await BlackBoxPage.Open();
        // Unticking the department select-all gives ",,", which matches no staff, so the staff
        // list empties.
        page["chkbranch"] = null;
        page = await page.Post("chkbranch");
        Assert.Equal("---Select---", page["txtbranch"]);
        Assert.Equal("---Select---", page["txtstaff"]);
        Assert.Empty(page.Items("chklststaff"));
    }

    [Fact]
    public async Task DegreeWiseListsDegreesAndTheirSubjects()
    {
        var page = await BlackBoxPage.Open();
        // In degree-wise mode, unticking the second degree narrows the subjects but not the staff,
        // since staff are then filtered by designation only.
        page["chkdegreewise"] = "on";
        page = await page.Post("chkdegreewise");
        Assert.Equal(new[] { "B.Sc Computer Science", "B.Sc Mathematics" }, page.Items("chklstbranch"));
        page["chklstbranch$1"] = null;
        page = await page.Post("chklstbranch");
        Assert.Equal("Degree (1)", page["txtbranch"]);
        Assert.Equal(new[] { "Programming", "Databases" }, page.Items("cblDegSubject"));
        Assert.Equal("Staff (4)", page["txtstaff"]);
    }

    [Fact]
    public async Task FromAfterToShowsTheDateMessageUntilMended()
    {
        var page = await BlackBoxPage.Open();
        // Posting the to date while from is later shows the message; mending from and posting it
        // hides the message.
        page["tbfdate"] = "5-11-2026";
        page["tbtodate"] = "2-11-2026";
        page = await page.Post("tbtodate");
        Assert.True(page.Shows("lbldatediff"));
        page["tbfdate"] = "1-11-2026";
        page = await page.Post("tbfdate");
        Assert.False(page.Shows("lbldatediff"));
    }
}
