/*
 * Each class here maps to one database table and reaches it only by passing XML request text to
 * uDBMain. A class builds a uXML document and adds nodes to its root. These are either Table plus
 * Key, Field or Return children, or a single SQLCommand holding raw SQL. It then sends the xml
 * string to a uDBMain call (uLoadRow, uAddRow, uUpdateRow, uDeleteRow, ExecuteSQLReturnRows or
 * uExecuteSQL) and reads the reply back through LoadXML. Single-row classes load in their key
 * constructor and write back with Save. List classes run a filtered SELECT in Execute and build
 * one entity per returned row into a SortedList. Deriving from MarshalByRefObject lets callers in
 * another application domain use these objects through a proxy.
 */
using System;
using System.Collections;
using UniDBAdaptor;
using UniXML;

namespace TelvanorDB
{
	//DB Access Object

	public class Group:System.MarshalByRefObject
    {
		//member variable
		private string m_strGroupID;
		/// <summary>
		/// Stays null until a row is loaded or the property is set, so Save can send a null
		/// Description.
		/// </summary>
		private string m_strDescription;
		private int		m_intGroupLevel;
		/// <summary>
		/// Used as the Table value of every request and as the path prefix when reading uLoadRow
		/// replies, e.g. "TblGroup/Line/GroupID".
		/// </summary>
		private string m_strTable = "TblGroup";
		//define property
		public string	StrGroupID
		{
			get {return m_strGroupID;}
			set {m_strGroupID = value;}
		}
		public string	StrDescription
		{
			get {return m_strDescription;}
			set {m_strDescription = value;}
		}

		public int		IntGroupLevel
		{
			get {return m_intGroupLevel;}
			set {m_intGroupLevel = value;}
		}
		
