<%@ Page Language="C#" AutoEventWireup="false" Inherits="EssentialAspDotNet.HierarchicalDataBinding.RepeaterSample.DataSetBindPage" %>
<html>
<body>
  <asp:Repeater id="_customerRepeater" runat="server">
    <ItemTemplate>
      <h3><%# DataBinder.Eval(Container.DataItem, "CompanyName") %></h3>
      <asp:Repeater runat="server" DataSource='<%# GetChildRelation(Container.DataItem, "Customer_Order") %>'>
        <ItemTemplate>
          <b>Order <%# DataBinder.Eval(Container.DataItem, "OrderID") %></b><br />
          <asp:Repeater runat="server" DataSource='<%# GetChildRelation(Container.DataItem, "Order_OrderDetail") %>'>
            <ItemTemplate>&nbsp;&nbsp;<%# DataBinder.Eval(Container.DataItem, "ProductName") %> <%# DataBinder.Eval(Container.DataItem, "UnitPrice", "{0:F2}") %><br /></ItemTemplate>
          </asp:Repeater>
        </ItemTemplate>
      </asp:Repeater>
    </ItemTemplate>
  </asp:Repeater>
</body>
</html>
