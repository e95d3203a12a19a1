/*
 * Turns a spread's first sheet into static HTML for printing. Each heading string becomes an
 * encoded h3 in ltheading. The column header row, then every data row, becomes a bordered table in
 * ltrows.
 */
using System;
using System.Text;
using System.Web;
using FarPoint.Web.Spread;

public partial class Usercontrols_PrintMaster : System.Web.UI.UserControl
{
    public void loadspread(FpSpread spread, params string[] heading)
    {
        var html = new StringBuilder();
        foreach (string line in heading)
            html.Append("<h3>" + HttpUtility.HtmlEncode(line) + "</h3>");
        ltheading.Text = html.ToString();
        SheetView sheet = spread.Sheets[0];
        html = new StringBuilder("<table border=\"1\" cellspacing=\"0\">");
        // Row -1 stands for the column header, so the header is written first through the same
        // cell loop as the data.
        for (int r = -1; r < sheet.RowCount; r++)
        {
            html.Append("<tr>");
            for (int c = 0; c < sheet.ColumnCount; c++)
                html.Append("<td>" + HttpUtility.HtmlEncode((r < 0 ? sheet.ColumnHeader.Cells[0, c] : sheet.Cells[r, c]).Text) + "</td>");
            html.Append("</tr>");
        }
        ltrows.Text = html.Append("</table>").ToString();
    }
}
