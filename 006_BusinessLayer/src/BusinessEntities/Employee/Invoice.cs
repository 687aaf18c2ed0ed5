/*
 * Stores, updates and looks up permit invoice rows through an entity context, and signs or
 * verifies text with RSA over SHA-1 hashes using certificate files kept under the folder named by
 * the FilePath app setting. Every data method opens and disposes its own epsEntities1 context, so
 * calls share no connection or tracked entities, and results come back as new Invoice objects.
 * Lookups by application or control number return the matching row with the highest sno, except
 * GetIDetails_Approve, which takes the lowest. GetControl lists applications still waiting for a
 * control number, and UpdateControl_No later writes a number onto an invoice found by sno.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using System.Web.Configuration;

namespace BusinessLayer.BusinessEntities.Employee
{
    /// <summary>
    /// Acts both as the data shape filled by the queries below and as the object whose methods run
    /// them; each lookup builds and returns a fresh instance rather than filling this one.
    /// </summary>
    public class Invoice
    {
        private RSAParameters publicKey;

        private RSAParameters privateKey;

        /// <summary>
        /// SNO mirrors the row's sno, which decides which row counts as newest in the lookups and
        /// is the key used by UpdateControl_No and the long overload of GetIDetails_Service.
        /// </summary>
        public long SNO { get; set; }

        public long AuditID { get; set; } 
        public string Permit_Application_No { get; set; }

        public long Permit_Fee { get; set; }

        public decimal Surcharge_Fee { get; set; }

	    public decimal Total_Fee { get; set; }

        public long Total_Fee_Local { get; set; }

        public long Paid_Fee { get; set; }

        public string AuditAction { get; set; }

        public string AuditDone { get; set; }

        public DateTime Submit_Date { get; set; }

        public DateTime Audit_Date { get; set; }

        public DateTime Exchange_Date { get; set; }

        public long AuditBy { get; set; }

        public DateTime Expired_Date { get; set; }

        public string Status { get; set; }

        public decimal BOT { get; set; }

        public string Control_No { get; set; }

        //////////////////////////////////////// Service ///////////////////////
        public string Cargo_Type { get; set; }

        public long Cargo_Name { get; set; }

        public string App_Type { get; set; }

        public string Truck_Type { get; set; }

        public string Truck_No { get; set; }

        public string Applicant_Name { get; set; }

        public string Designation { get; set; }

        public string Trailer_No { get; set; }

        public string Axel_Configuration { get; set; }

        public decimal Total_Width { get; set; }

        public decimal Total_Height { get; set; }

        public decimal Total_Length { get; set; }

        public long Total_Weight { get; set; }

        public string Cargo_Details { get; set; }

        public string Route_From { get; set; }

        public string Route_To { get; set; }

        public string Route_Via { get; set; }

        public string CargoLoad { get; set; }

        public long? CargoLoadNo { get; set; }

        public string LoadCat { get; set; }

        public long? LoadNo { get; set; }

        public string VType { get; set; }

        public long? VTypeNo { get; set; }

        public string OwnHire { get; set; }

        public long? Mass_Weight { get; set; }

        /// <summary>
        /// Inserts one permit_invoice row from iv and commits it at once. submit_date is always
        /// stamped with the current local time, so iv.Submit_Date is ignored, and status and
        /// control number are not set here. SNO is narrowed to int, so a value above int.MaxValue
        /// wraps in the default unchecked context.
        /// </summary>
        public void AddInvoice(Invoice iv)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                permit_invoice inv = new permit_invoice()
                {
                    sno = (int)iv.SNO,
                    permit_app_no = iv.Permit_Application_No,
                    permit_fee = iv.Permit_Fee,
                    surcharge_fee = iv.Surcharge_Fee,
                    total_fee = iv.Total_Fee,
                    paid_fee = iv.Paid_Fee,
                    auditby=iv.AuditBy,
                    submit_date=DateTime.Now,
                    expired_date=Expired_Date,
                    total_fee_local=iv.Total_Fee_Local,
                    bot=iv.BOT,
                    exchange_date=iv.Exchange_Date                 
                };
                edm.permit_invoice.AddObject(inv);
                edm.SaveChanges();
            }
        }

        /// <summary>
        /// Finds an invoice by application number and overwrites its three fee columns; the total
        /// is stored as given and not recomputed from the other two. No order is applied, so when
        /// several rows share the number, which one changes is not defined; when none match,
        /// nothing is written.
        /// </summary>
        public void UpdateInvoice(Invoice iv)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var uw = edm.permit_invoice.Where(u => u.permit_app_no == iv.Permit_Application_No).FirstOrDefault();
                if (uw != null)
                {
                    uw.permit_fee = iv.Permit_Fee;
                    uw.surcharge_fee = iv.Surcharge_Fee;
                    uw.total_fee = iv.Total_Fee;
                    edm.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Marks every invoice whose expiry time has passed as "Invoice Expired" and stamps
        /// current_date with the time of marking. Rows without an expiry date are never touched,
        /// and rows already marked are filtered out, so repeated runs change only newly expired
        /// invoices. All changes reach the database in the single SaveChanges call after the loop.
        /// </summary>
        public void UpdateInvoiceStatus()
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var up1 = (from u in edm.permit_invoice
                           where u.expired_date != null && u.expired_date < DateTime.Now && u.status != "Invoice Expired"
                           select u);

                foreach (var up in up1)
                {
                    up.status = "Invoice Expired";
                    up.current_date = DateTime.Now;
                }
                edm.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the highest sno in permit_invoice by sorting descending and taking the first
        /// row; First throws InvalidOperationException when the table is empty.
        /// </summary>
        public long GetLastInsertedId()
        {
            long row;
            using (epsEntities1 edm = new epsEntities1())
            {
                var rw = (from x in edm.permit_invoice select x);
                var rv = rw.OrderByDescending(x => x.sno);
                row = rv.First().sno;
            }

            return row;
        }

        /// <summary>
        /// Signs text with the private key of a certificate whose subject contains certSubject,
        /// producing a PKCS#1 signature over the SHA-1 hash of the text's UTF-16 bytes. Verify
        /// accepts it only when given the same text and a certificate holding the matching public
        /// key.
        /// </summary>
        public byte[] Sign(string text, string certSubject)
        {
            // ToString on a missing FilePath setting throws NullReferenceException before any
            // certificate work starts.
            string FilePath = WebConfigurationManager.AppSettings["FilePath"].ToString();

            // Access Personal (MY) certificate store of current user
            X509Store my = new X509Store(StoreName.My, StoreLocation.CurrentUser);

            //Create X509Certificate2 object to hold the publisher certificate
            X509Certificate2 cert = new X509Certificate2(@FilePath + "/Certificates/epermitprivate.pfx", "<certificate-password>");
            
            // The pfx certificate is added to the current user's personal store before the search,
            // so the loop below can find it even where it was not installed beforehand; this needs
            // write access to that store.
            my.Open(OpenFlags.ReadWrite);
            my.Add(cert);

            RSACryptoServiceProvider key = null;

            // Every certificate in the store is checked and the loop never breaks, so when several
            // subjects contain certSubject the last one enumerated supplies the key. A match
            // without a private key sets key back to null, and a non-RSA key makes the cast throw.
            foreach (X509Certificate2 c in my.Certificates)
            {
                //Find cert based on subject
                if (c.Subject.Contains(certSubject))
                {
                    key = (RSACryptoServiceProvider)c.PrivateKey;
                }
            }

            // Reached when no subject matched, or when the last match had no private key.
            if (key == null)
            {
                throw new Exception("No valid cert was found");
            }
            
            // Hash the data
            SHA1Managed sha1 = new SHA1Managed();
            // UnicodeEncoding gives UTF-16 little-endian bytes, so "AB" hashes as four bytes
            // rather than two; generateSignature hashes UTF-8 instead, so its signatures and these
            // do not match for the same text.
            UnicodeEncoding encoding = new UnicodeEncoding();
            byte[] data = encoding.GetBytes(text);
            byte[] hash = sha1.ComputeHash(data);

            // Sign the hash
            return key.SignHash(hash, CryptoConfig.MapNameToOID("SHA1"));
        }

        /// <summary>
        /// Recomputes the SHA-1 hash of text's UTF-16 bytes exactly as Sign does and checks
        /// signature against it with the public key of the certificate file at certPath. The cast
        /// needs an RSA certificate; any other key type throws InvalidCastException instead of
        /// returning false.
        /// </summary>
        public bool Verify(string text, byte[] signature, string certPath)
        {
            // Load the certificate we want to use to verify the signature from a file
            X509Certificate2 cert = new X509Certificate2(certPath);
            // Get its associated CSP and public key
            RSACryptoServiceProvider key = (RSACryptoServiceProvider)cert.PublicKey.Key;

            // Hash the data
            SHA1Managed sha1 = new SHA1Managed();
            UnicodeEncoding encoding = new UnicodeEncoding();
            byte[] data = encoding.GetBytes(text);
            byte[] hash = sha1.ComputeHash(data);

            // Verify the signature with the hash
            return key.VerifyHash(hash, CryptoConfig.MapNameToOID("SHA1"), signature);
        }

        /// <summary>
        /// Signs strUnsignedContent with the private key from the pfx file and returns the
        /// signature as Base64. Unlike Sign it touches no certificate store and hashes UTF-8 bytes.
        /// Any failure, from a missing file to a wrong password, yields an empty string, so callers
        /// must treat "" as failure rather than as a signature.
        /// </summary>
        public string generateSignature(string strUnsignedContent)
        {
            string FilePath = WebConfigurationManager.AppSettings["FilePath"].ToString();

            string msgDigest = string.Empty;
            RSACryptoServiceProvider rsaCryptoServiceProvider = null;
            string _certFile = @FilePath + "/Certificates/epermitprivate.pfx";
            string _certPassword = "<certificate-password>";
            try
            {
                X509Certificate2 certificate = new X509Certificate2();
                // PersistKeySet keeps the imported private key in a persisted key container rather
                // than deleting it when the certificate object is released.
                certificate.Import(_certFile, _certPassword, X509KeyStorageFlags.PersistKeySet);
                rsaCryptoServiceProvider = (RSACryptoServiceProvider)certificate.PrivateKey;
                // PrivateKey is null when the pfx holds no private key; signing is then skipped
                // and the empty string is returned.
                if (null != rsaCryptoServiceProvider)
                {                   
                    SHA1Managed sha1 = new SHA1Managed();
                    byte[] data = sha1.ComputeHash(Encoding.UTF8.GetBytes(strUnsignedContent));
                    byte[] signature = rsaCryptoServiceProvider.SignHash(data, CryptoConfig.MapNameToOID("SHA1"));
                    // Base64 lets the binary signature travel inside text; a 2048-bit key, for
                    // example, gives 256 signature bytes, which encode to 344 characters.
                    string msg_digest = Convert.ToBase64String(signature);
                    msgDigest = msg_digest;
                }
            }
            catch(Exception ex)
            {

            }
            return msgDigest;
        }

        /// <summary>
        /// Checks a response in which both a data element and a Base64 signature element are
        /// embedded in gepgResponse. The data element, tags included, is hashed as UTF-8 with SHA-1
        /// and checked against the public key from the gepgpubliccertificatetoclients pfx file. Tag
        /// extraction runs before the try block, so a missing tag throws
        /// ArgumentOutOfRangeException out of this method, while an unreadable certificate or a
        /// failed match inside the try returns false.
        /// </summary>
        public bool VerifyGePGData(string gepgResponse, string dataTag, string sigTag)
        {
            string FilePath = WebConfigurationManager.AppSettings["FilePath"].ToString();

            RSACryptoServiceProvider rsaCryptoServiceProvider = null;
            string _certFile = @FilePath + "/Certificates/gepgpubliccertificatetoclients.pfx";
            string _certPassword = "<gateway-certificate-password>";

            string content = getContent(gepgResponse, dataTag);
            string signature = getSig(gepgResponse, sigTag);

            try
            {
                byte[] data = Encoding.UTF8.GetBytes(content);
                // FromBase64String throws FormatException on malformed signature text, which the
                // catch below turns into false.
                byte[] signatureBytes = Convert.FromBase64String(signature);

                X509Certificate2 certificate = new X509Certificate2();
                certificate.Import(_certFile, _certPassword, X509KeyStorageFlags.PersistKeySet);
                rsaCryptoServiceProvider = (RSACryptoServiceProvider)certificate.PublicKey.Key;

                SHA1Managed sha1 = new SHA1Managed();
                byte[] hashedData = sha1.ComputeHash(data);

                bool matchStatus = rsaCryptoServiceProvider.VerifyHash(hashedData, "SHA1", signatureBytes);
                if (matchStatus == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the data element including its own tags, treating the first and last occurrences
        /// of dataTag as the opening and closing names. For "&lt;data&gt;X&lt;/data&gt;" with
        /// dataTag "data", IndexOf gives 1 and LastIndexOf 9, so the start is 0 and the length 9 +
        /// 4 + 2 - 1 = 14, the whole fourteen-character element. The arithmetic assumes one angle
        /// bracket on each side of the names and that the name appears nowhere else in rawData.
        /// </summary>
        public string getContent(string rawData, string dataTag)
        {
            string paymentResp = rawData.Substring(rawData.IndexOf(dataTag) - 1, rawData.LastIndexOf(dataTag) + dataTag.Length + 2 - rawData.IndexOf(dataTag));
            return paymentResp;
        }

        /// <summary>
        /// Returns only the text between the signature tags. For "&lt;sig&gt;S&lt;/sig&gt;" with
        /// sigTag "sig", IndexOf gives 1 and LastIndexOf 8, so the start is 1 + 3 + 1 = 5 and the
        /// length 8 - 1 - 3 - 3 = 1, just "S"; the subtracted 3 covers the "&gt;" after the opening
        /// name and the "&lt;/" before the closing one.
        /// </summary>
        public string getSig(string rawData, string sigTag)
        {
            string rawDataSignature = rawData.Substring(rawData.IndexOf(sigTag) + sigTag.Length + 1, rawData.LastIndexOf(sigTag) - rawData.IndexOf(sigTag) - sigTag.Length - 3);
            return rawDataSignature;
        }

        /// <summary>
        /// Projects the newest invoice for an application number, by highest sno, into a fee-only
        /// Invoice, or returns null when nothing matches. The casts to non-nullable types assume
        /// the fee, total and submit date columns hold values on the matching rows.
        /// </summary>
        public Invoice GetIDetails(string apno)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var w1 = (from c in edm.permit_invoice
                          where c.permit_app_no == apno
                          select new Invoice
                          {
                              SNO = c.sno,
                              Permit_Application_No = c.permit_app_no,
                              Permit_Fee = (long)c.permit_fee,
                              Surcharge_Fee = (decimal)c.surcharge_fee,
                              Total_Fee = (decimal)c.total_fee,
                              Submit_Date = (DateTime)c.submit_date,
                              Status = c.status

                          });

                // Sorting runs in the database before FirstOrDefault, so only the single newest
                // row is fetched.
                var w = w1.OrderByDescending(m => m.SNO);

                var wa = w.FirstOrDefault();
                if (wa != null)
                {
                    return wa;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Same as GetIDetails but keyed on control number and also returning it, so a caller
        /// holding only a control number can recover the application number.
        /// </summary>
        public Invoice GetAPDetails(string ctno)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var w1 = (from c in edm.permit_invoice
                          where c.control_num == ctno
                          select new Invoice
                          {
                              SNO = c.sno,
                              Permit_Application_No = c.permit_app_no,
                              Control_No = c.control_num,
                              Permit_Fee = (long)c.permit_fee,
                              Surcharge_Fee = (decimal)c.surcharge_fee,
                              Total_Fee = (decimal)c.total_fee,
                              Submit_Date = (DateTime)c.submit_date,
                              Status = c.status

                          });

                var w = w1.OrderByDescending(m => m.SNO);

                var wa = w.FirstOrDefault();
                if (wa != null)
                {
                    return wa;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// True when the application has at least one invoice still lacking a control number; false
        /// when every invoice has one or none exists.
        /// </summary>
        public bool ValidateCNTStatus(string ticket)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var re = (from c in edm.permit_invoice
                          where c.permit_app_no == ticket && c.control_num == null
                          select c);

                if (re.Count() > 0)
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
        /// True when any invoice already carries the given control number.
        /// </summary>
        public bool ValidateCntNum(string ticket)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var re = (from c in edm.permit_invoice
                          where c.control_num == ticket
                          select c);

                if (re.Count() > 0)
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
        /// Fuller variant of GetIDetails that also returns BOT, Total_Fee_Local, the exchange and
        /// expiry dates and the control number of the newest invoice; bot, total_fee_local,
        /// exchange_date and expired_date must be non-null on that row for the casts to succeed.
        /// </summary>
        public Invoice GetIDetails_Service(string apno)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var w1 = (from c in edm.permit_invoice
                          where c.permit_app_no == apno
                          select new Invoice
                          {
                              SNO = c.sno,
                              Permit_Application_No = c.permit_app_no,
                              Permit_Fee = (long)c.permit_fee,
                              Surcharge_Fee = (decimal)c.surcharge_fee,
                              Total_Fee = (decimal)c.total_fee,
                              Submit_Date = (DateTime)c.submit_date,
                              BOT=(decimal)c.bot,
                              Total_Fee_Local=(long)c.total_fee_local,
                              Exchange_Date = (DateTime)c.exchange_date,
                              Expired_Date = (DateTime)c.expired_date,
                              Control_No = c.control_num,
                              Status = c.status

                          });

                var w = w1.OrderByDescending(m => m.SNO);

                var wa = w.FirstOrDefault();
                if (wa != null)
                {
                    return wa;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Lists applications posted in the last ten days that still have status "Waiting for
        /// Control No", newest first. The cutoff is taken once from the local clock, so a call at
        /// noon includes posts from noon ten days earlier onward. The inner join drops applications
        /// whose cargo_name matches no cargo_names row, though no cargo column is returned. ToList
        /// yields an empty list rather than null when nothing matches.
        /// </summary>
        public List<Invoice> GetControl()
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                DateTime dt = DateTime.Now.AddDays(-10);
                var wds = (from c in edm.permit_apply
                          join a in edm.cargo_names on c.cargo_name equals a.sno
                          where c.status == "Waiting for Control No" && c.posted_date >= dt
                          select new Invoice
                          {
                              Permit_Application_No = c.permit_app_no,
                              Submit_Date = (DateTime)c.posted_date

                          });

                var wf = wds.OrderByDescending(x => x.Submit_Date);

                var w = wf.ToList();
                if (w != null)
                {
                    return w;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns only sno, application number and control number of the newest invoice for an
        /// application, which is all UpdateControl_No needs.
        /// </summary>
        public Invoice GetIDetails_Service_Control(string apno)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var w1 = (from c in edm.permit_invoice
                          where c.permit_app_no == apno
                          select new Invoice
                          {
                              SNO = c.sno,
                              Permit_Application_No = c.permit_app_no,
                              Control_No = c.control_num                              

                          });

                var w = w1.OrderByDescending(m => m.SNO);

                var wa = w.FirstOrDefault();
                if (wa != null)
                {
                    return wa;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Reverse of GetIDetails_Service_Control: the parameter apno is compared with the control
        /// number, not the application number.
        /// </summary>
        public Invoice GetIDetails_Service_Appno(string apno)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var w1 = (from c in edm.permit_invoice
                          where c.control_num == apno
                          select new Invoice
                          {
                              SNO = c.sno,
                              Permit_Application_No = c.permit_app_no,
                              Control_No = c.control_num

                          });

                var w = w1.OrderByDescending(m => m.SNO);

                var wa = w.FirstOrDefault();
                if (wa != null)
                {
                    return wa;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Writes wt.Control_No onto the invoice whose sno equals wt.SNO; other properties of wt
        /// are ignored, and an unknown sno writes nothing. A null Control_No clears the column,
        /// after which ValidateCNTStatus reports the application as lacking a number again.
        /// </summary>
        public void UpdateControl_No(Invoice wt)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var uw = edm.permit_invoice.Where(u => u.sno == wt.SNO).FirstOrDefault();
                if (uw != null)
                {
                    uw.control_num = wt.Control_No;
                    edm.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Same projection as GetIDetails but sorted ascending, so it returns the earliest invoice
        /// for the application rather than the latest.
        /// </summary>
        public Invoice GetIDetails_Approve(string apno)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var w1 = (from c in edm.permit_invoice
                          where c.permit_app_no == apno
                          select new Invoice
                          {
                              SNO = c.sno,
                              Permit_Application_No = c.permit_app_no,
                              Permit_Fee = (long)c.permit_fee,
                              Surcharge_Fee = (decimal)c.surcharge_fee,
                              Total_Fee = (decimal)c.total_fee,
                              Submit_Date = (DateTime)c.submit_date,
                              Status = c.status

                          });

                var w = w1.OrderBy(m => m.SNO);

                var wa = w.FirstOrDefault();
                if (wa != null)
                {
                    return wa;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Overload keyed on the invoice's sno; the descending sort only matters if several rows
        /// share that sno.
        /// </summary>
        public Invoice GetIDetails_Service(long invNo)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var w1 = edm.permit_invoice.Where(c => c.sno == invNo);

                var w = w1.Select(c => new Invoice
                {
                    SNO = c.sno,
                    Permit_Application_No = c.permit_app_no,
                    Permit_Fee = (long)c.permit_fee,
                    Surcharge_Fee = (decimal)c.surcharge_fee,
                    Total_Fee = (decimal)c.total_fee,
                    Submit_Date = (DateTime)c.submit_date,
                    Status = c.status

                });

                var xw = w.OrderByDescending(m => m.SNO);

                var wa = xw.FirstOrDefault();
                if (wa != null)
                {
                    return wa;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns only the expiry date of an invoice for the application, skipping rows with no
        /// expiry. No ordering is applied, so when several rows qualify, which date comes back is
        /// left to the database.
        /// </summary>
        public Invoice GetIEDate(string apno)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var w1 = edm.permit_invoice.Where(c => c.permit_app_no == apno && c.expired_date != null);

                var w = w1.Select(c => new Invoice
                {
                    Expired_Date = (DateTime)c.expired_date

                });

                var wa = w.FirstOrDefault();
                if (wa != null)
                {
                    return wa;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns every invoice audit entry paired with the full name of the employee in auditby,
        /// with no ordering and no limit on the row count. Audit rows whose auditby matches no
        /// emp_detail row are dropped by the inner join.
        /// </summary>
        public List<Invoice> GetIDetails_Audit()
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var w1 = (from c in edm.permit_invoice_audit
                          join a in edm.emp_detail on c.auditby equals a.emp_detail_ID

                          select new Invoice
                          {
                              AuditID=c.auditid,
                              SNO = c.sno,
                              AuditAction=c.auditaction,
                              Permit_Application_No = c.permit_app_no,
                              Permit_Fee = (long)(int)c.permit_fee,
                              Surcharge_Fee = (decimal)(long)c.surcharge_fee,
                              Total_Fee = (decimal)(long)c.total_fee,
                              Submit_Date = (DateTime)c.submit_date,
                              Audit_Date=(DateTime)c.auditdate,
                              AuditDone=a.full_name

                          });

                var wa = w1.ToList();

                if (wa != null)
                {
                    return wa;
                }
                else
                {
                    return null;
                }
            }
        }

        public List<Invoice> GetIDetails_Audit_Date(DateTime frm, DateTime to)
        {
            // to is moved one day forward and compared inclusively, so a range ending at midnight
            // covers that whole day: frm at day 1 00:00 and to at day 3 00:00 take audits from day
            // 1 00:00 through day 4 00:00, an entry stamped exactly at that last midnight
            // included.
            DateTime to1 = to.AddDays(1);
            using (epsEntities1 edm = new epsEntities1())
            {
                var b = (from c in edm.permit_invoice_audit
                         join a in edm.emp_detail on c.auditby equals a.emp_detail_ID
                         select new { c, a })
                         .Where(h => h.c.auditdate >= frm && h.c.auditdate <= to1)
                         .Select(h => new Invoice
                         {
                             AuditID = h.c.auditid,
                             SNO = h.c.sno,
                             AuditAction = h.c.auditaction,
                             Permit_Application_No = h.c.permit_app_no,
                             Permit_Fee = (long)(int)h.c.permit_fee,
                             Surcharge_Fee = (decimal)(long)h.c.surcharge_fee,
                             Total_Fee = (decimal)(long)h.c.total_fee,
                             Submit_Date = (DateTime)h.c.submit_date,
                             Audit_Date = (DateTime)h.c.auditdate,
                             AuditDone = h.a.full_name
                         });

                var w = b.ToList();

                if (w != null)
                {
                    return w;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// True when any invoice exists for the application; Count runs in the database, so no rows
        /// are loaded.
        /// </summary>
        public bool ValidateInvoice(string appno)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var re = edm.permit_invoice.Where(u => u.permit_app_no == appno);
                if (re.Count() > 0)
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
        /// True only when the invoice number and application number belong to the same row, so a
        /// real invoice number paired with another application's number returns false.
        /// </summary>
        public bool ValidateInvoice_Service(long invno, string appno)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var re = edm.permit_invoice.Where(u => u.sno == invno && u.permit_app_no == appno);
                if (re.Count() > 0)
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
        /// True when an invoice with this sno exists, whatever its application number.
        /// </summary>
        public bool ValidateInvoice_Service_InvNo(long invno)
        {
            using (epsEntities1 edm = new epsEntities1())
            {
                var re = edm.permit_invoice.Where(u => u.sno == invno);
                if (re.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
