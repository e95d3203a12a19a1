<%@ Page Language="C#" MaintainScrollPositionOnPostback="true" AutoEventWireup="true" MasterPageFile="~/BlackBoxMod/BlackBoxSubSiteMaster.master" EnableEventValidation="false"
    CodeFile="blackbox3.aspx.cs" Inherits="blackbox3" Title="" %>

<%@ Register Src="~/Usercontrols/PrintMaster.ascx" TagName="PrintControl" TagPrefix="usercontrol" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <link href="blackbox.css" rel="stylesheet" type="text/css" />
    <script src="Scripts/jquerygrid.js" type="text/javascript"></script>
    <script src="Scripts/jquerydialog.js" type="text/javascript"></script>
    <script>
        function display() {
            document.getElementById('<%=lblerror.ClientID %>').innerHTML = "";
        }
    </script>
    <script type="text/javascript">

        var gridView1 = "<%=FpSpread1.ClientID %>";

        function CheckBoxListSelect1(cbControl, state) {
            var chkBoxList = document.getElementById(cbControl);
            var chkBoxCount = chkBoxList.getElementsByTagName("input");
            for (var i = 0; i < chkBoxCount.length; i++) {
                chkBoxCount[i].checked = state;
            }
            return false;
        }

        function gridview1(id) {
            if (document.getElementById(id).style.visibility == 'hidden') {
                document.getElementById(id).style.visibility = 'visible';
                return true;
            } else {
                document.getElementById(id).style.visibility = 'hidden';
                return false;
            }
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <center>
        <asp:Label ID="Label4" Style="margin: 0px; margin-bottom: 10px;
            margin-top: 10px; position: relative;" ForeColor="Green" CssClass="fontstyleheader"
            runat="server" Text="Black Box"></asp:Label>
    <asp:Panel ID="pnl_filter" runat="server" Style="margin: 0px; margin-bottom: 10px;
        margin-top: 10px; position: relative;">
        <table class="maintablestyle">
            <tr>
                <td>
                    <asp:Label ID="Label1" runat="server" Text="College" Font-Bold="true" Font-Names="Book Antiqua"
                        Font-Size="Medium"></asp:Label>
                </td>
                <td>
                    <asp:DropDownList ID="ddlcollege" runat="server" Font-Bold="true" Font-Names="Book Antiqua"
                        Font-Size="Medium" AutoPostBack="True" Width="181px" 
                        onselectedindexchanged="ddlcollege_SelectedIndexChanged">
                    </asp:DropDownList>
                </td>
                <td>
                    <asp:CheckBox ID="chkdegreewise" runat="server" Font-Bold="true" Text="DegreeWise"
                        OnCheckedChanged="chkdegreewise_CheckedChanged" AutoPostBack="True" />
                </td>
                 <td>
                 <asp:RadioButton ID="rbAtt" runat="server" GroupName="CA" Visible="false" Text="Attendance"  />
                  <asp:RadioButton ID="rbCAM" runat="server" GroupName="CA" Visible="false" Text="CAM Details"  />
                        
                    </td>
                    <td colspan="3">
                        <asp:RadioButtonList ID="rdiobtndetailornot" runat="server" 
                            RepeatDirection="Horizontal" Font-Bold="True">
                            <asp:ListItem>Count</asp:ListItem>
                            <asp:ListItem>Detail</asp:ListItem>
                        </asp:RadioButtonList>
                    </td>
                </tr>
                <tr>
                    <td>
                        <asp:Label ID="deptlbl" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                            Font-Size="Medium" Text="Department" Style="font-family: 'Book Antiqua';"></asp:Label>
                    </td>
                    <td>
                        <div style="position: relative;">
                            <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                                <ContentTemplate>
                                    <asp:TextBox ID="txtbranch" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                        Font-Size="Medium" Height="20px" ReadOnly="True" Style="font-family: 'Book Antiqua';"
                                        Width="180px">---Select---</asp:TextBox>
                                    <asp:Panel ID="pbranch" runat="server" CssClass="multxtpanel" Style="overflow-x: hidden;
                                        overflow-y: hidden;">
                                        <asp:CheckBox ID="chkbranch" runat="server" AutoPostBack="True" Font-Bold="True"
                                            Font-Names="Book Antiqua" Font-Size="Medium" OnCheckedChanged="chkbranch_CheckedChanged"
                                            Text="Select All" />
                                        <asp:CheckBoxList ID="chklstbranch" runat="server" AutoPostBack="True" Font-Bold="True"
                                            Font-Names="Book Antiqua" Font-Size="Medium" OnSelectedIndexChanged="chklstbranch_SelectedIndexChanged"
                                            Style="font-family: 'Book Antiqua'">
                                        </asp:CheckBoxList>
                                    </asp:Panel>
                                    <asp:PopupControlExtender ID="PopupControlExtender1" runat="server" TargetControlID="txtbranch"
                                        PopupControlID="pbranch" Position="Bottom">
                                    </asp:PopupControlExtender>
                                </ContentTemplate>
                            </asp:UpdatePanel>
                        </div>
                    </td>
                    <td>
                        <asp:Label ID="lbldesignation" Width="100px" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                            Font-Size="Medium" Text="Designation" Style="font-family: 'Book Antiqua';"
                            ForeColor="Black"></asp:Label>
                    </td>
                    <td>
                        <div style="position: relative;">
                            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                                <ContentTemplate>
                                    <asp:TextBox ID="txtdesi" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                        Font-Size="Medium" Height="20px" ReadOnly="True" Style="font-family: 'Book Antiqua';">---Select---</asp:TextBox>
                                    <asp:Panel ID="Paneldesi" runat="server" Height="300px" CssClass="multxtpanel">
                                        <asp:CheckBox ID="chkdesi" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                            Font-Size="Medium" OnCheckedChanged="chkdesi_CheckedChanged" Text="Select All"
                                            AutoPostBack="True" />
                                        <asp:CheckBoxList ID="cbldesi" runat="server" AutoPostBack="True" Font-Bold="True"
                                            Font-Names="Book Antiqua" Font-Size="Medium" 
                                            OnSelectedIndexChanged="cbldesi_SelectedIndexChanged">
                                        </asp:CheckBoxList>
                                    </asp:Panel>
                                    <asp:PopupControlExtender ID="PopupControlExtender2" runat="server" TargetControlID="txtdesi"
                                        PopupControlID="Paneldesi" Position="Bottom">
                                    </asp:PopupControlExtender>
                                </ContentTemplate>
                            </asp:UpdatePanel>
                        </div>
                    </td>
                    <td class="style3">
                        <asp:Label ID="lblstaff" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                            Font-Size="Medium" Text="Staff Name" Style="font-family: 'Book Antiqua';"></asp:Label>
                    </td>
                    <td>
                        <div style="position: relative;">
                            <asp:UpdatePanel ID="UpdatePanel3" runat="server">
                                <ContentTemplate>
                                    <asp:TextBox ID="txtstaff" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                        Font-Size="Medium" Height="20px" ReadOnly="True" Style="font-family: 'Book Antiqua';"
                                        Text="---Select---"></asp:TextBox>
                                    <asp:Panel ID="pstaff" runat="server" Height="300px" Width="361px" CssClass="multxtpanel">
                                        <asp:CheckBox ID="chkstaff" runat="server" AutoPostBack="True" Font-Bold="True" Font-Names="Book Antiqua"
                                            Font-Size="Medium" OnCheckedChanged="chkstaff_CheckedChanged" Text="Select All" />
                                        <asp:CheckBoxList ID="chklststaff" runat="server" AutoPostBack="True" Font-Bold="True"
                                            Font-Names="Book Antiqua" Font-Size="Medium" Height="58px" 
                                            OnSelectedIndexChanged="chklststaff_SelectedIndexChanged" Style="font-family: 'Book Antiqua'">
                                        </asp:CheckBoxList>
                                    </asp:Panel>
                                    <asp:PopupControlExtender ID="PopupControlExtender3" runat="server" TargetControlID="txtstaff"
                                        PopupControlID="pstaff" Position="Bottom">
                                    </asp:PopupControlExtender>
                                </ContentTemplate>
                            </asp:UpdatePanel>
                        </div>
                    </td>
                </tr>
                <tr>
                
                 <td>
                        <asp:Label ID="lblDegSubject" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                            Font-Size="Medium" Text="Subjects"></asp:Label>
                    </td>
                    <td>
                       <div style="position: relative;">
                            <asp:UpdatePanel ID="UpdatePanel5" runat="server">
                                <ContentTemplate>
                                    <asp:TextBox ID="txtDegSubject" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                        Font-Size="Medium" Height="20px" ReadOnly="True" Style="font-family: 'Book Antiqua';"
                                        Text="---Select---" Width="100px"></asp:TextBox>
                                    &nbsp;&nbsp;&nbsp;
                                    <asp:Panel ID="Panel1" runat="server" Width="254px" CssClass="multxtpanel" Style="overflow-x: hidden;
                                        overflow-y: hidden;">
                                        <asp:CheckBox ID="chkDegSubject" runat="server" AutoPostBack="True" Font-Bold="True"
                                            Font-Names="Book Antiqua" Font-Size="Medium" OnCheckedChanged="chkDegSubject_CheckedChanged"
                                            Text="Select All" />
                                        <asp:CheckBoxList ID="cblDegSubject" runat="server" AutoPostBack="True" Font-Bold="True"
                                            Font-Names="Book Antiqua" Font-Size="Medium" Height="58px" OnSelectedIndexChanged="cblDegSubject_SelectedIndexChanged"
                                            Style="font-family: 'Book Antiqua'">
                                        </asp:CheckBoxList>
                                    </asp:Panel>
                                    <asp:PopupControlExtender ID="PopupControlExtender5" runat="server" TargetControlID="txtDegSubject"
                                        PopupControlID="Panel1" Position="Bottom">
                                    </asp:PopupControlExtender>
                                </ContentTemplate>
                            </asp:UpdatePanel>
                        </div>
                    </td>
                   
                    <td>
                        <asp:Label ID="lblhour" Width="61px" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                            Font-Size="Medium" Text="Hour" Style="font-family: 'Book Antiqua';" ForeColor="Black"></asp:Label>
                    </td>
                    <td>
                        <div style="position: relative;">
                            <asp:UpdatePanel ID="UpdatePanel4" runat="server">
                                <ContentTemplate>
                                    <asp:TextBox ID="txthour" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                        Font-Size="Medium" Height="20px" ReadOnly="True" Style="font-family: 'Book Antiqua';"
                                        Text="---Select---" Width="100px"></asp:TextBox>
                                    &nbsp;&nbsp;&nbsp;
                                    <asp:Panel ID="phour" runat="server" CssClass="multxtpanel" Style="overflow-x: hidden;
                                        overflow-y: hidden;">
                                        <asp:CheckBox ID="chkhour" runat="server" AutoPostBack="True" Font-Bold="True"
                                            Font-Names="Book Antiqua" Font-Size="Medium" OnCheckedChanged="chkhour_CheckedChanged"
                                            Text="Select All" />
                                        <asp:CheckBoxList ID="chklsthour" runat="server" AutoPostBack="True" Font-Bold="True"
                                            Font-Names="Book Antiqua" Font-Size="Medium" Height="58px" OnSelectedIndexChanged="chklsthour_SelectedIndexChanged"
                                            Style="font-family: 'Book Antiqua'">
                                        </asp:CheckBoxList>
                                    </asp:Panel>
                                    <asp:PopupControlExtender ID="PopupControlExtender4" runat="server" TargetControlID="txthour"
                                        PopupControlID="phour" Position="Bottom">
                                    </asp:PopupControlExtender>
                                </ContentTemplate>
                            </asp:UpdatePanel>
                        </div>
                    </td>
                    <td>
                        <asp:Label ID="Labelfdate" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                            Font-Size="Medium" Text="From Date" Style="font-family: 'Book Antiqua';"></asp:Label>
                    </td>
                    <td>
                        <asp:TextBox ID="tbfdate" Width="91px" runat="server" AutoPostBack="True" OnTextChanged="tbfdate_TextChanged"
                            Style="font-family: 'Book Antiqua';" Font-Bold="True" Font-Names="Book Antiqua"
                            Font-Size="Medium">
                        </asp:TextBox>
                        <asp:CalendarExtender ID="CalendarExtender1" runat="server" Format="d-MM-yyyy" TargetControlID="tbfdate">
                        </asp:CalendarExtender>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbfdate"
                            Display="Dynamic" ErrorMessage="Select From Date" ForeColor="Red" Width="110px"></asp:RequiredFieldValidator>
                    </td>
                    <td>
                        <asp:Label ID="Labeltodate" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                            Font-Size="Medium" Text="To Date" Style="font-family: 'Book Antiqua';"></asp:Label>
                    </td>
                    <td>
                        <asp:TextBox ID="tbtodate" Width="80px" runat="server" OnTextChanged="tbtodate_TextChanged"
                            AutoPostBack="True" Font-Bold="True" Style="font-family: 'Book Antiqua';" Font-Names="Book Antiqua"
                            Font-Size="Medium">
                        </asp:TextBox>
                        <asp:CalendarExtender ID="CalendarExtender2" runat="server" Format="d-MM-yyyy" TargetControlID="tbtodate">
                        </asp:CalendarExtender>
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tbtodate"
                            Display="Dynamic" ErrorMessage="Select From Date" ForeColor="Red" Width="110px"></asp:RequiredFieldValidator>
                    </td>
                    <td>
                        <asp:Button ID="Buttongo" Style="width: 50px;
                            font-family: 'Book Antiqua';" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                            Font-Size="Medium" OnClick="Buttongo_Click" Text="Go" />
                    </td>
                </tr>
            </table>
        </asp:Panel>
        <asp:Panel ID="pheaderfilter" runat="server" CssClass="cpHeader" BackColor="#719DDB"
            Width="959px" Style="margin: 0px; margin-bottom: 10px; margin-top: 10px; position: relative;">
            <asp:Label ID="Labelfilter" runat="server" Text="Column Order" Font-Bold="true" Font-Names="Book Antiqua"
                Font-Size="Medium"></asp:Label>
            <asp:Image ID="Imagefilter" CssClass="cpimage" runat="server" ImageUrl="right.jpeg"
                ImageAlign="Right" />
        </asp:Panel>
        <asp:Panel ID="pbodyfilter" runat="server" CssClass="cpBody" Width="952px">
            <center>
                <asp:CheckBoxList ID="chklscolumn" runat="server" AutoPostBack="True" Font-Bold="True"
                    Font-Names="Book Antiqua" Font-Size="Medium" 
                    onselectedindexchanged="chklscolumn_SelectedIndexChanged" RepeatColumns="8" 
                    RepeatDirection="Horizontal">
                    <asp:ListItem>Department</asp:ListItem>
                    <asp:ListItem>Designation</asp:ListItem>
                    <asp:ListItem>Category</asp:ListItem>
                    <asp:ListItem>Staff type</asp:ListItem>
                    <asp:ListItem>Staff Code</asp:ListItem>
                    <asp:ListItem>Staff Name</asp:ListItem>
                </asp:CheckBoxList>
            </center>
        </asp:Panel>
        <asp:CollapsiblePanelExtender ID="cpecolumnorder" runat="server" TargetControlID="pbodyfilter"
            CollapsedSize="0" ExpandControlID="pheaderfilter" CollapseControlID="pheaderfilter"
            Collapsed="true" ImageControlID="Imagefilter" ExpandedImage="down.jpeg" CollapsedImage="right.jpeg"
            TextLabelID="Labelfilter">
        </asp:CollapsiblePanelExtender>
    </center>
    <asp:Label ID="lblerror" runat="server" ForeColor="Red" Text="lblerrormsg" Visible="False"
        Font-Bold="True" Style="margin: 0px; margin-bottom: 10px; margin-top: 10px; position: relative;"></asp:Label>
        <asp:Label ID="Labelstaf" runat="server" ForeColor="Red" Text="There is no class for the staff between the given date"
            Visible="False" Style="margin: 0px;
        margin-bottom: 10px; margin-top: 10px; position: relative;" Font-Names="Book Antiqua"
            Font-Size="Medium"></asp:Label>
    <asp:Label ID="lbldatediff" runat="server" Font-Names="Book Antiqua" Font-Size="Medium"
        ForeColor="Red" Text="From Date Should not be greater than To Date" Visible="False"
        Style="margin: 0px; margin-bottom: 10px; margin-top: 10px; position: relative;"></asp:Label>
    <center>
        <div style="margin: 0px; margin-bottom: 10px; margin-top: 10px;">
            <FarPoint:FpSpread ID="FpSpread1" runat="server" BorderColor="Black" BorderWidth="0px"
                CssClass="spreadborder" Height="250px" Style="margin: 0px; margin-bottom: 10px; margin-top: 10px;
                position: relative;" Width="400px" ShowHeaderSelection="False">
                <sheets>
<FarPoint:SheetView SheetName="Sheet1"></FarPoint:SheetView>
</sheets>
            </FarPoint:FpSpread>
        </div>
        <div style="margin: 0px; margin-bottom: 10px; margin-top: 10px;">
            <asp:Label ID="lblrptname" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                Font-Size="Medium" Text="Report Name"></asp:Label>
            <asp:TextBox ID="txtexcelname" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                Font-Size="Medium" Height="20px" Style="font-family: 'Book Antiqua'" Width="180px"></asp:TextBox>
            <asp:Button ID="btnxl" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                Font-Size="Medium" OnClick="btnxl_Click" Text="Export Excel" />
            <asp:Button ID="btnprintmaster" runat="server" OnClick="btnprintmaster_Click" Text="Print"
                Font-Bold="True" Font-Names="Book Antiqua" Font-Size="Medium" />
            <usercontrol:PrintControl ID="Printcontrol" runat="server" Visible="false" />
        </div>
    </center>
</asp:Content>
