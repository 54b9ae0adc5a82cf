-- The example schema: two tables joined by a foreign key, a view and a stored procedure.
DROP TABLE IF EXISTS extra;
DROP VIEW IF EXISTS big_orders;
DROP TABLE IF EXISTS orders;
DROP TABLE IF EXISTS customers;
DROP PROCEDURE IF EXISTS orders_of_customer;
CREATE TABLE customers (Id INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(50) NOT NULL, City VARCHAR(50) NULL);
CREATE TABLE orders (Id INT AUTO_INCREMENT PRIMARY KEY, CustomerId INT NOT NULL, Total DECIMAL(10,2) NOT NULL,
    FOREIGN KEY (CustomerId) REFERENCES customers(Id));
CREATE VIEW big_orders AS SELECT Id, Total FROM orders WHERE Total > 10;
INSERT INTO customers (Name, City) VALUES ('Anna', 'Bonn'), ('Bert', NULL), ('Carl', 'Bonn');
INSERT INTO orders (CustomerId, Total) VALUES (1, 10.50), (1, 20.00), (3, 5.25);
CREATE PROCEDURE orders_of_customer(IN customer INT) SELECT Id FROM orders WHERE CustomerId = customer ORDER BY Id;
