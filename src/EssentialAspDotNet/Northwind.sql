-- A few rows of Northwind: the tables and columns that the DataSetBindPages select.
CREATE TABLE Customers (CustomerID nchar(5) PRIMARY KEY, CompanyName nvarchar(40) NOT NULL);
CREATE TABLE Orders (OrderID int PRIMARY KEY, CustomerID nchar(5) REFERENCES Customers, EmployeeID int);
CREATE TABLE Products (ProductID int PRIMARY KEY, ProductName nvarchar(40) NOT NULL, UnitPrice money);
CREATE TABLE [Order Details] (OrderID int REFERENCES Orders, ProductID int REFERENCES Products,
  UnitPrice money NOT NULL, Quantity smallint NOT NULL, PRIMARY KEY (OrderID, ProductID));

INSERT INTO Customers VALUES ('ALFKI', 'Alfreds Futterkiste'), ('ANATR', 'Ana Trujillo Emparedados y helados'),
  ('AROUT', 'Around the Horn');
INSERT INTO Orders VALUES (10643, 'ALFKI', 6), (10692, 'ALFKI', 4), (10308, 'ANATR', 7), (10355, 'AROUT', 6);
INSERT INTO Products VALUES (1, 'Chai', 18.00), (11, 'Queso Cabrales', 21.00), (28, 'Rossle Sauerkraut', 45.60),
  (39, 'Chartreuse verte', 18.00), (63, 'Vegie-spread', 43.90), (69, 'Gudbrandsdalsost', 36.00);
INSERT INTO [Order Details] VALUES (10643, 28, 45.60, 15), (10643, 39, 18.00, 21), (10692, 63, 43.90, 20),
  (10308, 69, 28.80, 1), (10308, 11, 16.80, 5), (10355, 1, 14.40, 25);
