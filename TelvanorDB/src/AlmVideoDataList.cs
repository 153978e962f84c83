/*
 * Queries TblAlmVideoData for OIDs, narrowed by an optional Where clause in Filter. Each OID
 * becomes an AlmVideoData loaded through its own constructor and held in a SortedList keyed by
 * OID. Item then reads either by position in ascending-OID order or by OID text. Clear deletes the
 * rows Filter matches and empties the list. ExecuteWithNoItem runs the same query but hands back
 * the raw uDBMain result string and leaves the list untouched. Each operation has an overload
 * taking a connection string that is passed to uDBMain and, in Execute, to every item load.
 */
using System;
using System.Collections;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
	/// <summary>
	/// alarm video data list
	/// </summary>
	public class AlmVideoDataList : MarshalByRefObject
	{		
		/// <summary>
		/// Keyed by int OID, so indexes follow ascending OID; Add throws if a result repeats an
		/// OID.
		/// </summary>
		private SortedList m_AlmVideoDataList;
		/// <summary>
		/// Used by Clear in the Delete statement; the Select statements name the table in literal
		/// text.
		/// </summary>
		private string m_strTable="TblAlmVideoData";        
		/// <summary>
		/// Appended verbatim after Where; the empty string means no Where clause.
		/// </summary>
		private string m_strFilter="";              

		/// <summary>
		/// initial create list
		/// </summary>
		public AlmVideoDataList()
		{
			m_AlmVideoDataList = new SortedList();
		}

		/// <summary>
		/// count of list
		/// </summary>
		public int Count
		{
			get{ return m_AlmVideoDataList.Count;}
		}

		/// <summary>
		/// filter of result
		/// </summary>
		public string Filter
		{
			get{ return m_strFilter;}
			set{ m_strFilter = value;}
		}

		/// <summary>
		/// execute for match condition
		/// </summary>
		public void Execute()
		{
			string strCmd;

			if ( m_strFilter == "" )
			{
				strCmd="Select OID From TblAlmVideoData";
			}
			else
			{
				strCmd="Select OID From TblAlmVideoData Where " + m_strFilter ;
			}

            uXML oDoc = new uXML();
            oDoc.ChildNodes.Item(0).AddNode("SQLCommand", strCmd);
            uDBMain oDBMain = new uDBMain();

			try
			{
                string strResult = oDBMain.ExecuteSQLReturnRows(oDoc.xml);
                oDoc.LoadXML(strResult);
				// The list is cleared only after the result arrives, so a failed query keeps the
				// previous contents, and a failure while loading an item leaves the items added
				// before it.
				this.m_AlmVideoDataList.Clear();
                for (int i = 0; i < oDoc.ChildNodes.Item(0).ChildNodes.Count; i++)
				{
                    // The first child of each row holds the OID text; each OID triggers a separate
                    // row load.
                    string strOID = oDoc.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
					AlmVideoData oData=new AlmVideoData(int.Parse(strOID));
					this.m_AlmVideoDataList.Add(oData.OID,oData);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        /// <summary>
        /// Connection-string variant of Execute; the same string is also passed to each
        /// AlmVideoData constructor.
        /// </summary>
        public void Execute(string ConnectString)
        {
            string strCmd;

            if (m_strFilter == "")
            {
                strCmd = "Select OID From TblAlmVideoData";
            }
            else
            {
                strCmd = "Select OID From TblAlmVideoData Where " + m_strFilter;
            }

            uXML oDoc = new uXML();
            oDoc.ChildNodes.Item(0).AddNode("SQLCommand", strCmd);
            uDBMain oDBMain = new uDBMain();

            try
            {
                string strResult = oDBMain.ExecuteSQLReturnRows(oDoc.xml,ConnectString);
                oDoc.LoadXML(strResult);
                this.m_AlmVideoDataList.Clear();
                for (int i = 0; i < oDoc.ChildNodes.Item(0).ChildNodes.Count; i++)
                {
                    string strOID = oDoc.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
                    AlmVideoData oData = new AlmVideoData(int.Parse(strOID), ConnectString);
                    this.m_AlmVideoDataList.Add(oData.OID, oData);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

		/// <summary>
		/// use index to get item
		/// </summary>
		/// <param name="intIndex"></param>
		/// <returns></returns>
		public TelvanorDB.AlmVideoData Item(int intIndex)
		{
			try
			{
				// An out-of-range index throws from GetByIndex.
				return (AlmVideoData) this.m_AlmVideoDataList.GetByIndex(intIndex);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// use key to get item
		/// </summary>
		/// <param name="strKey"></param>
		/// <returns></returns>
		public AlmVideoData Item(string strKey)
		{
			try
			{
				// strKey must be an int OID; int.Parse throws on other text, and an OID absent
				// from the list returns null.
				return (AlmVideoData)m_AlmVideoDataList[int.Parse(strKey)];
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

			if (m_strFilter=="")
			{
				// An empty Filter makes this a delete of the whole table.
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
                // The result is loaded but not inspected, and the in-memory list is emptied
                // whether or not any row matched.
                oDoc.LoadXML(strResult);
				
				this.m_AlmVideoDataList.Clear();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        /// <summary>
        /// Same as Clear but runs on the given connection.
        /// </summary>
        public void Clear(string ConnectString)
        {

            string strCmd;

            if (m_strFilter == "")
            {
                strCmd = "Delete From " + m_strTable;
            }
            else
            {
                strCmd = "Delete From " + m_strTable + " Where " + m_strFilter;
            }

            uXML oDoc = new uXML();
            oDoc.ChildNodes.Item(0).AddNode("SQLCommand", strCmd);

            uDBMain oDBMain = new uDBMain();
            try
            {
                string strResult = oDBMain.uExecuteSQL(oDoc.xml,ConnectString);
                oDoc.LoadXML(strResult);

                this.m_AlmVideoDataList.Clear();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// execute for match condition without read its item
        /// </summary>
        public string ExecuteWithNoItem()
        {
            string strCmd;

            if (m_strFilter == "")
            {
                strCmd = "Select OID From TblAlmVideoData";
            }
            else
            {
                strCmd = "Select OID From TblAlmVideoData Where " + m_strFilter;
            }

            uXML oDoc = new uXML();
            oDoc.ChildNodes.Item(0).AddNode("SQLCommand", strCmd);
            uDBMain oDBMain = new uDBMain();

            try
            {
                // Returns the uDBMain result string as is; no items are loaded and the cached list
                // is not changed.
                string strResult = oDBMain.ExecuteSQLReturnRows(oDoc.xml);
                return strResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// execute for match condition without read its item
        /// </summary>
        public string ExecuteWithNoItem(string ConnectString)
        {
            string strCmd;

            if (m_strFilter == "")
            {
                strCmd = "Select OID From TblAlmVideoData";
            }
            else
            {
                strCmd = "Select OID From TblAlmVideoData Where " + m_strFilter;
            }

            uXML oDoc = new uXML();
            oDoc.ChildNodes.Item(0).AddNode("SQLCommand", strCmd);
            uDBMain oDBMain = new uDBMain();

            try
            {
                // Same as the parameterless ExecuteWithNoItem but queries on the given connection.
                string strResult = oDBMain.ExecuteSQLReturnRows(oDoc.xml,ConnectString);
                return strResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
	}
}
