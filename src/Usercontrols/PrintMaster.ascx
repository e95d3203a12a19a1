<%@ Control Language="C#" AutoEventWireup="true" CodeFile="PrintMaster.ascx.cs" Inherits="Usercontrols_PrintMaster" %>
<div>
    <asp:Literal ID="ltheading" runat="server"></asp:Literal>
    <asp:Literal ID="ltrows" runat="server"></asp:Literal>
    <input type="button" value="Print" onclick="window.print();" />
</div>
