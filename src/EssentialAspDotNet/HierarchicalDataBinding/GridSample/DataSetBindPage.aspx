<%@ Page Language="C#" AutoEventWireup="false" Inherits="EssentialAspDotNet.HierarchicalDataBinding.GridSample.DataSetBindPage" %>
<html>
<body>
  <asp:DataGrid id="_customerGrid" runat="server" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundColumn DataField="CompanyName" HeaderText="Customer" />
      <asp:TemplateColumn HeaderText="Orders">
        <ItemTemplate>
          <asp:DataGrid runat="server" AutoGenerateColumns="false" DataSource='<%# GetChildRelationDataSource(Container.DataItem, "Customer_Order") %>'>
            <Columns>
              <asp:BoundColumn DataField="OrderID" HeaderText="Order" />
              <asp:TemplateColumn HeaderText="Lines">
                <ItemTemplate>
                  <asp:DataGrid runat="server" AutoGenerateColumns="false" DataSource='<%# GetChildRelationDataSource(Container.DataItem, "Order_OrderDetail") %>'>
                    <Columns>
                      <asp:BoundColumn DataField="ProductName" HeaderText="Product" />
                      <asp:BoundColumn DataField="UnitPrice" HeaderText="Unit price" DataFormatString="{0:F2}" />
                    </Columns>
                  </asp:DataGrid>
                </ItemTemplate>
              </asp:TemplateColumn>
            </Columns>
          </asp:DataGrid>
        </ItemTemplate>
      </asp:TemplateColumn>
    </Columns>
  </asp:DataGrid>
</body>
</html>
