/*
 * Loads AlarmAction records from TblAlarmAction and caches them, optionally narrowed by Filter.
 * Filter is used as the text of the WHERE clause. Execute first asks uDBMain for the OID column
 * only. It then builds one AlarmAction per returned row and stores it in a SortedList keyed by
 * OID, so Item by index walks ascending OID order. Clear deletes the same filtered rows in the
 * database and then empties the cache, so set Filter before calling either method.
 */
using System;
using System.Collections;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
	public class AlarmActionList:MarshalByRefObject 
	{
		/// <summary>
		/// Keyed by int OID; if the query returned the same OID twice, Add would throw.
		/// </summary>
		private SortedList m_slAlarmAction = null;
		private string m_strTable = "TblAlarmAction";
		private string m_strFilter = "";
		public AlarmActionList()
		{
			m_slAlarmAction = new SortedList();
		}
		~AlarmActionList()
		{
			m_slAlarmAction = null;
		}
		public int Count
		{
			get
			{
				return m_slAlarmAction.Count;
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
			// An empty filter selects every row; any other value is appended after Where exactly
			// as given.
			if (m_strFilter == "")
			{
				strSQL = "Select OID From TblAlarmAction";
			}
			else
			{
				strSQL = "Select OID From TblAlarmAction Where " + m_strFilter;
			}
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("SQLCommand",strSQL);
			uDBMain DB = new uDBMain();
			try
			{
				string strReturn=DB.ExecuteSQLReturnRows(xml.xml);
				xml.LoadXML(strReturn);
				// The cache is emptied only after the reply arrives, so a failed query keeps the
				// old contents, while a failure inside the loop leaves a partial list.
				m_slAlarmAction.Clear();
				for (int i = 0; i < xml.ChildNodes.Item(0).ChildNodes.Count; i++)
				{
					string strOID = xml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
					AlarmAction AlarmActionObject = new AlarmAction(int.Parse(strOID));
					m_slAlarmAction.Add(AlarmActionObject.OID,AlarmActionObject);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		public AlarmAction Item(int Index)
		{
			try
			{
				return (AlarmAction)m_slAlarmAction.GetByIndex(Index);
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		public AlarmAction Item(string strKey)
		{
			try
			{
				// The key text is parsed to int because the list is keyed by integer OID: "abc"
				// throws FormatException, and a key that is not present gives null.
				return (AlarmAction)m_slAlarmAction[int.Parse(strKey)];
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// 清除所有AlarmAction的記錄
		/// </summary>
		public void Clear()
		{
			string strSQL = "";
			if (m_strFilter == "")
			{
				strSQL = "Delete From " + m_strTable;
			}
			else
			{
				strSQL = "Delete From " + m_strTable + " Where " + m_strFilter;
			}
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("SQLCommand",strSQL);
			uDBMain DB = new uDBMain();
			try
			{
				string strReturn=DB.uExecuteSQL(xml.xml);
				xml.LoadXML(strReturn);
				m_slAlarmAction.Clear();
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
