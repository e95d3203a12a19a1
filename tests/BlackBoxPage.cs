/*
 * Scrapes form fields out of the page's HTML with regular expressions and replays them as a form
 * post, so postbacks can be driven over HTTP without a browser. Open fetches the page, and the
 * indexer edits fields by control id. Post raises a control's change event through __EVENTTARGET,
 * and Click posts a button's name. Each reply is parsed into a new instance, so callers reassign
 * their page after every round trip.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

// The page's form as a browser holds it, posted back as a browser would.
public class BlackBoxPage
{
    const string Url = "http://127.0.0.1:8080/blackbox3.aspx", Prefix = "ctl00$MainContent$";
    static readonly HttpClient client = new();
    public string Html;
    public List<KeyValuePair<string, string>> Fields = new();

    public static async Task<BlackBoxPage> Open() => Read(await client.GetStringAsync(Url));

    static BlackBoxPage Read(string html)
    {
        var page = new BlackBoxPage { Html = html };
        // A select keeps only its option marked selected, and none gives a null value. Checkboxes
        // and radios count only when checked, since unchecked ones are absent from a browser's
        // post. A checkbox without a value posts "on".
        foreach (Match m in Regex.Matches(html, "<input[^>]*>|<select name=\"([^\"]*)\"[\\s\\S]*?</select>"))
        {
            string tag = m.Value, type = Attr(tag, "type");
            if (tag.StartsWith("<select"))
                page.Fields.Add(new(m.Groups[1].Value, Attr(Regex.Match(tag, "<option selected[^>]*>").Value, "value")));
            else if (type is "checkbox" or "radio" ? tag.Contains("checked=") : type is "text" or "hidden")
                page.Fields.Add(new(Attr(tag, "name"), Attr(tag, "value") ?? (type == "checkbox" ? "on" : "")));
        }
        return page;
    }

    static string Attr(string tag, string name)
    {
        Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    public string this[string id]
    {
        get => Fields.Where(f => f.Key == Prefix + id).Select(f => f.Value).FirstOrDefault();
        set
        {
            // Null removes the field and, for a list id such as chklstbranch, every item field
            // under it like chklstbranch$0. A non-null value replaces just that one key.
            Fields.RemoveAll(f => f.Key == Prefix + id || value == null && f.Key.StartsWith(Prefix + id + "$"));
            if (value != null)
                Fields.Add(new(Prefix + id, value));
        }
    }

    public bool Shows(string id) => Html.Contains("id=\"ctl00_MainContent_" + id + "\"");

    public List<string> Items(string list) => Regex.Matches(Html, "for=\"ctl00_MainContent_" + list + "_\\d+\">([^<]*)<").Select(m => m.Groups[1].Value).ToList();

    public List<string[]> Report() => Rows(Regex.Match(Html, "id=\"ctl00_MainContent_FpSpread1\"[\\s\\S]*?</table>").Value);

    public static List<string[]> Rows(string table) => Regex.Matches(table, "<tr>.*?</tr>")
        .Select(r => Regex.Matches(r.Value, "<t[hd]>([^<]*)<").Select(c => WebUtility.HtmlDecode(c.Groups[1].Value)).ToArray()).ToList();

    public Task<HttpResponseMessage> Send(string target, string button = null)
    {
        // Any __EVENTTARGET scraped from the hidden fields is replaced. A button post sends an
        // empty target plus the button's name as both key and value.
        var fields = Fields.Where(f => f.Key != "__EVENTTARGET").Append(new("__EVENTTARGET", target == null ? "" : Prefix + target));
        return client.PostAsync(Url, new FormUrlEncodedContent(button == null ? fields : fields.Append(new(Prefix + button, button))));
    }

    public async Task<BlackBoxPage> Post(string target) => Read(await (await Send(target)).Content.ReadAsStringAsync());

    public async Task<BlackBoxPage> Click(string button) => Read(await (await Send(null, button)).Content.ReadAsStringAsync());
}
