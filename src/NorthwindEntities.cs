/*
 * Declares an ObjectContext bound to a named connection string that exposes category and employee
 * sets, along with plain entity classes for categories, their products and employees.
 */
using System.Collections.Generic;
using System.Data.Objects;

namespace EF_crud2
{
    public class NorthwindEntities : ObjectContext
    {
        /// <summary>
        /// The first argument makes ObjectContext look up the NorthwindEntities entry among the
        /// application's connection strings, and the second names the default entity container.
        /// </summary>
        public NorthwindEntities()
            : base("name=NorthwindEntities", "NorthwindEntities")
        {
            Categories = CreateObjectSet<Categories>();
            Employees = CreateObjectSet<Employees>();
        }

        public ObjectSet<Categories> Categories { get; private set; }
        public ObjectSet<Employees> Employees { get; private set; }

        public void AddToCategories(Categories categories)
        {
            Categories.AddObject(categories);
        }
    }

    public class Categories
    {
        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Starts as an empty list so products can be added to a new category without a null check.
        /// </summary>
        public ICollection<Products> Products { get; set; } = new List<Products>();

        public static Categories CreateCategories(int categoryID, string categoryName)
        {
            return new Categories { CategoryID = categoryID, CategoryName = categoryName };
        }
    }

    public class Products
    {
        public int ProductID { get; set; }
        public string ProductName { get; set; }
        public int CategoryID { get; set; }
    }

    public class Employees
    {
        public int EmployeeID { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Notes { get; set; }
    }
}
