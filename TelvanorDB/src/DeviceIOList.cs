/*
 * Selects DeviceDetailOID values from TblDeviceIO under an optional SQL condition, loads a
 * DeviceIO for each and keeps them sorted by that value. Clear deletes the matching rows and
 * empties the cache. Set Filter before calling either method, since both read it at call time.
 */
namespace TelvanorDB
{
	using System;
	using System.Collections;
	using UniDBAdaptor;
	using UniXML;

	/// <summary>
	/// Summary description for DeviceIOList.
	/// </summary>
	public class DeviceIOList : MarshalByRefObject
	{
		private SortedList m_sDeviceIoL;
		private string m_strTable = "TblDeviceIO";
		/// <summary>
		/// Appended after "Where" as written. An empty value means the whole table.
		/// </summary>
		private string m_strFilter="";
		public DeviceIOList()
		{
			m_sDeviceIoL = new SortedList();
		}
		public int Count
		{
			get
			{
				return m_sDeviceIoL.Count;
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
				strSQLCommand="Select DeviceDetailOID From TblDeviceIO";
			}
			else
			{
				strSQLCommand="Select DeviceDetailOID From TblDeviceIO Where " + m_strFilter;
			}

			uXML cusXML=new uXML();
			cusXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQLCommand);

			uDBMain cusDB=new uDBMain();

			try
			{
				string strResult=cusDB.ExecuteSQLReturnRows(cusXML.xml);
				cusXML.LoadXML(strResult);
				// Cleared only after the query succeeds, so a failed query leaves the earlier
				// results in place.
				m_sDeviceIoL.Clear();

				for (int i=0; i<cusXML.ChildNodes.Item(0).ChildNodes.Count; i++)
				{
					int intDeviceDetailOID=int.Parse(cusXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text);

					// Each DeviceIO constructor runs its own load, so there is one database round
					// trip per row.
					DeviceIO cDeviceIO=new DeviceIO(intDeviceDetailOID);
					// Add throws ArgumentException if the same DeviceDetailOID appears twice.
					m_sDeviceIoL.Add(cDeviceIO.DeviceDetailOID, cDeviceIO);
				}
			}

			catch(Exception e)
			{
				throw e;
			}
		}
		public DeviceIO Item(int intIndex)
		{
			try
			{
				return (DeviceIO) m_sDeviceIoL.GetByIndex(intIndex);
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		public DeviceIO Item(string strKey)
		{
			try
			{
				// "7" looks up DeviceDetailOID 7. A missing key returns null.
				return (DeviceIO) m_sDeviceIoL[int.Parse(strKey)];
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		public void Clear()
		{
			string strSQLCommand="";

			if(m_strFilter=="")
			{
				strSQLCommand="Delete From " + m_strTable;
			}
			else
			{
				strSQLCommand="Delete From " + m_strTable + " Where " + m_strFilter;
			}

			uXML cusXML=new uXML();
			cusXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQLCommand);

			uDBMain oDB=new uDBMain();

			try
			{
				string strResult=oDB.uExecuteSQL(cusXML.xml);
				cusXML.LoadXML(strResult);
				m_sDeviceIoL.Clear();
			}
			catch(Exception e)
			{
				throw e;
			}
		}
	}
}
