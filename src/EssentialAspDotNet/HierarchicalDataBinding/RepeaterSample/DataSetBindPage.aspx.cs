/*
 * Reads customers, their orders and each order's product lines in one three-statement batch, links
 * them with two nested DataSet relations and binds the customer table to a Repeater.
 * GetChildRelation turns a bound row into a DataView of its children, so templates can descend
 * Customers to Orders to OrderDetails. The query runs on every request.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace EssentialAspDotNet.HierarchicalDataBinding.RepeaterSample
{
  public class DataSetBindPage : System.Web.UI.Page 
  {
    protected Repeater _customerRepeater;
    protected DataSet _ds;

    private void Page_Load(object sender, System.EventArgs e) 
    {
      string dsn = ConfigurationSettings.AppSettings["dsn"];
      
      string select = "SELECT CustomerID, CompanyName FROM Customers"
        + ";SELECT OrderID, CustomerID, EmployeeID FROM Orders"
        + ";SELECT OrderID, Products.ProductID, ProductName,"
        + " Products.UnitPrice FROM [Order Details], Products"
        + " WHERE [Order Details].ProductID = Products.ProductID";

      SqlConnection conn = new SqlConnection( dsn );
      SqlDataAdapter adapter = new SqlDataAdapter( select, conn );
      // With source table Customers, Fill names the result sets Customers, Customers1 and
      // Customers2, and these mappings rename the second and third to the names the relations use.
      adapter.TableMappings.Add("Customers1", "Orders" );
      adapter.TableMappings.Add("Customers2", "OrderDetails" );

      _ds = new DataSet();
      adapter.Fill( _ds, "Customers" );

      _ds.Relations.Add("Customer_Order", _ds.Tables["Customers"].Columns["CustomerID"],
        _ds.Tables["Orders"].Columns["CustomerID"]);
      // Nested makes child rows appear inside their parent elements when the DataSet is written as
      // XML.
      _ds.Relations[0].Nested = true; 

      _ds.Relations.Add("Order_OrderDetail", _ds.Tables["Orders"].Columns["OrderID"],
        _ds.Tables["OrderDetails"].Columns["OrderID"] );
      _ds.Relations[1].Nested = true;

      _customerRepeater.DataSource = _ds.Tables["Customers"];
      _customerRepeater.DataBind();
    }

    // returns a dataview for the nested relationship
    protected DataView GetChildRelation( object dataItem, string relation )
    {
      // Returns null for any data item that is not a DataRowView.
      DataRowView source = dataItem as DataRowView;
      if( null != source )
        return source.CreateChildView( relation );
      return null;
    }

    protected override void OnInit(EventArgs e)
    {
      InitializeComponent();
      base.OnInit(e);
    }

    private void InitializeComponent()
    {
      this.Load += new EventHandler(Page_Load);
    }
  }
}
