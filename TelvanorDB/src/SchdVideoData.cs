/*
 * Reads, inserts, updates and deletes one row of TblSchdVideoData. Each call builds an XML request
 * that holds the table name plus a Key node or Field node, then passes it to uDBMain. A connection
 * string given to the second constructor is kept in m_ConnectString, and Remove and Save then use
 * the uDBMain overloads that take it; otherwise they use the default overloads. Save inserts while
 * OID is 0 and stores the OID that comes back, so later calls to Save and Remove address that row.
 */
namespace TelvanorDB
{
	using System;
	using UniXML;
	using UniDBAdaptor;

	public class SchdVideoData :  System.MarshalByRefObject
	{
		private int m_intOID;
		private int m_intDeviceDetailOID;
		private string m_strTable="TblSchdVideoData";
		/// <summary>
		/// Both times default to the moment of construction, so a new object saved without setting
		/// them stores the current time.
		/// </summary>
		private DateTime m_strStartTime=DateTime.Now;
		private DateTime m_strEndTime=DateTime.Now;
		private string m_strVideoFileName="";
		private string m_strVideoFileSize="";
		private string m_strProcessType="";
		private string m_strProcessStatus="";
		private string m_strOnline="";
		private string m_strRecordPath="";
		private string m_strDeviceName="";
		/// <summary>
		/// An empty value selects the default connection. Only the second constructor sets it.
		/// </summary>
		private string m_ConnectString="";
		/// <summary>
		/// Loads by OID over the default connection. DeviceName is not read here, so it stays
		/// empty.
		/// </summary>
		public SchdVideoData(int intOID)
		{
			uXML MyuXML=new uXML();						
			MyuXML.ChildNodes.Item(0).AddNode("Table",m_strTable);			
			uNode Keys=MyuXML.ChildNodes.Item(0).AddNode("Key");
			Keys.AddNode("OID",intOID.ToString());
			//Get Data from Database
			uDBMain MyConnect=new uDBMain();
			try
			{
				string strResult=MyConnect.uLoadRow(MyuXML.xml);
				MyuXML.LoadXML(strResult);
				// If no row node comes back, every field keeps its default, including OID 0, so a
				// later Save inserts a new row.
				if(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable)!=null)
				{
					m_intOID=int.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
					m_intDeviceDetailOID=int.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceDetailOID").Text);
					// DateTime.Parse reads the current culture's format, which is the same format
					// the ToString calls in Save write.
					m_strStartTime=DateTime.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/StartTime").Text);
					m_strEndTime=DateTime.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/EndTime").Text);
					m_strVideoFileName=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/VideoFileName").Text;
					m_strVideoFileSize=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/VideoFileSize").Text;
					m_strProcessType=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ProcessType").Text;
					m_strProcessStatus=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ProcessStatus").Text;
					m_strOnline=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Online").Text;
					m_strRecordPath=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/RecordPath").Text;
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}			
		}
		/// <summary>
		/// Loads the same way as the other constructor but over the given connection string, which
		/// is stored first so that Remove and Save reuse it. This constructor also reads
		/// DeviceName.
		/// </summary>
		public SchdVideoData(int intOID,string ConnectString)
		{
			uXML MyuXML=new uXML();						
			MyuXML.ChildNodes.Item(0).AddNode("Table",m_strTable);			
			uNode Keys=MyuXML.ChildNodes.Item(0).AddNode("Key");
			Keys.AddNode("OID",intOID.ToString());
			//Get Data from Database
			uDBMain MyConnect=new uDBMain();
			try
			{
				m_ConnectString=ConnectString;
				string strResult=MyConnect.uLoadRow(MyuXML.xml,ConnectString);
				MyuXML.LoadXML(strResult);
				if(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable)!=null)
				{
					m_intOID=int.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
					m_intDeviceDetailOID=int.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceDetailOID").Text);
					m_strDeviceName=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceName").Text;
					m_strStartTime=DateTime.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/StartTime").Text);
					m_strEndTime=DateTime.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/EndTime").Text);
					m_strVideoFileName=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/VideoFileName").Text;
					m_strVideoFileSize=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/VideoFileSize").Text;
					m_strProcessType=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ProcessType").Text;
					m_strProcessStatus=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ProcessStatus").Text;
					m_strOnline=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Online").Text;
					m_strRecordPath=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/RecordPath").Text;
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}			
		}

		/// <summary>
		/// The instance has OID 0 and an empty connection string, so its first Save inserts a row
		/// over the default connection.
		/// </summary>
		public SchdVideoData()
		{
		}
		

