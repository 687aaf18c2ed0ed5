/*
 * Turns XML text or an XML file into a DataSet. The XML is first loaded into an XmlDocument with
 * no resolver, and the DataSet then infers its tables and columns while reading through an
 * XmlNodeReader.
 */
using System.Xml;
using System.Data;

namespace ControlBinder.Common
{
    public class XMLhandler
    {
        #region XMLtoDataset
        public static DataSet getDataSetFromXML(string xml)
        {
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // A null XmlResolver stops the document from fetching external resources such as
                // DTDs or entities while it loads.
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                DataSet ds = new DataSet();
                ds.ReadXml(new XmlNodeReader(doc));
                return ds;
            }
            catch
            {

                throw;
            }
        }
        public static DataSet getDataSetFromXMLFile(string xmlFilePath)
        {
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.XmlResolver = null;
                doc.Load(xmlFilePath);
                DataSet ds = new DataSet();
                ds.ReadXml(new XmlNodeReader(doc));
                return ds;
            }
            catch
            {

                throw;
            }
        }
        #endregion
    }
}
