CREATE TABLE "Categories" ("CategoryID" serial PRIMARY KEY, "CategoryName" text NOT NULL, "Description" text);
CREATE TABLE "Products" ("ProductID" serial PRIMARY KEY, "ProductName" text NOT NULL,
  "CategoryID" int NOT NULL REFERENCES "Categories");
CREATE TABLE "Employees" ("EmployeeID" int PRIMARY KEY, "City" text, "Country" text, "Notes" text);
INSERT INTO "Employees" ("EmployeeID") VALUES (1);
