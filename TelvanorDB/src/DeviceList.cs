/*
 * Selects device OIDs from TblDevice under an optional SQL condition and caches one Device per
 * OID, sorted by OID. Unlike the other lists here, it has no Clear method.
 */
namespace TelvanorDB
{
	using System;
	using System.Collections;
	using UniDBAdaptor;
	using UniXML;

	/// <summary>
	/// Summary description for DeviceList.
	/// </summary>
	public class DeviceList : MarshalByRefObject
	{
		/// <summary>
		/// Appended after "Where". An empty value selects every device.
		/// </summary>
		private string m_strFilter = "";
		private SortedList m_slDeviceList;
		public DeviceList()
		{
			m_slDeviceList = new SortedList();
		}

		public int Count
		{
			get
			{
				return m_slDeviceList.Count;
			}
		}

		public string Filter
		{
			get
			{
				return m_strFilter;
			}
			set
			{
				m_strFilter=value;
			}
		}
		
		public void Execute()
		{
			string strSQLCommand="";

			if (m_strFilter=="")
			{
				strSQLCommand="Select OID From TblDevice";
			}
			else
			{
				strSQLCommand="Select OID From TblDevice Where " + m_strFilter;
			}

			uXML cusXML=new uXML();
			cusXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQLCommand);

			uDBMain cusDB=new uDBMain();

			try
			{
				string strResult=cusDB.ExecuteSQLReturnRows(cusXML.xml);
				cusXML.LoadXML(strResult);
				// Emptied only after the query returns, so a failed query leaves the previous
				// devices cached.
				m_slDeviceList.Clear();

				for (int i=0; i<cusXML.ChildNodes.Item(0).ChildNodes.Count; i++)
				{
					string strOID=cusXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;

					Device cDevice=new Device(int.Parse(strOID));
					// Duplicate OIDs make Add throw ArgumentException.
					m_slDeviceList.Add(cDevice.OID, cDevice);
				}
			}

			catch(Exception e)
			{
				throw e;
			}
		}
		public Device Item(int intIndex)
		{
			try
			{
				// Index 0 is the device with the lowest OID. An out-of-range index throws
				// ArgumentOutOfRangeException.
				return (Device) m_slDeviceList.GetByIndex(intIndex);
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		public Device Item(string strKey)
		{
			try
			{
				return (Device) m_slDeviceList[int.Parse(strKey)];
			}
			catch(Exception e)
			{
				throw e;
			}
		}	
	}}
