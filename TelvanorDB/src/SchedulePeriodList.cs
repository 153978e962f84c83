/*
 * Selects schedule period OIDs from TblSchedulePeriod under an optional SQL condition, loads a
 * SchedulePeriod for each and caches them sorted by OID. Clear deletes the rows that match the
 * same filter and empties the cache.
 */
namespace TelvanorDB
{
	using System;
	using System.Collections;
	using UniDBAdaptor;
	using UniXML;

	/// <summary>
	/// Summary description for SchedulePeriodList.
	/// </summary>
	public class SchedulePeriodList : MarshalByRefObject
	{
		private SortedList s_SchedulePeriodl;

		private string m_strTable="TblSchedulePeriod";
		/// <summary>
		/// Placed after "Where" exactly as given. An empty value means the whole table, for both
		/// Execute and Clear.
		/// </summary>
		private string m_strFilter="";
		public SchedulePeriodList()
		{
			s_SchedulePeriodl=new SortedList();
		}
		public int Count
		{
			get
			{
				return s_SchedulePeriodl.Count;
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
				strSQLCommand="Select OID From TblSchedulePeriod";
			}
			else
			{
				strSQLCommand="Select OID From TblSchedulePeriod Where " + m_strFilter;
			}

			uXML cusXML=new uXML();
			cusXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQLCommand);

			uDBMain cusDB=new uDBMain();

			try
			{
				string strResult=cusDB.ExecuteSQLReturnRows(cusXML.xml);
				cusXML.LoadXML(strResult);
				// Cleared only after the query returns, so if the query throws, the previous
				// contents remain.
				s_SchedulePeriodl.Clear();

				for (int i=0; i<cusXML.ChildNodes.Item(0).ChildNodes.Count; i++)
				{
					string strOID=cusXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;

					// Each SchedulePeriod loads its own row, so there is one round trip per OID.
					SchedulePeriod oSchedule=new SchedulePeriod(int.Parse(strOID));
					// Duplicate OIDs make Add throw ArgumentException.
					s_SchedulePeriodl.Add(oSchedule.OID, oSchedule);
				}
			}

			catch(Exception e)
			{
				throw e;
			}
		}
		public SchedulePeriod Item(int intIndex)
		{
			try
			{
				return (SchedulePeriod) s_SchedulePeriodl.GetByIndex(intIndex);
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		public SchedulePeriod Item(string strKey)
		{
			try
			{
				// Parses the key, so "3" finds OID 3. Unknown keys return null.
				return (SchedulePeriod) s_SchedulePeriodl[int.Parse(strKey)];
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
				// An empty filter deletes every schedule period.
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
				s_SchedulePeriodl.Clear();
			}
			catch(Exception e)
			{
				throw e;
			}
		}
	}
}
