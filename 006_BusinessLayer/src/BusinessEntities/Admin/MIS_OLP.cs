using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using DataLayer.EDMX;
using System.Data.Objects;

namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// Business object for an overload permit. It holds the permit fields and also the data-access
    /// methods, and each method opens and disposes its own MISEntities1 context.
    /// </summary>
    public class MIS_OLP
    {
        /// <summary>
        /// Gets or sets the PermitID.
        /// </summary>
        public long PermitID { get; set; }
        /// <summary>
        /// Gets or sets the SerialNO.
        /// </summary>
        public string SerialNO { get; set; }
        /// <summary>
        /// Gets or sets the MS.
        /// </summary>
        public string MS { get; set; }
        /// <summary>
        /// Gets or sets the IssueDate.
        /// </summary>
        public DateTime IssueDate { get; set; }
        /// <summary>
        /// Gets or sets the POBOXNO.
        /// </summary>
        public string POBOXNO { get; set; }
        /// <summary>
        /// Gets or sets the LetterNO.
        /// </summary>
        public string LetterNO { get; set; }
        /// <summary>
        /// Gets or sets the LetterOF.
        /// </summary>
        public DateTime LetterOF { get; set; }
        /// <summary>
        /// Gets or sets the PermitMS.
        /// </summary>
        public string PermitMS { get; set; }
        /// <summary>
        /// Gets or sets the EquipmentFrom.
        /// </summary>
        public string EquipmentFrom { get; set; }
        /// <summary>
        /// Gets or sets the EquipmentTO.
        /// </summary>
        public string EquipmentTO { get; set; }
        /// <summary>
        /// Gets or sets the EquipmentVia.
        /// </summary>
        public string EquipmentVia { get; set; }
        /// <summary>
        /// Gets or sets the ValidDays.
        /// </summary>
        public int ValidDays { get; set; }
        /// <summary>
        /// Gets or sets the TripType.
        /// </summary>
        public bool TripType { get; set; }
        /// <summary>
        /// Gets or sets the Trips.
        /// </summary>
        public int Trips { get; set; }
        /// <summary>
        /// Gets or sets the OriginatingOfficer.
        /// </summary>
        public string OriginatingOfficer { get; set; }
        /// <summary>
        /// Gets or sets the AuthorizingOfficer.
        /// </summary>
        public string AuthorizingOfficer { get; set; }
        /// <summary>
        /// Gets or sets the creation date.
        /// </summary>
        /// <value>
        /// The creation date.
        /// </value>
        public DateTime CreaatedDate { get; set; }
        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        /// <value>
        /// The created by.
        /// </value>
        public int CreatedBy { get; set; }
        /// <summary>
        /// Gets or sets the CreatedSystem.
        /// </summary>
        /// <value>
        /// The CreatedSystem.
        /// </value>
        public string CreatedSystem { get; set; }
        /// <summary>
        /// Gets or sets the modification date.
        /// </summary>
        /// <value>
        /// The modification date.
        /// </value>
        public DateTime ModifiedDate { get; set; }
        /// <summary>
        /// Gets or sets the modified by.
        /// </summary>
        /// <value>
        /// The modified by.
        /// </value>
        public int ModfiedBy { get; set; }
        /// <summary>
        /// Gets or sets the ModifiedSystem.
        /// </summary>
        /// <value>
        /// The ModifiedSystem.
        /// </value>
        public string ModifiedSystem { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="MIS_OLP" /> is status.
        /// </summary>
        /// <value>
        ///   <c>true</c> if status; otherwise, <c>false</c>.
        /// </value>
        public bool Status { get; set; }
        /// <summary>
        /// Gets or sets the TruckRegNo.
        /// </summary>
        public string TruckRegNo { get; set; }
        /// <summary>
        /// Gets or sets the EngineHP.
        /// </summary>
        public int EngineHP { get; set; }
        /// <summary>
        /// Gets or sets the Cargo.
        /// </summary>
        public string Cargo { get; set; }
        /// <summary>
        /// Gets or sets the AxleConfiguration.
        /// </summary>
        public string AxleConfiguration { get; set; }
        /// <summary>
        /// Gets or sets the Dimensions.
        /// </summary>
        public string Dimensions { get; set; }
        /// <summary>
        /// Gets or sets the GrossWeight.
        /// </summary>
        public long GrossWeight { get; set; }
        /// <summary>
        /// Gets or sets the Region.
        /// </summary>
        public long Region { get; set; }

        /// <summary>
        /// Add Overload Permit.
        /// </summary>
        public void AddOverLoadPermit(MIS_OLP molp)
        {
            // The context is disposed when the block ends, so the entity is saved within it.
            using (MISEntities1 objContext = new MISEntities1())
            {
                // Created_date comes from the server clock and ignores molp.CreaatedDate. Status,
                // Region, CreatedSystem and the Modified fields are not copied, so those columns
                // get whatever the data model assigns.
                var olp = new Finedoc_OverLoadPermit()
                {
                    SerialNo = molp.SerialNO,
                    MS = molp.MS,
                    IssueDate = molp.IssueDate,
                    POBoxNo = molp.POBOXNO,
                    LetterNo = molp.LetterNO,
                    LetterOf = molp.LetterOF,
                    PermitMS = molp.PermitMS,
                    EquipmentFrom = molp.EquipmentFrom,
                    EquipmentTo = molp.EquipmentTO,
                    EquipmentVia = molp.EquipmentVia,
                    ValidDays = molp.ValidDays,
                    TripType = molp.TripType,
                    Trips = molp.Trips,
                    OriginatingOfficer = molp.OriginatingOfficer,
                    AuthorizingOfficer = molp.AuthorizingOfficer,
                    Created_date = DateTime.Now,
                    Created_by = molp.CreatedBy,
                    TruckRegNo = molp.TruckRegNo,
                    EngineHp = molp.EngineHP,
                    Cargo = molp.Cargo,
                    AxleConfiguration = molp.AxleConfiguration,
                    Dimensions = molp.Dimensions,
                    GrossWeight = molp.GrossWeight
                };
                
                // PermitId is not set, so the stored id comes from the database when SaveChanges
                // runs.
                objContext.Finedoc_OverLoadPermit.AddObject(olp);
                // Letter numbers are not checked here, so a second permit with the same LetterNo
                // can be stored unless ValidateOLP is called first.
                objContext.SaveChanges();
            }
        }

        /// <summary>
        /// Validate Overload Permit
        /// </summary>
        public Boolean ValidateOLP(string appno)
        {
            using (MISEntities1 objContext = new MISEntities1())
            {
                // Returns true when at least one permit already uses this letter number, so it can
                // serve as a duplicate check before AddOverLoadPermit. A null appno matches no
                // rows here.
                if (objContext.Finedoc_OverLoadPermit.Where(n => n.LetterNo == appno).Count() > 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Delete OLP by appno.
        /// </summary>
        public void DeleteOLP(string appno)
        {
            using (MISEntities1 objContext = new MISEntities1())
            {
                // Every permit sharing the letter number is removed, not only the first. Nothing
                // is deleted when appno matches no row, and SaveChanges then has no changes to
                // write.
                foreach (var n in objContext.Finedoc_OverLoadPermit.Where(n => n.LetterNo == appno))
                {
                    objContext.Finedoc_OverLoadPermit.DeleteObject(n);
                }
                objContext.SaveChanges();
            }
        }

        /// <summary>
        /// Clean up OLP by permit id.
        /// </summary>
        public void DeleteOLP_PID()
        {
            using (MISEntities1 objContext = new MISEntities1())
            {
                // Every row with a positive id matches, so this removes all permits with such ids,
                // not one permit.
                IQueryable<Finedoc_OverLoadPermit> permit = objContext.Finedoc_OverLoadPermit.Where(n => n.PermitId > 0);
                foreach (var n in permit)
                {
                    objContext.Finedoc_OverLoadPermit.DeleteObject(n);
                }
                objContext.SaveChanges();
            }
        }

        /// <summary>
        /// Clean up OLP by permit id and count.
        /// </summary>
        public void DeleteOLP_PID_Count(int cnt)
        {
            using (MISEntities1 objContext = new MISEntities1())
            {
                // Take without an OrderBy leaves the choice of which cnt rows are deleted to the
                // database. A cnt of zero deletes nothing; a negative cnt makes Take throw.
                IQueryable<Finedoc_OverLoadPermit> permit = objContext.Finedoc_OverLoadPermit.Where(n => n.PermitId > 0).Take(cnt);
                foreach (var n in permit)
                {
                    objContext.Finedoc_OverLoadPermit.DeleteObject(n);
                }
                objContext.SaveChanges();
            }
        }

        /// <summary>
        /// Delete OLP by appno.
        /// </summary>
        public void DeleteSOLP(string appno)
        {
            using (MISEntities1 objContext = new MISEntities1())
            {
                // Only the first match is removed; other permits with the same letter number stay.
                var permit = objContext.Finedoc_OverLoadPermit.Where(n => n.LetterNo == appno).FirstOrDefault();
                if (permit != null)
                {
                    objContext.DeleteObject(permit);
                    objContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Get OverLoad Permit List.
        /// </summary>
        /// <returns></returns>
        public List<MIS_OLP> GetOLPermits()
        {
            List<MIS_OLP> finedocList;
            using (MISEntities1 objContext = new MISEntities1())
            {
                IQueryable<MIS_OLP> objQueryOD = objContext.Finedoc_OverLoadPermit.
                                              Select(molp => new MIS_OLP
                                              {
                                                  PermitID = molp.PermitId,
                                                  SerialNO = molp.SerialNo,
                                                  MS = molp.MS,
                                                  IssueDate = molp.IssueDate.Value,
                                                  POBOXNO = molp.POBoxNo,
                                                  LetterNO = molp.LetterNo,
                                                  LetterOF = molp.LetterOf.Value,
                                                  PermitMS = molp.PermitMS,
                                                  EquipmentFrom = molp.EquipmentFrom,
                                                  EquipmentTO = molp.EquipmentTo,
                                                  EquipmentVia = molp.EquipmentVia,
                                                  ValidDays = molp.ValidDays.Value,
                                                  TripType = molp.TripType.Value,
                                                  Trips = molp.Trips.Value,
                                                  OriginatingOfficer = molp.OriginatingOfficer,
                                                  AuthorizingOfficer = molp.AuthorizingOfficer,

                                                  TruckRegNo = molp.TruckRegNo,
                                                  EngineHP = (int)molp.EngineHp,
                                                  Cargo = molp.Cargo,
                                                  AxleConfiguration = molp.AxleConfiguration,
                                                  Dimensions = molp.Dimensions,
                                                  GrossWeight = molp.GrossWeight.Value
                                              });
                // The sort runs on the projected PermitID and is sent to the database with the
                // query; the newest permit comes first only if ids grow with each insert.
                finedocList = objQueryOD.OrderByDescending(m => m.PermitID).ToList();
                if (finedocList != null && finedocList.Count > 0)
                {
                    return finedocList;
                }
                else
                {
                    // An empty table gives null rather than an empty list, so callers must check
                    // for null before counting or iterating.
                    return null;
                }
            }
        }

        /// <summary>
        /// Get OverLoad Permit By appno.
        /// </summary>
        /// <returns></returns>
        public MIS_OLP GetOLPermitID(string appno)
        {
            using (MISEntities1 objContext = new MISEntities1())
            {
                // Only the first permit with this letter number is mapped, and null is returned
                // when there is none.
                IQueryable<MIS_OLP> objQueryOD = objContext.Finedoc_OverLoadPermit.Where(molp=>molp.LetterNo==appno).
                                              Select(molp => new MIS_OLP
                                              {
                                                  PermitID = molp.PermitId,
                                                  SerialNO = molp.SerialNo,
                                                  MS = molp.MS,
                                                  IssueDate = molp.IssueDate.Value,
                                                  POBOXNO = molp.POBoxNo,
                                                  LetterNO = molp.LetterNo,
                                                  LetterOF = molp.LetterOf.Value,
                                                  PermitMS = molp.PermitMS,
                                                  EquipmentFrom = molp.EquipmentFrom,
                                                  EquipmentTO = molp.EquipmentTo,
                                                  EquipmentVia = molp.EquipmentVia,
                                                  ValidDays = molp.ValidDays.Value,
                                                  TripType = molp.TripType.Value,
                                                  Trips = molp.Trips.Value,
                                                  OriginatingOfficer = molp.OriginatingOfficer,
                                                  AuthorizingOfficer = molp.AuthorizingOfficer,
                                                  TruckRegNo = molp.TruckRegNo,
                                                  EngineHP = (int)molp.EngineHp,
                                                  Cargo = molp.Cargo,
                                                  AxleConfiguration = molp.AxleConfiguration,
                                                  Dimensions = molp.Dimensions,
                                                  GrossWeight = molp.GrossWeight.Value
                                              });

                var FineDocData = objQueryOD.FirstOrDefault();
                if (FineDocData != null)
                {
                    return FineDocData;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets the last inserted OLP Id.
        /// </summary>
        /// <returns></returns>
        public long GetLastInsertedId()
        {
            long lastInsertedId = 0L;
            using (MISEntities1 objContext = new MISEntities1())
            {
                // First() throws when the table is empty, so callers get an exception rather than
                // 0 before any permit exists. Ids are ordered descending, so the highest PermitId
                // is taken, which is the last inserted only while ids only grow.
                lastInsertedId = objContext.Finedoc_OverLoadPermit.Select(x => x).OrderByDescending(x => x.PermitId).First().PermitId;
            }
            return lastInsertedId;
        }
    }
}
