/*
 * Plain property containers for asset records. AssetMasterBO carries one request's ids, names,
 * pricing and dates together with a list of AssetTypeDetail rows. ResponseAssetMaster wraps a list
 * of AssetMasterBO with a code, a message and a count. No member holds logic, so whoever builds
 * these objects must fill every value and keep ids, names and totals consistent. Unset ints read
 * as 0 and unset strings and lists as null.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.StockInventory.BO
{
    /// <summary>
    /// One flat object that mixes request fields (Action, ids, CreatedBy, IpAddress) with asset
    /// values. An id left at 0 cannot be told apart from one that was never set.
    /// </summary>
    public class AssetMasterBO
    {
        public string Action { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int StaffId { get; set; }
        public int CategoryId { get; set; }
        public int AssetTypeId { get; set; }
        public int AssetSubTypeId { get; set; }
        public string CategoryName { get; set; }
        public string AssetTypeName { get; set; }
        public string AssetSubTypeName { get; set; }
        public int AssetNameId { get; set; }
        public int AssignAssetId { get; set; }
        public int AssetId { get; set; }
        public string AssetName { get; set; }
        public string AssetBill { get; set; }
        public int AssetQuantity { get; set; }
        public string AssetAddedDate { get; set; }
        /// <summary>
        /// AssetAmountUnit, GST and TotalAmount are independent doubles and nothing here derives
        /// TotalAmount. Setting AssetQuantity to 5 and AssetAmountUnit to 100 leaves TotalAmount at
        /// whatever was assigned, 0 by default.
        /// </summary>
        public double AssetAmountUnit { get; set; }
        public double GST { get; set; }
        public double TotalAmount { get; set; }
        public string Description { get; set; }
        public double Price { get; set; }
        public string Brand { get; set; }
        public string Size { get; set; }
        public string Weight { get; set; }
        public string Color { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// Null until assigned, so readers must check for null before iterating.
        /// </summary>
        public List<AssetTypeDetail> AssetTypeDetail { get; set; }

        /// <summary>
        /// MfgDate and ExpiryDate are plain strings with no format or ordering check, so an expiry
        /// earlier than the manufacture date is accepted as is.
        /// </summary>
        public string MfgDate { get; set; }
        public string ExpiryDate { get; set; }
    }

    /// <summary>
    /// The list, code, message and count are set separately, and nothing ties RecordCount to
    /// responseObject.Count.
    /// </summary>
    public class ResponseAssetMaster
    {
        public List<AssetMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Per-row asset detail that, unlike AssetMasterBO, also carries audit, stock and assignment
    /// fields.
    /// </summary>
    public class AssetTypeDetail
    {
        public int AssetId { get; set; }
        public int AssignAssetId { get; set; }
        public int AssetTypeId { get; set; }
        public string AssetTypeName { get; set; }
        public int AssetSubTypeId { get; set; }
        public string AssetSubTypeName { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int AssetNameId { get; set; }
        public string AssetName { get; set; }
        /// <summary>
        /// Price is a string here but a double in AssetMasterBO, so copying between the two needs
        /// an explicit conversion that handles unparsable text.
        /// </summary>
        public string Price { get; set; }
        public string Brand { get; set; }
        public string Size { get; set; }
        public string Color { get; set; }
        public string Weight { get; set; }
        public int IsActive { get; set; }
        public string UploadDate { get; set; }
        public string ModifiedBy { get; set; }

        public string AssetBill { get; set; }
        public int AssetQuantity { get; set; }
        public string AssetAddedDate { get; set; }
        public double AssetAmountUnit { get; set; }
        public double GST { get; set; }
        public double TotalAmount { get; set; }
        public string Description { get; set; }

        public string AssetStatus { get; set; }

        /// <summary>
        /// Edit_AssetAddedDate and View_AssetAddedDate are separate strings filled independently,
        /// and neither is derived from AssetAddedDate.
        /// </summary>
        public string Edit_AssetAddedDate { get; set; }
        public string View_AssetAddedDate { get; set; }
        /// <summary>
        /// CreatedBy is a string here but an int in AssetMasterBO.
        /// </summary>
        public string CreatedBy { get; set; }
        public string UpDatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string LastUpdatedOn { get; set; }

        public int CurrentAssetStock { get; set; }

        public string StaffName { get; set; }
        public string StaffType { get; set; }
        public string MobileNo1 { get; set; }
        public string AssignOn { get; set; }
        public string AssignBy { get; set; }
        public string UnAssignOn { get; set; }
        public string UnAssignBy { get; set; }
        public string MfgDate { get; set; }
        public string ExpiryDate { get; set; }
    }
}
