/*
 * Maps one row of TblAlmVideoData to an object that loads, saves and deletes itself through
 * uDBMain. The row holds a device detail reference, an alarm type, start and end times, a video
 * identifier, the file name and size, an online flag and a record path. An instance can be bound
 * to a connection string: the two-argument constructor keeps it, and Remove and Save then pass it
 * to the adaptor. An empty m_ConnectString makes them use the adaptor's single-argument overloads
 * instead. As with the other row classes, OID 0 means unsaved, so Save inserts and captures the
 * new key; otherwise it updates. The times are DateTime values, turned into text on save and
 * parsed back on load.
 */
using System;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
    public class AlmVideoData : System.MarshalByRefObject
    {
        private int m_intOID;
        private int m_intDeviceDetailOID;
        private string m_strTable = "TblAlmVideoData";
        private string m_strAlarmType = "";
        /// <summary>
        /// Both times default to the moment the instance is built, so a record saved without
        /// setting them stores that instant as both start and end.
        /// </summary>
        private DateTime m_strStartTime = DateTime.Now;
        private DateTime m_strEndTime = DateTime.Now;
        /// <summary>
        /// VideoOID, VideoFileSize and Online are kept as text, not numbers, and are written
        /// exactly as set.
        /// </summary>
        private string m_strVideoOID = "";
        private string m_strVideoFileName = "";
        private string m_strVideoFileSize = "";
        private string m_strOnline = "";
        private string m_strRecordPath = "";
        /// <summary>
        /// DeviceName is filled only by the connection-string constructor and is never sent by
        /// Save.
        /// </summary>
        private string m_strDeviceName = "";
        /// <summary>
        /// An empty value selects the default connection. Only the two-argument constructor sets
        /// it.
        /// </summary>
        private string m_ConnectString = "";
        /// <summary>
        /// Loads through the default connection and does not read DeviceName, which stays empty. If
        /// no row is found, the OID stays 0 and both times keep the construction moment.
        /// </summary>
        public AlmVideoData(int intOID)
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
                    m_intOID = Int32.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
                    m_intDeviceDetailOID = Int32.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceDetailOID").Text);
                    m_strAlarmType = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlarmType").Text;
                    // DateTime.Parse reads the text using the current culture, the same culture
                    // ToString uses in Save. Text in another format throws FormatException.
                    m_strStartTime = DateTime.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/StartTime").Text);
                    m_strEndTime = DateTime.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/EndTime").Text);
                    m_strVideoOID = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/VideoOID").Text;
                    m_strVideoFileName = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/VideoFileName").Text;
                    m_strVideoFileSize = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/VideoFileSize").Text;
                    m_strOnline = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Online").Text;
                    m_strRecordPath = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/RecordPath").Text;
                }
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// Same load as the one-argument constructor, but run on the given connection, and it also
        /// reads DeviceName.
        /// </summary>
        public AlmVideoData(int intOID, string ConnectString)
        {
            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode Key = xml.ChildNodes.Item(0).AddNode("Key");
            Key.AddNode("OID", intOID.ToString());
            uDBMain SQLMax = new uDBMain();
            try
            {
                string strXMLReturn = SQLMax.uLoadRow(xml.xml, ConnectString);
                xml.LoadXML(strXMLReturn);
                if (xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
                {
                    m_intOID = Int32.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
                    m_intDeviceDetailOID = Int32.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceDetailOID").Text);
                    m_strDeviceName = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceName").Text;
                    m_strAlarmType = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlarmType").Text;
                    m_strStartTime = DateTime.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/StartTime").Text);
                    m_strEndTime = DateTime.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/EndTime").Text);
                    m_strVideoOID = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/VideoOID").Text;
                    m_strVideoFileName = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/VideoFileName").Text;
                    m_strVideoFileSize = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/VideoFileSize").Text;
                    m_strOnline = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Online").Text;
                    m_strRecordPath = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/RecordPath").Text;
                }
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
            // Assigned only after the load has returned without throwing. It is still kept when no
            // row was found, so a later Save inserts a new row through that same connection.
            m_ConnectString = ConnectString;
        }

        /// <summary>
        /// Leaves m_ConnectString empty and the OID 0, so Save inserts through the default
        /// connection.
        /// </summary>
        public AlmVideoData()
        {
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

        public string AlarmType
        {
            get
            {
                return m_strAlarmType;
            }
            set
            {
                m_strAlarmType = value;
            }
        }

        public string DeviceName
        {
            get
            {
                return m_strDeviceName;
            }
            set
            {
                m_strDeviceName = value;
            }
        }

        public DateTime EndTime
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

        public DateTime StartTime
        {
            get
            {
                return m_strStartTime;
            }
            set
            {
                m_strStartTime=value;
            }
        }

        public string VideoOID
        {
            get
            {
                return m_strVideoOID;
            }
            set
            {
                m_strVideoOID = value;
            }
        }

        public string VideoFileName
        {
            get
            {
                return m_strVideoFileName;
            }
            set
            {
                m_strVideoFileName = value;
            }
        }
        public string VideoFileSize
        {
            get
            {
                return m_strVideoFileSize;
            }
            set
            {
                m_strVideoFileSize = value;
            }
        }
        public string Online
        {
            get
            {
                return m_strOnline;
            }
            set
            {
                m_strOnline = value;
            }
        }
        public string RecordPath
        {
            get
            {
                return m_strRecordPath;
            }
            set
            {
                m_strRecordPath = value;
            }
        }
        #endregion

        /// <summary>
        /// Picks the adaptor overload from m_ConnectString and deletes by the current OID; an
        /// unsaved instance sends 0.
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
                if (m_ConnectString == "")
                {
                    SQLMax.uDeleteRow(xml.xml);
                }
                else
                {
                    SQLMax.uDeleteRow(xml.xml,m_ConnectString);
                }
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// The Field section always carries all nine stored columns; DeviceName is not among them.
        /// </summary>
        public void Save()
        {
            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode field = xml.ChildNodes.Item(0).AddNode("Field");
            field.AddNode("DeviceDetailOID", m_intDeviceDetailOID.ToString());
            field.AddNode("AlarmType", m_strAlarmType);
            // DateTime.ToString without a format uses the current culture. The loading
            // constructors rely on DateTime.Parse reading that same form back.
            field.AddNode("StartTime", m_strStartTime.ToString());
            field.AddNode("EndTime", m_strEndTime.ToString());
            field.AddNode("VideoOID", m_strVideoOID);
            field.AddNode("VideoFileName", m_strVideoFileName);
            field.AddNode("VideoFileSize", m_strVideoFileSize);
            field.AddNode("Online", m_strOnline);
            field.AddNode("RecordPath", m_strRecordPath);
            // Example: an instance built with (0, cs) finds no row, so the OID is 0 and
            // m_ConnectString is cs. Save calls uAddRow(xml, cs). If the reply's OID is "88", the
            // OID becomes 88 and the next Save calls uUpdateRow(xml, cs).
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
                    string xmlReturn = "";
                    if (m_ConnectString == "")
                    {
                        xmlReturn = SQLMax.uAddRow(xml.xml);
                    }
                    else
                    {
                        xmlReturn = SQLMax.uAddRow(xml.xml, m_ConnectString);
                    }
                    xml.LoadXML(xmlReturn);
                    // The new key is read from the reply's top-level OID node. A non-numeric value
                    // throws FormatException and the OID stays 0.
                    m_intOID = Int32.Parse(xml.ChildNodes.Item(0).ChildNodes.Item("OID").Text);
                }
                else
                {
                    // Updates choose the connection by the same empty-string test as inserts and
                    // Remove.
                    if (m_ConnectString == "")
                    {
                        SQLMax.uUpdateRow(xml.xml);
                    }
                    else
                    {
                        SQLMax.uUpdateRow(xml.xml, m_ConnectString);
                    }
                }
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }
    }
}
