using GymNote.DAL;
using System.Linq;

namespace GymNote.Class
{
    public static class InventoryLists
    {
        /// <summary>
        /// Stock of a product in a store: StoreLog lines with Transctiontype true bring Qty in
        /// (purchase, sales return, opening), false take it out (sale, purchase return).
        /// </summary>
        public static double GetProductBalanceInStore(int productId, int storeId)
        {
            using (DB db = new DB())
            {
                return db.StoreLogs.Where(x => x.ProductID == productId && x.StoreID == storeId)
                    .Sum(x => (double?)(x.Transctiontype ? x.Qty : -x.Qty)) ?? 0;
            }
        }
    }
}
