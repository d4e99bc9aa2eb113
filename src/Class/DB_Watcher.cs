/*
 * Keeps lists held on Session in step with database tables by watching each table with
 * SqlTableDependency. Start builds one dependency per table through Watch, which attaches the
 * matching handler and starts it, and Stop ends every dependency that was created. Each handler
 * runs its work on the thread of the first open form and, by change type, adds the row, replaces
 * it at its old position, or removes it from its Session list. Product, product unit and store log
 * changes also rebuild derived product view entries or stock balances. Handlers expect the lists
 * to already hold the rows being updated or deleted, and need at least one open form.
 */
using GymNote.DAL;
using System;
using System.Configuration;
using System.Linq;
using TableDependency.SqlClient;
using TableDependency.SqlClient.Base.Abstracts;
using TableDependency.SqlClient.Base.EventArgs;
using Application = System.Windows.Forms.Application;
using Size = System.Drawing.Size;

namespace GymNote.Class
{
    /// <summary>
    /// Entirely static: the dependency fields and handlers are shared by the whole application, so
    /// Stop can reach the dependencies that Start created.
    /// </summary>
    class DB_Watcher
    {

       
        #region Watcher Class
        /// <summary>
        /// Each field is null until Start assigns it, which is why Stop uses null-conditional
        /// calls.
        /// </summary>
        public static SqlTableDependency<Category> Category;
        public static SqlTableDependency<Unit> Units;
        public static SqlTableDependency<Product> Products;
        public static SqlTableDependency<ProductUnit> Productsu;
        public static SqlTableDependency<StoreLog> StoreLog;
        /// <summary>
        /// Vendors and Customers watch the same CustomerAndVendor table; the VendorsOnly and
        /// CustomersOnly filters split its rows by IsCustomer so each handler sees only its own
        /// kind.
        /// </summary>
        public static SqlTableDependency<CustomerAndVendor> Vendors;
        public static SqlTableDependency<CustomerAndVendor> Customers;
        /// <summary>
        /// Watches the Account table with the same entity type as Account, but its handler keeps
        /// only accounts under the customer or vendor parent.
        /// </summary>
        public static SqlTableDependency<Accounts> CustomerAndVendor;
        /// <summary>
        /// Narrows the vendor dependency to rows whose IsCustomer is 0, so Vendors_Changed never
        /// receives customer rows.
        /// </summary>
        public class VendorsOnly : ITableDependencyFilter
        {
            public string Translate()
            {
                // The SQL text the dependency adds to the condition it watches.
                return "[IsCustomer]  = 0";
            }
        }
        /// <summary>
        /// Narrows the customer dependency to rows whose IsCustomer is 1, the counterpart of
        /// VendorsOnly.
        /// </summary>
        public class CustomersOnly : ITableDependencyFilter
        {
            public string Translate()
            {
                return "[IsCustomer]  = 1";
            }
        }


        public static SqlTableDependency<Accounts> Account;
        public static SqlTableDependency<Emp> Employee;
        public static SqlTableDependency<Drawer> Drawer;
        public static SqlTableDependency<PayType> PayTypes;
        #endregion


        #region Start and Stop

        /// <summary>
        /// Creates, wires and starts every dependency; without a connection string the "DB" one
        /// from App.config is used.
        /// </summary>
        public static void Start(string connectionString = null)
        {
            // With no "DB" entry in App.config, ConnectionStrings["DB"] is null and reading
            // ConnectionString throws before any dependency is created.
            connectionString = connectionString ?? ConfigurationManager.ConnectionStrings["DB"].ConnectionString;

            Category = Watch<Category>(connectionString, "Category", Category_Changed);
            Units = Watch<Unit>(connectionString, "Unit", Units_Changed);
            Products = Watch<Product>(connectionString, "Product", Products_Changed);
            Productsu = Watch<ProductUnit>(connectionString, "ProductUnit", Productsu_Changed);
            // Old values are asked for only here, because StoreLog_Changed needs the previous
            // product and store of an updated log line.
            StoreLog = Watch<StoreLog>(connectionString, "StoreLog", StoreLog_Changed, includeOldValues: true);
            // The filter instance is passed through Watch to the dependency constructor; the
            // customer dependency on the next line gets its own filter.
            Vendors = Watch<CustomerAndVendor>(connectionString, "CustomerAndVendor", Vendors_Changed, new VendorsOnly());
            Customers = Watch<CustomerAndVendor>(connectionString, "CustomerAndVendor", Customers_Changed, new CustomersOnly());
            CustomerAndVendor = Watch<Accounts>(connectionString, "Account", CustomerAndVendor_Changed);
            Account = Watch<Accounts>(connectionString, "Account", Accounts_Changed);
            Employee = Watch<Emp>(connectionString, "Emp", Employee_Changed);
            Drawer = Watch<Drawer>(connectionString, "Drawer", Drawer_Changed);
            PayTypes = Watch<PayType>(connectionString, "PayType", PayTypes_Changed);
        }

