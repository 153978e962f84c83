/*
 * Holds one row of the TblDeviceType table as a remotable object, filled at construction by a
 * lookup through uDBMain. Each lookup constructor uses uXML to build a request that names the
 * table and carries a Key node. It passes the request text to uLoadRow, loads the reply into the
 * same uXML object, and copies each column found under the table's Line node into a field. The
 * parameterless constructor leaves every field at its default. The properties only read and write
 * those fields, with no checks.
 */
using System;
using UniDBAdaptor;
using UniXML;
namespace TelvanorDB
{
    #region define class DeviceType : MarshalByRefObject
    public class DeviceType : MarshalByRefObject
    {
        /// <summary>
        /// Zero and empty strings are the defaults that stay in place when no row is loaded, so a
        /// lookup that finds nothing leaves DeviceKey at 0 and every string empty.
        /// </summary>
        private int m_intDeviceKey = 0;

        private string m_strDeviceMaker = "";
        private string m_strDeviceModel = "";
        private string m_strDeviceLib = "";
        private string m_strDeviceDesc = "";
        private string m_strDeviceType = "";
        private string m_strServiceID = "";
        private string m_strAlarmID = "";
        private string m_strImageID = "";
        private int m_intDevicePort = 0;
        private int m_intNetworkPort = 0;
        private string m_strDetailXML = "";
        /// <summary>
        /// The table name is used twice per lookup: as the Table node of the request, and as the
        /// first step of every path read from the reply, e.g. TblDeviceType/Line/DeviceMaker.
        /// </summary>
        private string m_strTable = "TblDeviceType";

        #region public property:
        public int DeviceKey
        {
            get { return m_intDeviceKey; }
            set { m_intDeviceKey = value; }
        }

        public string DeviceMaker
        {
            get { return m_strDeviceMaker; }
            set { m_strDeviceMaker = value; }
        }

        public string DeviceModel
        {
            get { return m_strDeviceModel; }
            set { m_strDeviceModel = value; }
        }

        public string DeviceLib
        {
            get { return m_strDeviceLib; }
            set { m_strDeviceLib = value; }
        }

        public string DeviceDesc
        {
            get { return m_strDeviceDesc; }
            set { m_strDeviceDesc = value; }
        }

        /// <summary>
        /// Exposes m_strDeviceType, which receives the DeviceType column of the loaded row.
        /// </summary>
        public string lsDeviceType
        {
            get { return m_strDeviceType; }
            set { m_strDeviceType = value; }
        }

        public string ServiceID
        {
            get { return m_strServiceID; }
            set { m_strServiceID = value; }
        }
        
        public string AlarmID
        {
            get { return m_strAlarmID; }
            set { m_strAlarmID = value; }
        }

        public string ImageID
        {
            get { return m_strImageID; }
            set { m_strImageID = value; }
        }

        public int DevicePort
        {
            get { return m_intDevicePort; }
            set { m_intDevicePort = value; }
        }

        public int NetworkPort
        {
            get { return m_intNetworkPort; }
            set { m_intNetworkPort = value; }
        }

        public string DetailXML
        {
            get { return m_strDetailXML; }
            set { m_strDetailXML = value; }
        }
        #endregion

        public DeviceType()
        {

        }

        /// <summary>
        /// Loads the row whose DeviceKey matches intDeviceKey; the key is written into the request
        /// as its decimal text, so 42 becomes "42".
        /// </summary>
        public DeviceType(int intDeviceKey)
        {
            UniXML.uXML xml = new UniXML.uXML();
            xml.ChildNodes.Item(0).AddNode("Table", m_strTable);
            UniXML.uNode xmlKey = xml.ChildNodes.Item(0).AddNode("Key");
            xmlKey.AddNode("DeviceKey", intDeviceKey.ToString());

            UniDBAdaptor.uDBMain objDBMain = new uDBMain();

            try
            {
                // The request text is taken from xml before the reply is loaded into that same
                // object, so these two steps must stay in this order.
                string xmlstr = objDBMain.uLoadRow(xml.xml);
                xml.LoadXML(xmlstr);
                // Columns are copied only when the reply carries a node named after the table;
                // otherwise every field keeps its default and no error is raised here.
                if (xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
                {
                    // DeviceKey, DevicePort and NetworkPort go through int.Parse, so an empty or
                    // non-numeric column text throws FormatException; the catch below rethrows it
                    // to the caller and no object is constructed.
                    m_intDeviceKey = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceKey").Text);
                    m_strDeviceMaker = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceMaker").Text;
                    m_strDeviceModel = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceModel").Text;
                    m_strDeviceLib = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceLib").Text;
                    m_strDeviceDesc = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceDesc").Text;
                    m_strDeviceType = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceType").Text;
                    m_strServiceID = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ServiceID").Text;
                    m_strAlarmID = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlarmID").Text;
                    m_strImageID = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ImageID").Text;
                    m_intDevicePort = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DevicePort").Text);
                    m_intNetworkPort = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/NetworkPort").Text);
                    m_strDetailXML = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DetailXML").Text;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Looks up the row by the pair of maker and model instead of the key, then fills the
        /// fields the same way as the key constructor, including DeviceKey taken from the reply.
        /// </summary>
        public DeviceType(string DeviceMaker, string DeviceModel)
        {
            UniXML.uXML xml = new UniXML.uXML();
            xml.ChildNodes.Item(0).AddNode("Table", m_strTable);
            UniXML.uNode xmlKey = xml.ChildNodes.Item(0).AddNode("Key");
            xmlKey.AddNode("DeviceMaker", DeviceMaker);
            xmlKey.AddNode("DeviceModel", DeviceModel);

            UniDBAdaptor.uDBMain objDBMain = new uDBMain();

            try
            {
                string xmlstr = objDBMain.uLoadRow(xml.xml);
                xml.LoadXML(xmlstr);
                // The same presence check applies: if no table node comes back, the maker and
                // model passed in are not stored either, and both fields stay empty.
                if (xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
                {
                    m_intDeviceKey = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceKey").Text);
                    m_strDeviceMaker = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceMaker").Text;
                    m_strDeviceModel = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceModel").Text;
                    m_strDeviceLib = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceLib").Text;
                    m_strDeviceDesc = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceDesc").Text;
                    m_strDeviceType = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceType").Text;
                    m_strServiceID = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ServiceID").Text;
                    m_strAlarmID = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlarmID").Text;
                    m_strImageID = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ImageID").Text;
                    m_intDevicePort = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DevicePort").Text);
                    m_intNetworkPort = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/NetworkPort").Text);
                    m_strDetailXML = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DetailXML").Text;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void Save() { }

        public void Remove() { }

        
    }
#endregion
}
