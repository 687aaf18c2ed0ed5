/*
 * Stores and reads exchange rates in the bots table through the epsEntities1 context, and each
 * method opens and disposes its own context. AddConversion writes a row stamped with the current
 * time. ValidateDate, GetLatestConversion and GetDaateConversion filter or sort on that stamp,
 * while ValidateConversion matches on the exchange date text instead. Reads map rows back into
 * DollarConversion objects and return null when nothing matches.
 */
using DataLayer.EDMX;
using System;
using System.Linq;


namespace BusinessLayer.BusinessEntities.Transporter
{
    public class DollarConversion
    {
        public long Payment_SNO { get; set; } //primary key
        public string Exchange_Date { get; set; }// varchar(50) NULL
        public string Mean { get; set; }// varchar(50) NULL
        public string Spot_Buying { get; set; }//varchar(50) NULL
        public string Spot_Selling { get; set; }//varchar(50) NULL
        public DateTime Payment_Date { get; set; }// datetime NULL
        public long AuditBy { get; set; }

        /// <summary>
        /// Values come from the dc argument, not from this instance, and Payment_Date and the key
        /// are not copied. effective_date is set from the clock so that later date lookups see the
        /// time of insertion.
        /// </summary>
        public void AddConversion(DollarConversion dc)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                bot j = new bot();
                j.exchange_date = dc.Exchange_Date;
                j.mean = dc.Mean;
                j.spot_buying = dc.Spot_Buying;
                j.spot_selling = dc.Spot_Selling;
                j.effective_date = DateTime.Now;
                eps.bots.AddObject(j);
                eps.SaveChanges();

            }
        }

        /// <summary>
        /// True when any stored row has exactly this exchange_date text, so the argument must match
        /// the stored string character for character.
        /// </summary>
        public bool ValidateConversion(string exchangedate)
        {
            using (epsEntities1 eps = new epsEntities1())
            {

                var q = from c in eps.bots
                        where
                        c.exchange_date == exchangedate
                        select new { c };
                if (q.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// True when any row was stamped at or after dt; passing midnight of a day asks whether a
        /// rate has been added since that day began.
        /// </summary>
        public bool ValidateDate(DateTime dt)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var q = from c in eps.bots.OrderByDescending(c => c.effective_date)
                        where c.effective_date >= dt
                        select c;

                if (q.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Rows are sorted newest effective_date first, so FirstOrDefault yields the most recent
        /// rate with its stamp in Payment_Date, or null when the table is empty.
        /// </summary>
        public DollarConversion GetLatestConversion()
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var q = from c in eps.bots.OrderByDescending(c => c.effective_date)
                        
                        select new DollarConversion()
                        {
            Exchange_Date =c.exchange_date,
            Mean =c.mean,
            Spot_Buying = c.spot_buying,
            Spot_Selling = c.spot_selling,
                            Payment_Date =(DateTime)c.effective_date
                        };
                if (q.FirstOrDefault() != null)
                {
                    return q.FirstOrDefault();
                }
                else
                {
                    return null;
                }

            }
        }

     


        public DollarConversion GetDaateConversion(DateTime dt)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                // A dt of 14:30 gives a window from 00:00 that day up to, but not including, 00:00
                // the next day, so any time on that calendar day matches.
                DateTime dayStart = dt.Date;
                DateTime dayEnd = dayStart.AddDays(1);
                var q = from c in eps.bots
                        where c.effective_date >= dayStart && c.effective_date < dayEnd
                        
                        select new DollarConversion()
                        {
                            Exchange_Date = c.exchange_date,
                            Mean = c.mean,
                            Spot_Buying = c.spot_buying,
                            Spot_Selling = c.spot_selling,
                          
                        };
                // No ordering is applied, so when a day holds several rows the database decides
                // which one comes back; Payment_Date stays at its default.
                if (q.FirstOrDefault() != null)
                {
                    return q.FirstOrDefault();
                }
                else
                {
                    return null;
                }
            }
        }
    }

}
