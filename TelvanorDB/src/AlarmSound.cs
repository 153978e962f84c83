/*
 * Maps one row of TblAlarmSound, a file name and a description, to an object that loads, saves and
 * deletes itself through uDBMain using uXML request documents. The OID is the link to the row: 0
 * means unsaved, so Save inserts and keeps the key the adaptor returns. A nonzero OID makes Save
 * update, and Remove delete, that row. Both text fields start as empty strings, so a new instance
 * saves empty text rather than nulls.
 */
using System;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
    public class AlarmSound:System.MarshalByRefObject
    {
        private int m_intOID;
        private string m_strTable = "TblAlarmSound";
        private string m_strFileName = "";
        private string m_strDescription = "";
        public AlarmSound()
        {
        }
        /// <summary>
        /// Fills the fields from the row with the given OID. When the reply lacks the table node,
        /// the object stays in its default state with OID 0.
        /// </summary>
        public AlarmSound(int intOID)
        {
            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode Key = xml.ChildNodes.Item(0).AddNode("Key");
            Key.AddNode("OID", intOID.ToString());
            uDBMain SQLMax = new uDBMain();
            try
            {
                string strXMLReturn = SQLMax.uLoadRow(xml.xml);
                xml.LoadXML(strXMLReturn);
                if (xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
                {
                    // Only the OID is parsed as a number; FileName and Description are copied as
                    // text.
                    m_intOID = Int32.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
                    m_strFileName = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/FileName").Text;
                    m_strDescription = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Description").Text;
                }
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }

        #region -- Property --
        public int OID
        {
            get
            {
                return m_intOID;
            }
        }

        public string FileName
        {
            get
            {
                return m_strFileName;
            }
            set
            {
                m_strFileName = value;
            }
        }
        public string Description
        {
            get
            {
                return m_strDescription;
            }
            set
            {
                m_strDescription = value;
            }
        }
        #endregion

        /// <summary>
        /// Uses the current OID as the key, so an unsaved instance sends 0.
        /// </summary>
        public void Remove()
        {
            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode Key = xml.ChildNodes.Item(0).AddNode("Key");
            Key.AddNode("OID", this.OID.ToString());

            uDBMain SQLMax = new uDBMain();
            try
            {
                SQLMax.uDeleteRow(xml.xml);
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// FileName and Description are always both written.
        /// </summary>
        public void Save()
        {
            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode field = xml.ChildNodes.Item(0).AddNode("Field");
            field.AddNode("FileName", m_strFileName);
            field.AddNode("Description", m_strDescription);

            // Example: the first Save of a new sound sends Field plus Return/ReturnField OID. If
            // the reply's OID is "5", the object now holds 5, and the next Save sends Key OID 5
            // through uUpdateRow.
            if (m_intOID == 0)
            {
                uNode ReturnValue = xml.ChildNodes.Item(0).AddNode("Return");
                ReturnValue.AddNode("ReturnField", "OID");
            }
            else
            {
                uNode Key = xml.ChildNodes.Item(0).AddNode("Key");
                Key.AddNode("OID", m_intOID.ToString());
            }
            uDBMain SQLMax = new uDBMain();
            try
            {
                if (m_intOID == 0)
                {
                    string xmlReturn = SQLMax.uAddRow(xml.xml);
                    xml.LoadXML(xmlReturn);
                    // Int32.Parse throws FormatException on a non-numeric OID in the reply,
                    // leaving the OID at 0.
                    m_intOID = Int32.Parse(xml.ChildNodes.Item(0).ChildNodes.Item("OID").Text);
                }
                else
                {
                    SQLMax.uUpdateRow(xml.xml);
                }
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }
    }
}
