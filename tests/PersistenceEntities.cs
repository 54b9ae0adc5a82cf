/*
 * Hand-written entity classes over the customers and orders tables. The runtime maps each property
 * to its column through the Column attribute, whose Storage names the private field it reads and
 * fills. Each setter ignores an unchanged value, moves an Unchanged entity to Modified, then
 * stores the value and raises a change notification. Id has no setter, so its value arrives only
 * through the field.
 */
using Elvono.Persistence.Database.Entities;
using Elvono.Persistence.Entities;

namespace Backend.Tests
{
    // Entity classes in the shape that the code generator emits for tables.
    [Table(Name = "customers")]
    public partial class Customer : Entity
    {
        /// <summary>
        /// These field names must match the Storage values below; a rename breaks loading and
        /// saving.
        /// </summary>
        private int _Id;
        private string _Name;
        private string _City;

        /// <summary>
        /// Auto-increment key: the database assigns it, and it is read back into _Id without a
        /// setter.
        /// </summary>
        [Column(Name = "Id", IsPrimaryKey = true, IsAutoIncrement = true, Ordinal = 1, Storage = "_Id")]
        public int Id
        {
            get { return _Id; }
        }

        [Column(Name = "Name", Size = 50, Ordinal = 2, Storage = "_Name")]
        public string Name
        {
            get { return _Name; }
            set
            {
                // Assigning an equal value changes neither the state nor raises an event.
                if (_Name != value)
                {
                    // Only Unchanged becomes Modified. A new Customer given a Name in its
                    // initializer keeps its Created state, and the tests expect it to be inserted.
                    if (this.GetState() == EntityState.Unchanged)
                    {
                        // The state is set before the field and the event, so handlers already see
                        // Modified.
                        this.SetState(EntityState.Modified);
                    }
                    _Name = value;
                    OnNotifyPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// IsNullable matches the nullable City column; Name has no such flag and is not nullable.
        /// </summary>
        [Column(Name = "City", IsNullable = true, Size = 50, Ordinal = 3, Storage = "_City")]
        public string City
        {
            get { return _City; }
            set
            {
                if (_City != value)
                {
                    if (this.GetState() == EntityState.Unchanged)
                    {
                        this.SetState(EntityState.Modified);
                    }
                    _City = value;
                    OnNotifyPropertyChanged("City");
                }
            }
        }
    }

    // A subclass of an entity: the backing fields are private to the base class.
    [Table(Name = "customers")]
    public class RegularCustomer : Customer
    {
    }

    [Table(Name = "orders")]
    public partial class Order : Entity
    {
        private int _Id;
        private int _CustomerId;
        private decimal _Total;

        [Column(Name = "Id", IsPrimaryKey = true, IsAutoIncrement = true, Ordinal = 1, Storage = "_Id")]
        public int Id
        {
            get { return _Id; }
        }

        /// <summary>
        /// IsForeignKey marks the column that refers to customers.Id.
        /// </summary>
        [Column(Name = "CustomerId", IsForeignKey = true, Ordinal = 2, Storage = "_CustomerId")]
        public int CustomerId
        {
            get { return _CustomerId; }
            set
            {
                if (_CustomerId != value)
                {
                    if (this.GetState() == EntityState.Unchanged)
                    {
                        this.SetState(EntityState.Modified);
                    }
                    _CustomerId = value;
                    OnNotifyPropertyChanged("CustomerId");
                }
            }
        }

        [Column(Name = "Total", Ordinal = 3, Storage = "_Total")]
        public decimal Total
        {
            get { return _Total; }
            set
            {
                if (_Total != value)
                {
                    if (this.GetState() == EntityState.Unchanged)
                    {
                        this.SetState(EntityState.Modified);
                    }
                    _Total = value;
                    OnNotifyPropertyChanged("Total");
                }
            }
        }
    }
}
