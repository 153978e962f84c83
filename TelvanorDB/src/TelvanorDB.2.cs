/*
 * Maps rows of several database tables to objects derived from MarshalByRefObject, and to sorted
 * in-memory lists of such objects, sending every request as XML through uDBMain. Single-row
 * classes build a request with a Table node plus either a Key node (load, update, delete) or a
 * Field node and a Return node (insert), then copy the columns of the returned Line element into
 * private fields. List classes select key columns, optionally adding a caller-supplied Where
 * clause, and construct one row object per returned key, so each list load costs one query plus
 * one load per row. A row object whose OID is zero has not been stored yet: Save turns it into an
 * insert and records the new OID, and later Saves update that row.
 */
using System;
using System.Collections;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
    #region ¦a°Ï¸ê®Æ
    /// <summary>
    /// ¦a°Ï¸ê°T
    /// </summary>
    public class Region : MarshalByRefObject
    {
        /// <summary>
        /// Row identity. It is zero until a load finds the row or Save inserts it, and Save uses
        /// zero to choose insert over update.
        /// </summary>
        private int m_intOID;
        private int m_intParentOID;
        private string m_strNodeKey;
        private string m_strLocation;
        private int m_intSeqNo;
        /// <summary>
        /// Keeps this value when the parameterless constructor is used or when a load finds no row,
        /// because the loaders only overwrite fields inside their found branch.
        /// </summary>
        private string m_strMapURL = "Default.jpg";
        private string m_strMapName;
        private float m_fltImagePercent;
        /// <summary>
        /// Table name sent in every request. The loaders also use it as the element name to test
        /// for and as the prefix of each field path, e.g. TblRegion/Line/OID.
        /// </summary>
        private string m_strTable = "TblRegion";

        /// <summary>
        /// Leaves OID at zero, so the first Save inserts a new row.
        /// </summary>
        public Region()
        {
        }
        /// <summary>
        /// Loads one row by OID. The request holds Table and Key/OID nodes, and the response is
        /// loaded back into the same uXML. Fields are copied only if a TblRegion element is
        /// present; otherwise the object keeps its defaults, OID stays zero, and a later Save would
        /// insert.
        /// </summary>
        public Region(int intOID)
        {
            uXML iXML = new uXML();
            iXML.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode iNode = iXML.ChildNodes.Item(0).AddNode("Key");
            iNode.AddNode("OID", intOID.ToString());

            uDBMain iUDB = new uDBMain();

            try
            {
                string strReturn = iUDB.uLoadRow(iXML.xml);
                iXML.LoadXML(strReturn);
                if (iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
                {
                    m_intOID = int.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
                    m_intParentOID = int.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ParentOID").Text);
                    m_strNodeKey = iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/NodeKey").Text;
                    m_strLocation = iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Location").Text;
                    m_intSeqNo = int.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/SeqNo").Text);
                    m_strMapURL = iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/MapURL").Text;
                    m_strMapName = iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/MapName").Text;
                    // float.Parse reads this text under the current culture, the same rule Save
                    // uses when it writes the value with ToString.
                    m_fltImagePercent = float.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ImagePercent").Text);
                }
            }
            catch (Exception e)
            {
                // Any failure in the request or in parsing leaves the constructor through this
                // rethrow, so no partly filled Region is returned to the caller.
                throw e;
            }
        }
        /// <summary>
        /// Same load as the OID constructor, but keyed by NodeKey, so a Region can be found when
        /// only its node key is known. The OID read from the row is stored, so Save and Remove can
        /// then address the row by OID.
        /// </summary>
        public Region(string sNodeKey)
        {
            uXML iXML = new uXML();
            iXML.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode iNode = iXML.ChildNodes.Item(0).AddNode("Key");
            iNode.AddNode("NodeKey", sNodeKey);

            uDBMain iUDB = new uDBMain();

            try
            {
                string strReturn = iUDB.uLoadRow(iXML.xml);
                iXML.LoadXML(strReturn);
                if (iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
                {
                    m_intOID = int.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
                    m_intParentOID = int.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ParentOID").Text);
                    m_strNodeKey = iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/NodeKey").Text;
                    m_strLocation = iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Location").Text;
                    m_intSeqNo = int.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/SeqNo").Text);
                    m_strMapURL = iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/MapURL").Text;
                    m_strMapName = iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/MapName").Text;
                    m_fltImagePercent = float.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ImagePercent").Text);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Read-only. It changes only through a load or the insert branch of Save.
        /// </summary>
        public int OID { get { return m_intOID; } }
        public int ParentOID
        {
            get
            {
                return m_intParentOID;
            }

            set
            {
                m_intParentOID = value;
            }
        }
        public string MapURL
        {
            get
            {
                return m_strMapURL;
            }
            set
            {
                m_strMapURL = value;
            }
        }
        public string NodeKey
        {
            get
            {
                return m_strNodeKey;
            }

            set
            {
                m_strNodeKey = value;
            }
        }
        public string Location
        {
            get
            {
                return m_strLocation;
            }

            set
            {
                m_strLocation = value;
            }
        }
        public int SeqNo
        {
            get
            {
                return m_intSeqNo;
            }

            set
            {
                m_intSeqNo = value;
            }
        }

        public string MapName
        {
            get
            {
                return m_strMapName;
            }
            set
            {
                m_strMapName = value;
            }
        }

        public float ImagePercent
        {
            get
            {
                return m_fltImagePercent;
            }
            set
            {
                m_fltImagePercent = value;
            }
        }

        /// <summary>
        /// Writes every field except OID into a Field node. With OID zero it adds
        /// Return/ReturnField OID, calls uAddRow and parses the response's OID element into
        /// m_intOID. Otherwise it adds Key/OID and calls uUpdateRow. Example: a new Region saved
        /// once gets, say, OID 42 from the response; saving again sends Key OID 42 and updates that
        /// row instead of inserting a second one.
        /// </summary>
        public void Save()
        {
            uXML iXML = new uXML();
            iXML.ChildNodes.Item(0).AddNode("Table", m_strTable);

            uNode iNode = iXML.ChildNodes.Item(0).AddNode("Field");

            iNode.AddNode("ParentOID", m_intParentOID.ToString());
            iNode.AddNode("NodeKey", m_strNodeKey);
            iNode.AddNode("Location", m_strLocation);
            iNode.AddNode("SeqNo", m_intSeqNo.ToString());
            iNode.AddNode("MapURL", m_strMapURL);
            iNode.AddNode("MapName", m_strMapName);
            // Formatted under the current culture; the loaders read it back with float.Parse under
            // the same rule.
            iNode.AddNode("ImagePercent", m_fltImagePercent.ToString());

            if (m_intOID == 0)
            {
                uNode iNode1 = iXML.ChildNodes.Item(0).AddNode("Return");
                iNode1.AddNode("ReturnField", "OID");
            }
            else
            {
                uNode iNode1 = iXML.ChildNodes.Item(0).AddNode("Key");
                iNode1.AddNode("OID", m_intOID.ToString());
            }
            uDBMain iUDB = new uDBMain();

            try
            {
                // Repeats the zero test used above, so the request nodes and the chosen call
                // always agree.
                if (m_intOID == 0)
                {
                    string strReturn = iUDB.uAddRow(iXML.xml);
                    iXML.LoadXML(strReturn);
                    // If the OID text cannot be read or parsed, an exception is thrown before this
                    // assignment. m_intOID then stays zero, and the next Save tries the insert
                    // again.
                    m_intOID = int.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item("OID").Text);
                }
                else
                {
                    iUDB.uUpdateRow(iXML.xml);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Deletes the row keyed by the current OID but leaves every field, OID included,
        /// unchanged. A later Save on this object would take the update branch for the deleted key.
        /// On an object that was never stored, the key sent is 0.
        /// </summary>
        public void Remove()
        {
            uXML iXML = new uXML();
            iXML.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode iNode = iXML.ChildNodes.Item(0).AddNode("Key");
            iNode.AddNode("OID", OID.ToString());

            uDBMain iUDB = new uDBMain();
            try
            {
                iUDB.uDeleteRow(iXML.xml);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
    #endregion

    #region AutoтªÅ¸ê®Æ
    /// <summary>
    /// Holds PresetConfig objects for the TblPresetConfig rows that match Filter, keyed by integer
    /// OID in a SortedList, so index order is ascending OID rather than query order. Execute and
    /// Clear paste the same Filter text after Where, so it selects both the rows loaded and the
    /// rows deleted.
    /// </summary>
    public class PresetConfigList : MarshalByRefObject
    {
        private SortedList s_PresetCL;
        private string m_strTable = "TblPresetConfig";
        /// <summary>
        /// Empty means no Where clause: Execute then loads, and Clear deletes, every row of the
        /// table.
        /// </summary>
        private string m_strFilter = "";
        public PresetConfigList()
        {
            s_PresetCL = new SortedList();
        }
        public int Count { get { return s_PresetCL.Count; } }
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
        /// <summary>
        /// Selects the OIDs and clears the list only after the query call returns. It then reads
        /// the first child of each returned row element as OID text and builds a PresetConfig from
        /// it. Example: returned OIDs 12, 3, 7 end up at indexes 0, 1, 2 as 3, 7, 12. If a
        /// constructor or Add throws partway through, the list keeps the items added so far.
        /// </summary>
        public void Execute()
        {
            string strSQL = "";
            if (m_strFilter == "")
            {
                strSQL = "Select OID From " + m_strTable;
            }
            else
            {
                strSQL = "Select OID From " + m_strTable + " Where " + m_strFilter;
            }

            uXML iXML = new uXML();

            iXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQL);

            uDBMain iUDB = new uDBMain();
            try
            {
                string strReturn = iUDB.ExecuteSQLReturnRows(iXML.xml);
                iXML.LoadXML(strReturn);
                s_PresetCL.Clear();
                for (int i = 0; i < iXML.ChildNodes.Item(0).ChildNodes.Count; i++)
                {
                    string strOID = iXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
                    // Each constructor sends its own load request, one per returned row.
                    PresetConfig iPresetConfig = new PresetConfig(int.Parse(strOID));
                    // SortedList.Add throws ArgumentException if the same OID is returned twice.
                    s_PresetCL.Add(iPresetConfig.OID, iPresetConfig);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Position in ascending-OID order. GetByIndex throws ArgumentOutOfRangeException outside 0
        /// to Count - 1.
        /// </summary>
        public PresetConfig Item(int intIndex)
        {
            try
            {
                return (PresetConfig)s_PresetCL.GetByIndex(intIndex);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Parses strKey because keys are stored as int OIDs. A non-numeric key throws
        /// FormatException, and a number not in the list returns null.
        /// </summary>
        public PresetConfig Item(string strKey)
        {
            try
            {
                return (PresetConfig)s_PresetCL[int.Parse(strKey)];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Deletes from the database every row matching Filter, including rows never loaded into
        /// this list, then empties the list. If the command throws, the in-memory list is left as
        /// it was.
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

            uXML iXML = new uXML();
            iXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQL);
            uDBMain iUDB = new uDBMain();
            try
            {
                string strReturn = iUDB.uExecuteSQL(iXML.xml);
                iXML.LoadXML(strReturn);
                s_PresetCL.Clear();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
    #endregion

	#region ¯Êµ{¤À¬q

	/// <summary>
	/// ¯Êµ{¤À¬q°T®§
	/// </summary>
	public class SchedulePeriod : MarshalByRefObject
	{
		//Private Member
		private int m_intOID;
		private int m_intDeviceDetailOID;
		private string m_strTable = "TblSchedulePeriod";
		/// <summary>
		/// Schedule fields default to empty strings, so Save sends empty text for any that were
		/// never set.
		/// </summary>
		private string m_strStartTime = "";
		private string m_strEndTime = "";
		private string m_strWeekDay = "";


		/// <summary>
		/// ¯Êµ{¤À¬q°T®§
		/// </summary>
		public SchedulePeriod(int intOID)
		{
			// Loads the row by OID in the same way as Region. Fields change only when the response
			// contains a TblSchedulePeriod element; otherwise OID stays zero and Save would
			// insert.
			uXML iXML = new uXML();

			iXML.ChildNodes.Item(0).AddNode("Table", m_strTable);

			uNode iNode = iXML.ChildNodes.Item(0).AddNode("Key");
			iNode.AddNode("OID",intOID.ToString());

			uDBMain iUDB = new uDBMain();
			
			try
			{
				string strReturn = iUDB.uLoadRow(iXML.xml);
				iXML.LoadXML(strReturn);

				if ( (iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable)) != null)
				{
					m_intOID		    = int.Parse( iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text ) ;
					m_intDeviceDetailOID  = int.Parse( iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceDetailOID").Text ) ;
					m_strStartTime	    = iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/StartTime").Text;
					m_strEndTime	    = iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/EndTime").Text;
					// StartTime, EndTime and WeekDay are kept as raw text, with no parsing or
					// range check here.
					m_strWeekDay        = iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/WeekDay").Text;	
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}


		/// <summary>
		/// Creates an unsaved period with OID zero and empty time strings.
		/// </summary>
		public SchedulePeriod( )
		{
				
		}
		//Public Member

        /// <summary>
        /// ±Æ°{¬q±¡¥ô°T®§
        /// </summary>
		public int OID
		{
			// There is no setter. OID changes only through the load or Save's insert branch.
			get { return m_intOID; }
		}


		public int DeviceDetailOID
		{
			// Save writes this value as given, without checking that the referenced row exists.
			get { return m_intDeviceDetailOID; }
			set { m_intDeviceDetailOID = value; } 
		}
		
		public string StartTime
		{
			get { return m_strStartTime; }
			set { m_strStartTime = value; } 
		}


		public string EndTime
		{
			get { return m_strEndTime; }
			set { m_strEndTime = value; } 
		}

		public string WeekDay
		{
			get { return m_strWeekDay; }
			set { m_strWeekDay = value; } 
		}

        /// <summary>
		/// ³]³Æ±¡¥ô°T®§§R°£
        /// </summary>
		public void Remove()
		{
			// Deletes by the current OID and leaves the object's fields, OID included, unchanged.
			uXML iXML = new uXML();

			iXML.ChildNodes.Item(0).AddNode("Table", m_strTable);
			uNode iNode = iXML.ChildNodes.Item(0).AddNode("Key");
			iNode.AddNode("OID",OID.ToString());

			uDBMain iUDB = new uDBMain();
			try
			{
				iUDB.uDeleteRow(iXML.xml);
			}
			catch(Exception e)
			{
			    throw e;
			}
		}
        /// <summary>
        /// ³]³ÆINFO®³¤À¬qIP ¨Ê¥j±¡¥ô°T®§¦s¤J
        /// </summary>
        public void Save()
        {
            // Uses the same insert-or-update rule as Region.Save. OID zero adds a Return node,
            // calls uAddRow and stores the returned OID; otherwise it sends Key/OID to uUpdateRow.
            uXML iXML = new uXML();
            iXML.ChildNodes.Item(0).AddNode("Table", m_strTable);

            uNode iNode = iXML.ChildNodes.Item(0).AddNode("Field");

            iNode.AddNode("DeviceDetailOID", m_intDeviceDetailOID.ToString());
            iNode.AddNode("StartTime", m_strStartTime);
            iNode.AddNode("EndTime", m_strEndTime);
            iNode.AddNode("WeekDay", m_strWeekDay);

            if (m_intOID == 0)
            {
                uNode iNode1 = iXML.ChildNodes.Item(0).AddNode("Return");
                iNode1.AddNode("ReturnField", "OID");
            }
            else
            {
                uNode iNode1 = iXML.ChildNodes.Item(0).AddNode("Key");
                iNode1.AddNode("OID", m_intOID.ToString());
            }
            uDBMain iUDB = new uDBMain();

            try
            {
                if (m_intOID == 0)
                {
                    string strReturn = iUDB.uAddRow(iXML.xml);
                    iXML.LoadXML(strReturn);
                    // After this assignment, further Saves update the new row.
                    m_intOID = int.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item("OID").Text);
                }
                else
                {
                    iUDB.uUpdateRow(iXML.xml);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
	}

	#endregion


    #region ­±Äá¬Û¤Ï¤À²Õ¸ê°T
    /// <summary>
    /// ­±Äá¬Û¤Ï¤À²Õ¸ê°T
    /// </summary>
    public class RotationGroupList : MarshalByRefObject
    {
        #region  Private member

        /// <summary>
        /// Used only to build the Select. This class has no Clear, so it never deletes rows.
        /// </summary>
        private string m_strTable = "TblRotationGroup";
        private string m_strFilter = "";
        /// <summary>
        /// RotationGroup objects keyed by int OID and kept in ascending key order.
        /// </summary>
        private SortedList m_oRotaionGroupList;

        #endregion

        #region Construction
        // ½d¨Ò¤Æ¤@¤ä¹³«¬ªº¤@¨Ç¨ç¼Æ©M¤èªk¡C
        public RotationGroupList()
        {
            // Creates the list that Count, Execute and both Item overloads rely on being non-null.
            if (m_oRotaionGroupList == null)
            {
                m_oRotaionGroupList = new SortedList();
            }
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the object, and drops the list reference.
        /// </summary>
        ~RotationGroupList()
        {
            m_oRotaionGroupList = null;
        }

        #endregion

        #region  Public Member

        /// <summary>
        /// ­ÓºAºô­¶«ü¨£¸ê°TÃûbNTB²Î­p
        /// </summary>
        public int Count
        {
            get { return m_oRotaionGroupList.Count; }
        }

        /// <summary>
        /// ¸ô¼Æ¡C¨ú±oÀÉ®×®a¥ÖÂî­¶ªº´§¹C¸ô¼Æ¡C
        /// </summary>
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
        /// <summary>
        /// °õ¦æ¨ç¼Æ
        /// </summary>
        public void Execute()
        {
            // Follows the same flow as PresetConfigList.Execute. It selects OIDs, clears the list
            // only after the query returns, then loads one RotationGroup per OID and adds it under
            // that OID. A repeated OID makes Add throw.
            string strSQL = "";

            if (m_strFilter == "")
            {
                strSQL = "Select OID From " + m_strTable;
            }
            else
            {
                strSQL = "Select OID From " + m_strTable + " Where " + m_strFilter;
            }

            uXML iXML = new uXML();

            iXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQL);

            uDBMain iUDB = new uDBMain();
            try
            {
                string strReturn = iUDB.ExecuteSQLReturnRows(iXML.xml);
                iXML.LoadXML(strReturn);
                m_oRotaionGroupList.Clear();
                for (int i = 0; i < iXML.ChildNodes.Item(0).ChildNodes.Count; i++)
                {
                    string strOID = iXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
                    RotationGroup oRotaionGroup = new RotationGroup(int.Parse(strOID));
                    m_oRotaionGroupList.Add(oRotaionGroup.OID, oRotaionGroup);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// ¨Ì¾Ú´£¨Ñ¯Á¤Þ­È¡A¨ú±o­ÓºAºô­¶«ü¨£¸ê°T¸ê®Æ
        /// </summary>
        /// <param name="intIndex">¯Á¤Þ­È
        /// </param>
        /// <returns>¨ç¼Æ¶Ç¦^­ÓºAºô­¶«ü¨£¸ê°T¸ê®Æ
        /// </returns>
        public RotationGroup Item(int intIndex)
        {
            try
            {
                // The cast uses as, so an entry of another type would come back null. An index
                // outside 0 to Count - 1 still throws from GetByIndex.
                return m_oRotaionGroupList.GetByIndex(intIndex) as RotationGroup;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// ¨Ì¾Ú´£¨ÑÃö¨å¦r«ü¦VÃöÁä¦r¡A¨ú±o­ÓºAºô­¶«ü¨£¸ê°T¸ê®Æ
        /// </summary>
        /// <param name="strKey">¤ä§ä²ÅªÅªºÃö¨å¦r¡C
        /// </param>
        /// <returns>¨ç¼Æ¶Ç¦^­ÓºAºô­¶«ü¨£¸ê°T¸ê®Æ
        /// </returns>
        public RotationGroup Item(string strKey)
        {
            try
            {
                // strKey must be numeric text because keys are int OIDs. A missing OID returns
                // null, and non-numeric text throws FormatException.
                return m_oRotaionGroupList[int.Parse(strKey)] as RotationGroup;
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion
    }
    #endregion

    #region »~®t¤À¬qList¸ê®Æ
    /// <summary>
    /// »~®t¤À¬qList¸ê®Æ
    /// </summary>
    public class AlarmPeriodList : MarshalByRefObject
    {
        //Private Member
        private string m_strTable = "TblAlarmPeriod";
        private string m_strFilter = "";
        /// <summary>
        /// Created by the field initializer, so it exists before the constructor body runs.
        /// </summary>
        private SortedList m_slAlarmPeriod = new SortedList();

        public AlarmPeriodList()
        {
        }

        /// <summary>
        /// «ü¥XSortedlist ¤ºªº­Ó¼Æ
        /// </summary>
        public int Count
        {
            get
            {
                return m_slAlarmPeriod.Count;
            }
        }
        /// <summary>
        /// SQLÂ²¹³ªºWhere¦r¦ê
        /// </summary>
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
        /// <summary>
        /// ª½±µ°õ¦æ
        /// </summary>
        public void Execute()
        {
            // The list is cleared before the query as well as after it, so a failed query leaves
            // it empty rather than holding the previous result.
            m_slAlarmPeriod.Clear();
            string strSQL = "";
            if (m_strFilter == "")
            {
                // The table name is written literally here, so only Clear follows m_strTable.
                strSQL = "Select OID From TblAlarmPeriod";
            }
            else
            {
                strSQL = "Select OID From TblAlarmPeriod Where " + m_strFilter;
            }

            uXML iXML = new uXML();

            iXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQL);

            uDBMain iUDB = new uDBMain();
            try
            {
                string strReturn = iUDB.ExecuteSQLReturnRows(iXML.xml);
                iXML.LoadXML(strReturn);
                m_slAlarmPeriod.Clear();
                for (int i = 0; i < iXML.ChildNodes.Item(0).ChildNodes.Count; i++)
                {
                    string strOID = iXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
                    // Each constructor sends one load request per returned OID, and the object is
                    // added under the OID it loaded.
                    AlarmPeriod iAlarmPeriod = new AlarmPeriod(int.Parse(strOID));
                    m_slAlarmPeriod.Add(iAlarmPeriod.OID, iAlarmPeriod);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// ©ö¤JÀË¬d¬O§_¦³¯Á¤Þ¸ô¸ü¤J»~®t¤À¬q¸ê®Æ
        /// </summary>
        /// <param name="intIndex">¯Á¤Þ¦C¶µ¡C</param>
        /// <returns>±N®õ¦ì¸ê®Æ¦^¶Ç¡C</returns>
        public AlarmPeriod Item(int intIndex)
        {
            try
            {
                // Positions follow ascending OID. An index outside 0 to Count - 1 throws
                // ArgumentOutOfRangeException.
                return (AlarmPeriod)m_slAlarmPeriod.GetByIndex(intIndex);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// ©ö¤JÀË¬d¬O§_¦³Ãöµü¦r¸ü¤J»~®t¤À¬q¸ê®Æ
        /// </summary>
        /// <param name="strKey">Ãöµü¦r¡C</param>
        /// <returns>±N®õ¦ì¸ê®Æ¦^¶Ç¡C</returns>
        public AlarmPeriod Item(string strKey)
        {
            try
            {
                // Keys are int OIDs, so strKey is parsed first. A missing OID returns null, and
                // non-numeric text throws FormatException.
                return (AlarmPeriod)m_slAlarmPeriod[int.Parse(strKey)];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// §R°£
        /// </summary>
        public void Clear()
        {
            // Deletes every TblAlarmPeriod row matching Filter in the database, then empties the
            // list only if the command did not throw.
            string strSQL = "";
            if (m_strFilter == "")
            {
                strSQL = "Delete From " + m_strTable;
            }
            else
            {
                strSQL = "Delete From " + m_strTable + " Where " + m_strFilter;
            }

            uXML iXML = new uXML();
            iXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQL);
            uDBMain iUDB = new uDBMain();
            try
            {
                string strReturn = iUDB.uExecuteSQL(iXML.xml);
                iXML.LoadXML(strReturn);
                m_slAlarmPeriod.Clear();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
    #endregion

    #region »~®t¸ê®ÆÀÉ¤À¸Õ¤l¸ê®Æ

	/// <summary>
	/// »~®t¸ê®ÆÀÉ¤À¸Õ¤l¸ê®Æ
	/// 
	/// Like TblAlarmListDetail
	/// </summary>
	public class AlarmListDetail : MarshalByRefObject
	{
		//Private Member
		private int m_intOID;
		private int m_intAlarmListOID;
		private int m_intListData;
		private string m_strTable = "TblAlarmListDetail";
		private string m_strListStatus = "";
		/// <summary>
		/// Captured when the object is created. A new detail saved later stores this creation time
		/// unless InsertTime is set first.
		/// </summary>
		private DateTime m_timInsertTime = DateTime.Now;

		public AlarmListDetail()
		{
		}

        /// <summary>
        /// ±µ¨üOIDªºint­È¡ATblAlarmListDetail»~®t¸ê®ÆÀÉFK
        /// </summary>
		public AlarmListDetail(int intOID)
		{
			// Loads by OID like the other row classes. Fields, including InsertTime, change only
			// when a TblAlarmListDetail element comes back.
			uXML iXML = new uXML();

			iXML.ChildNodes.Item(0).AddNode("Table", m_strTable);

			uNode iNode = iXML.ChildNodes.Item(0).AddNode("Key");
			iNode.AddNode("OID",intOID.ToString());

			uDBMain iUDB = new uDBMain();
			
			try
			{
				string strReturn = iUDB.uLoadRow(iXML.xml);
				iXML.LoadXML(strReturn);

				if ( (iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable)) != null)
				{
					m_intOID            = int.Parse( iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text ) ;
					m_intAlarmListOID = int.Parse( iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlarmListOID").Text ) ;
					m_intListData       = int.Parse( iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ListData").Text ) ;
					m_strListStatus     = iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ListStatus").Text;
					// DateTime.Parse must accept the text that Save writes with DateTime.ToString,
					// so loading and saving depend on the same date format.
					m_timInsertTime     = DateTime.Parse( iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/InsertTime").Text );
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

        /// <summary>
        /// ±µ¨üOID int­È¡ATblAlarmListDetail»~®t¸ê®ÆÀÉFK
        /// §t¦³ConnectString³s½uÇŀbT
        /// </summary>
        /// <param name="intOID"></param>
        /// <param name="ConnectString">¸ê®Æ®w³s½u°Ñ</param>
        public AlarmListDetail(int intOID, string ConnectString)
        {
            // Same load as the single-argument constructor, but it passes ConnectString to
            // uLoadRow. Save and Remove take no connection string and call uDBMain without one.
            uXML iXML = new uXML();

            iXML.ChildNodes.Item(0).AddNode("Table", m_strTable);

            uNode iNode = iXML.ChildNodes.Item(0).AddNode("Key");
            iNode.AddNode("OID", intOID.ToString());

			uDBMain iUDB = new uDBMain();

            try
            {
                string strReturn = iUDB.uLoadRow(iXML.xml, ConnectString);
                iXML.LoadXML(strReturn);

                if ((iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable)) != null)
                {
                    m_intOID = int.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
                    m_intAlarmListOID = int.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlarmListOID").Text);
                    m_intListData = int.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ListData").Text);
                    m_strListStatus = iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ListStatus").Text;
                    m_timInsertTime = DateTime.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/InsertTime").Text);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
		//Public Member
		public int OID
		{
			// There is no setter. OID changes only through a load or Save's insert branch.
			get { return m_intOID; }
		}
		public int AlarmListOID
		{
			get { return m_intAlarmListOID; }
			set { m_intAlarmListOID = value; }
		}
		public int ListData
		{
			get { return m_intListData; }
			set { m_intListData = value; }
		}
		public string ListStatus
		{
			get { return m_strListStatus; }
			set { m_strListStatus = value; }
		}
		public DateTime InsertTime
		{
			get { return m_timInsertTime; }
			set { m_timInsertTime = value; }
		}
		/// <summary>
		/// Deletes by the current OID and keeps all fields, so a later Save would take the update
		/// branch for the removed key.
		/// </summary>
		public void Remove()
		{
			uXML iXML = new uXML();

			iXML.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode iNode = iXML.ChildNodes.Item(0).AddNode("Key");
			iNode.AddNode("OID",OID.ToString());

			uDBMain iUDB = new uDBMain();
			try
			{
				iUDB.uDeleteRow(iXML.xml);
			}
			catch(Exception e)
			{
				throw e;
			}
		}
        /// <summary>
        /// Àx¦s»~®t¸ê®Æ
        /// </summary>
		public void Save()
		{
			// Uses the same insert-or-update rule as the other row classes. OID zero sends a
			// Return node to uAddRow and stores the returned OID; any other OID sends Key/OID to
			// uUpdateRow.
			uXML iXML = new uXML();
			iXML.ChildNodes.Item(0).AddNode("Table",m_strTable);

			uNode iNode = iXML.ChildNodes.Item(0).AddNode("Field");
			iNode.AddNode("AlarmListOID",m_intAlarmListOID.ToString());
			iNode.AddNode("ListData",m_intListData.ToString());
			iNode.AddNode("ListStatus",m_strListStatus);
			// Written with DateTime.ToString, the text that the loading constructors later read
			// back with DateTime.Parse.
			iNode.AddNode("InsertTime",m_timInsertTime.ToString());

			if (m_intOID == 0)
			{
				uNode iNode1=iXML.ChildNodes.Item(0).AddNode("Return");
				iNode1.AddNode("ReturnField","OID");
			}
			else
			{
				uNode iNode1=iXML.ChildNodes.Item(0).AddNode("Key");
				iNode1.AddNode("OID",m_intOID.ToString());
			}
			uDBMain iUDB = new uDBMain();

			try
			{
				if (m_intOID == 0)
				{
					string strReturn = iUDB.uAddRow(iXML.xml);
					iXML.LoadXML(strReturn);
					// Once set, this OID makes further Saves update the same row.
					m_intOID = int.Parse(iXML.ChildNodes.Item(0).ChildNodes.Item("OID").Text);
				}
				else
				{
					iUDB.uUpdateRow(iXML.xml);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}
	}

    #endregion

    #region »~®t¬d²ß¤èªk¶°¦X¸ê®Æ
    /// <summary>
    /// Loads AlarmActionType objects from TblAlarmActionType by their ActionType text and keys them
    /// by that string, so there is no OID and no Clear. String keys sort by text comparison, so
    /// "10" comes before "9".
    /// </summary>
    public class AlarmActionTypeList : MarshalByRefObject
    {
        //Private Member
        private string m_strFilter = "";
        /// <summary>
        /// Created by the field initializer, so Count works before any Execute.
        /// </summary>
        private SortedList m_slAlarmActionType = new SortedList();

        public AlarmActionTypeList()
        {
        }
        /// <summary>
        /// «ü¥XSortedlist ¤ºªº­Ó¼Æ
        /// </summary>
        public int Count
        {
            get
            {
                return m_slAlarmActionType.Count;
            }
        }
        /// <summary>
        /// SQLÂ²¹³ªºWhere¦r¦ê
        /// </summary>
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
        /// <summary>
        /// ª½±µ°õ¦æ
        /// </summary>
        public void Execute()
        {
            // The list is cleared before the query and again after it returns, so a failed query
            // leaves it empty.
            m_slAlarmActionType.Clear();
            string strSQL = "";
            if (m_strFilter == "")
            {
                strSQL = "Select ActionType From TblAlarmActionType";
            }
            else
            {
                strSQL = "Select ActionType From TblAlarmActionType Where " + m_strFilter;
            }

            uXML iXML = new uXML();

            iXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQL);

            uDBMain iUDB = new uDBMain();
            try
            {
                string strReturn = iUDB.ExecuteSQLReturnRows(iXML.xml);
                iXML.LoadXML(strReturn);
                m_slAlarmActionType.Clear();
                for (int i = 0; i < iXML.ChildNodes.Item(0).ChildNodes.Count; i++)
                {
                    // The first column here is ActionType, passed as text to the AlarmActionType
                    // string constructor.
                    string strOID = iXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
                    AlarmActionType iAlarmActionType = new AlarmActionType(strOID);
                    // A repeated ActionType makes Add throw ArgumentException.
                    m_slAlarmActionType.Add(iAlarmActionType.ActionType, iAlarmActionType);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// ©ö¤JÀË¬d¬O§_¦³¯Á¤Þ¸ô¸ü¤J¨ç¼Æ¸ê®Æ
        /// </summary>
        /// <param name="intIndex">¯Á¤Þ¦C¶µ¡C</param>
        /// <returns>±N®õ¦ì¸ê®Æ¦^¶Ç¡C</returns>
        public AlarmActionType Item(int intIndex)
        {
            try
            {
                // Index order follows the string order of ActionType keys. Out-of-range indexes
                // throw from GetByIndex.
                return (AlarmActionType)m_slAlarmActionType.GetByIndex(intIndex);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// ©ö¤JÀË¬d¬O§_¦³Ãöµü¦r¸ü¤JÅýµ¡Åã¤è¦¡¸ê®Æ
        /// </summary>
        /// <param name="strKey">Ãöµü¦r¡C</param>
        /// <returns>±N®õ¦ì¸ê®Æ¦^¶Ç¡C</returns>
        public AlarmActionType Item(string strKey)
        {
            try
            {
                // Looks up the string key directly with no parsing, so a missing key returns null.
                return (AlarmActionType)m_slAlarmActionType[strKey];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
	}

	#endregion

    #region ºÝ°È¸ê®Æ
    /// <summary>
    /// Loads Service objects from TblService by ServiceID and keys them by StrServiceID, so both
    /// index order and lookup follow string comparison of service IDs.
    /// </summary>
    public class ServiceList : System.MarshalByRefObject
    {
        #region Private Member

        private SortedList m_SortServiceList;
        private string m_strFilter = "";
       

        #endregion

        #region ºÝ°È¸ê®Æ
        // ½d¨Ò¤Æ¤@¤ä¹³«¬ªº¤@¨Ç¨ç¼Æ©M¤èªk¡C
        public ServiceList()
        {
            if (m_SortServiceList == null)
            {
                // Creates the list that Count, Execute and both Item overloads rely on being
                // non-null.
                m_SortServiceList = new SortedList();
            }
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the object, and drops the list reference.
        /// </summary>
        ~ServiceList()
        {
            m_SortServiceList = null;
        }

        #endregion

        #region Public Property

        /// <summary>
        /// ½sÁpÀÉ®×¸ê®Æ®w¸ô®|¸ê°T
        /// </summary>
        public string StrFilter
        {
            // StrFilter and Filter read and write the same field, so setting either one changes
            // the Where clause Execute uses.
            get
            {
                return m_strFilter;
            }

            set
            {
                m_strFilter = value;
            }
        }
        /// <summary>
        /// ¨ú±oServiceList¸ê°T¼Æ¶q
        /// </summary>
        public int Count
        {
            get { return m_SortServiceList.Count; }
        }
        /// <summary>
        /// ¸ô¼Æ¡C¨ú±oÀÉ®×®a¥ÖÂî­¶ªº´§¹C¸ô¼Æ¡C
        /// </summary>
        public string Filter
        {
            get { return m_strFilter; }

            set { m_strFilter = value; }
        }
        /// <summary>
        /// °õ¦æ´£¨ÑºÝ°È¸ê®Æ
        /// </summary>
        public void Execute()
        {
            // Selects ServiceIDs and clears the list only after the query returns. It then builds
            // one Service per returned ID, each with its own load request. A repeated key makes
            // Add throw, and a failure partway through leaves the services added so far.
            string strSQL = "";

            if (m_strFilter == "")
            {
                strSQL = "Select ServiceID From TblService";
            }
            else
            {
                strSQL = "Select ServiceID From TblService Where " + m_strFilter;
            }

            uXML iXML = new uXML();

            iXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQL);
            uDBMain iUDB = new uDBMain();
            try
            {
                string strReturn = iUDB.ExecuteSQLReturnRows(iXML.xml);
                iXML.LoadXML(strReturn);
                m_SortServiceList.Clear();
                for (int i = 0; i < iXML.ChildNodes.Item(0).ChildNodes.Count; i++)
                {
                    string strServiceID = iXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
                    Service oService = new Service(strServiceID);
                    // Keyed by the StrServiceID the Service object reports after construction, not
                    // by the query text.
                    m_SortServiceList.Add(oService.StrServiceID, oService);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// ©Ì¤J¯Á¤Þ­È¸ü¤JÀÉ®×¸ô®|¸ê°T
        /// </summary>
        /// <param name="intIndex">¯Á¤Þ­È 
        /// </param>
        /// <returns>¦ì¸m¸ê°T¡A¤£¦s¦b¦^Ánull </returns>
        public Service Item(int intIndex)
        {
            try
            {
                // The cast uses as, so a non-Service entry returns null. An index outside 0 to
                // Count - 1 throws ArgumentOutOfRangeException.
                return m_SortServiceList.GetByIndex(intIndex) as Service;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// ©Ì¤JÃöÁä¦r¤ú¸ü¤JÀÉ®×¸ô®|¸ê°T
        /// </summary>
        /// <param name="strKey">Ãöµü¦r
        /// </param>
        /// <returns>¦ì¸m¸ê°T¡A¤£¦s¦b¦^Ánull
        /// </returns>
        public Service Item(string strKey)
        {
            try
            {
                // String lookup with no parsing. A missing ServiceID returns null.
                return m_SortServiceList[strKey] as Service;
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion
    }
    #endregion

}
