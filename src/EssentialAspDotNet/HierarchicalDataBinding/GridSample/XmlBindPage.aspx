<%@ Page Language="C#" AutoEventWireup="false" Inherits="EssentialAspDotNet.HierarchicalDataBinding.GridSample.XmlBindPage" %>
<html>
<body>
  <asp:DataGrid id="_grid1" runat="server" AutoGenerateColumns="false">
    <Columns>
      <asp:TemplateColumn HeaderText="Publisher"><ItemTemplate><%# XPath("@name") %></ItemTemplate></asp:TemplateColumn>
      <asp:TemplateColumn HeaderText="City"><ItemTemplate><%# XPath("@city") %></ItemTemplate></asp:TemplateColumn>
    </Columns>
  </asp:DataGrid>
</body>
</html>
