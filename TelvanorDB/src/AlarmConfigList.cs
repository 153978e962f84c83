/*
 * Loads the OIDs of alarm configuration rows that match an optional SQL condition, builds one
 * AlarmConfig per OID and keeps them sorted by OID. Clear deletes the matching rows from the same
 * table. Set Filter before calling Execute or Clear, because both build their statements from it
 * at call time.
 */
using System;
using UniXML;
using UniDBAdaptor;
using System.Collections;

namespace TelvanorDB
{
	/// <summary>
	/// Summary description for AlarmConfigList.
	/// </summary>
	public class AlarmConfigList:MarshalByRefObject
	{
		private string m_strTable = "TblAlarmConfig";
		/// <summary>
		/// Appended after "Where" exactly as given, so it holds a bare condition such as "OID &gt;
		/// 10". An empty value means every row.
		/// </summary>
		private string	m_strFilter = "";

		/// <summary>
		/// Keyed by integer OID, so GetByIndex returns configurations in ascending OID order.
		/// </summary>
		private SortedList m_slAlarmConfig = new SortedList();
		public AlarmConfigList()
		{
		}

		public int Count
		{
			get{return m_slAlarmConfig.Count;}
		}

		public string Filter
		{
			get{return m_strFilter;}
			set{m_strFilter = value;}
		}

		public void Execute()
		{
			this.m_slAlarmConfig.Clear();
			string strSQLCommand = "";

			if (m_strFilter == "") strSQLCommand = "Select OID From TblAlarmConfig";
			else strSQLCommand = "Select OID From TblAlarmConfig Where " + m_strFilter;

			uXML cXML = new uXML();
			cXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQLCommand);

			uDBMain cDB = new uDBMain();
			string strResult = cDB.ExecuteSQLReturnRows(cXML.xml);
			cXML.LoadXML(strResult);
			m_slAlarmConfig.Clear();

			for(int i = 0; i < cXML.ChildNodes.Item(0).ChildNodes.Count; i++)
			{
				// The first child of each result row holds the OID text. int.Parse throws if that
				// text is not a whole number.
				string strOID = cXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
				AlarmConfig cAlarmConfig = new AlarmConfig(int.Parse(strOID));

				// SortedList.Add throws ArgumentException if the same OID comes back twice.
				m_slAlarmConfig.Add(cAlarmConfig.OID, cAlarmConfig);
			}
		}

		public AlarmConfig Item(int intIndex)
		{
			try
			{
				return (AlarmConfig)m_slAlarmConfig.GetByIndex(intIndex);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public AlarmConfig Item(string strKey)
		{
			try
			{
				// The string key is parsed to an int, so "42" finds OID 42. A key not in the list
				// returns null.
				return (AlarmConfig)m_slAlarmConfig[int.Parse(strKey)];
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		public void Clear()
		{
			string strSQLCommand = "";

			// With an empty filter, every row of the table is deleted.
			if (m_strFilter == "") strSQLCommand = "Delete From " + m_strTable ;
			else strSQLCommand = "Delete From " + m_strTable + " Where " + m_strFilter;

			uXML cXML = new uXML();
			cXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQLCommand);

			uDBMain cDB = new uDBMain();

			try
			{
				string strResult = cDB.uExecuteSQL(cXML.xml);
				cXML.LoadXML(strResult);
				// The cached list is emptied only after uExecuteSQL returns.
				m_slAlarmConfig.Clear();
			}
			catch(Exception e)
			{
				throw e;
			}
		}	
	}
}
