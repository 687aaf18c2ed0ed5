/*
 * Holds plain data shapes for a shop, offer, advertisement, quiz-menu and prize module, and none
 * of them has any logic. BizzMasterBO is a broad carrier: one instance can hold scalar inputs such
 * as Action, ids and date strings, and also the typed row lists. ResponseBizzMasterBO wraps a list
 * of BizzMasterBO with a response code, message and record count. The remaining classes each
 * describe one kind of row. Every property is an auto-property with no initializer, so strings and
 * lists start as null and numbers start as zero until a caller assigns them.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Bizz.BO
{
    /// <summary>
    /// Scalar fields and list fields live side by side, so a single object can serve as request
    /// parameters and as a container for results. Only the members a given caller fills carry
    /// meaning. Every other member keeps its default value.
    /// </summary>
    public class BizzMasterBO
    {
        /// <summary>
        /// BrnchId is a string and BranchId (declared further down) is an int. They are separate
        /// properties, so setting one never updates the other.
        /// </summary>
        public string BrnchId { get; set; }
        public int SchoolId { get; set; }
        /// <summary>
        /// AssignIds is a string, separate from the int AssignId further down, and nothing here
        /// links the two.
        /// </summary>
        public string AssignIds { get; set; }
        /// <summary>
        /// Date, FromDate, ToDate and the other dates in this file are strings. No parsing or
        /// format check happens at this level, so any format rule belongs to whoever reads or
        /// writes them.
        /// </summary>
        public string Date { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int AssignAdvId { get; set; }
        
        /// <summary>
        /// Action is a free-form string. No values are defined or checked here.
        /// </summary>
        public string Action { get; set; }
        public int CategoryId { get; set; }
        public int AppAccessId { get; set; }
        public int AppId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        public string OfferLink { get; set; }
        public int CityId { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public int Rank { get; set; }
        public int OfferId { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// These list properties are null until assigned, not empty. Code that enumerates them must
        /// assign them or check for null first.
        /// </summary>
        public List<OfferList> OfferList { get; set; }
        public List<CategoryList> CategoryList { get; set; }
        public List<ShopList> ShopList { get; set; }
        public string CategoryName {  get; set; }
        public int ShopId { get; set; }
        public string ShopName { get; set; }
        public string ShopImage { get; set; }
        public string Address { get; set; }
        public string Website { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string Email { get; set; }
        public string LocationLink { get; set; }
        /// <summary>
        /// Each collection below pairs with one of the row classes defined later in this file.
        /// </summary>
        public List<Advertisement> AdvertisementList { get; set; }
        public int AssignId { get; set; }
        public int AdvId { get; set; }
        public string PageName { get; set; }
        public int BranchId { get; set; }
        public string Link { get; set; }
        public List<AdvAssignList> AdvAssignList { get; set; }
        public int Position { get; set; }
        public List<PopUpAdvertisement> PopUpAdvertisementList { get; set; }
        public int AfterQuestionCount { get; set; }
        public List<OfferWise> OfferWiseList { get; set; }
        public List<DateWise> DateWiseList { get; set; }
        public List<SelectedDate> SelectedDateList { get; set; }
        public List<AdvWise> AdvWiseList { get; set; }
        public List<AppaccessidWise> AppaccessidWiseList { get; set; }
        public List<DateWiseAdv> DateWiseAdvList { get; set; }
        /// <summary>
        /// QuizMenuAssign and QuizMenuList share their names with their element types. This is
        /// legal in C#, but inside this class a bare name refers to the property, so the type has
        /// to be qualified wherever the two could be confused.
        /// </summary>
        public List<QuizMenuAssign> QuizMenuAssign { get; set; }
        public List<QuizMenuList> QuizMenuList { get; set; }
        /// <summary>
        /// Id, Name, ContactNo, ContactPerson and Location match the field names of
        /// PrizeDistributor, and DistributionDate and Remarks match those of prizeDistributionStd,
        /// so one object can carry those values flat.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public string ContactNo { get; set; }
        public string ContactPerson { get; set; }
        public string Location { get; set; }
        public List<PrizeDistributor> PrizeDistributor { get; set; }
        public List<AssignPrizesToStudent> AssignPrizesToStudent { get; set; }
        public string DistributionDate { get; set; }
        public int DistributionId { get; set; }
        public string Remarks { get; set; }
    }
    /// <summary>
    /// Same envelope shape as the chat responses. responseCode and responseMessage carry a status
    /// and text, and RecordCount is kept separately from responseObject.Count, so the two values
    /// can differ.
    /// </summary>
    public class ResponseBizzMasterBO
    {
        public List<BizzMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Advertisement row that adds placement data: Position and AfterQuestionCount. Unlike
    /// Advertisement, it has no shop name, title or click count.
    /// </summary>
    public class PopUpAdvertisement
    {

        public int ShopId { get; set; }
        public int AssignId { get; set; }
        public int AdvId { get; set; }
        public string PageName { get; set; }
        public string AdvertisementStartDate { get; set; }
        public string AdvertisementEndDate { get; set; }
        public int BranchId { get; set; }
        public string FileName { get; set; }
        public string FileExtension { get; set; }
        public string Image { get; set; }
        public string Link { get; set; }
        public int Position { get; set; }
        public int AfterQuestionCount { get; set; }
    }
    /// <summary>
    /// Advertisement row joined with shop details and a ClickCount. The start and end dates are
    /// strings, like every date in this file.
    /// </summary>
    public class Advertisement
    {
        
        public int ShopId { get; set; }
        public int AssignId { get; set; }
        public int AdvId { get; set; }
        public string PageName { get; set; }
        public string ShopName { get; set; }
        public string ShopImage { get; set; }
        public string Title { get; set; }
        public string AdvertisementStartDate { get; set; }
        public string AdvertisementEndDate { get; set; }
        public int BranchId { get; set; }
        public string FileName { get; set; }
        public string FileExtension { get; set; }
        public string Image { get; set; }
        public string Link { get; set; }
        public int Position { get; set; }
        /// <summary>
        /// The setter is internal, so only code inside this assembly can assign AfterQuestionCount.
        /// Callers in other assemblies can only read it.
        /// </summary>
        public int AfterQuestionCount { get; internal set; }
        public int ClickCount { get; set; }
    }
    public class AdvAssignList
    {
        /// <summary>
        /// Pairs an advertisement id with an int Position.
        /// </summary>
        public int AdvId {  get; set; }
        public int Position { get; set; }
    }
    public class DateWise
    {
        public int OfferId { get; set; }
        public string Date { get; set; }
        public int ClickCount { get; set; }
    }
    /// <summary>
    /// AppAccessId and ParentId here are long, but BizzMasterBO.AppAccessId is int. Copying one of
    /// these into BizzMasterBO therefore needs an explicit narrowing cast, which can fail or
    /// truncate for values above Int32.MaxValue.
    /// </summary>
    public class SelectedDate
    {
        public string Date { get; set; }
        public string AppAccessDisplayName { get; set; }
        public long AppAccessId { get; set; }
        public int ClickCount { get; set; }
        public long ParentId { get; set; }
        public int Children { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
    }
    /// <summary>
    /// Per-app-access click row that also carries parent, address, city and state details. The ids
    /// are long and the counts are int.
    /// </summary>
    public class AppaccessidWise
    {
        public int ShopId {  get; set; } 
        public int AdvId { get; set; }
        public long AppaccessId { get; set; }
        public long ParentId { get; set; }
        public int ClickCount { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public int Children { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public int CityId { get; set; }
        public string City { get; set; }
        public int StateId { get; set; }
        public string State { get; set; }
    }
    /// <summary>
    /// Click count per date and app-access id for one AdvId. The ids are long, as in SelectedDate.
    /// </summary>
    public class DateWiseAdv
    {
        public string Date { get; set; }
        public long AppAccessId { get; set; }
        public int ClickCount { get; set; }
        public long ParentId { get; set; }
        public int AdvId { get; set; }
    }
    public class QuizMenuAssign
    {
        public int SchoolId { get; set; }
        public int MenuId { get; set; }
    }
    /// <summary>
    /// A flat row that combines distributor contact details, branch, result, exam, student, prize
    /// and item fields. Its property names are mostly lower-case, and position is a string while
    /// the other ids are ints.
    /// </summary>
    public class prizeDistributionStd
    {
        public string DistributionDate { get; set; }
        public string ContactPerson { get; set; }
        public  string Name { get; set; }
        public  string ContactNo { get; set; }
        public string Location { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string remarks {  get; set; }
        public int assigned { get; set; }
        public int resultId { get; set; }
        public int examId { get; set; }
        public string resultDate { get; set; }
        public string position { get; set; } 
        public int studentId { get; set; }
        public int prizeId {  get; set; }
        public string prizePhoto { get; set; }
        public int itemId { get; set; }
        public string examName { get; set; }
        public string examDate { get; set; }
         public int passPercentage { get; set; }
        public string studentName { get; set; }
        public string className { get; set; }
        public string sectionName { get; set; }
        public string address { get; set; }
        public string itemName { get; set; }
        public string contact { get; set; }

    }
    /// <summary>
    /// The four ints that link one prize and item to one student's result.
    /// </summary>
    public class AssignPrizesToStudent
    {
        public int PrizeId { get; set; }
        public int ResultId { get; set; }
        public int StudentId { get; set; }
        public int ItemId { get; set; }
    }
    /// <summary>
    /// IsActive is an int, not a bool, so anything that tests it has to compare against a number.
    /// </summary>
    public class PrizeDistributor
    {
        public string Address { get; set; }
        public int AppAccessId { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string ContactNo { get; set; }
        public string ContactPerson { get; set; }
        public int Id { get; set; }
        public int IsActive { get; set; }
        public string Location { get; set; }
        public string Name { get; set; }
    }
    public class QuizMenuList
    {
        public int AssignId { get; set; }
        public string MenuIcon { get; set; }
        public int MenuId { get; set; }
        public string MenuName { get; set; }
        public string MenuUrl { get; set; }
        public string School { get; set; }
    }
    /// <summary>
    /// An offer row merged with its category, shop, city and state. StartDate and EndDate are
    /// strings.
    /// </summary>
    public class OfferList
    {
        public string Address { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string City { get; set; }
        public int CityId { get; set; }
        public string Description { get; set; }
        public string Email { get; set; }
        public string EndDate { get; set; }
        public string LocationLink { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public int OfferId { get; set; }
        public string OfferImage { get; set; }
        public string OfferLink { get; set; }
        public int Rank { get; set; }
        public int ShopId { get; set; }
        public string ShopImage { get; set; }
        public string ShopName { get; set; }
        public string StartDate { get; set; }
        public int StateId { get; set; }
        public string StateName { get; set; }
        public string Title { get; set; }
        public string Website { get; set; }
    }
    public class AdvWise
    {
        public int AdvId { get; set; }
        public string AdvImage { get; set; }
        public int BranchId { get; set; }
        public int ClickCount { get; set; }
        public string Email { get; set; }
        public string Link { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public int ShopId { get; set; }
        public string ShopName { get; set; }
        public string Website { get; set; }
    }
    /// <summary>
    /// OfferCount is stored as a plain int on this row. Nothing here computes it from the offer
    /// lists.
    /// </summary>
    public class CategoryList
    {
        public int CategoryId { get; set; }
        public string CategoryImage { get; set; }
        public string CategoryName { get; set; }
        public int CategoryRank { get; set; }
        public int OfferCount { get; set; }
    }
    /// <summary>
    /// One shop with its contact, location and OfferCount fields.
    /// </summary>
    public class ShopList
    {
        public string Address { get; set; }
        public string City { get; set; }
        public int CityId { get; set; }
        public string Email { get; set; }
        public string LocationLink { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public int OfferCount { get; set; }
        public int ShopId { get; set; }
        public string ShopImage { get; set; }
        public string ShopName { get; set; }
        public int StateId { get; set; }
        public string StateName { get; set; }
        public string Website { get; set; }
    }
    /// <summary>
    /// Click count for one offer together with its shop details.
    /// </summary>
    public class OfferWise
    {
        public int ClickCount { get; set; }
        public string OfferDescription { get; set; }
        public int OfferId { get; set; }
        public string OfferImage { get; set; }
        public string OfferLink { get; set; }
        public string OfferTitle { get; set; }
        public int ShopId { get; set; }
        public string ShopImage { get; set; }
        public string ShopName { get; set; }
    }
}
