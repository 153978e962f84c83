/*
 * Holds one TblDeviceIO row keyed by DeviceDetailOID, along with its IOStatus and IOType. The int
 * constructor loads the row. AddFlag records whether Save must insert or update: it starts true
 * and turns false once a row is found or inserted. Remove deletes the row matching the current
 * DeviceDetailOID.
 */
namespace TelvanorDB
{
	using System;
	using UniXML;
	using UniDBAdaptor;


	/// <summary>
	/// Summary description for DeviceIO.
	/// </summary>
	public class DeviceIO : MarshalByRefObject
	{
		private int m_intDeviceDetailOID;
		private string m_strIOStatus="";
		private string m_strIOType="";
		private string m_strTable="TblDeviceIO";
		/// <summary>
		/// True means no stored row is known yet, so Save inserts.
		/// </summary>
		private bool AddFlag;

		public DeviceIO()
		{
			AddFlag=true;
		}

		public DeviceIO(int intDeviceDetailOID)
		{
			AddFlag=true;
			m_intDeviceDetailOID = intDeviceDetailOID;
			uXML cXML = new uXML();

			cXML.ChildNodes.Item(0).AddNode("Table", m_strTable);
			uNode cNode = cXML.ChildNodes.Item(0).AddNode("Key");
                     
			cNode.AddNode("DeviceDetailOID", intDeviceDetailOID.ToString());

			uDBMain cDB = new uDBMain();

			try
			{
				string strResult = cDB.uLoadRow(cXML.xml);
				cXML.LoadXML(strResult);

				// If no row comes back, the fields keep the requested key and empty strings, and
				// AddFlag stays true, so a later Save inserts a new row.
				if (cXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
				{
					this.AddFlag=false;
					// Read back from the row, so it normally matches the requested key.
					m_intDeviceDetailOID = int.Parse( cXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceDetailOID").Text );
					m_strIOStatus = cXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/IOStatus").Text;
					m_strIOType = cXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/IOType").Text;
				}
			}

			catch(Exception oEx)
			{
				throw oEx;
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
				m_intDeviceDetailOID=value;
			}
		}
		public string IOStatus
		{
			get
			{
				return m_strIOStatus;
			}
			set
			{
				m_strIOStatus=value;
			}
		}
		public string IOType
		{
			get
			{
				return m_strIOType;
			}
			set
			{
				m_strIOType=value;
			}
		}

		public void Remove()
		{
			uXML cXML = new uXML();

			cXML.ChildNodes.Item(0).AddNode("Table", m_strTable);
			uNode cNode = cXML.ChildNodes.Item(0).AddNode("Key");
                     
			// Uses the property value at call time, so changing DeviceDetailOID first targets a
			// different row.
			cNode.AddNode("DeviceDetailOID", DeviceDetailOID.ToString());

			uDBMain cDB = new uDBMain();

			try
			{
				cDB.uDeleteRow(cXML.xml);
			}

			catch(Exception ex)
			{
				throw ex;
			}
		}

		public void Save()
		{
			uXML cXML = new uXML();

			cXML.ChildNodes.Item(0).AddNode("Table", m_strTable);
			uNode cNode = cXML.ChildNodes.Item(0).AddNode("Field");
            
			cNode.AddNode("DeviceDetailOID", m_intDeviceDetailOID.ToString());
			cNode.AddNode("IOStatus", this.m_strIOStatus);
			cNode.AddNode("IOType", this.m_strIOType);

			uDBMain cDB = new uDBMain();

			try
			{
				if (this.AddFlag == true)
				{
					cDB.uAddRow(cXML.xml);
					// Cleared only after uAddRow returns, so a second Save updates instead of
					// inserting again.
					this.AddFlag=false;
				}
				else
				{
					// The Key node is added only for updates. The row is located by the current
					// DeviceDetailOID, which is also written as a field.
					cXML.ChildNodes.Item(0).AddNode("Key").AddNode("DeviceDetailOID", m_intDeviceDetailOID.ToString());
					cDB.uUpdateRow(cXML.xml);
				}
			}

			catch(Exception oEx)
			{
				throw oEx;
			}
		}


	}
}
