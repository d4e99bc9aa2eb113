/*
 * Computes an account's balance from its journal lines: GetAccountBalance sums credits and debits
 * in the database and returns an AccountBalance, whose Balance property turns the amount and side
 * into display text.
 */
using GymNote.DAL;
using System;
using System.Data;
using System.Linq;

namespace GymNote.Class
{

  public static class Finance
    {
        /// <summary>
        /// Casting to double? makes an account with no journal lines sum to null, then 0, instead
        /// of failing; the account itself must exist or Single throws.
        /// </summary>
        public static AccountBalance GetAccountBalance(int accountID)
        {
            using (DB db = new DB())
            {
                var lines = db.Journals.Where(x => x.AccID == accountID)
                    .Select(x => new { x.Debit, x.Credit });

                var creditSum = lines.Sum(x => (double?)x.Credit) ?? 0;
                var debitSum = lines.Sum(x => (double?)x.Debit) ?? 0;
                var account = db.Accounts.Single(x => x.ID == accountID);


                // Example: credit 300 and debit 500 give an amount of 200 of type Debit; equal
                // sums give 0, also typed Debit.
                return new AccountBalance(account.ID, account.Name, Math.Abs(creditSum - debitSum),
                    creditSum > debitSum ? AccountBalance.BalanceTypes.Credit : AccountBalance.BalanceTypes.Debit);

            }
        }

        public  class AccountBalance
        {
            public enum BalanceTypes
            { Credit = 1, Debit = 2 }

            public AccountBalance(int id, string name, double amount, BalanceTypes types)
            {
                ID = id;
                Name = name;
                BalanceAmount = amount;
                BalanceType = types;
            }
            public int ID { get; }
            public string Name { get; }
            public Double BalanceAmount { get; }
            public BalanceTypes BalanceType { get; }
            public string Balance {
                get
                {
                    string Ret= "";

                    // A zero amount gets the balanced text whatever BalanceType holds; otherwise
                    // the text depends on the credit or debit side.
                    if(BalanceAmount!=0)
                    {
                        if (this.BalanceType == BalanceTypes.Credit)
                            Ret= "دائن بـ ( " + this.BalanceAmount.ToString() + " ) ";
                        else
                            Ret=  "مدين بـ " + BalanceAmount.ToString();
                    }
                    else
                    {
                        Ret = "متعادل   0";
                    }
                    return Ret;
                }
            }
            
            
        }

    }
}
