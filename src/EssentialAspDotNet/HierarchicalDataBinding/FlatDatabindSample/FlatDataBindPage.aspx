<%@ Page Language="C#" AutoEventWireup="false" Inherits="EssentialAspDotNet.HierarchicalDataBinding.FlatDatabindSample.FlatDataBindPage" %>
<html>
<body>
  <asp:Repeater id="_itemsRepeater" runat="server">
    <ItemTemplate><%# DataBinder.Eval(Container.DataItem, "Name") %><br /></ItemTemplate>
  </asp:Repeater>
</body>
</html>
