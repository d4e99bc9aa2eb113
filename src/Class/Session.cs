/*
 * Holds the logged-in user and the in-memory lists that the forms bind to, all filled in one pass
 * by SetUser. SetUser copies the profile's access rows onto the screen tree, then loads
 * categories, units and products and builds ProductView from those loaded lists. It also sums
 * StoreLog quantities per product and store and splits customers from vendors. User and ScreenAccs
 * are assigned last. ProductsListClass builds a single ProductView straight from the database for
 * callers that need one product outside the loaded lists.
 */
using GymNote.DAL;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace GymNote.Class
{
    /// <summary>
    /// One product as the lists show it: its category name and the names of its units.
    /// </summary>
    public class ProductView
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string CategoryName { get; set; }
        public string Units { get; set; }
        public bool Suspended { get; set; }
    }

    /// <summary>
    /// The logged-in user, its screen rights and the lists the forms bind; DB_Watcher keeps the
    /// lists in step with the database.
    /// </summary>
    static class Session
    {
        /// <summary>
        /// Parent account GUIDs: accounts whose ParentGUID equals Cus or Vend go into
        /// CustomerAndVendor.
        /// </summary>
        public const long Cus = 1201;
        public const long Vend = 2101;
        public const long Emp = 2102;

        public static User User { get; private set; }
        public static List<ScreenProfiles> ScreenAccs { get; private set; }

        public static BindingList<Category> Category;
        public static BindingList<Unit> Units;
        public static BindingList<Product> Products;
        public static BindingList<ProductUnit> ProductsU;
        public static BindingList<ProductView> ProductView;
        public static BindingList<ProducBalance> ProductsBalannces;
        public static BindingList<CustomerAndVendor> Vendor;
        public static BindingList<CustomerAndVendor> Customer;
        public static BindingList<DB_Watcher.Accounts> CustomerAndVendor;
        public static BindingList<DB_Watcher.Accounts> Accounts;
        public static BindingList<Emp> Employee;
        public static BindingList<Drawer> Drawer;
        public static BindingList<PayType> PayTypes;
        public static BindingList<Branch> Branch;

        /// <summary>
        /// Stock of one product in one store, with one entry for each product and store pair that
        /// has StoreLog lines.
        /// </summary>
        public class ProducBalance
        {
            public int ProductID { get; set; }
            public int StoreID { get; set; }
            public double Balance { get; set; }
        }

        public static class ProductsListClass
        {
            /// <summary>
            /// Single throws when no product has the id. Only that product's category and unit rows
            /// are read before Make joins them.
            /// </summary>
            public static ProductView GetProduct(int id)
            {
                using (DB db = new DB())
                {
                    Product p = db.Products.Single(x => x.ID == id);
                    return Make(p, db.Categories.Where(x => x.ID == p.CategoryID).ToList(),
                        db.ProductUnits.Where(x => x.ProductID == id).ToList(), db.Units.ToList());
                }
            }

            /// <summary>
            /// Joins in memory, so SetUser can reuse its loaded lists without a query per product.
            /// A missing category leaves CategoryName null, and a unit row whose UnitID matches no
            /// Unit adds an empty name. For units named Box and Piece, Units reads "Box - Piece".
            /// </summary>
            internal static ProductView Make(Product p, IEnumerable<Category> cats, IEnumerable<ProductUnit> pus, IEnumerable<Unit> units)
            {
                return new ProductView
                {
                    ID = p.ID,
                    Code = p.Code,
                    Name = p.Name,
                    CategoryName = cats.FirstOrDefault(c => c.ID == p.CategoryID)?.Name,
                    Units = string.Join(" - ", pus.Where(u => u.ProductID == p.ID)
                        .Select(u => units.FirstOrDefault(x => x.ID == u.UnitID)?.UnitName)),
                    Suspended = p.Suspended
                };
            }
        }

        /// <summary>
        /// Makes user the logged-in user and loads its screen rights and every list.
        /// </summary>
        public static void SetUser(User user)
        {
            using (DB db = new DB())
            {
                // Only the rows of the user's own profile are read; a screen with no row gets the
                // flags of a blank AccessProfileDetail.
                var acc = db.AccessProfileDetails.Where(x => x.ProfileID == user.ScreenProfileID).ToList();
                // Sorted by ScreenID, which is the construction order.
                List<ScreenProfiles> screens = Screens.GetScreens.OrderBy(x => x.ScreenID).ToList();
                foreach (ScreenProfiles s in screens)
                {
                    AccessProfileDetail d = acc.FirstOrDefault(x => x.ScreenID == s.ScreenID) ?? new AccessProfileDetail();
                    s.CanShow = d.CanShow;
                    s.CanOpen = d.CanOpen;
                    s.CanAdd = d.CanAdd;
                    s.CanEdit = d.CanEdit;
                    s.CanDelete = d.CanDelete;
                    s.CanPrint = d.CanPrint;
                    s.CanExport = d.CanExport;
                }

                Category = new BindingList<Category>(db.Categories.ToList());
                Units = new BindingList<Unit>(db.Units.ToList());
                Products = new BindingList<Product>(db.Products.ToList());
                ProductsU = new BindingList<ProductUnit>(db.ProductUnits.ToList());
                // Must come after Category, ProductsU and Units, whose loaded lists Make reads.
                ProductView = new BindingList<ProductView>(Products
                    .Select(p => ProductsListClass.Make(p, Category, ProductsU, Units)).ToList());
                // Grouped and summed in the query. For 10 in and 3 out of one product in one
                // store, Balance is 7. Pairs with no StoreLog line get no entry.
                ProductsBalannces = new BindingList<ProducBalance>(db.StoreLogs
                    .GroupBy(x => new { x.ProductID, x.StoreID })
                    .Select(g => new ProducBalance
                    {
                        ProductID = g.Key.ProductID,
                        StoreID = g.Key.StoreID,
                        Balance = g.Sum(x => x.Transctiontype ? x.Qty : -x.Qty)
                    }).ToList());
                // Read once, then split in memory on IsCustomer.
                var cv = db.CustomersAndVendor.ToList();
                Customer = new BindingList<CustomerAndVendor>(cv.Where(x => x.IsCustomer).ToList());
                Vendor = new BindingList<CustomerAndVendor>(cv.Where(x => !x.IsCustomer).ToList());
                // The rows are loaded first, then copied into DB_Watcher.Accounts objects in
                // memory.
                Accounts = new BindingList<DB_Watcher.Accounts>(db.Accounts.ToList().Select(a => new DB_Watcher.Accounts
                {
                    ID = a.ID,
                    GUID = a.GUID,
                    ParentGUID = a.ParentGUID,
                    Name = a.Name,
                    Suspended = a.Suspended,
                    DMType = a.DMType,
                    EndAcc = a.EndAcc,
                    Notes = a.Notes
                }).ToList());
                // Filters the list just built, so it has to come after Accounts.
                CustomerAndVendor = new BindingList<DB_Watcher.Accounts>(Accounts
                    .Where(x => x.ParentGUID == Cus || x.ParentGUID == Vend).ToList());
                Employee = new BindingList<Emp>(db.Emps.ToList());
                Drawer = new BindingList<Drawer>(db.Drawers.ToList());
                PayTypes = new BindingList<PayType>(db.PayTypes.ToList());
                Branch = new BindingList<Branch>(db.Branches.ToList());

                // Assigned only after every list has loaded, so a query that throws leaves the
                // previous User and ScreenAccs in place, although the flags on the screen objects
                // may already have changed.
                ScreenAccs = screens;
                User = user;
            }
        }
    }
}
