/*
 * Runs a query for TblAlarmList OIDs, optionally narrowed by a Where clause taken from Filter. It
 * builds one AlarmList per OID into a SortedList keyed by OID. Execute must run before Count or
 * Item return anything. Item reads either by position in ascending-OID order or by OID text. Clear
 * uses the same Filter to delete matching rows from the table and then empties the in-memory list.
 */
using System;
using UniXML;
using UniDBAdaptor;
using System.Collections;

namespace TelvanorDB
{
	/// <summary>
	/// Group : AlarmListList
	/// </summary>
	public class AlarmListList:MarshalByRefObject
	{
		
		/// <summary>
		/// Used only by Clear; Execute names the table in literal query text.
		/// </summary>
		private string m_strTable="TblAlarmList";

		/// <summary>
		/// Text appended verbatim after Where; empty means every row.
		/// </summary>
		private string m_strFilter="";
		/// <summary>
		/// Keys are the int OIDs, so index order is ascending OID; a repeated OID in a result makes
		/// Add throw.
		/// </summary>
		private SortedList m_slAlarmList=new SortedList();
		/// <summary>
		/// constructor
		/// </summary>
		public AlarmListList()
		{
			
		}

		/// <summary>
		/// Get AlarmListList's Count
		/// </summary>
		public int Count
		{
			get{ return m_slAlarmList.Count;}
		}

		/// <summary>
		/// Set AlarmListList's Filter string
		/// </summary>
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

	
		/// <summary>
		/// Execute  for match condition
		/// </summary>
		public void Execute() 
		{
			// Cleared before the query and again after the result arrives. If the query fails, the
			// list is left empty; if an item fails to load, it holds the items added before it.
			m_slAlarmList.Clear();
			
        
			string strCmd;

			if (m_strFilter=="")
			{
				strCmd="Select OID From TblAlarmList";
			}
			else
			{
				strCmd="Select OID From TblAlarmList Where " + m_strFilter;
			}

            uXML oDoc = new uXML();
            oDoc.ChildNodes.Item(0).AddNode("SQLCommand", strCmd);
            uDBMain oDBMain = new uDBMain();

			try
			{
                string strResult = oDBMain.ExecuteSQLReturnRows(oDoc.xml);
                oDoc.LoadXML(strResult);
				this.m_slAlarmList.Clear();
                for (int i = 0; i < oDoc.ChildNodes.Item(0).ChildNodes.Count; i++)
				{
                    // Each row's first child holds the OID text, and every OID costs a separate
                    // load through the AlarmList constructor.
                    string strOID = oDoc.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
					AlarmList oAlarmList=new AlarmList(int.Parse(strOID));
					this.m_slAlarmList.Add(oAlarmList.OID,oAlarmList);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        /// <summary>
        /// Same as Execute, with ConnectString passed both to the query and to each AlarmList load.
        /// </summary>
        public void Execute(string ConnectString) 
		{
			m_slAlarmList.Clear();
        
			string strCmd;

			if (m_strFilter=="")
			{
				strCmd="Select OID From TblAlarmList";
			}
			else
			{
				strCmd="Select OID From TblAlarmList Where " + m_strFilter;
			}

            uXML oDoc = new uXML();
            oDoc.ChildNodes.Item(0).AddNode("SQLCommand", strCmd);
            uDBMain oDBMain = new uDBMain();

			try
			{
                string strResult = oDBMain.ExecuteSQLReturnRows(oDoc.xml,ConnectString);
                oDoc.LoadXML(strResult);
				this.m_slAlarmList.Clear();
                for (int i = 0; i < oDoc.ChildNodes.Item(0).ChildNodes.Count; i++)
				{
                    string strOID = oDoc.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
					AlarmList oAlarmList=new AlarmList(int.Parse(strOID),ConnectString);
					this.m_slAlarmList.Add(oAlarmList.OID,oAlarmList);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Execute get a TelvanorDB.AlarmList with specific parameters
		/// </summary>
		public TelvanorDB.AlarmList Item(int intIndex) 
		{
            
			try
			{
				// Position in ascending-OID order; an out-of-range index throws from GetByIndex.
				return (AlarmList) m_slAlarmList.GetByIndex(intIndex);
			}
			catch (Exception ex)
			{
				throw ex;
			}			
		}

		/// <summary>
		/// Execute get a TelvanorDB.AlarmList with specific parameters
		/// </summary>
		public AlarmList Item(string strKey) 
		{
            
			try
			{
				// strKey must parse as an int OID; an OID not in the list returns null.
				return (AlarmList) m_slAlarmList[int.Parse(strKey)];
			}
			catch (Exception ex)
			{
				throw ex;
			}			
		}

		/// <summary>
		/// remove record by match condition
		/// </summary>
		public void Clear()
		{
        
			string strCmd;

			// With an empty Filter this deletes every row of TblAlarmList.
			if (m_strFilter=="")
			{
				strCmd="Delete From " + m_strTable;
			}
			else
			{
				strCmd="Delete From " + m_strTable + " Where " + m_strFilter;
			}

            uXML oDoc = new uXML();
            oDoc.ChildNodes.Item(0).AddNode("SQLCommand", strCmd);

            uDBMain oDBMain = new uDBMain();
			try
			{
                string strResult = oDBMain.uExecuteSQL(oDoc.xml);
                oDoc.LoadXML(strResult);
				
				// The list is emptied without re-running the query, so Count is 0 afterwards even
				// if no row matched.
				this.m_slAlarmList.Clear();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
