<%@ Page Language="C#" MasterPageFile="app-frame.master" AutoEventWireup="true" CodeFile="Search.aspx.cs" Inherits="Search" Title="MaxBlox" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolder3" Runat="Server">
<script type="text/javascript" src="scripts/Search.js" language="javascript"></script>
<table style="width: 100%" cellpadding="2" cellspacing="0" border="0">
    <tr>
        <td><asp:Label ID="lblMessage" runat="server" CssClass="defaultFont" Font-Size="X-Small" ForeColor="Black"></asp:Label></td>
        <td colspan="3" style="width:1%"></td>
    </tr>
    <tr class="pgForm_title">
        <td align="left" style="height:25px;"><img src="Images/DataSearch.PNG" alt="" style="vertical-align: middle;" />&nbsp;&nbsp;<asp:Label ID="lblHeader" runat="server" Text="Search" Width="207px"></asp:Label></td>
    </tr>
    <tr>
        <td id="td_Page_ToopTip" runat="server"></td>
    </tr>
</table>

<table id="TABLE1" runat="server" style="width: 100%; table-layout:fixed;" cellpadding="3" cellspacing="0" border="0">
    <tr>
        <td align="left" style="width: 380px;"><asp:Label ID="lbl_Text" runat="server" Text="Search for " CssClass="controllabelfont"></asp:Label>
        <asp:TextBox ID="txt_search" runat="server" Width="250px" CssClass="controlfont"></asp:TextBox>
        <asp:Button ID="bt_GoSearch" runat="server" UseSubmitBehavior="true" CssClass="controlfont" Text="Go" OnClientClick="javascript:mb_processSearchGo(); return false;" style="width:60px; vertical-align:bottom;" OnClick="btnGo_Click" /></td>
        <td valign="bottom" style="width:202px;">
            <asp:Panel ID="div_search_in" runat="server" CssClass="Dynamic_PageHeaderRow" style="vertical-align:middle; width:202px;">
                <span>&nbsp;&nbsp;Search in..</span>&nbsp;&nbsp;&nbsp;<img id="Image2" alt="" src="Images/arrowDown.gif" />
            </asp:Panel>
            <div id="div_search_in_obj" class="NotesTable" style="background-color:White; position:relative; display:none; height:150px; width:200px; overflow:auto;">
                <asp:CheckBox ID="chkSelectDeselectAll" runat="server" CssClass="controlfont" CellPadding="0" CellSpacing="0" onClick="javascript:selectallcheckbox();" Text="Select All" />
                <asp:CheckBoxList ID="cbl_search_in_obj" runat="server" CssClass="controlfont" CellPadding="0" CellSpacing="0" onClick="javascript:Deselectallcheckbox();"></asp:CheckBoxList>
            </div>
            <cc1:HoverMenuExtender ID="HoverMenuExtender_DataSearch" runat="server" OffsetX="0" OffsetY="25" TargetControlID="div_search_in" PopupControlID="div_search_in_obj"></cc1:HoverMenuExtender>
        </td>
        <td></td>
    </tr>
    <tr>
        <td id="td_process" runat="server" colspan="3" class="controllabelfont" style="width: 100%; height: 20px;"></td>
    </tr>
</table>
<table id="TABLE2" runat="server" style="width: 100%; table-layout:fixed;" cellpadding="3" cellspacing="0" border="0">
    <tr>
        <td>
            <div id="DynamicDataResults" runat="server" style="vertical-align:middle;">
            </div>
        </td>
        <td style="width:0%"></td>
    </tr>
</table>
</asp:Content>
