<%@ Page Language="C#" MasterPageFile="app-frame.master" AutoEventWireup="true" CodeFile="ViewAllNotes.aspx.cs" Inherits="ViewAllNotes" Title="Notes" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolder3" Runat="Server">
<asp:Label ID="lblmessage" runat="server" CssClass="defaultFont"></asp:Label>
<table id="tblcontrols" runat="server" style="width: 100%" cellpadding="3" cellspacing="0" border="0">
    <tr><td id="td_cancelheader" runat="server"></td></tr>
    <tr class="pgForm_title"><td>Notes</td></tr>
    <tr><td id="td_viewallnotes" runat="server" class="defaultFont"></td></tr>
    <tr><td id="td_cancelbottom" runat="server"></td></tr>
</table>
</asp:Content>
