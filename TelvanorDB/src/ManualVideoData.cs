/*
 * Holds one row of TblManualVideoData and moves it to and from the database through uDBMain, using
 * uXML request documents. The constructors send a Table plus Key/OID request to uLoadRow and copy
 * the returned Line's columns into the fields. The two-argument constructor also keeps its
 * connection string. Save and Remove check that stored string to pick the matching overload of
 * uAddRow, uUpdateRow or uDeleteRow, and otherwise use the default connection. Save inserts when
 * OID is 0 and stores the new key; otherwise it updates the keyed row.
 */
using System;
using UniXML;
using UniDBAdaptor;


namespace TelvanorDB
{
	public class ManualVideoData:MarshalByRefObject
	{
        /// <summary>
        /// 0 until a row is loaded or inserted; Save uses 0 to choose an insert.
        /// </summary>
        private int m_intOID;
        public int OID
        {
            get
            {
                return m_intOID;
            }
        }
        private int m_intDeviceDetailOID;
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
        /// <summary>
        /// Backed by m_strDeviceName, declared further down; only the two-argument constructor
        /// fills it, and Save does not send it.
        /// </summary>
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
        /// <summary>
        /// Defaults to construction time, so an unset StartTime saves as the moment the object was
        /// created.
        /// </summary>
        private DateTime m_strStartTime = DateTime.Now;
        public DateTime StartTime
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
        /// <summary>
        /// Also defaults to construction time until set.
        /// </summary>
        private DateTime m_strEndTime = DateTime.Now;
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
        private string m_strVideoFileName = "";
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
        /// <summary>
        /// Kept as text, written and read without any numeric conversion.
        /// </summary>
        private string m_strVideoFileSize = "";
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
        private string m_strProcessType = "";
        public string ProcessType
        {
            get
            {
                return m_strProcessType;
            }
            set
            {
                m_strProcessType = value;
            }
        }

        private string m_strProcessStatus = "";
        public string ProcessStatus
        {
            get
            {
                return m_strProcessStatus;
            }
            set
            {
                m_strProcessStatus = value;
            }
        }

        private string m_strOnline = "";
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

        /// <summary>
        /// Table name for every request and the element name expected in load results.
        /// </summary>
        private string m_strTable = "TblManualVideoData";
        private string m_strDeviceName = "";
        /// <summary>
        /// Empty means the default connection; set only at the end of the two-argument constructor.
        /// </summary>
        private string m_ConnectString = "";

