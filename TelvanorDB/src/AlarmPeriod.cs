/*
 * Maps one row of TblAlarmPeriod to an object that can load, save and delete itself through
 * uDBMain. The row holds a device detail reference, a weekday, and start and end times kept as
 * text. Each operation builds a small uXML request that names the table and adds a Key, Field or
 * Return section. It passes the serialized text to the adaptor and, where a reply comes back,
 * reads values out of it by path. The OID field is the only link to the row: zero means not yet
 * stored, so Save inserts and records the new key. Any other value makes Save update, and Remove
 * delete, that row.
 */
using System;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets code in another application domain use an instance by
    /// reference instead of receiving a copy.
    /// </summary>
    public class AlarmPeriod : System.MarshalByRefObject
    {
        private int m_intOID;
        private int m_intDeviceDetailOID;
        private int m_intWeekDay;
        /// <summary>
        /// The table name goes into every request and is also the root of the reply paths the
        /// loading constructor reads.
        /// </summary>
        private string m_strTable = "TblAlarmPeriod";
        /// <summary>
        /// Both times are held as plain text and written back exactly as set, with no parsing or
        /// range check.
        /// </summary>
        private string m_strStartTime = "";
        private string m_strEndTime = "";
        public AlarmPeriod()
        {
        }
        /// <summary>
        /// Loads the row whose OID equals intOID. If the reply has no node named after the table,
        /// every field keeps its default, so OID stays 0 and a later Save inserts a new row rather
        /// than updating.
        /// </summary>
        public AlarmPeriod(int intOID)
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
                // The presence of the table node is the only not-found test made here.
                if (xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
                {
                    // OID, DeviceDetailOID and WeekDay go through Int32.Parse, so a non-numeric
                    // value in the reply throws FormatException.
                    m_intOID = Int32.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
                    m_intDeviceDetailOID = Int32.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceDetailOID").Text);
                    m_intWeekDay = Int32.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/WeekDay").Text);
                    m_strStartTime = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/StartTime").Text;
                    m_strEndTime = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/EndTime").Text;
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

        public int DeviceDetailOID
        {
            get
            {
                return m_intDeviceDetailOID;
            }
            set
            {
                m_intDeviceDetailOID = value;
            }
        }

        public int WeekDay
        {
            get
            {
                return m_intWeekDay;
            }
            set
            {
                m_intWeekDay = value;
            }
        }

        public string StartTime
        {
            get
            {
                return m_strStartTime;
            }
            set
            {
                m_strStartTime = value;
            }
        }

        public string EndTime
        {
            get
            {
                return m_strEndTime;
            }
            set
            {
                m_strEndTime = value;
            }
        }
        #endregion

        /// <summary>
        /// Deletes by the current OID, so an instance that was never loaded or saved sends OID 0.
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
        /// The Field section always carries all four columns, whatever was changed.
        /// </summary>
        public void Save()
        {
            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode field = xml.ChildNodes.Item(0).AddNode("Field");
            field.AddNode("DeviceDetailOID", m_intDeviceDetailOID.ToString());
            field.AddNode("WeekDay", m_intWeekDay.ToString());
            field.AddNode("StartTime", m_strStartTime);
            field.AddNode("EndTime", m_strEndTime);

            // A zero OID marks an unsaved object: the request asks the adaptor to return the
            // generated OID instead of naming a key.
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
                    // Example: a new AlarmPeriod with WeekDay 3 is saved. The reply's OID node
                    // reads "41", so OID becomes 41, and the next Save sends Key OID 41 through
                    // uUpdateRow.
                    string xmlReturn = SQLMax.uAddRow(xml.xml);
                    xml.LoadXML(xmlReturn);
                    // Storing the returned key is what turns later Saves into updates. If the
                    // reply's OID text is not numeric, Int32.Parse throws and the OID stays 0.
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
