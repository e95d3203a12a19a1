/*
 * Counts or lists the class hours that staff recorded in a SQLite database over a date range.
 * Cascading checkbox lists for branch, designation, staff, subject and hour are filled from the
 * chosen college. Each bound list starts fully ticked, and count keeps a summary text box and a
 * select-all box in step with it. The Go button checks the inputs, runs one query built for count
 * or detail mode, and fills the spread with the chosen columns in the order they were ticked, an
 * order kept in view state. A shown report can then be downloaded as xlsx or handed to the print
 * control.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.UI.WebControls;
using FarPoint.Web.Spread;
using Mono.Data.Sqlite;

public partial class blackbox3 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs on first load only; on postback the lists keep their ticks from view state.
        if (IsPostBack)
            return;
        // Both dates start at today, in the d-MM-yyyy form that day() parses.
        tbfdate.Text = tbtodate.Text = DateTime.Today.ToString("d-MM-yyyy");
        rdiobtndetailornot.SelectedIndex = 0;
        tick(chklscolumn, true);
        showreport(false);
        ddlcollege.DataSource = select("select college_code, college_name from college order by college_code");
        ddlcollege.DataTextField = "college_name";
        ddlcollege.DataValueField = "college_code";
        ddlcollege.DataBind();
        // This must follow the dropdown binding, because every list query reads
        // ddlcollege.SelectedValue.
        bindall();
    }

    DataTable select(string sql, params object[] values)
    {
        var dt = new DataTable();
        using (var con = new SqliteConnection(ConfigurationManager.ConnectionStrings["blackbox"].ConnectionString))
        using (var cmd = new SqliteCommand(sql, con))
        {
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            new SqliteDataAdapter(cmd).Fill(dt);
        }
        return dt;
    }

    string ticked(CheckBoxList lst)
    {
        // Wraps the ticked values in commas, e.g. items 3 and 7 give ",3,7,". The SQL tests
        // membership with instr(list, ',' || code || ','), so "3" cannot match inside "13".
        // Nothing ticked gives ",,", which matches no code and which Buttongo_Click checks for.
        return "," + string.Join(",", lst.Items.Cast<ListItem>().Where(li => li.Selected).Select(li => li.Value)) + ",";
    }

    void tick(CheckBoxList lst, bool state)
    {
        foreach (ListItem li in lst.Items)
            li.Selected = state;
    }

    void count(CheckBoxList lst, CheckBox all, TextBox txt, string name)
    {
        int n = lst.Items.Cast<ListItem>().Count(li => li.Selected);
        // For example, 2 of 4 ticked gives "Staff (2)". Select-all is checked only when every item
        // is ticked, so an empty list leaves it unchecked.
        txt.Text = n == 0 ? "---Select---" : name + " (" + n + ")";
        all.Checked = n > 0 && n == lst.Items.Count;
    }

    /// <summary>
    /// Query column 0 becomes the item value and column 1 its text; every fresh list starts fully
    /// ticked.
    /// </summary>
    void bind(CheckBoxList lst, CheckBox all, TextBox txt, string name, DataTable dt)
    {
        lst.DataSource = dt;
        lst.DataTextField = dt.Columns[1].ColumnName;
        lst.DataValueField = dt.Columns[0].ColumnName;
        lst.DataBind();
        tick(lst, true);
        count(lst, all, txt, name);
    }

    /// <summary>
    /// Order matters: the staff query reads the designation and branch ticks, and the subject query
    /// reads the branch ticks, so those lists are bound first.
    /// </summary>
    void bindall()
    {
        bindbranch();
        binddesi();
        bindstaff();
        binddegsubject();
        bindhour();
    }

    string branchname()
    {
        return chkdegreewise.Checked ? "Degree" : "Department";
    }

    void bindbranch()
    {
        // The branch list holds degrees in degree-wise mode and departments otherwise.
        string sql = chkdegreewise.Checked
            ? "select degree_code, degree_name from degree where college_code = @p0 order by degree_code"
            : "select dept_code, dept_name from department where college_code = @p0 order by dept_code";
        bind(chklstbranch, chkbranch, txtbranch, branchname(), select(sql, ddlcollege.SelectedValue));
    }

    void binddesi()
    {
        bind(cbldesi, chkdesi, txtdesi, "Designation", select("select desig_code, desig_name from designation where college_code = @p0 order by desig_code", ddlcollege.SelectedValue));
    }

    void bindstaff()
    {
        // In department mode, staff are limited to the ticked departments. In degree-wise mode @p2
        // is null, so "@p2 is null" is true and only the designation filter applies.
        bind(chklststaff, chkstaff, txtstaff, "Staff", select("select staff_code, staff_name from staff where college_code = @p0 and instr(@p1, ',' || desig_code || ',') > 0 and (@p2 is null or instr(@p2, ',' || dept_code || ',') > 0) order by staff_code",
            ddlcollege.SelectedValue, ticked(cbldesi), chkdegreewise.Checked ? null : ticked(chklstbranch)));
    }

    void binddegsubject()
    {
        // Subjects are limited to the ticked degrees only in degree-wise mode; otherwise every
        // subject of the college's degrees is listed.
        bind(cblDegSubject, chkDegSubject, txtDegSubject, "Subject", select("select s.subject_code, s.subject_name from subject s join degree d on d.degree_code = s.degree_code where d.college_code = @p0 and (@p1 is null or instr(@p1, ',' || s.degree_code || ',') > 0) order by s.subject_code",
            ddlcollege.SelectedValue, chkdegreewise.Checked ? ticked(chklstbranch) : null));
    }

    void bindhour()
    {
        chklsthour.Items.Clear();
        // Reads the college's hours per day from its row, which must exist; for example, 5 gives
        // items "1" to "5", all ticked.
        int hours = Convert.ToInt32(select("select no_of_hours from college where college_code = @p0", ddlcollege.SelectedValue).Rows[0][0]);
        for (int h = 1; h <= hours; h++)
            chklsthour.Items.Add(h.ToString());
        tick(chklsthour, true);
        count(chklsthour, chkhour, txthour, "Hour");
    }

    /// <summary>
    /// Branch ticks feed the subject list in degree-wise mode and the staff list otherwise, so only
    /// that list is rebound.
    /// </summary>
    void branchchanged()
    {
        count(chklstbranch, chkbranch, txtbranch, branchname());
        if (chkdegreewise.Checked)
            binddegsubject();
        else
            bindstaff();
    }

    void showreport(bool visible)
    {
        // The print view is hidden every time, so any rerun or error drops a stale printout.
        FpSpread1.Visible = lblrptname.Visible = txtexcelname.Visible = btnxl.Visible = btnprintmaster.Visible = visible;
        Printcontrol.Visible = false;
    }

    string day(TextBox txt)
    {
        DateTime d;
        // A string that does not match d-MM-yyyy exactly, such as "2026-11-01", gives null. A
        // valid one becomes yyyy-MM-dd, the form compared with class_date in SQL; for example,
        // "1-11-2026" gives "2026-11-01".
        return DateTime.TryParseExact(txt.Text, "d-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d.ToString("yyyy-MM-dd") : null;
    }

    void datecheck()
    {
        // yyyy-MM-dd strings sort like dates, so an ordinal comparison works. The message shows
        // only when both dates parse and from is later; an unparsable date is left to
        // Buttongo_Click.
        lbldatediff.Visible = day(tbfdate) != null && day(tbtodate) != null && string.CompareOrdinal(day(tbfdate), day(tbtodate)) > 0;
    }

    List<int> columnorder()
    {
        // Keeps the stored order of columns that are still ticked, then appends newly ticked ones
        // in list order. For example, starting from 0..5: unticking 0 gives 1..5, unticking 3
        // gives 1,2,4,5, and reticking 0 gives 1,2,4,5,0. With no stored order, every ticked item
        // comes in list order.
        List<int> order = (ViewState["order"] as int[] ?? new int[0]).Where(i => chklscolumn.Items[i].Selected).ToList();
        order.AddRange(Enumerable.Range(0, chklscolumn.Items.Count).Where(i => chklscolumn.Items[i].Selected && !order.Contains(i)));
        ViewState["order"] = order.ToArray();
        return order;
    }

    protected void ddlcollege_SelectedIndexChanged(object sender, EventArgs e)
    {
        bindall();
    }

    /// <summary>
    /// The mode switch changes the branch list and which filter applies to staff and subjects, so
    /// all three lists are rebound; designations and hours stay as they are.
    /// </summary>
    protected void chkdegreewise_CheckedChanged(object sender, EventArgs e)
    {
        bindbranch();
        bindstaff();
        binddegsubject();
    }

    protected void chkbranch_CheckedChanged(object sender, EventArgs e)
    {
        // The select-all box sets every branch tick, then takes the same path as a single tick.
        tick(chklstbranch, chkbranch.Checked);
        branchchanged();
    }

    protected void chklstbranch_SelectedIndexChanged(object sender, EventArgs e)
    {
        branchchanged();
    }

    protected void chkdesi_CheckedChanged(object sender, EventArgs e)
    {
        tick(cbldesi, chkdesi.Checked);
        // Reuses the list's own handler so the text box and the staff list are refreshed.
        cbldesi_SelectedIndexChanged(sender, e);
    }

    protected void cbldesi_SelectedIndexChanged(object sender, EventArgs e)
    {
        count(cbldesi, chkdesi, txtdesi, "Designation");
        bindstaff();
    }

    protected void chkstaff_CheckedChanged(object sender, EventArgs e)
    {
        tick(chklststaff, chkstaff.Checked);
        chklststaff_SelectedIndexChanged(sender, e);
    }

    protected void chklststaff_SelectedIndexChanged(object sender, EventArgs e)
    {
        count(chklststaff, chkstaff, txtstaff, "Staff");
    }

    protected void chkDegSubject_CheckedChanged(object sender, EventArgs e)
    {
        tick(cblDegSubject, chkDegSubject.Checked);
        cblDegSubject_SelectedIndexChanged(sender, e);
    }

    protected void cblDegSubject_SelectedIndexChanged(object sender, EventArgs e)
    {
        count(cblDegSubject, chkDegSubject, txtDegSubject, "Subject");
    }

    protected void chkhour_CheckedChanged(object sender, EventArgs e)
    {
        tick(chklsthour, chkhour.Checked);
        chklsthour_SelectedIndexChanged(sender, e);
    }

    protected void chklsthour_SelectedIndexChanged(object sender, EventArgs e)
    {
        count(chklsthour, chkhour, txthour, "Hour");
    }

    protected void tbfdate_TextChanged(object sender, EventArgs e)
    {
        datecheck();
    }

    protected void tbtodate_TextChanged(object sender, EventArgs e)
    {
        datecheck();
    }

    protected void Buttongo_Click(object sender, EventArgs e)
    {
        string from = day(tbfdate), to = day(tbtodate);
        datecheck();
        // Checks run in order, and the first failure wins: both dates must parse, then staff,
        // subjects and hours each need a tick (",," means none).
        lblerror.Text = from == null || to == null ? "Enter the dates as d-MM-yyyy" : ticked(chklststaff) == ",," ? "Select the staff"
            : ticked(cblDegSubject) == ",," ? "Select the subjects" : ticked(chklsthour) == ",," ? "Select the hours" : "";
        lblerror.Visible = lblerror.Text != "";
        // The old report and the no-rows message are hidden before any early return, so an error
        // never leaves a stale report showing.
        Labelstaf.Visible = false;
        showreport(false);
        // datecheck ran above, so a from date later than the to date also stops here.
        if (lblerror.Visible || lbldatediff.Visible)
            return;
        bool detail = rdiobtndetailornot.SelectedValue == "Detail";
        // The first query columns line up by index with the column-choice items. In detail mode
        // the date is cast through integer to drop the day's leading zero, e.g. "04" becomes 4,
        // giving "4-11-2026". Count mode groups by staff and gives all rows, rows with entered_on,
        // and their difference, e.g. 4, 3, 1.
        DataTable dt = select("select d.dept_name, g.desig_name, s.category, s.staff_type, s.staff_code, s.staff_name, "
            + (detail ? "cast(strftime('%d', c.class_date) as integer) || strftime('-%m-%Y', c.class_date), c.hour, e.degree_name, b.subject_name, coalesce(c.entered_on, 'Not Entered')"
                : "count(*), count(c.entered_on), count(*) - count(c.entered_on)")
            + " from classhour c join staff s on s.staff_code = c.staff_code join department d on d.dept_code = s.dept_code"
            + " join designation g on g.desig_code = s.desig_code join subject b on b.subject_code = c.subject_code join degree e on e.degree_code = b.degree_code"
            + " where s.college_code = @p0 and c.class_date between @p1 and @p2 and instr(@p3, ',' || c.staff_code || ',') > 0"
            + " and instr(@p4, ',' || c.subject_code || ',') > 0 and instr(@p5, ',' || c.hour || ',') > 0"
            + (detail ? " order by s.staff_code, c.class_date, c.hour" : " group by s.staff_code order by s.staff_code"),
            ddlcollege.SelectedValue, from, to, ticked(chklststaff), ticked(cblDegSubject), ticked(chklsthour));
        Labelstaf.Visible = dt.Rows.Count == 0;
        if (Labelstaf.Visible)
            return;
        string[] heads = chklscolumn.Items.Cast<ListItem>().Select(li => li.Text)
            .Concat(detail ? new[] { "Date", "Hour", "Degree", "Subject", "Entered On" } : new[] { "Total Hours", "Entered", "Not Entered" }).ToArray();
        // The chosen columns come in ticked order, and the mode's fixed columns always follow. For
        // example, with six choice items, count mode's nine heads append indexes 6, 7 and 8.
        List<int> cols = columnorder().Concat(Enumerable.Range(chklscolumn.Items.Count, heads.Length - chklscolumn.Items.Count)).ToList();
        SheetView sheet = FpSpread1.Sheets[0];
        sheet.RowCount = dt.Rows.Count;
        // One extra leading column holds the serial number.
        sheet.ColumnCount = cols.Count + 1;
        sheet.ColumnHeader.Cells[0, 0].Text = "S.No";
        for (int c = 0; c < cols.Count; c++)
            sheet.ColumnHeader.Cells[0, c + 1].Text = heads[cols[c]];
        for (int r = 0; r < dt.Rows.Count; r++)
        {
            sheet.Cells[r, 0].Text = (r + 1).ToString();
            for (int c = 0; c < cols.Count; c++)
                sheet.Cells[r, c + 1].Text = dt.Rows[r][cols[c]].ToString();
        }
        showreport(true);
    }

    protected void chklscolumn_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Records the new order even with no report shown. If a report is shown, it is rebuilt by
        // rerunning Go, which repeats every input check.
        columnorder();
        if (FpSpread1.Visible)
            Buttongo_Click(sender, e);
    }

    protected void btnxl_Click(object sender, EventArgs e)
    {
        // The message text is always set but shown only when the name is blank.
        lblerror.Text = "Enter the report name";
        lblerror.Visible = txtexcelname.Text.Trim() == "";
        if (lblerror.Visible)
            return;
        Response.Clear();
        Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
        Response.AddHeader("Content-Disposition", "attachment; filename=\"" + txtexcelname.Text.Trim() + ".xlsx\"");
        FpSpread1.SaveExcel(Response.OutputStream);
        // Ending the response stops page rendering, so no HTML is appended after the workbook
        // bytes.
        Response.End();
    }

    protected void btnprintmaster_Click(object sender, EventArgs e)
    {
        // Three heading lines: college name, report title, and the date range as typed.
        Printcontrol.loadspread(FpSpread1, ddlcollege.SelectedItem.Text, "Black Box", "From : " + tbfdate.Text + "  To : " + tbtodate.Text);
        Printcontrol.Visible = true;
    }
}
