/*
 * Holds fixed lookup data: static lists that pair integer IDs with Arabic labels, and enums that
 * name the same numbers in code. Each of the eight lists has a matching enum with equal values,
 * such as DCList and DebitCredit, so a change to one must be made to the other.
 */
using System;
using System.Collections.Generic;

namespace GymNote.Class
{
    public class Lists
    {
        public Lists()
        {

        }
        /// <summary>
        /// Pairs a stored numeric ID with the label text shown for it.
        /// </summary>
        public class ValueAndID
        {
            public int ID { get; set; }
            public string Name { get; set; }
        }
        /// <summary>
        /// These static lists are single shared instances, so any code that adds to or edits one
        /// changes it for every later reader.
        /// </summary>
        public static List<ValueAndID> WarningList = new List<ValueAndID>() { new ValueAndID() { ID = 1, Name = "عدم التدخل" }, new ValueAndID() { ID = 2, Name = "تحذير" }, new ValueAndID() { ID = 3, Name = "منع" } };
        public static List<ValueAndID> SexList = new List<ValueAndID>() { new ValueAndID() { ID = 1, Name = "ذكر" }, new ValueAndID() { ID = 2, Name = "انثى" } };
        public static List<ValueAndID> TypeList = new List<ValueAndID>() { new ValueAndID() { ID = 1, Name = "اداري" }, new ValueAndID() { ID = 2, Name = "مدرب" } };
        /// <summary>
        /// IDs start at 0 here, unlike most other lists, and match both InvoiceType and the first
        /// four SourceType values.
        /// </summary>
        public static List<ValueAndID> InvoiceTypeList = new List<ValueAndID>() { new ValueAndID() { ID = 0, Name = "فاتورة مشتريات" }, new ValueAndID() { ID = 1, Name = "فاتورة مبيعات" }, new ValueAndID() { ID = 2, Name = "مردودات مشتريات" }, new ValueAndID() { ID = 3, Name = "مردودات  مبيعات" } };
        /// <summary>
        /// IDs 4 and 5 continue the invoice numbering and equal SourceType.CashIn and
        /// SourceType.CashOut.
        /// </summary>
        public static List<ValueAndID> CashNoteTypeList = new List<ValueAndID>() { new ValueAndID() { ID = 4, Name = "ايصال قبض" }, new ValueAndID() { ID = 5, Name = "ايصال دفع" } };
        public static List<ValueAndID> PayMethodList = new List<ValueAndID>() { new ValueAndID() { ID = 1, Name = "نقدي" }, new ValueAndID() { ID = 2, Name = "فيزا" }, new ValueAndID() { ID = 3, Name = "اجل" } };
        public static List<ValueAndID> DCList = new List<ValueAndID>() { new ValueAndID() { ID = 1, Name = "مدين" }, new ValueAndID() { ID = 2, Name = "دائن" }, new ValueAndID() { ID = 3, Name = "مدين و دائن" } };
        public static List<ValueAndID> ClosingAcc = new List<ValueAndID>() { new ValueAndID() { ID = 1, Name = "قائمة الدخل" }, new ValueAndID() { ID = 2, Name = "قائمة المركز المالي" } };

        public enum Actions
        {
            Show = 1, Open = 2, Add = 3, Edit = 4, Delete = 5, Print = 6, Export = 7
        }
        public enum ClosingStatement
        {
            IncomeStatement = 1,
            BalanceSheet = 2
        }
        public enum CashNoteType
        {
            CashIn = 4,
            CashOut = 5
        }
        public enum CostDistribution
        {
            /// <summary>
            /// ByPrice is 0, so it is the default value of an unassigned CostDistribution.
            /// </summary>
            ByPrice = 0,
            ByQty = 1
        }
        public enum DebitCredit
        {
            Debit = 1,
            Credit = 2,
            Both = 3
        }
        public enum InvoiceType
        {
            Purchase = 0,
            Sales = 1,
            PurchaseReturn = 2,
            SalesReturn = 3
        }
        public enum PayMethod
        {
            Cash = 1,
            Visa = 2,
            Credit = 3
        }
        public enum PrintMode
        {
            Direct = 0,
            ShowPreview = 1,
            ShowDialog = 2
        }
        public enum Sex
        {
            Male = 1,
            Female = 2
        }
        /// <summary>
        /// Places the InvoiceType and CashNoteType values on one numeric scale, so either one cast
        /// to int converts directly to the SourceType with the same name. For example,
        /// CashNoteType.CashOut (5) becomes SourceType.CashOut.
        /// </summary>
        public enum SourceType
        {
            Purchase = 0,
            Sales = 1,
            PurchaseReturn = 2,
            SalesReturn = 3,
            CashIn = 4,
            CashOut = 5,
            Opening = 6,
            reg = 7,
            regcan = 8,
            Expanse = 9
        }
        public enum Type
        {
            Emp = 1,
            Coach = 2
        }
        public enum Warning
        {
            DoNotInterrupt = 1,
            ShowWarning = 2,
            Prevent = 3
        }
    }
}
