/*
 * Reads abnormal-load permit records through the Entity Framework context and projects each one
 * into a flat ABV row whose properties carry display names for use as column headings.
 * GetPaymentDetails filters by a permit date range and an optional transporter, while
 * GetPaymentDetails1 takes every record. Both sort by Posted_Date, build the list while the
 * context is still open, and return null rather than an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DataLayer.EDMX;
using System.Data.Objects;

namespace BusinessLayer.BusinessEntities.Transporter
{
	
	
	
	public class ABV
	{
		/// <summary>
		/// Both queries set SNO to 0, so nothing here numbers the rows.
		/// </summary>
		[System.ComponentModel.DisplayName("SNo")]
		public long SNO{get;set;}

		[System.ComponentModel.DisplayName("Permit No")]
		public long Permit_No{get;set;}

		[System.ComponentModel.DisplayName("Permit Date")]
		public string Permit_Date{get;set;}

		[System.ComponentModel.DisplayName("Application Date")]
		public string Application_Date{get;set;}

		[System.ComponentModel.DisplayName("Transporter Name")]
		public string Transporter_Name{get;set;}

		[System.ComponentModel.DisplayName("Address")]
		public string Address{get;set;}

		[System.ComponentModel.DisplayName("Truck Number")]
		public string Truck_Number{get;set;}

		[System.ComponentModel.DisplayName("Axle Config")]
		public string Axle_Config{get;set;}

		[System.ComponentModel.DisplayName("Cargo")]
		public string Cargo{get;set;}

		[System.ComponentModel.DisplayName("Length")]
		public decimal Length{get;set;}

		[System.ComponentModel.DisplayName("Width")]
		public decimal Width{get;set;}

		[System.ComponentModel.DisplayName("Height")]
		public decimal Height{get;set;}

		[System.ComponentModel.DisplayName("GVM")]
		public long GVM{get;set;}

		[System.ComponentModel.DisplayName("Route From")]
		public string Route_From{get;set;}

		[System.ComponentModel.DisplayName("Route To")]
		public string Route_To{get;set;}

		[System.ComponentModel.DisplayName("Route Via")]
		public string Route_Via{get;set;}

		[System.ComponentModel.DisplayName("Authorized")]
		public string Authorized{get;set;}

		[System.ComponentModel.DisplayName("Posted Date")]
		public DateTime Posted_Date{get;set;}

				
		public List<ABV> GetPaymentDetails(DateTime frm, DateTime to,long tid)
        {
			// The filter compares against to plus one day, so permits stamped later in the day on
			// the "to" date are still included; for example, to = 5 March 00:00 gives end = 6
			// March 00:00.
			DateTime end = to.AddDays(1);
			using(epsEntities1 dc = new epsEntities1())
            {				
				// A tid of 0 turns the transporter condition into a self-comparison, so only the
				// date range filters. Posted_Date is filled from permit_date here, so the sort is
				// by permit date.
				List<ABV> resultList = dc.abnormal_load_permit.Where(c => c.permit_date >= frm && c.permit_date <= end && (tid == 0 ? c.transporter_id == c.transporter_id : c.transporter_id == tid)).Select(c => new ABV
				{
					SNO = 0,
					Permit_No = (long)c.permit_no,
					Permit_Date =c.permit_date1 ,
					Application_Date = c.posted_date1,
					Transporter_Name = c.transporter_name,
					Address = c.address1,
					Truck_Number = c.registration_no,
					Axle_Config = c.axle_configuration,
					Cargo = c.cargo,
					Length = (decimal)c.total_length,
					Width = (decimal)c.total_width,
					Height = (decimal)c.total_height,
					GVM = (long)c.total_weight,
					Route_From = c.route_from,
					Route_To = c.route_to,
					Route_Via = c.route_via,
					Authorized = c.authorized,
					Posted_Date = (DateTime)c.permit_date,
				}).OrderBy(a => a.Posted_Date).ToList();


				// ToList never yields null, so this check only turns an empty result into null,
				// and callers must test for null.
				if (resultList != null && resultList.Count > 0)
					return resultList;
				else
					return null;
			}
		}

		/// <summary>
		/// Uses the same projection as GetPaymentDetails but with no filter, and Posted_Date comes
		/// from posted_date, so rows are sorted by posting time instead.
		/// </summary>
		public List<ABV> GetPaymentDetails1()
		{
			using (epsEntities1 dc = new epsEntities1())
			{
				ObjectSet<DataLayer.EDMX.abnormal_load_permit> _abnormal_load_permit = dc.abnormal_load_permit;
				List<ABV> resultList = _abnormal_load_permit.Select(c => new ABV
				{
					SNO = 0,
					Permit_No = (long)c.permit_no,
					Permit_Date = c.permit_date1,
					Application_Date = c.posted_date1,
					Transporter_Name = c.transporter_name,
					Address = c.address1,
					Truck_Number = c.registration_no,
					Axle_Config = c.axle_configuration,
					Cargo = c.cargo,
					Length = (decimal)c.total_length,
					Width = (decimal)c.total_width,
					Height = (decimal)c.total_height,
					GVM = (long)c.total_weight,
					Route_From = c.route_from,
					Route_To = c.route_to,
					Route_Via = c.route_via,
					Authorized = c.authorized,
					Posted_Date = (DateTime)c.posted_date,
				}).OrderBy(a => a.Posted_Date).ToList();


				if (resultList != null && resultList.Count > 0)
					return resultList;
				else
					return null;
			}
		}

		/// <summary>
		/// Both queries create ABV objects through this parameterless constructor in their object
		/// initializers.
		/// </summary>
		public ABV()
		{
		}
	}
}