		public ManualVideoData(int intOID)
		{	
			UniXML.uXML oDoc = new UniXML.uXML();
			oDoc.ChildNodes.Item(0).AddNode("Table",m_strTable);
			UniXML.uNode oKey=oDoc.ChildNodes.Item(0).AddNode("Key");
			oKey.AddNode("OID",intOID.ToString());

			UniDBAdaptor.uDBMain oDBMain=new uDBMain();
			try
			{
				string strResult=oDBMain.uLoadRow(oDoc.xml);
				oDoc.LoadXML(strResult);
				// No TblManualVideoData element means no row for that OID; all fields keep their
				// defaults and OID stays 0, so a later Save would insert.
				if ( oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable)!=null)
				{
					m_intOID=int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/OID").Text);
					// This overload reads no DeviceName column, so DeviceName stays empty.
					m_intDeviceDetailOID=int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/DeviceDetailOID").Text);
                    // Parsed with the current culture, matching the ToString format that Save
                    // writes.
                    m_strStartTime = DateTime.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/StartTime").Text);
                    m_strEndTime = DateTime.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/EndTime").Text);
					m_strVideoFileName=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/VideoFileName").Text;
					m_strVideoFileSize=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/VideoFileSize").Text;
					m_strProcessType=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/ProcessType").Text;
					m_strProcessStatus=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/ProcessStatus").Text;
					m_strOnline=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/Online").Text;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Like the one-argument constructor, but loads on ConnectString, also reads DeviceName,
		/// and keeps the connection string for Save and Remove.
		/// </summary>
		public ManualVideoData(int intOID,string ConnectString)
		{	
			UniXML.uXML oDoc = new UniXML.uXML();
			oDoc.ChildNodes.Item(0).AddNode("Table",m_strTable);
			UniXML.uNode oKey=oDoc.ChildNodes.Item(0).AddNode("Key");
			oKey.AddNode("OID",intOID.ToString());

			UniDBAdaptor.uDBMain oDBMain=new uDBMain();
			try
			{
				string strResult=oDBMain.uLoadRow(oDoc.xml,ConnectString);
				oDoc.LoadXML(strResult);
				if ( oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable)!=null)
				{
					m_intOID=int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/OID").Text);
					m_intDeviceDetailOID=int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/DeviceDetailOID").Text);
					m_strDeviceName=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/DeviceName").Text;
                    m_strStartTime = DateTime.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/StartTime").Text);
                    m_strEndTime = DateTime.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/EndTime").Text);
					m_strVideoFileName=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/VideoFileName").Text;
					m_strVideoFileSize=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/VideoFileSize").Text;
					m_strProcessType=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/ProcessType").Text;
					m_strProcessStatus=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/ProcessStatus").Text;
					m_strOnline=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/Online").Text;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			// Kept so later Save and Remove calls go to the same connection the row was loaded
			// from.
			m_ConnectString = ConnectString;
		}
		
		public ManualVideoData()
		{
		}

		#region "Save And Remove"
		public void Remove()
		{
		
		    uXML oDoc=new uXML();
            oDoc.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode oKey = oDoc.ChildNodes.Item(0).AddNode("Key");
            // An object never loaded or saved sends key 0.
            oKey.AddNode("OID", this.OID.ToString());


		    uDBMain oDBMain=new uDBMain();
            try
            {
                // An empty stored string selects the default-connection overload.
                if (m_ConnectString == "")
                {
                  oDBMain.uDeleteRow(oDoc.xml);
                }
                else
                {
                    oDBMain.uDeleteRow(oDoc.xml,m_ConnectString);
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
			
		}
		
		public void Save()
		{
			UniXML.uXML oDoc = new UniXML.uXML();
			oDoc.ChildNodes.Item(0).AddNode("Table",m_strTable);
			UniXML.uNode oField=oDoc.ChildNodes.Item(0).AddNode("Field");

			// The listed columns are written on insert and update alike, so an update replaces
			// them all with the in-memory values.
			oField.AddNode("DeviceDetailOID",m_intDeviceDetailOID.ToString());
            oField.AddNode("StartTime", m_strStartTime.ToString());
            oField.AddNode("EndTime", m_strEndTime.ToString());
			oField.AddNode("VideoFileName",m_strVideoFileName);
			oField.AddNode("VideoFileSize",m_strVideoFileSize);
			oField.AddNode("ProcessType",m_strProcessType);
			oField.AddNode("ProcessStatus",m_strProcessStatus);
			oField.AddNode("Online",m_strOnline);

			// Insert requests ask for the generated OID through Return/ReturnField; updates name
			// the row through Key/OID.
			if (m_intOID==0)
			{
				UniXML.uNode oReturn=oDoc.ChildNodes.Item(0).AddNode("Return");
				oReturn.AddNode("ReturnField","OID");
			}
			else
			{
				UniXML.uNode oKey=oDoc.ChildNodes.Item(0).AddNode("Key");
				oKey.AddNode("OID",m_intOID.ToString());
			}
			
			UniDBAdaptor.uDBMain oDBMain=new uDBMain();
            string strResult = "";
            try
            {
				if (m_intOID==0)
				{
                    if (m_ConnectString == "")
                    {
                        strResult = oDBMain.uAddRow(oDoc.xml);
                    }
                    else
                    {
                        strResult = oDBMain.uAddRow(oDoc.xml,m_ConnectString);
                    }
					oDoc.LoadXML(strResult);
					// Reads the new key from the root's OID child; storing it makes the next Save
					// an update rather than a second insert.
					m_intOID=int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item("OID").Text);
				}
				else
				{
                    if (m_ConnectString == "")
                    {
                        oDBMain.uUpdateRow(oDoc.xml);
                    }
                    else
                    {
                        oDBMain.uUpdateRow(oDoc.xml,m_ConnectString);
                    }
				}
            }
            catch (Exception ex)
            {
                throw ex;
            }
		}

		#endregion

	}
}
