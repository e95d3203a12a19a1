// Stand-in for FarPoint.Web.Spread: an FpSpread drawn as a scrolling table, kept in view state,
// with SaveExcel handing on to MiniExcel.
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MiniExcelLibs;

namespace FarPoint.Web.Spread
{
    public class Cell
    {
        public string Text { get; set; }
    }

    public class CellCollection
    {
        internal Dictionary<string, Cell> cells = new Dictionary<string, Cell>();

        public Cell this[int row, int column]
        {
            get
            {
                Cell cell;
                if (!cells.TryGetValue(row + "," + column, out cell))
                    cells[row + "," + column] = cell = new Cell { Text = "" };
                return cell;
            }
        }
    }

    public class SheetHeader
    {
        public CellCollection Cells = new CellCollection();
    }

    public class SheetView
    {
        public string SheetName { get; set; }
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
        public CellCollection Cells = new CellCollection();
        public SheetHeader ColumnHeader = new SheetHeader();
    }

    public class SheetViewCollection : List<SheetView>
    {
    }

    [ParseChildren(true)]
    public class FpSpread : WebControl
    {
        SheetViewCollection sheets = new SheetViewCollection();

        /// <summary>
        /// ShowHeaderSelection is stored but never read in this class, unlike Spread, where it
        /// highlights the headers of selected cells.
        /// </summary>
        public bool ShowHeaderSelection { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SheetViewCollection Sheets
        {
            get { return sheets; }
        }

        /// <summary>
        /// Only the first sheet is drawn, kept in view state and exported; any other sheet in
        /// Sheets is ignored here, unlike Spread, which offers further sheets as tabs.
        /// </summary>
        List<string[]> rows()
        {
            SheetView s = sheets[0];
            var list = new List<string[]>();
            for (int r = -1; r < s.RowCount; r++)
            {
                var row = new string[s.ColumnCount];
                for (int c = 0; c < s.ColumnCount; c++)
                    row[c] = (r < 0 ? s.ColumnHeader.Cells[0, c] : s.Cells[r, c]).Text;
                list.Add(row);
            }
            return list;
        }

        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), rows().ToArray());
        }

        protected override void LoadViewState(object state)
        {
            var pair = (Pair)state;
            base.LoadViewState(pair.First);
            var list = (string[][])pair.Second;
            SheetView s = sheets[0];
            s.RowCount = list.Length - 1;
            s.ColumnCount = list[0].Length;
            for (int r = 0; r < list.Length; r++)
                for (int c = 0; c < s.ColumnCount; c++)
                    (r == 0 ? s.ColumnHeader.Cells[0, c] : s.Cells[r - 1, c]).Text = list[r][c];
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            Style["overflow"] = "auto";
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<table border=\"1\" cellspacing=\"0\">");
            string tag = "th";
            foreach (string[] row in rows())
            {
                writer.Write("<tr>");
                foreach (string text in row)
                    writer.Write("<" + tag + ">" + HttpUtility.HtmlEncode(text) + "</" + tag + ">");
                writer.Write("</tr>");
                tag = "td";
            }
            writer.Write("</table>");
        }

        public void SaveExcel(Stream stream)
        {
            List<string[]> list = rows();
            var data = new List<Dictionary<string, object>>();
            // Header texts become the workbook's column keys here, so two columns with the same
            // header share one key and the later value wins, unlike Spread's own export.
            for (int r = 1; r < list.Count; r++)
            {
                var row = new Dictionary<string, object>();
                for (int c = 0; c < list[0].Length; c++)
                    row[list[0][c]] = list[r][c];
                data.Add(row);
            }
            MiniExcel.SaveAs(stream, data);
        }
    }
}