		#region ---Property---
		public int OID
		{
			get
			{
				return m_intOID;
			}
		}
		public int DeviceDetailOID
		{
			get{return m_intDeviceDetailOID;}
			set{m_intDeviceDetailOID=value;}
		}
		public string DeviceName
		{
			get{return m_strDeviceName;}
			set{m_strDeviceName=value;}
		}
		public DateTime StartTime
		{
			get{return m_strStartTime;}
			set{m_strStartTime=value;}
		}
		public DateTime EndTime
		{
			get{return m_strEndTime;}
			set{m_strEndTime=value;}
		}
		public string VideoFileName
		{
			get{return m_strVideoFileName;}
			set{m_strVideoFileName=value;}
		}
		public string VideoFileSize
		{
			get{return m_strVideoFileSize;}
			set{m_strVideoFileSize=value;}
		}
		public string ProcessType
		{
			get{return m_strProcessType;}
			set{m_strProcessType=value;}
		}
		public string ProcessStatus
		{
			get{return m_strProcessStatus;}
			set{m_strProcessStatus=value;}
		}
		public string Online
		{
			get{return m_strOnline;}
			set{m_strOnline=value;}
		}
		public string RecordPath
		{
			get{return m_strRecordPath;}
			set{m_strRecordPath=value;}
		}
		#endregion

		#region ---Public Function---
		public void Remove()
		{
			uXML MyuXML=new uXML();						
			MyuXML.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode Keys=MyuXML.ChildNodes.Item(0).AddNode("Key");
			// Uses the OID property, so an object that was never loaded or saved sends a delete
			// keyed on 0.
			Keys.AddNode("OID",OID.ToString());
			//Delete Data from Database
			uDBMain MyConnect=new uDBMain();						
			try
			{
				// Picks the uDBMain overload by whether a connection string was supplied at
				// construction.
				if(m_ConnectString=="")
				{
					MyConnect.uDeleteRow(MyuXML.xml);					
				}
				else
				{
					MyConnect.uDeleteRow(MyuXML.xml,m_ConnectString);					
				}			
			}
			catch(Exception ex)
			{
				throw ex;
			}	
		}
		public void Save()
		{
			uXML MyuXML=new uXML();						
			MyuXML.ChildNodes.Item(0).AddNode("Table",m_strTable);		
			uNode Fields=MyuXML.ChildNodes.Item(0).AddNode("Field");
			// DeviceName is not among the written fields, so changes to it are never stored.
			Fields.AddNode("DeviceDetailOID",m_intDeviceDetailOID.ToString());			
			Fields.AddNode("StartTime",m_strStartTime.ToString());
			Fields.AddNode("EndTime",m_strEndTime.ToString());
			Fields.AddNode("VideoFileName",m_strVideoFileName);
			Fields.AddNode("VideoFileSize",m_strVideoFileSize);
			Fields.AddNode("ProcessType",m_strProcessType);
			Fields.AddNode("ProcessStatus",m_strProcessStatus);
			Fields.AddNode("Online",m_strOnline);
			Fields.AddNode("RecordPath",m_strRecordPath);			
			uNode Return;
			// Example: a new object has OID 0, so a Return node asks for OID and uAddRow runs. If
			// the reply's OID is 42, m_intOID becomes 42, and the next Save builds Key OID=42 and
			// calls uUpdateRow.
			if(m_intOID==0)
			{
				Return=MyuXML.ChildNodes.Item(0).AddNode("Return");			
				Return.AddNode("ReturnField","OID");
			}
			else
			{
				uNode Keys=MyuXML.ChildNodes.Item(0).AddNode("Key");
				Keys.AddNode("OID",m_intOID.ToString());
			}									
			string strResult="";
			uDBMain MyConnect=new uDBMain();						
			try
			{
				if(m_intOID==0)
				{
					if(m_ConnectString=="")
					{
						strResult=MyConnect.uAddRow(MyuXML.xml);
					}
					else
					{
						strResult=MyConnect.uAddRow(MyuXML.xml,m_ConnectString);
					}
					MyuXML.LoadXML(strResult);				
					// The new key is read from the reply's "OID" child. If that text is not
					// numeric, int.Parse throws, OID stays 0, and the next Save tries to insert
					// again.
					m_intOID=int.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item("OID").Text);
				}
				else
				{
					if(m_ConnectString=="")
					{					
						MyConnect.uUpdateRow(MyuXML.xml);
					}
					else
					{
						MyConnect.uUpdateRow(MyuXML.xml,m_ConnectString);
					}					
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}	
		}
		#endregion
	}
}
