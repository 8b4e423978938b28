/*
 * Loads customers, their orders and each order's product lines into one DataSet with a single
 * batched query, links the three tables with nested relations, binds the customer grid to the set,
 * and writes it as XML to a temp file. GetChildRelationDataSource turns a bound row into a view of
 * its child rows for a named relation, so nested controls can bind one level down. The relations
 * must be added after Fill, because they look up the tables and columns that Fill creates.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EssentialAspDotNet.HierarchicalDataBinding.GridSample
{
    public partial class DataSetBindPage : Page
    {
        protected DataGrid _customerGrid;
        protected DataSet _ds;
        static readonly object _xmlFileLock = new object();

        void Page_Load(object sender, EventArgs e)
        {
            string connectString = ConfigurationSettings.AppSettings["dsn"];
            
            // The three statements run as one batch and return three result sets, which are filled
            // in this order.
            string sqlText = "SELECT CustomerID, CompanyName FROM Customers;" +
              "SELECT OrderID, CustomerID, EmployeeID FROM Orders;" +
              "SELECT OrderID, Products.ProductID, ProductName, Products.UnitPrice" +
              " FROM [Order Details], Products" +
              " WHERE [Order Details].ProductID = Products.ProductID";

            SqlConnection conn = new SqlConnection(connectString);
            SqlDataAdapter adapter = new SqlDataAdapter(sqlText, conn);
            // Fill names each extra result set by adding 1 and 2 to the base name "Customers";
            // these mappings rename them Orders and OrderDetails.
            adapter.TableMappings.Add("Customers1", "Orders");
            adapter.TableMappings.Add("Customers2", "OrderDetails");

            _ds = new DataSet();
            adapter.Fill(_ds, "Customers");

            
            _ds.Relations.Add("Customer_Order", 
                _ds.Tables["Customers"].Columns["CustomerID"], 
                _ds.Tables["Orders"].Columns["CustomerID"]);

            // Index 0 is Customer_Order, the first relation added; Nested makes WriteXml put each
            // order inside its customer's element.
            _ds.Relations[0].Nested=true;

            _ds.Relations.Add("Order_OrderDetail",
                _ds.Tables["Orders"].Columns["OrderID"], 
                _ds.Tables["OrderDetails"].Columns["OrderID"]);

            _ds.Relations[1].Nested=true;

            _customerGrid.DataSource = _ds;  //  uses DataSet.DefaultViewManager
            _customerGrid.DataBind();

            // One request at a time writes the file, in the temp folder that the system provides.
            lock (_xmlFileLock)
                _ds.WriteXml(Path.Combine(Path.GetTempPath(), "nw.xml"));
        }

        protected object GetChildRelationDataSource(Object dataItem, string relation)
        {
            // Any item that is not a DataRowView, null included, returns null.
            DataRowView row = dataItem as DataRowView;
            if (row != null)
                return row.CreateChildView(relation);
            else
                return null;
        }

	    override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
    
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent() 
        {    
            this.Load += new EventHandler(Page_Load); 
        }        
    }
}
