/*
 * Queries alarm event OIDs that match an optional SQL condition and caches one AlarmEvent per OID,
 * sorted by OID. The overloads that take a connection string pass it both to the query and to each
 * AlarmEvent. The parameterless ones use uDBMain's default connection. ExecuteWithNoItem runs the
 * same query but returns the raw XML result instead of building objects. Clear deletes the
 * matching rows.
 */
using System;
using UniXML;
using UniDBAdaptor;
using System.Collections;

namespace TelvanorDB
{
	/// <summary>
	/// Summary description for AlarmEventList.
	/// </summary>
	public class AlarmEventList:MarshalByRefObject
	{
		private string m_strTable = "TblAlarmEvent";
		/// <summary>
		/// Inserted after "Where" unchanged. An empty value selects or deletes the whole table.
		/// </summary>
		private string	m_strFilter = "";

		/// <summary>
		/// Keyed by integer OID, so Item(int) indexes in ascending OID order.
		/// </summary>
		private SortedList m_slAlarmEvent = new SortedList();

		public AlarmEventList()
		{
		}

		public int Count
		{
			get{return m_slAlarmEvent.Count;}
		}

		public string Filter
		{
			get{return m_strFilter;}
			set{m_strFilter = value;}
		}

		public void Execute()
		{
			// Emptied before the query runs. If parsing fails partway, the list keeps the events
			// added so far.
			this.m_slAlarmEvent.Clear();
			string strSQLCommand = "";

			if (m_strFilter == "") strSQLCommand = "Select OID From TblAlarmEvent";
			else strSQLCommand = "Select OID From TblAlarmEvent Where " + m_strFilter;

			uXML cXML = new uXML();
			cXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQLCommand);

			uDBMain cDB = new uDBMain();
			try
			{
				string strResult = cDB.ExecuteSQLReturnRows(cXML.xml);
				cXML.LoadXML(strResult);
				m_slAlarmEvent.Clear();

				for(int i = 0; i < cXML.ChildNodes.Item(0).ChildNodes.Count; i++)
				{
					// The first child of each row is the OID column.
					string strOID = cXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
					AlarmEvent cAlarmEvent = new AlarmEvent(int.Parse(strOID));

					// A duplicate OID makes Add throw ArgumentException.
					m_slAlarmEvent.Add(cAlarmEvent.OID, cAlarmEvent);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Works like Execute, but both the query and every AlarmEvent load use ConnectString.
		/// </summary>
		public void Execute(string ConnectString)
		{
			this.m_slAlarmEvent.Clear();
			string strSQLCommand = "";

			if (m_strFilter == "") strSQLCommand = "Select OID From TblAlarmEvent";
			else strSQLCommand = "Select OID From TblAlarmEvent Where " + m_strFilter;

			uXML cXML = new uXML();
			cXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQLCommand);

			uDBMain cDB = new uDBMain();
			try
			{
				string strResult = cDB.ExecuteSQLReturnRows(cXML.xml,ConnectString);
				cXML.LoadXML(strResult);
				m_slAlarmEvent.Clear();

				for(int i = 0; i < cXML.ChildNodes.Item(0).ChildNodes.Count; i++)
				{
					string strOID = cXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
					// Passing ConnectString on means each event is loaded from the same database
					// as the OID query.
					AlarmEvent cAlarmEvent = new AlarmEvent(int.Parse(strOID),ConnectString);

					m_slAlarmEvent.Add(cAlarmEvent.OID, cAlarmEvent);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		public AlarmEvent Item(int intIndex)
		{
			try
			{
				return (AlarmEvent)m_slAlarmEvent.GetByIndex(intIndex);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public AlarmEvent Item(string strKey)
		{
			try
			{
				// Parses the key to an int before the lookup. A missing OID returns null, and
				// non-numeric text throws FormatException.
				return (AlarmEvent)m_slAlarmEvent[int.Parse(strKey)];
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		public void Clear()
		{
			string strSQLCommand = "";

			if (m_strFilter == "") strSQLCommand = "Delete From " + m_strTable ;
			else strSQLCommand = "Delete From " + m_strTable + " Where " + m_strFilter;

			uXML cXML = new uXML();
			cXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQLCommand);

			uDBMain cDB = new uDBMain();

			try
			{
				string strResult = cDB.uExecuteSQL(cXML.xml);
				cXML.LoadXML(strResult);
				m_slAlarmEvent.Clear();
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Returns the ExecuteSQLReturnRows XML unparsed, for callers that only need the OIDs. The
		/// cached list is still emptied, so Count becomes 0.
		/// </summary>
		public string ExecuteWithNoItem()
		{
			this.m_slAlarmEvent.Clear();
			string strSQLCommand = "";

			if (m_strFilter == "") strSQLCommand = "Select OID From TblAlarmEvent";
			else strSQLCommand = "Select OID From TblAlarmEvent Where " + m_strFilter;

			uXML cXML = new uXML();
			cXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQLCommand);

			uDBMain cDB = new uDBMain();
			try
			{
				string strResult = cDB.ExecuteSQLReturnRows(cXML.xml);
				return strResult;
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// The connection-string version of ExecuteWithNoItem. It also leaves the list empty.
		/// </summary>
		public string ExecuteWithNoItem(string ConnectString)
		{
			this.m_slAlarmEvent.Clear();
			string strSQLCommand = "";

			if (m_strFilter == "") strSQLCommand = "Select OID From TblAlarmEvent";
			else strSQLCommand = "Select OID From TblAlarmEvent Where " + m_strFilter;

			uXML cXML = new uXML();
			cXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQLCommand);

			uDBMain cDB = new uDBMain();
			try
			{
				string strResult = cDB.ExecuteSQLReturnRows(cXML.xml,ConnectString);
				return strResult;
			}
			catch(Exception e)
			{
				throw e;
			}
		}



	}
}