		//Construct
		public Group(string strGroupID)
        {
			// The ID is stored before the lookup, so when no row matches, the object still carries
			// the requested ID with a null description and level 0, and a later Save takes the
			// insert path.
			StrGroupID=strGroupID;
			
			uXML uXMLQuery = new uXML();
			// The request is a root with a Table node naming TblGroup and a Key node holding
			// GroupID, which uLoadRow uses to find the single row.
			uXMLQuery.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode oNode = uXMLQuery.ChildNodes.Item(0).AddNode("Key");
			oNode.AddNode("GroupID",strGroupID); 

			//Create Object
			uDBMain oLoadRow = new uDBMain();
			try
            {
				string strReturn = oLoadRow.uLoadRow(uXMLQuery.xml);
				// The reply replaces the request in the same uXML object, so the paths below read
				// the returned row, not the query.
				uXMLQuery.LoadXML(strReturn);				
				// A missing table node means no row was returned; the fields then keep whatever
				// the constructor already set.
				if(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
                {
					m_strGroupID		= uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/GroupID").Text;
					m_strDescription	= uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/Description").Text;
					// int.Parse throws if the stored GroupLevel text is empty or not a whole
					// number, and that exception reaches the caller through the catch below.
					m_intGroupLevel		= int.Parse(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/GroupLevel").Text);
				}
			}
			catch(System.Exception e) { throw e; }
		}

		//Construct
		public Group()
        {
		}

		//Method
		public void Save()
        {
			// This document is the write request (Table plus Field with all three columns);
			// whether it becomes an insert or an update is decided only after the existence check
			// below.
			uXML uXMLQuery = new uXML();
			uXMLQuery.ChildNodes.Item(0).AddNode("Table",m_strTable);
 

			uNode oNode = uXMLQuery.ChildNodes.Item(0).AddNode("Field");
			oNode.AddNode("GroupID",	m_strGroupID); 
			oNode.AddNode("Description",	m_strDescription); 
			oNode.AddNode("GroupLevel",	m_intGroupLevel.ToString()); 

			// Single quotes are doubled so the ID stays inside the SQL string literal, e.g. O'Neil
			// becomes 'O''Neil'; a null ID is sent as an empty string.
			string	strSQLCommand = "Select GroupID From TblGroup Where GroupID='"+ (m_strGroupID == null ? "" : m_strGroupID.Replace("'", "''")) +"'";
			// A second document (lowercase uxmlQuery) carries the existence check, so the write
			// request in uXMLQuery is left untouched.
			uXML uxmlQuery = new uXML();
			uxmlQuery.ChildNodes.Item(0).AddNode("SQLCommand",strSQLCommand);

			//Create Object
			uDBMain oDBSQl = new uDBMain();

			try
			{
                //DB Query
				string strReturn = oDBSQl.ExecuteSQLReturnRows(uxmlQuery.xml);     
                //uXmlQuery load Query Data
				uxmlQuery.LoadXML(strReturn);

				//Check Exist or Not Exist
				if(strReturn == "<UniMSG></UniMSG>")
				{
					// An empty reply of exactly "<UniMSG></UniMSG>" is taken to mean no row has
					// this ID, so the row is inserted and GroupID is requested back, though the
					// returned value is not read.
					uNode oNodeReturn = uXMLQuery.ChildNodes.Item(0).AddNode("Return");
					oNodeReturn.AddNode("ReturnField","GroupID"); 

					//Insert Data
					oDBSQl.uAddRow(uXMLQuery.xml);
				}
				else
				{			
					// When a row exists, a Key node with the same GroupID is added and the whole
					// Field set overwrites that row.
					uNode oNodeInserter = uXMLQuery.ChildNodes.Item(0).AddNode("Key");
					oNodeInserter.AddNode("GroupID",	m_strGroupID); 
					//DB Update
					oDBSQl.uUpdateRow(uXMLQuery.xml);
				}
			}
			catch(System.Exception exp) { throw exp; }
		}

		/// <summary>
		/// Deletes the row whose GroupID equals StrGroupID without checking first that it exists;
		/// the in-memory fields are left unchanged.
		/// </summary>
		public void Remove()
        {
			uXML uXMLQuery = new uXML();
			uXMLQuery.ChildNodes.Item(0).AddNode("Table",m_strTable);
		
			//Add Key Node
			uNode oNode = uXMLQuery.ChildNodes.Item(0).AddNode("Key");
			oNode.AddNode("GroupID",StrGroupID); 
			//Create Object
			uDBMain oDBSQl = new uDBMain();
			try
            {
                //DB Remove
				oDBSQl.uDeleteRow(uXMLQuery.xml);			
			}
			catch(System.Exception exp) { throw exp; }
		}
	}

	/// <summary>
	/// A single TblDeviceDetail row identified by a database-assigned integer OID, loaded by OID
	/// and written back through an insert-or-update Save.
	/// </summary>
	public class DeviceDetail:System.MarshalByRefObject
    {
		/// <summary>
		/// Zero means the row has not been stored yet; Save inserts while it is 0 and updates once
		/// it holds the OID returned by the insert.
		/// </summary>
		private int			m_intOID;
		private int			m_intDeviceOID;
		/// <summary>
		/// String columns start as empty text so that a new object sends empty values rather than
		/// null when saved.
		/// </summary>
		private string		m_strDeviceName="";
		private int			m_intDevicePort;
		private int			m_intDeviceNode;
		private int			m_intDeviceKey;
		private int			m_intParentDeviceKey;
		private int			m_intXpos;
		private int			m_intYpos;
		private int			m_intWidth;
		private int			m_intHeight;
		private string		m_strIsInsideMap="";
		private string		m_strAlarmMethod="";
		private int			m_intAlarmDuration;
		private string		m_strConnectStatus="";
		private string		m_strApplyHoliday="";
		private DeviceVideoList oDeviceVideoList = new DeviceVideoList();
		private DeviceIOList	oDeviceIOList = new DeviceIOList();
		private SortedList		m_sDeviceDetailList = new SortedList();

		private string	m_strTable = "TblDeviceDetail";

		public DeviceDetail()
		{
		}

		/// <summary>
		/// When no row matches, every field keeps its default and m_intOID stays 0, so new
		/// DeviceDetail(42) with no row 42 followed by Save inserts a new row instead of updating
		/// 42.
		/// </summary>
		public DeviceDetail(int OID)
		{
			uXML uXMLQuery = new uXML();
			uXMLQuery.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode oNode = uXMLQuery.ChildNodes.Item(0).AddNode("Key");
			oNode.AddNode("OID",OID.ToString());

			uDBMain oLoadRow = new uDBMain();
			try
            {
				string strReturn = oLoadRow.uLoadRow(uXMLQuery.xml);
				uXMLQuery.LoadXML(strReturn);				
				if(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
                {
					// Every integer column goes through int.Parse, so one empty or non-numeric
					// value aborts the whole load and is rethrown to the caller.
					m_intOID			=int.Parse(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/OID").Text);
					m_intDeviceOID		=int.Parse(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/DeviceOID").Text);
					m_strDeviceName		= uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/DeviceName").Text;
					m_intDevicePort		=int.Parse(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/DevicePort").Text);
					m_intDeviceNode		=int.Parse(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/DeviceNode").Text);
					m_intDeviceKey		=int.Parse(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/DeviceKey").Text);
					m_intParentDeviceKey=int.Parse(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/ParentDeviceKey").Text);
					m_intXpos			=int.Parse(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/Xpos").Text);
					m_intYpos			=int.Parse(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/Ypos").Text);
					m_intWidth			=int.Parse(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/Width").Text);
					m_intHeight			=int.Parse(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/Height").Text);
					m_strIsInsideMap	= uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/IsInsideMap").Text;
					m_strAlarmMethod	= uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/AlarmMethod").Text;
					m_intAlarmDuration	= int.Parse(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/AlarmDuration").Text);
					m_strConnectStatus	= uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/ConnectStatus").Text;
					m_strApplyHoliday	= uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/ApplyHoliday").Text;
				}
			}
			catch(System.Exception exp) { throw exp; }

		}
		/// <summary>
		/// Read-only: OID changes only when a row is loaded or when Save inserts one.
		/// </summary>
		public int OID
		{
			get { return m_intOID;  }
		}

		public int DeviceOID
		{
			get {return m_intDeviceOID;}
			set {m_intDeviceOID = value;}
		}
		public string DeviceName
		{
			get {return m_strDeviceName;}
			set {m_strDeviceName = value;}
		}

		public int DevicePort
		{
			get {return m_intDevicePort;}
			set {m_intDevicePort = value;}
		}
		public int DeviceNode
		{
			get {return m_intDeviceNode;}
			set {m_intDeviceNode = value;}
		}
		public int DeviceKey
		{
			get {return m_intDeviceKey;}
			set {m_intDeviceKey = value;}
		}
		public int ParentDeviceKey
		{
			get {return m_intParentDeviceKey;}
			set {m_intParentDeviceKey = value;}
		}
		public int Xpos
		{
			get {return m_intXpos;}
			set {m_intXpos = value;}
		}
		public int Ypos
		{
			get {return m_intYpos;}
			set {m_intYpos = value;}
		}
		public int Width
		{
			get {return m_intWidth;}
			set {m_intWidth = value;}
		}
		public int Height
		{
			get {return m_intHeight;}
			set {m_intHeight = value;}
		}
		public string IsInsideMap
		{
			get {return m_strIsInsideMap;}
			set {m_strIsInsideMap = value;}
		}
		public string AlarmMethod
		{
			get {return m_strAlarmMethod;}
			set {m_strAlarmMethod = value;}
		}
		public int AlarmDuration
		{
			get {return m_intAlarmDuration;}
			set {m_intAlarmDuration = value;}
		}	
		public string ConnectStatus
		{
			get {return m_strConnectStatus;}
			set {m_strConnectStatus = value;}
		}
		public string ApplyHoliday
		{
			get {return m_strApplyHoliday;}
			set {m_strApplyHoliday = value;}
		}
		public void Save()
        {
			uXML uXMLQuery = new uXML();
			uXMLQuery.ChildNodes.Item(0).AddNode("Table",m_strTable);
			// OID is never sent as a field, because the database assigns it on insert and it only
			// ever appears as the key or the returned value.
			uNode oNode = uXMLQuery.ChildNodes.Item(0).AddNode("Field");
			oNode.AddNode("DeviceOID",			m_intDeviceOID.ToString()); 
			oNode.AddNode("DeviceName",			m_strDeviceName); 
			oNode.AddNode("DevicePort",			m_intDevicePort.ToString()); 
			oNode.AddNode("DeviceNode",			m_intDeviceNode.ToString()); 
			oNode.AddNode("DeviceKey",			m_intDeviceKey.ToString()); 
			oNode.AddNode("ParentDeviceKey",	m_intParentDeviceKey.ToString()); 
			oNode.AddNode("Xpos",				m_intXpos.ToString()); 
			oNode.AddNode("Ypos",				m_intYpos.ToString()); 
			oNode.AddNode("Width",				m_intWidth.ToString()); 
			oNode.AddNode("Height",				m_intHeight.ToString()); 
			oNode.AddNode("IsInsideMap",		m_strIsInsideMap); 
			oNode.AddNode("AlarmMethod",		m_strAlarmMethod); 
			oNode.AddNode("AlarmDuration",		m_intAlarmDuration.ToString()); 
			oNode.AddNode("ConnectStatus",		m_strConnectStatus); 
			oNode.AddNode("ApplyHoliday",		m_strApplyHoliday); 

			// The request shape has to match the call made below: a Return node for uAddRow when
			// OID is 0, otherwise a Key node for uUpdateRow. Both branches test the same condition
			// for this reason.
			if(m_intOID == 0)
            {
				uNode oNodeReturn = uXMLQuery.ChildNodes.Item(0).AddNode("Return");
				oNodeReturn.AddNode("ReturnField","OID"); 
			}
			else
            {
				uNode oNodeKey = uXMLQuery.ChildNodes.Item(0).AddNode("Key");
				oNodeKey.AddNode("OID",m_intOID.ToString()); 
			}			
			uDBMain oDBSQl = new uDBMain();

			try
            {
				if(m_intOID == 0)
                {
					string strReturn = oDBSQl.uAddRow(uXMLQuery.xml);
					uXMLQuery.LoadXML(strReturn);
					// The new OID is read from the reply root's OID child and kept, e.g. a reply
					// OID of 17 makes the next Save send Key OID=17 and update instead of
					// inserting again.
					m_intOID =int.Parse(uXMLQuery.ChildNodes.Item(0).ChildNodes.Item("OID").Text);
				}
				else
                {
					oDBSQl.uUpdateRow(uXMLQuery.xml);
				}
			}
			catch(System.Exception exp) { throw exp; }
		}

		/// <summary>
		/// Deletes by the current OID (0 for an object never saved); m_intOID is not reset, so a
		/// Save after Remove takes the update path.
		/// </summary>
		public void Remove()
        {
			uXML uXMLQuery = new uXML();
			uXMLQuery.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode oNode = uXMLQuery.ChildNodes.Item(0).AddNode("Key");
			oNode.AddNode("OID",OID.ToString()); 
			uDBMain oDBSQl = new uDBMain();
			try
            {
				oDBSQl.uDeleteRow(uXMLQuery.xml);	
			}
			catch(System.Exception exp) { throw exp; }
		}
	}	

    /// <summary>
    /// Holds the AlarmType objects for every TblAlarmType row that matches Filter. The list is
    /// filled only by Execute.
    /// </summary>
    public class AlarmTypeList : System.MarshalByRefObject
    {
        /// <summary>
        /// Appended as written after "Where" in the SELECT; an empty filter selects every row.
        /// </summary>
        private string m_strFilter = "";
        /// <summary>
        /// Keyed by each object's alarmType value, so Item(int) walks the entries in key sort order
        /// rather than the order the rows came back.
        /// </summary>
        private SortedList m_slAlarmType = new SortedList();

        public AlarmTypeList()
        {

        }
        public int Count
        {
            get { return m_slAlarmType.Count; }
        }
        public string Filter
        {
            get { return m_strFilter; }
            set { m_strFilter = value; }
        }
        public void Execute()
        {
            // Clearing before the query means a failed query leaves the list empty rather than
            // holding stale entries.
            m_slAlarmType.Clear();
            string strQuery = "";
            if (m_strFilter == "")
            {
                strQuery = "Select AlarmType From TblAlarmType";                
            }
            else
            {
                strQuery = "Select AlarmType From TblAlarmType Where " + m_strFilter;
            }

            uXML uXMLQuery = new uXML();
            uXMLQuery.ChildNodes.Item(0).AddNode("SQLCommand", strQuery);

            //Create Object
            uDBMain oDBSQl = new uDBMain();
            try
            {
                string strRet = oDBSQl.ExecuteSQLReturnRows(uXMLQuery.xml);
                //Alarm Query load query data        
                uXMLQuery.LoadXML(strRet);

                m_slAlarmType.Clear();
                for (int i = 0; i < uXMLQuery.ChildNodes.Item(0).ChildNodes.Count; i++)
                {
                    // Each returned row's first child holds the AlarmType column, the only column
                    // selected.
                    string strAlarmType = uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
                    //DB access Object create
                    AlarmType oAlarmType = new AlarmType(strAlarmType);
                    // SortedList.Add throws on a duplicate key, so two rows with the same key stop
                    // Execute and leave the list only partly filled.
                    m_slAlarmType.Add(oAlarmType.alarmType, oAlarmType);
                }
            }
            //Query load error then throw error messg to upler method
            catch (Exception exp)
            {
                throw exp;
            }
        }
        public AlarmType Item(int intIndex)
        {
            try
            {
                // GetByIndex throws when the index is outside 0 to Count-1.
                return (AlarmType)m_slAlarmType.GetByIndex(intIndex);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public AlarmType Item(string strKey)
        {
            try
            {
                // The SortedList indexer returns null for a key that is not present, so a missing
                // key gives null rather than an exception; a null key throws.
                return (AlarmType)m_slAlarmType[strKey];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    /// <summary>
    /// A single TblService row keyed by ServiceID. It can be loaded and updated, but this code
    /// never inserts it.
    /// </summary>
    public class Service : System.MarshalByRefObject
    {
        //member variable
        private string m_strServiceID = "";
        /// <summary>
        /// Service fields start as empty text and change only from a matching row or through the
        /// setters.
        /// </summary>
        private string m_strServiceLib = "";
        private string m_strServiceDesc = "";
        private string m_strRunTimer = "";
        private string m_strTable = "TblService";

        // +++++++++++++++++++++++++++++++++++
        // Method    
        // +++++++++++++++++++++++++++++++++++
        public Service(string strServiceID)
        {
            //Query Tag Generation
            uXML uXMLQuery = new uXML();
            // The request is Table plus a Key node with ServiceID, answered by uLoadRow with at
            // most one Line.
            uXMLQuery.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode oNode = uXMLQuery.ChildNodes.Item(0).AddNode("Key");
            oNode.AddNode("ServiceID", strServiceID);

            //Create Object
            uDBMain oLoadRow = new uDBMain();
            try
            {
                //Query Execute Return string Data
                string strReturn = oLoadRow.uLoadRow(uXMLQuery.xml);
                //Query excute data to uXmlQuery load 
                uXMLQuery.LoadXML(strReturn);
                //Exist DataSource 
                if (uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
                {
                    //Obj property store
                    m_strServiceID = uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ServiceID").Text;
                    // When no row matches, m_strServiceID stays empty because the constructor
                    // never stores its argument, so a later Save sends an empty key.
                    m_strServiceLib = uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ServiceLib").Text;
                    m_strServiceDesc = uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ServiceDesc").Text;
                    m_strRunTimer = uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/RunTimer").Text;
                }
            }
            //Query load Error then throw error message to Upler method call
            catch (Exception exp)
            {
                throw exp;
            }
        }

        // +++++++++++++++++++++++++++++++++++
        // Preperty 
        // +++++++++++++++++++++++++++++++++++
        public string StrServiceID
        {
            // Read-only, since ServiceID is the key Save uses to find the row.
            get { return m_strServiceID; }
        }
        public string StrServiceLib
        {
            get { return m_strServiceLib; }
            set { m_strServiceLib = value; }
        }
        public string StrServiceDesc
        {
            get { return m_strServiceDesc; }
            set { m_strServiceDesc = value; }
        }
        public string StrRunTimer
        {
            get { return m_strRunTimer; }
            set { m_strRunTimer = value; }
        }

        // +++++++++++++++++++++++++++++++++++
        // Method    
        // +++++++++++++++++++++++++++++++++++
        public void Save()
        {
            //Query tag Generation
            uXML uXMLQuery = new uXML();
            uXMLQuery.ChildNodes.Item(0).AddNode("Table", m_strTable);
            // The Key node carries the loaded ServiceID and the Field node carries the three
            // editable columns.
            uNode oNode = uXMLQuery.ChildNodes.Item(0).AddNode("Key");
            oNode.AddNode("ServiceID", m_strServiceID);
            uNode oNode1 = uXMLQuery.ChildNodes.Item(0).AddNode("Field");
            oNode1.AddNode("ServiceLib", m_strServiceLib);
            oNode1.AddNode("ServiceDesc", m_strServiceDesc);
            oNode1.AddNode("RunTimer", m_strRunTimer);

            //Create Object
            uDBMain oDBSQl = new uDBMain();
            // Save always issues an update and never falls back to an insert.
            try
            {
                //data update
                oDBSQl.uUpdateRow(uXMLQuery.xml);
            }
            //update error then throw error messge to upler method call
            catch (Exception exp)
            {
                throw exp;
            }
        }
    }

    /// <summary>
    /// Holds the RotationData objects for the TblRotationData rows that match Filter, keyed by
    /// integer OID. It can also delete those rows from the database.
    /// </summary>
    public class RotaionDataList : System.MarshalByRefObject
    {
        //member variable
        private SortedList m_oRotaionDataList;
        /// <summary>
        /// TblRotationData is the table both Execute and Clear query.
        /// </summary>
        private string m_strTable = "TblRotationData";
        /// <summary>
        /// Raw SQL condition text, shared by Execute and Clear, so the same filter selects the rows
        /// that Clear deletes.
        /// </summary>
        private string m_strFilter = "";

        // +++++++++++++++++++++++++++++++++++
        // Method    
        // +++++++++++++++++++++++++++++++++++
        public RotaionDataList()
        {
            // The list has no initializer, so this check always succeeds and creates it here.
            if (m_oRotaionDataList == null)
            {
                m_oRotaionDataList = new SortedList();
            }
        }
        //Destruction
        ~RotaionDataList()
        {
            m_oRotaionDataList = null;
        }

        // +++++++++++++++++++++++++++++++++++
        // Property 
        // +++++++++++++++++++++++++++++++++++
        //query count
        public int Count
        {
            // Reflects only the last Execute, not a live count from the table.
            get { return m_oRotaionDataList.Count; }
        }
        public string Filter
        {
            get { return m_strFilter; }
            set { m_strFilter = value; }
        }
        public void Execute()
        {
            //Query String
            string strQuery = "";
            if (m_strFilter == "")
            {
                // Only OIDs are selected; each RotationData then loads its own row from its OID.
                strQuery = "Select OID From " + m_strTable;
            }
            else
            {
                strQuery = "Select OID From " + m_strTable + " Where " + m_strFilter;
            }

            //Query Tag Generation
            uXML uXMLQuery = new uXML();
            uXMLQuery.ChildNodes.Item(0).AddNode("SQLCommand", strQuery);

            //Create Object
            uDBMain oDBSQl = new uDBMain();
            try
            {
                //Query Return Data
                string strRet = oDBSQl.ExecuteSQLReturnRows(uXMLQuery.xml);
                //Query ExecuteData Load
                uXMLQuery.LoadXML(strRet);

                // The list is cleared only after the query reply has loaded, so a failed query
                // leaves the previous contents in place.
                m_oRotaionDataList.Clear();
                for (int i = 0; i < uXMLQuery.ChildNodes.Item(0).ChildNodes.Count; i++)
                {
                    //Query Data to string Data load

                    string strOID = uXMLQuery.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;

                    //Create DB Access Object
                    RotationData oRotaionData = new RotationData(int.Parse(strOID));
                    // Keys are ints taken from each object's OID, which is why Item(string)
                    // converts its argument with int.Parse before the lookup.
                    m_oRotaionDataList.Add(oRotaionData.OID, oRotaionData);
                } 
            }
                //Query Execute error then throw error message to Upler Method Call
            catch (Exception exp)
            {
                throw exp;
            }            
        }
        /// <summary>
        /// Clear deletes the matching rows from the database with the current Filter, or all rows
        /// when Filter is empty, and only then empties the in-memory list. It does more than reset
        /// this object.
        /// </summary>
        public void Clear()
        {
            //Query string generation
            string strQuery = "";
            if (m_strFilter == "")
            {
                strQuery = "Delete From " + m_strTable;
            }
            else
            {
                strQuery = "Delete From " + m_strTable + " Where " + m_strFilter;
            }

            //Query Tag Generation
            uXML uXMLQuery = new uXML();
            uXMLQuery.ChildNodes.Item(0).AddNode("SQLCommand", strQuery);

            //Create Object
            uDBMain oDBSQl = new uDBMain();
            try
            {
                //Data Remove
                string strRet = oDBSQl.uExecuteSQL(uXMLQuery.xml);
                //XML Data Load
                uXMLQuery.LoadXML(strRet);

                //Clear Data
                m_oRotaionDataList.Clear();
            }
            //Remove Error then {throw error messg Upler Method Call}
            catch (Exception exp)
            {
                throw exp;
            }   
        }
        public RotationData Item(int intIndex)
        {
            try
            {
                // The `as` cast yields null for a non-RotationData entry; an index outside 0 to
                // Count-1 throws.
                return m_oRotaionDataList.GetByIndex(intIndex) as RotationData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public RotationData Item(string strKey)
        {
            try
            {
            // For example "5" is parsed to 5 and looked up; a non-numeric key throws
            // FormatException, and a missing key returns null.
            return m_oRotaionDataList[int.Parse(strKey)] as RotationData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    /// <summary>
    /// Declares no members of its own.
    /// </summary>
    public class GroupUsers:System.MarshalByRefObject
    {
    }
}
