public partial class Usercontrols_PrintMaster : System.Web.UI.UserControl
{
}
