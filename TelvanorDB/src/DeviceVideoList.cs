/*
 * Loads DeviceVideo records from TblDeviceVideo into a SortedList keyed by DeviceDetailOID,
 * optionally narrowed by a Filter string used as the WHERE clause. Execute selects only
 * DeviceDetailOID and builds one DeviceVideo per row from that value. Item reads the cache by
 * position or by key. Clear deletes the rows matching the same filter and then empties the cache.
 */
using System;
using System.Collections;
using UniXML;
using UniDBAdaptor;
using TelvanorDB;

namespace TelvanorDB
{
	public class DeviceVideoList:MarshalByRefObject 
	{
		private SortedList m_sDeviceVideoL;
		private string m_strTable = "TblDeviceVideo";
		private string m_strFilter = "";
		public DeviceVideoList()
		{
			// The field has no initializer, so this test is always true here and a new list is
			// always created.
			if (m_sDeviceVideoL == null)
			{
				m_sDeviceVideoL = new SortedList();
			}
		}
		public int Count
		{
			get
			{
				return m_sDeviceVideoL.Count;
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
				m_strFilter = value;
			}
		}
		public void Execute()
		{
			string strSQL = "";
			// An empty filter selects the whole table; any other value is appended after Where
			// exactly as given.
			if (m_strFilter == "")
			{
				strSQL = "Select DeviceDetailOID From TblDeviceVideo";
			}
			else
			{
				strSQL = "Select DeviceDetailOID From TblDeviceVideo Where " + m_strFilter;
			}

			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("SQLCommand",strSQL);
			uDBMain DB = new uDBMain();
			try
			{
				string strReturn=DB.ExecuteSQLReturnRows(xml.xml);
				xml.LoadXML(strReturn);
				m_sDeviceVideoL.Clear();
				for (int i = 0; i < xml.ChildNodes.Item(0).ChildNodes.Count; i++)
				{
					// The first column of each row is DeviceDetailOID; a repeated value makes Add
					// throw, because keys in the list must be unique.
					int DeviceDetailOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes
						.Item(i).ChildNodes.Item(0).Text);
					DeviceVideo DeviceObject = new DeviceVideo(DeviceDetailOID);
					m_sDeviceVideoL.Add(DeviceObject.DeviceDetailOID,DeviceObject);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		//DeviceVideo物件
		public DeviceVideo Item(int intIndex)
		{
			try
			{
				return (DeviceVideo)m_sDeviceVideoL.GetByIndex(intIndex);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		//DeviceVideo物件
		public DeviceVideo Item(string strKey)
		{
			try
			{
				// The key text is parsed to int to match the integer keys: non-numeric text throws
				// FormatException, and a missing key returns null.
				return (DeviceVideo)m_sDeviceVideoL[int.Parse(strKey)];
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		//清除所有VIDEOAUDIO的記錄
		public void Clear()
		{
			string strSQL = "";
			if (m_strFilter == "")
			{
				strSQL = "Delete From "+m_strTable;
			}
			else
			{
				strSQL = "Delete From "+m_strTable+" Where " + m_strFilter;
			}

			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("SQLCommand",strSQL);
			uDBMain DB = new uDBMain();
			try
			{
				// The cache is emptied only after the delete call returns, so a failed delete
				// leaves the cached objects in place.
				string strReturn=DB.uExecuteSQL(xml.xml);
				xml.LoadXML(strReturn);
				m_sDeviceVideoL.Clear();
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
