<%@ Page Language="C#" AutoEventWireup="false" Inherits="EssentialAspDotNet.HierarchicalDataBinding.RepeaterSample.XmlBindPage" %>
<html>
<body>
  <h3>Publishers</h3>
  <asp:Repeater id="_rep1" runat="server">
    <ItemTemplate><%# XPath("@name") %> (<%# XPath("@city") %>)<br /></ItemTemplate>
  </asp:Repeater>
  <h3>Animals</h3>
  <asp:Repeater id="_animalRep" runat="server">
    <ItemTemplate>
      <%# XPath("@name") %>:
      <asp:Repeater runat="server" DataSource='<%# Container.DataItem %>'>
        <ItemTemplate><%# XPath(".") %></ItemTemplate>
        <SeparatorTemplate>, </SeparatorTemplate>
      </asp:Repeater><br />
    </ItemTemplate>
  </asp:Repeater>
  <h3>animals.xml</h3>
  <asp:Xml id="_animalXml" runat="server" DocumentSource="~/animals.xml" />
</body>
</html>
