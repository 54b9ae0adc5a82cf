// Uses the classes that the custom tool generated from Mapping.elvono (Generated.cs) to load,
// insert, update and delete rows and to run a stored procedure on the MariaDB of App.config.
using System;
using System.Data;
using System.Linq;
using Elvono.Persistence.Database.Entities;
using Elvono.Persistence.Database.Filters;
using Elvono.Persistence.Database.Sorter;
using Elvono.Persistence.Sorter;
using Example;

public static class Program
{
    static void PrintCustomers()
    {
        // Loads every customer, sorted ascending by the Name property; a null City prints as "no
        // city".
        foreach (customers customer in new EntityLoader<customers>().LoadEntities(new EntitySorter("Name", SortDirection.Ascending)))
        {
            Console.WriteLine("  {0} {1} ({2})", customer.Id, customer.Name, customer.City ?? "no city");
        }
    }

    public static void Main()
    {
        Console.WriteLine("Customers:");
        PrintCustomers();

        // The manager collects an insert (new entity), an update (a loaded entity with a changed
        // City) and a delete (an entity marked for deletion). Nothing is written to the database
        // until Persist.
        var manager = new EntityPersistenceManager();
        manager.Add(new customers { Name = "Dora", City = "Köln" });
        // Single throws unless exactly one customer is named Bert.
        customers bert = new EntityLoader<customers>().LoadEntities().Single(c => c.Name == "Bert");
        bert.City = "Bonn";
        manager.Add(bert);
        // Matches the orders whose Total is in the value set, which here holds only 5.25.
        var smallOrders = new InFilter(typeof(orders), "Total");
        smallOrders.AddValue(5.25m);
        orders smallOrder = new EntityLoader<orders>().LoadSingleEntity(smallOrders);
        smallOrder.MarkToDeleteOnPersist();
        manager.Add(smallOrder);
        Console.WriteLine("Inserted Dora, moved Bert to Bonn, deleted order {0}: {1}", smallOrder.Id, manager.Persist());

        Console.WriteLine("Customers:");
        PrintCustomers();
        // big_orders is the class generated for a view, so it is only read here.
        Console.WriteLine("Big orders: {0}", string.Join(", ", new EntityLoader<big_orders>().LoadEntities().Select(o => o.Total)));

        var procedure = new orders_of_customer { customer = 1 };
        // The procedure runs with its customer parameter set to 1, and the reader's first column
        // is read as Int32.
        using (IDataReader reader = procedure.ExecuteReader())
        {
            Console.Write("Orders of customer 1 (stored procedure):");
            while (reader.Read())
            {
                Console.Write(" {0}", reader.GetInt32(0));
            }
            Console.WriteLine();
        }
    }
}
