<%@ Page Language="C#" AutoEventWireup="false" Inherits="EssentialAspDotNet.HierarchicalDataBinding.RepeaterSample.CustomDataBindPage" %>
<html>
<body>
<form runat="server">
  <asp:Repeater id="_itemsRepeater" runat="server">
    <ItemTemplate>
      <asp:CheckBox runat="server" AutoPostBack="true" OnCheckedChanged="OnCheckedItem" Text='<%# DataBinder.Eval(Container.DataItem, "Name") %>' />
      <asp:Repeater runat="server" DataSource='<%# DataBinder.Eval(Container.DataItem, "SubItems") %>'>
        <HeaderTemplate><ul></HeaderTemplate>
        <ItemTemplate>
          <li><asp:CheckBox runat="server" AutoPostBack="true" OnCheckedChanged="OnCheckedItem" Text='<%# DataBinder.Eval(Container.DataItem, "Name") %>' />
          <asp:Repeater runat="server" DataSource='<%# DataBinder.Eval(Container.DataItem, "SubItems") %>'>
            <HeaderTemplate><ul></HeaderTemplate>
            <ItemTemplate>
              <li><asp:CheckBox runat="server" AutoPostBack="true" OnCheckedChanged="OnCheckedItem" Text='<%# DataBinder.Eval(Container.DataItem, "Name") %>' /></li>
            </ItemTemplate>
            <FooterTemplate></ul></FooterTemplate>
          </asp:Repeater></li>
        </ItemTemplate>
        <FooterTemplate></ul></FooterTemplate>
      </asp:Repeater>
    </ItemTemplate>
  </asp:Repeater>
  <asp:Label id="_message" runat="server" />
</form>
</body>
</html>
