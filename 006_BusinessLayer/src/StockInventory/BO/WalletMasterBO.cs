/*
 * WalletMasterBO carries the wallet, student or staff, class, amount and lock fields for one
 * Action. It also holds seven lists: wallet numbers, unassigned and assigned wallets, wallet
 * users, people without a wallet, transactions and balances. ResponseWalletMasterBO returns a list
 * of WalletMasterBO with a code, a message and a count. All members are plain properties, so each
 * list is null until set and no balance is derived from the transactions.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.StockInventory.BO
{
    public class WalletMasterBO
    {
        /// <summary>
        /// WalletId is an int, while WalletNo rows carry the wallet number as a string, so the id
        /// and the number are separate values.
        /// </summary>
        public int WalletId { get; set; }               
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public int StaffId { get; set; }        
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string AccountType { get; set; }
        public string Action { get; set; }
        public double Amount { get; set; }      
        public int CreatedBy { get; set; }
        public List<WalletNo> WalletNo { get; set; }
        public List<WalletUnAssignList> WalletUnAssignList { get; set; }
        public List<WalletAssignList> WalletAssignList { get; set; }
        public List<WalletUserList> WalletUserList { get; set; }
        public List<StudentAndStaffListNotAssignWallet> StudentAndStaffListNotAssignWallet { get; set; }
        /// <summary>
        /// IsLocked is an int here but a string in WalletUnAssignList and WalletAssignList.
        /// </summary>
        public int IsLocked { get; set; }
        public string Remarks { get; set; }

        public List<WalletTransactionList> WalletTransactionList { get; set; }
        public List<WalletBalance> WalletBalance { get; set; }

    }

    public class ResponseWalletMasterBO
    {
        public List<WalletMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// IndexNo gives the row a position. It is set by the caller and not checked for gaps or
    /// duplicates.
    /// </summary>
    public class WalletNo
    {
        public int IndexNo { get; set; }
        public string walletNo { get; set; }
    }

    /// <summary>
    /// Has the same four members as WalletAssignList but is a distinct type, so values must be
    /// copied member by member to move between the two.
    /// </summary>
    public class WalletUnAssignList
    {
        public int Id { get; set; }
        public string walletNo { get; set; }
        public string Password { get; set; }
        public string IsLocked { get; set; }
    }
    public class WalletAssignList
    {
        public int Id { get; set; }
        public string walletNo { get; set; }
        public string Password { get; set; }
        public string IsLocked { get; set; }
    }
    /// <summary>
    /// StudentId, StaffId and Amount are strings here, though StudentId, StaffId and Amount are int
    /// or double in WalletMasterBO.
    /// </summary>
    public class WalletUserList
    {
        public int Id { get; set; }
        public int walletId { get; set; }
        public string walletNo { get; set; }
        public string Name { get; set; }
        public string ImagePath { get; set; }
        public string StudentId { get; set; }
        public string StaffId { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string Amount { get; set; }
        public string CreateOn { get; set; }
        public string AccountType { get; set; }
        public string MobileNo { get; set; }
        public string FatherName { get; set; }
    }

    /// <summary>
    /// Person row with both StudentId and StaffId as strings; nothing here requires exactly one of
    /// them to be set.
    /// </summary>
    public class StudentAndStaffListNotAssignWallet
    {
        public string StudentId { get; set; }
        public string StaffId { get; set; }
        public string Name { get; set; }
        public string FatherName { get; set; }
        public string ImagePath { get; set; }
        public string RollNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string MobileNo { get; set; }
    }

    /// <summary>
    /// One transaction. CreditType and DebitType are separate strings beside TransactionType, and
    /// Amount and WalletBalance are strings, so this class keeps no running balance.
    /// </summary>
    public class WalletTransactionList
    {
        public int TransactionId { get; set; }
        public int walletId { get; set; }
        public string TransactionType { get; set; }
        public string walletno { get; set; }
        public string WalletBalance { get; set; }
       
        public string CreditType { get; set; }
        public string DebitType { get; set; }
        public string Amount { get; set; }
        public string Remarks { get; set; }
        public string TransactionDate { get; set; }

    }

    /// <summary>
    /// TotalCreditAmount, TotalDebitAmount and AccountBalance are strings, and AccountBalance is
    /// not computed from the other two. Credits of 500 and debits of 200 do not make it 300 unless
    /// that value is assigned.
    /// </summary>
    public class WalletBalance
    {
        public int walletId { get; set; }
        public string TotalCreditAmount { get; set; }
        public string TotalDebitAmount { get; set; }
        public string AccountBalance { get; set; }
    }
}