        /// <summary>
        /// Creates a dependency for one table, subscribes the handler, starts it and returns it for
        /// storage in a field; filter and includeOldValues default to no filter and no old values.
        /// </summary>
        static SqlTableDependency<T> Watch<T>(string connectionString, string table, ChangedEventHandler<T> handler, ITableDependencyFilter filter = null, bool includeOldValues = false) where T : class, new()
        {
            var dependency = new SqlTableDependency<T>(connectionString, table, filter: filter, includeOldValues: includeOldValues);
            // The handler is attached before Start so the first notification after starting
            // already reaches it.
            dependency.OnChanged += handler;
            dependency.Start();
            return dependency;
        }

        public static void Stop()
        {
            // The null-conditional calls let Stop run before Start, or after a Start that threw
            // partway, without throwing for fields that were never assigned.
            Category?.Stop();
            Units?.Stop();
            Products?.Stop();
            Productsu?.Stop();
            StoreLog?.Stop();
            Vendors?.Stop();
            Customers?.Stop();
            CustomerAndVendor?.Stop();
            Account?.Stop();
            Employee?.Stop();
            Drawer?.Stop();
            PayTypes?.Stop();
        }
        #endregion


        #region Watchers change Events

        
        /// <summary>
        /// Mirrors Category rows in Session.Category. Insert appends, update swaps the item in
        /// place, delete removes it; the other plain handlers below follow this same pattern for
        /// their own lists.
        /// </summary>
        public static void Category_Changed(object sender, RecordChangedEventArgs<Category> e)
        {
            // Invoke runs the block synchronously on the thread that owns the first open form, so
            // the Session lists are changed only on that thread.
            Application.OpenForms[0].Invoke(new Action(() =>
            {
                if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Insert)
                {

                    Session.Category.Add(e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Update)
                {
                    // Update keeps the list order: if the old item sits at index 2, it is removed
                    // and the new entity is inserted back at index 2.
                    int ind = Session.Category.IndexOf(Session.Category.Single(x => x.ID == e.Entity.ID));
                    Session.Category.Remove(Session.Category.Single(x => x.ID == e.Entity.ID));
                    Session.Category.Insert(ind, e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Delete)
                {
                    // Single throws when no item, or more than one, has the deleted ID, so the
                    // list must hold the row exactly once.
                    Session.Category.Remove(Session.Category.Single(x => x.ID == e.Entity.ID));
                }
            }));
        }

        /// <summary>
        /// Same add, in-place replace and remove pattern as Category_Changed, applied to
        /// Session.Units.
        /// </summary>
        public static void Units_Changed(object sender, RecordChangedEventArgs<Unit> e)
        {
            Application.OpenForms[0].Invoke(new Action(() =>
            {
                if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Insert)
                {

                    Session.Units.Add(e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Update)
                {
                    int ind = Session.Units.IndexOf(Session.Units.Single(x => x.ID == e.Entity.ID));
                    Session.Units.Remove(Session.Units.Single(x => x.ID == e.Entity.ID));
                    Session.Units.Insert(ind, e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Delete)
                {
                    Session.Units.Remove(Session.Units.Single(x => x.ID == e.Entity.ID));
                }
            }));
        }

        /// <summary>
        /// Keeps two lists in step: Session.Products holds the raw rows, and Session.ProductView
        /// holds items built by ProductsListClass.GetProduct for the same ID.
        /// </summary>
        public static void Products_Changed(object sender, RecordChangedEventArgs<Product> e)
        {
            Application.OpenForms[0].Invoke(new Action(() =>
            {
                if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Insert)
                {
                    Session.Products.Add(e.Entity);
                    // The view item is built from the product ID after the raw row is added, so
                    // the view is appended alongside the new product.
                    Session.ProductView.Add(Session.ProductsListClass.GetProduct(e.Entity.ID));
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Update)
                {
                    int ind = Session.Products.IndexOf(Session.Products.Single(x => x.ID == e.Entity.ID));
                    Session.Products.Remove(Session.Products.Single(x => x.ID == e.Entity.ID));
                    Session.Products.Insert(ind, e.Entity);

                    // The view entry is rebuilt from the ID rather than copied from e.Entity, and
                    // reinserted at its old index to keep the view order.
                    int ind2 = Session.ProductView.IndexOf(Session.ProductView.Single(x => x.ID == e.Entity.ID));
                    Session.ProductView.Remove(Session.ProductView.Single(x => x.ID == e.Entity.ID));
                    Session.ProductView.Insert(ind2, Session.ProductsListClass.GetProduct(e.Entity.ID));
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Delete)
                {
                    Session.Products.Remove(Session.Products.Single(x => x.ID == e.Entity.ID));
                    // Delete drops the product from both lists; each must hold exactly one entry
                    // with that ID or Single throws.
                    Session.ProductView.Remove(Session.ProductView.Single(x => x.ID == e.Entity.ID));
                }
            }));
        }

        /// <summary>
        /// A product unit row also changes the view entry of its parent product, so for every
        /// change type the ProductView item for e.Entity.ProductID is rebuilt at its old position.
        /// </summary>
        public static void Productsu_Changed(object sender, RecordChangedEventArgs<ProductUnit> e)
        {
            Application.OpenForms[0].Invoke(new Action(() =>
            {
                try
                {
                    if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Insert)
                    {
                        Session.ProductsU.Add(e.Entity);

                        // On insert the parent product must already have exactly one view entry,
                        // matched by ProductID rather than by the unit's own ID.
                        var ind2 = Session.ProductView.IndexOf(Session.ProductView.Single(x => x.ID == e.Entity.ProductID));
                        Session.ProductView.Remove(Session.ProductView.Single(x => x.ID == e.Entity.ProductID));
                        Session.ProductView.Insert(ind2,
                                                Session.ProductsListClass.GetProduct(e.Entity.ProductID));

                    }

                    else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Update)
                    {
                        // The unit row itself is replaced in place in Session.ProductsU by its own
                        // ID, as in the other handlers.
                        int ind = Session.ProductsU.IndexOf(Session.ProductsU.Single(x => x.ID == e.Entity.ID));
                        Session.ProductsU.Remove(Session.ProductsU.Single(x => x.ID == e.Entity.ID));
                        Session.ProductsU.Insert(ind, e.Entity);

                        int ind2 = Session.ProductView.IndexOf(Session.ProductView.Single(x => x.ID == e.Entity.ProductID));
                        Session.ProductView.Remove(Session.ProductView.Single(x => x.ID == e.Entity.ProductID));
                        Session.ProductView.Insert(ind2,
                                                Session.ProductsListClass.GetProduct(e.Entity.ProductID));

                    }

                    else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Delete)
                    {

                        // After a unit is deleted the product still exists, so its view entry is
                        // rebuilt rather than removed.
                        Session.ProductsU.Remove(Session.ProductsU.Single(x => x.ID == e.Entity.ID));

                        var ind2 = Session.ProductView.IndexOf(Session.ProductView.Single(x => x.ID == e.Entity.ProductID));
                        Session.ProductView.Remove(Session.ProductView.Single( x => x.ID == e.Entity.ProductID));
                        Session.ProductView.Insert(ind2,
                                                Session.ProductsListClass.GetProduct(e.Entity.ProductID));


                    }
                }
                catch (Exception)
                {
                   
                }

            }));
        }

        /// <summary>
        /// Stock balances are not patched from the changed row. The balance for the row's product
        /// and store is recomputed in full and the cached entry swapped, so every insert, update or
        /// delete of a log line gives the same result. An update recomputes the pair the line held
        /// before as well, since it may have moved to another product or store.
        /// </summary>
        public static void StoreLog_Changed(object sender, RecordChangedEventArgs<StoreLog> e)
        {
            Application.OpenForms[0].Invoke(new Action(() =>
            {
                // Old values are only present on updates, so the null filter yields one pair for
                // insert or delete and two for update; a line moved from store 1 to store 2 of the
                // same product recomputes both stores.
                foreach (StoreLog log in new[] { e.Entity, e.EntityOldValues }.Where(x => x != null))
                {
                        // The balance comes from InventoryLists.GetProductBalanceInStore for the
                        // product and store, not from the changed quantity.
                        double bal = InventoryLists.GetProductBalanceInStore(log.ProductID, log.StoreID);
                        // FirstOrDefault allows a product and store pair that has no cached
                        // balance yet; the recomputed entry is then added instead of put back at
                        // the old position.
                        Session.ProductsBalannces.Remove(Session.ProductsBalannces.FirstOrDefault(x => x.ProductID == log.ProductID && x.StoreID == log.StoreID));
                        Session.ProductsBalannces.Add(new Session.ProducBalance
                        {
                            Balance = bal,
                            ProductID = log.ProductID,
                            StoreID = log.StoreID
                        });
                }

            }));
        }


        /// <summary>
        /// Receives only vendor rows because of the VendorsOnly filter, and mirrors them in
        /// Session.Vendor with the add, replace and remove pattern.
        /// </summary>
        public static void Vendors_Changed(object sender, RecordChangedEventArgs<CustomerAndVendor> e)
        {
            Application.OpenForms[0].Invoke(new Action(() =>
            {
                if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Insert)
                {

                    Session.Vendor.Add(e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Update)
                {
                    int ind = Session.Vendor.IndexOf(Session.Vendor.Single(x => x.ID == e.Entity.ID));
                    Session.Vendor.Remove(Session.Vendor.Single(x => x.ID == e.Entity.ID));
                    Session.Vendor.Insert(ind, e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Delete)
                {
                    Session.Vendor.Remove(Session.Vendor.Single(x => x.ID == e.Entity.ID));
                }
            }));
        }
        /// <summary>
        /// Receives only customer rows because of the CustomersOnly filter, and mirrors them in
        /// Session.Customer the same way.
        /// </summary>
        public static void Customers_Changed(object sender, RecordChangedEventArgs<CustomerAndVendor> e)
        {
            Application.OpenForms[0].Invoke(new Action(() =>
            {
                if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Insert)
                {

                    Session.Customer.Add(e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Update)
                {
                    int ind = Session.Customer.IndexOf(Session.Customer.Single(x => x.ID == e.Entity.ID));
                    Session.Customer.Remove(Session.Customer.Single(x => x.ID == e.Entity.ID));
                    Session.Customer.Insert(ind, e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Delete)
                {
                    Session.Customer.Remove(Session.Customer.Single(x => x.ID == e.Entity.ID));
                }
            }));
        }

        /// <summary>
        /// Only accounts under the customer or vendor parent are mirrored; an account moved to
        /// another parent leaves the list, and changes to other accounts are ignored here.
        /// </summary>
        public static void CustomerAndVendor_Changed(object sender, RecordChangedEventArgs<Accounts> e)
        {
            Application.OpenForms[0].Invoke(new Action(() =>
            {
                // The check uses the parent of the row as it is now, compared with the Session.Cus
                // and Session.Vend parent identifiers.
                if (e.Entity.ParentGUID == Session.Cus || e.Entity.ParentGUID == Session.Vend)
                {
                    if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Insert)
                    {
                        // An inserted account under either parent is appended to the list.
                        Session.CustomerAndVendor.Add(e.Entity);
                    }

                    else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Update)
                    {
                        // SingleOrDefault gives null for an unknown ID, such as an account just moved
                        // under the parent; IndexOf then returns -1 and the account is added at the end.
                        int ind = Session.CustomerAndVendor.IndexOf(Session.CustomerAndVendor.SingleOrDefault(x => x.ID == e.Entity.ID));
                        Session.CustomerAndVendor.Remove(Session.CustomerAndVendor.SingleOrDefault(x => x.ID == e.Entity.ID));
                        Session.CustomerAndVendor.Insert(ind < 0 ? Session.CustomerAndVendor.Count : ind, e.Entity);
                    }

                    else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Delete)
                    {
                        // SingleOrDefault finds the deleted account by ID when it was listed; the
                        // parent check above has already used the deleted row's parent.
                        Session.CustomerAndVendor.Remove(Session.CustomerAndVendor.SingleOrDefault(x => x.ID == e.Entity.ID));
                    }
                }
                else
                    Session.CustomerAndVendor.Remove(Session.CustomerAndVendor.SingleOrDefault(x => x.ID == e.Entity.ID));
            }));
        }

        /// <summary>
        /// Adds no members to DAL.Account; it serves as the entity type for both Account table
        /// dependencies.
        /// </summary>
        public class Accounts : DAL.Account
        { }

        /// <summary>
        /// Mirrors every Account row in Session.Accounts with no parent filter, unlike
        /// CustomerAndVendor_Changed, which watches the same table.
        /// </summary>
        public static void Accounts_Changed(object sender, RecordChangedEventArgs<Accounts> e)
        {
            Application.OpenForms[0].Invoke(new Action(() =>
            {
                if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Insert)
                {
                    Session.Accounts.Add(e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Update)
                {
                    int ind = Session.Accounts.IndexOf(Session.Accounts.Single(x => x.ID == e.Entity.ID));
                    Session.Accounts.Remove(Session.Accounts.Single(x => x.ID == e.Entity.ID));
                    Session.Accounts.Insert(ind, e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Delete)
                {
                    Session.Accounts.Remove(Session.Accounts.Single(x => x.ID == e.Entity.ID));
                }
            }));
        }

        /// <summary>
        /// Same add, in-place replace and remove pattern, applied to Session.Employee.
        /// </summary>
        public static void Employee_Changed(object sender, RecordChangedEventArgs<Emp> e)
        {
            Application.OpenForms[0].Invoke(new Action(() =>
            {
                if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Insert)
                {

                    Session.Employee.Add(e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Update)
                {
                    int ind = Session.Employee.IndexOf(Session.Employee.Single(x => x.ID == e.Entity.ID));
                    Session.Employee.Remove(Session.Employee.Single(x => x.ID == e.Entity.ID));
                    Session.Employee.Insert(ind, e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Delete)
                {
                    Session.Employee.Remove(Session.Employee.Single(x => x.ID == e.Entity.ID));
                }
            }));
        }

        /// <summary>
        /// Same add, in-place replace and remove pattern, applied to Session.Drawer.
        /// </summary>
        public static void Drawer_Changed(object sender, RecordChangedEventArgs<Drawer> e)
        {
            Application.OpenForms[0].Invoke(new Action(() =>
            {
                if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Insert)
                {

                    Session.Drawer.Add(e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Update)
                {
                    int ind = Session.Drawer.IndexOf(Session.Drawer.Single(x => x.ID == e.Entity.ID));
                    Session.Drawer.Remove(Session.Drawer.Single(x => x.ID == e.Entity.ID));
                    Session.Drawer.Insert(ind, e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Delete)
                {
                    Session.Drawer.Remove(Session.Drawer.Single(x => x.ID == e.Entity.ID));
                }
            }));
        }

        /// <summary>
        /// Same add, in-place replace and remove pattern, applied to Session.PayTypes.
        /// </summary>
        public static void PayTypes_Changed(object sender, RecordChangedEventArgs<PayType> e)
        {
            Application.OpenForms[0].Invoke(new Action(() =>
            {
                if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Insert)
                {

                    Session.PayTypes.Add(e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Update)
                {
                    int ind = Session.PayTypes.IndexOf(Session.PayTypes.Single(x => x.ID == e.Entity.ID));
                    Session.PayTypes.Remove(Session.PayTypes.Single(x => x.ID == e.Entity.ID));
                    Session.PayTypes.Insert(ind, e.Entity);
                }

                else if (e.ChangeType == TableDependency.SqlClient.Base.Enums.ChangeType.Delete)
                {
                    Session.PayTypes.Remove(Session.PayTypes.Single(x => x.ID == e.Entity.ID));
                }
            }));
        }
        #endregion

    }
}
