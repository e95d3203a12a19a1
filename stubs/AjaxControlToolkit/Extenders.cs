// Stand-in for the AJAX Control Toolkit: PopupControlExtender, CalendarExtender and
// CollapsiblePanelExtender, each a control that registers a small client script.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public abstract class Extender : Control
    {
        public string TargetControlID { get; set; }

        protected string cid(string id)
        {
            return NamingContainer.FindControl(id).ClientID;
        }

        protected abstract string script();

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            ScriptManager.RegisterStartupScript(this, GetType(), ClientID, script(), true);
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    public class PopupControlExtender : Extender
    {
        public string PopupControlID { get; set; }
        /// <summary>
        /// Position is never read here, so the popup always opens just below the target, unlike the
        /// toolkit's extender, which places it by this setting.
        /// </summary>
        public string Position { get; set; }

        protected override string script()
        {
            return "(function(t,p){t=document.getElementById(t);p=document.getElementById(p);" +
                "var s=p.style;s.display='none';s.position='absolute';s.zIndex=100;s.background='#fff';" +
                "t.onclick=function(e){s.left=t.offsetLeft+'px';s.top=t.offsetTop+t.offsetHeight+'px';s.display='block';e.stopPropagation();};" +
                "p.onclick=function(e){e.stopPropagation();};" +
                "document.addEventListener('click',function(){s.display='none';});})('" +
                cid(TargetControlID) + "','" + cid(PopupControlID) + "');";
        }
    }

    public class CalendarExtender : Extender
    {
        /// <summary>
        /// This class writes Format-shaped text back from the browser's own date picker; the
        /// toolkit's extender shows its own popup calendar instead.
        /// </summary>
        public string Format { get; set; }

        protected override string script()
        {
            return "(function(t,f){t=document.getElementById(t);var d=document.createElement('input');d.type='date';" +
                "d.style.cssText='position:absolute;width:0;height:0;opacity:0;border:0;padding:0';t.parentNode.insertBefore(d,t.nextSibling);" +
                "t.onclick=function(){d.showPicker();};" +
                "d.onchange=function(){var v=d.value.split('-');if(v.length<3)return;" +
                "t.value=f.replace(/yyyy|MM|dd|d/g,function(k){return{yyyy:v[0],MM:v[1],dd:v[2],d:+v[2]}[k];});" +
                "t.dispatchEvent(new Event('change'));};})('" + cid(TargetControlID) + "','" + Format + "');";
        }
    }

    public class CollapsiblePanelExtender : Extender
    {
        public bool Collapsed { get; set; }
        /// <summary>
        /// CollapsedSize and TextLabelID are never read here: a collapsed panel is hidden outright
        /// and no label text changes, unlike the toolkit's extender.
        /// </summary>
        public int CollapsedSize { get; set; }
        public string ExpandControlID { get; set; }
        public string CollapseControlID { get; set; }
        public string ImageControlID { get; set; }
        public string ExpandedImage { get; set; }
        public string CollapsedImage { get; set; }
        public string TextLabelID { get; set; }

        protected override string script()
        {
            string state = Page.Request.Form[UniqueID];
            if (state != null)
                Collapsed = state == "1";
            ScriptManager.RegisterHiddenField(this, UniqueID, Collapsed ? "1" : "0");
            return "(function(b,x,c,i,h){b=document.getElementById(b);i=document.getElementById(i);" +
                "h=document.getElementsByName(h)[0];" +
                "var s=function(){var k=h.value=='1';b.style.display=k?'none':'';i.src=k?'" + ResolveUrl(CollapsedImage) + "':'" + ResolveUrl(ExpandedImage) + "';};" +
                "document.getElementById(x).onclick=document.getElementById(c).onclick=function(){h.value=h.value=='1'?'0':'1';s();};s();})('" +
                cid(TargetControlID) + "','" + cid(ExpandControlID) + "','" + cid(CollapseControlID) + "','" + cid(ImageControlID) + "','" + UniqueID + "');";
        }
    }
}
