/*
 * Holds one row of per-designation screen settings and moves it between this object and the
 * assign_screens table through the epsEntities1 context. AddAssign inserts a new row stamped with
 * the current time. GetScreens and UpdateAssign both act on the newest row for a designation by
 * that creation time, GetAllScreens returns every row, and ValidateAssign only tests whether a
 * designation has any row. Each method opens and disposes its own context and reads only its
 * argument, never the instance it runs on, so nothing is shared between calls except the database.
 * A designation can gain several rows, since the insert never checks for one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Admin
{
	/// <summary>
	/// The methods use only their arguments and return new objects, so any instance, even an empty
	/// one, can be used to call them.
	/// </summary>
	public class Assign
	{
		public long SNO { get; set; }

		/// <summary>
		/// Written only by AddAssign; UpdateAssign leaves the stored status_id as it was, and both
		/// read methods cast the column to long.
		/// </summary>
		public long Status_ID { get; set; }

		/// <summary>
		/// Lookup key for GetScreens, ValidateAssign and UpdateAssign, which compare it for
		/// equality against the designation column; an update cannot move a row to another
		/// designation because the row is found by this same value.
		/// </summary>
		public string Designation { get; set; }

		/// <summary>
		/// This string and the others down to Language each copy one-to-one to the column of the
		/// same name in lower case, except R_PS_Minister to r_ps_m, r_DM_Minister to r_dm_m,
		/// Transporter_Details to transport_details, Assign_Screens to assign_screens1 and
		/// Cargo_Names to cargo_name; keep all four mappings in AddAssign, GetScreens,
		/// GetAllScreens and UpdateAssign in step when adding a field.
		/// </summary>
		public string FWD_ALE_ALC { get; set; }

		public string FWD_ADS_ALE { get; set; }

		public string R_ALC_ALE { get; set; }

		public string FWD_DSE_ADS { get; set; }

		public string R_ALE_ADS { get; set; }

		public string A_Payment_DSE { get; set; }

		public string A_Permit_DSE { get; set; }

		public string FWD_DPS_DSE { get; set; }

		public string FWD_PS_DSE { get; set; }

		public string R_ADS_DSE { get; set; }

		public string R_Transporter_DSE { get; set; }

		public string FWD_PS_DPS { get; set; }

		public string R_DSE_DPS { get; set; }

		public string FWD_DM_PS { get; set; }

		public string FWD_Minister_PS { get; set; }

		public string R_DSE_PS { get; set; }

		public string FWD_Minister_DM { get; set; }

		public string R_PS_DM { get; set; }

		public string R_PS_Minister { get; set; }

		public string r_DM_Minister { get; set; }

		public string Search_Permit_PO_WB { get; set; }

		public string Outbox { get; set; }

		public string Assign_User { get; set; }

		public string Transporter_Details { get; set; }

		public string Change_Password { get; set; }

		public string S_Categories { get; set; }

		public string S_Depts { get; set; }

		public string S_Axles { get; set; }

		public string  S_Axle_Overload { get; set; }

		public string S_GVM_Overload { get; set; }

		public string S_P_Vehicles { get; set; }

		public string S_S_Vehicles { get; set; }

		public string S_Employees { get; set; }

		public string S_P_Fees { get; set; }

		public string S_P_Surcharge { get; set; }

		public string S_P_Days { get; set; }

		public string S_ZALLALIN_Height { get; set; }

		public string Audit_Trail { get; set; }

		public string Reports { get; set; }

		public string Dynamic_Reports { get; set; }

		public string Assign_Screens { get; set; }

		public string Archive { get; set; }

		public string Cargo_Names { get; set; }

		public string Invoice_Validity { get; set; }

		/// <summary>
		/// Stored in its own desig column and never used for lookup; the desig parameters of
		/// GetScreens and ValidateAssign are compared with the designation column instead.
		/// </summary>
		public string Desig { get; set; }

		public string Email_Text { get; set; }

		public string SMS_Text { get; set; }

		public string SMTP_Set { get; set; }

		public string SMS_Set { get; set; }

		public string T_Use { get; set; }

		public string A_Users { get; set; }

		public string Language { get; set; }

		public DateTime Effective_Date { get; set; }

		/// <summary>
		/// Copied on insert and update, while the stored audit date always comes from DateTime.Now
		/// rather than from Audit_Date.
		/// </summary>
		public long AuditBy { get; set; }

		public DateTime Audit_Date { get; set; }

		public string AuditAction { get; set; }

		public string AuditDone { get; set; }

		public long AuditID { get; set; }

		/// <summary>
		/// Misc1 to Misc10 round-trip unchanged through every insert, read and update, like the
		/// named screen fields.
		/// </summary>
		public string Misc1 { get; set; }

		public string Misc2 { get; set; }

		public string Misc3 { get; set; }

		public string Misc4 { get; set; }

		public string Misc5 { get; set; }

		public string Misc6 { get; set; }

		public string Misc7 { get; set; }

		public string Misc8 { get; set; }

		public string Misc9 { get; set; }

		public string Misc10 { get; set; }

		public void AddAssign(Assign ass)
		{
			// A fresh context per call, disposed at the end of the using block, so the inserted
			// entity is no longer tracked once the method returns.
			using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
			{
				// creative_date is set here and nowhere else, and it decides which row GetScreens
				// and UpdateAssign treat as current, so adding a row for an existing designation
				// makes the new row the one both methods see. For example, rows created at 09:00
				// and 10:00 for the same designation leave the 10:00 row current.
				var item = new DataLayer.EDMX.assign_screens
				{
					status_id = ass.Status_ID,
					designation = ass.Designation,
					fwd_ale_alc = ass.FWD_ALE_ALC,
					fwd_ads_ale = ass.FWD_ADS_ALE,
					r_alc_ale = ass.R_ALC_ALE,
					fwd_dse_ads = ass.FWD_DSE_ADS,
					r_ale_ads = ass.R_ALE_ADS,
					a_payment_dse = ass.A_Payment_DSE,
					a_permit_dse = ass.A_Permit_DSE,
					fwd_dps_dse = ass.FWD_DPS_DSE,
					fwd_ps_dse = ass.FWD_PS_DSE,
					r_ads_dse = ass.R_ADS_DSE,
					r_transporter_dse = ass.R_Transporter_DSE,
					fwd_ps_dps = ass.FWD_PS_DPS,
					r_dse_dps = ass.R_DSE_DPS,
					fwd_dm_ps = ass.FWD_DM_PS,
					fwd_minister_ps = ass.FWD_Minister_PS,
					r_dse_ps = ass.R_DSE_PS,
					fwd_minister_dm = ass.FWD_Minister_DM,
					r_ps_dm = ass.R_PS_DM,
					r_ps_m = ass.R_PS_Minister,
					r_dm_m = ass.r_DM_Minister,
					creative_date = DateTime.Now,
					auditby = ass.AuditBy,
					auditdate = DateTime.Now,
					search_permit_po_wb = ass.Search_Permit_PO_WB,
					outbox = ass.Outbox,
					assign_user = ass.Assign_User,
					transport_details = ass.Transporter_Details,
					change_password = ass.Change_Password,
					s_categories = ass.S_Categories,
					s_depts = ass.S_Depts,
					s_axles = ass.S_Axles,
					s_axle_overload = ass.S_Axle_Overload,
					s_gvm_overload = ass.S_GVM_Overload,
					s_p_vehicles = ass.S_P_Vehicles,
					s_s_vehicles = ass.S_S_Vehicles,
					s_employees = ass.S_Employees,
					s_p_fees = ass.S_P_Fees,
					s_p_surcharge = ass.S_P_Surcharge,
					s_p_days = ass.S_P_Days,
					s_zallalin_height = ass.S_ZALLALIN_Height,
					audit_trail = ass.Audit_Trail,
					reports = ass.Reports,
					dynamic_reports = ass.Dynamic_Reports,
					assign_screens1 = ass.Assign_Screens,
					archive = ass.Archive,
					cargo_name = ass.Cargo_Names,
					invoice_validity = ass.Invoice_Validity,
					desig = ass.Desig,
					email_text = ass.Email_Text,
					sms_text = ass.SMS_Text,
					smtp_set = ass.SMTP_Set,
					sms_set = ass.SMS_Set,
					t_use = ass.T_Use,
					a_users = ass.A_Users,
					language = ass.Language,
					misc1 = ass.Misc1,
					misc2 = ass.Misc2,
					misc3 = ass.Misc3,
					misc4 = ass.Misc4,
					misc5 = ass.Misc5,
					misc6 = ass.Misc6,
					misc7 = ass.Misc7,
					misc8 = ass.Misc8,
					misc9 = ass.Misc9,
					misc10 = ass.Misc10
				};

				// AddObject only queues the insert in the context; SaveChanges sends it, and
				// without that call the row would be dropped when the context is disposed.
				db.assign_screens.AddObject(item);
				db.SaveChanges();
			}
		}

		/// <summary>
		/// Returns the newest row for a designation, or null when the designation has none.
		/// Ordering by creative_date descending and taking the first result gives the latest row;
		/// rows with equal creative_date have no defined order, so either of them can come back.
		/// </summary>
		public Assign GetScreens(string desig)
		{
			using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
			{
				// Where, OrderByDescending, Select and FirstOrDefault form one query run by the
				// store, so only the top row is materialized into an Assign.
				var item = db.assign_screens.Where(c => c.designation == desig).OrderByDescending(c => c.creative_date)
						.Select(c => new Assign()
						{
							Status_ID = (long)c.status_id,
							Designation = c.designation,
							FWD_ALE_ALC = c.fwd_ale_alc,
							FWD_ADS_ALE = c.fwd_ads_ale,
							R_ALC_ALE = c.r_alc_ale,
							FWD_DSE_ADS = c.fwd_dse_ads,
							R_ALE_ADS = c.r_ale_ads,
							A_Payment_DSE = c.a_payment_dse,
							A_Permit_DSE = c.a_permit_dse,
							FWD_DPS_DSE = c.fwd_dps_dse,
							FWD_PS_DSE = c.fwd_ps_dse,
							R_ADS_DSE = c.r_ads_dse,
							R_Transporter_DSE = c.r_transporter_dse,
							FWD_PS_DPS = c.fwd_ps_dps,
							R_DSE_DPS = c.r_dse_dps,
							FWD_DM_PS = c.fwd_dm_ps,
							FWD_Minister_PS = c.fwd_minister_ps,
							R_DSE_PS = c.r_dse_ps,
							FWD_Minister_DM = c.fwd_minister_dm,
							R_PS_DM = c.r_ps_dm,
							R_PS_Minister = c.r_ps_m,
							r_DM_Minister = c.r_dm_m,
							Search_Permit_PO_WB = c.search_permit_po_wb,
							Outbox = c.outbox,
							Assign_User = c.assign_user,
							Transporter_Details = c.transport_details,
							Change_Password = c.change_password,
							S_Categories = c.s_categories,
							S_Depts = c.s_depts,
							S_Axles = c.s_axles,
							S_Axle_Overload = c.s_axle_overload,
							S_GVM_Overload = c.s_gvm_overload,
							S_P_Vehicles = c.s_p_vehicles,
							S_S_Vehicles = c.s_s_vehicles,
							S_Employees = c.s_employees,
							S_P_Fees = c.s_p_fees,
							S_P_Surcharge = c.s_p_surcharge,
							S_P_Days = c.s_p_days,
							S_ZALLALIN_Height = c.s_zallalin_height,
							Audit_Trail = c.audit_trail,
							Reports = c.reports,
							Dynamic_Reports = c.dynamic_reports,
							Assign_Screens = c.assign_screens1,
							Archive = c.archive,
							Cargo_Names = c.cargo_name,
							Invoice_Validity = c.invoice_validity,
							Desig = c.desig,
							Email_Text = c.email_text,
							SMS_Text = c.sms_text,
							SMTP_Set = c.smtp_set,
							SMS_Set = c.sms_set,
							T_Use = c.t_use,
							A_Users = c.a_users,
							Language = c.language,
							Misc1 = c.misc1,
							Misc2 = c.misc2,
							Misc3 = c.misc3,
							Misc4 = c.misc4,
							Misc5 = c.misc5,
							Misc6 = c.misc6,
							Misc7 = c.misc7,
							Misc8 = c.misc8,
							Misc9 = c.misc9,
							Misc10 = c.misc10
						}).FirstOrDefault();
				if (item != null)
				{
					return (item);
				}
				return (null);
			}
		}

		/// <summary>
		/// Reads every row of assign_screens with no filter or ordering, so duplicate designations
		/// all appear and the list order is whatever the store returns; an empty table gives an
		/// empty list.
		/// </summary>
		public List<Assign> GetAllScreens()
		{
			using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
			{
				// ToList runs the query and materializes all rows before the context is disposed;
				// returning the deferred query instead would fail once the using block ends.
				var item = db.assign_screens.Select(c => new Assign()
							{
								Status_ID = (long)c.status_id,
								Designation = c.designation,
								FWD_ALE_ALC = c.fwd_ale_alc,
								FWD_ADS_ALE = c.fwd_ads_ale,
								R_ALC_ALE = c.r_alc_ale,
								FWD_DSE_ADS = c.fwd_dse_ads,
								R_ALE_ADS = c.r_ale_ads,
								A_Payment_DSE = c.a_payment_dse,
								A_Permit_DSE = c.a_permit_dse,
								FWD_DPS_DSE = c.fwd_dps_dse,
								FWD_PS_DSE = c.fwd_ps_dse,
								R_ADS_DSE = c.r_ads_dse,
								R_Transporter_DSE = c.r_transporter_dse,
								FWD_PS_DPS = c.fwd_ps_dps,
								R_DSE_DPS = c.r_dse_dps,
								FWD_DM_PS = c.fwd_dm_ps,
								FWD_Minister_PS = c.fwd_minister_ps,
								R_DSE_PS = c.r_dse_ps,
								FWD_Minister_DM = c.fwd_minister_dm,
								R_PS_DM = c.r_ps_dm,
								R_PS_Minister = c.r_ps_m,
								r_DM_Minister = c.r_dm_m,
								Search_Permit_PO_WB = c.search_permit_po_wb,
								Outbox = c.outbox,
								Assign_User = c.assign_user,
								Transporter_Details = c.transport_details,
								Change_Password = c.change_password,
								S_Categories = c.s_categories,
								S_Depts = c.s_depts,
								S_Axles = c.s_axles,
								S_Axle_Overload = c.s_axle_overload,
								S_GVM_Overload = c.s_gvm_overload,
								S_P_Vehicles = c.s_p_vehicles,
								S_S_Vehicles = c.s_s_vehicles,
								S_Employees = c.s_employees,
								S_P_Fees = c.s_p_fees,
								S_P_Surcharge = c.s_p_surcharge,
								S_P_Days = c.s_p_days,
								S_ZALLALIN_Height = c.s_zallalin_height,
								Audit_Trail = c.audit_trail,
								Reports = c.reports,
								Dynamic_Reports = c.dynamic_reports,
								Assign_Screens = c.assign_screens1,
								Archive = c.archive,
								Cargo_Names = c.cargo_name,
								Invoice_Validity = c.invoice_validity,
								Desig = c.desig,
								Email_Text = c.email_text,
								SMS_Text = c.sms_text,
								SMTP_Set = c.smtp_set,
								SMS_Set = c.sms_set,
								T_Use = c.t_use,
								A_Users = c.a_users,
								Language = c.language,
								Misc1 = c.misc1,
								Misc2 = c.misc2,
								Misc3 = c.misc3,
								Misc4 = c.misc4,
								Misc5 = c.misc5,
								Misc6 = c.misc6,
								Misc7 = c.misc7,
								Misc8 = c.misc8,
								Misc9 = c.misc9,
								Misc10 = c.misc10
							}).ToList();
				if (item != null)
				{
					return (item);
				}
				return (null);
			}
		}

		/// <summary>
		/// Returns true when at least one row has this designation, whether one or several, and
		/// false otherwise; it reads no column values.
		/// </summary>
		public bool ValidateAssign(string desig)
		{
			using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
			{
				var item = db.assign_screens.Where(c => c.designation == desig);

				// Count() is evaluated by the database, so only the number comes back; with two
				// matching rows it yields 2 and the method returns true.
				if (item.Count() > 0)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Overwrites the screen fields of the newest row for ass.Designation in place, the same
		/// row GetScreens returns, and leaves older rows for that designation untouched. When no
		/// row matches, nothing is written and the method returns without signalling it.
		/// </summary>
		public void UpdateAssign(Assign ass)
		{
			using (DataLayer.EDMX.epsEntities1 db = new DataLayer.EDMX.epsEntities1())
			{
				// The row is loaded through this context so the context tracks it, which lets
				// SaveChanges below turn the assignments into an update of that row.
				var item = db.assign_screens.Where(u => u.designation == ass.Designation).OrderByDescending(u => u.creative_date).FirstOrDefault();
				if (item != null)
				{
					item.designation = ass.Designation;
					item.fwd_ale_alc = ass.FWD_ALE_ALC;
					item.fwd_ads_ale = ass.FWD_ADS_ALE;
					item.r_alc_ale = ass.R_ALC_ALE;
					item.fwd_dse_ads = ass.FWD_DSE_ADS;
					item.r_ale_ads = ass.R_ALE_ADS;
					item.a_payment_dse = ass.A_Payment_DSE;
					item.a_permit_dse = ass.A_Permit_DSE;
					item.fwd_dps_dse = ass.FWD_DPS_DSE;
					item.fwd_ps_dse = ass.FWD_PS_DSE;
					item.r_ads_dse = ass.R_ADS_DSE;
					item.r_transporter_dse = ass.R_Transporter_DSE;
					item.fwd_ps_dps = ass.FWD_PS_DPS;
					item.r_dse_dps = ass.R_DSE_DPS;
					item.fwd_dm_ps = ass.FWD_DM_PS;
					item.fwd_minister_ps = ass.FWD_Minister_PS;
					item.r_dse_ps = ass.R_DSE_PS;
					item.fwd_minister_dm = ass.FWD_Minister_DM;
					item.r_ps_dm = ass.R_PS_DM;
					item.r_ps_m = ass.R_PS_Minister;
					item.r_dm_m = ass.r_DM_Minister;
					// status_id and creative_date are not assigned, so the row keeps its place as
					// newest for its designation, while auditdate is refreshed from the clock.
					item.auditby = ass.AuditBy;
					item.auditdate = DateTime.Now;
					item.search_permit_po_wb = ass.Search_Permit_PO_WB;
					item.outbox = ass.Outbox;
					item.assign_user = ass.Assign_User;
					item.transport_details = ass.Transporter_Details;
					item.change_password = ass.Change_Password;
					item.s_categories = ass.S_Categories;
					item.s_depts = ass.S_Depts;
					item.s_axles = ass.S_Axles;
					item.s_axle_overload = ass.S_Axle_Overload;
					item.s_gvm_overload = ass.S_GVM_Overload;
					item.s_p_vehicles = ass.S_P_Vehicles;
					item.s_s_vehicles = ass.S_S_Vehicles;
					item.s_employees = ass.S_Employees;
					item.s_p_fees = ass.S_P_Fees;
					item.s_p_surcharge = ass.S_P_Surcharge;
					item.s_p_days = ass.S_P_Days;
					item.s_zallalin_height = ass.S_ZALLALIN_Height;
					item.audit_trail = ass.Audit_Trail;
					item.reports = ass.Reports;
					item.dynamic_reports = ass.Dynamic_Reports;
					item.assign_screens1 = ass.Assign_Screens;
					item.archive = ass.Archive;
					item.cargo_name = ass.Cargo_Names;
					item.invoice_validity = ass.Invoice_Validity;
					item.desig = ass.Desig;
					item.email_text = ass.Email_Text;
					item.sms_text = ass.SMS_Text;
					item.smtp_set = ass.SMTP_Set;
					item.sms_set = ass.SMS_Set;
					item.t_use = ass.T_Use;
					item.a_users = ass.A_Users;
					item.language = ass.Language;
					item.misc1 = ass.Misc1;
					item.misc2 = ass.Misc2;
					item.misc3 = ass.Misc3;
					item.misc4 = ass.Misc4;
					item.misc5 = ass.Misc5;
					item.misc6 = ass.Misc6;
					item.misc7 = ass.Misc7;
					item.misc8 = ass.Misc8;
					item.misc9 = ass.Misc9;
					item.misc10 = ass.Misc10;
					// Commits inside the null check, so a designation with no row causes no write.
					db.SaveChanges();
				}
			}
		}
	}
}
