/*
 * Wraps rows of several database tables as remotable objects, since every class derives from
 * MarshalByRefObject, and builds keyed lists of them. A single-row class puts the table name and a
 * Key node into a uXML request and passes it to uDBMain.uLoadRow. It then copies fields from the
 * returned Table/Line nodes, and if no table node comes back the fields keep their defaults. A
 * list class composes a Select query from its optional Filter and runs it through
 * ExecuteSQLReturnRows. It then constructs one row object per returned key, each loading itself,
 * and stores them in a SortedList, so index order follows key order. Filter must be set before
 * Execute or Clear for it to take effect.
 */
using System;
using UniDBAdaptor;
using UniXML;
namespace TelvanorDB {
  /// <summary>
  /// Holds one TblAlarmType row keyed by its AlarmType text; the parameterless constructor leaves
  /// both fields empty for the caller to fill.
  /// </summary>
  public class AlarmType : MarshalByRefObject {
    string m_strTable = "TblAlarmType";

    string m_strAlarmType = "";
    string m_strTypeDesc = "";

    /// <summary>
    /// Loads the row whose AlarmType column equals strAlarmType. The reply is loaded into the same
    /// uXML object, replacing the request, before fields are read from it. A null argument throws
    /// NullReferenceException at ToString before any database call.
    /// </summary>
    public AlarmType(string strAlarmType ) {
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "Table" , m_strTable );
      uNode iuNode = iuXML.ChildNodes.Item(0).AddNode( "Key" );
      iuNode.AddNode( "AlarmType" , strAlarmType.ToString() );
      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn = iuDBMain.uLoadRow( iuXML.xml );
        iuXML.LoadXML( strReturn );
        // Only when the reply contains the table node are fields copied, so a key with no matching
        // row leaves both strings empty instead of failing.
        if ( iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable ) != null ) {
          m_strAlarmType = iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/AlarmType" ).Text;
          m_strTypeDesc = iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/TypeDesc" ).Text; 
        }
      }
      catch ( Exception ex ) {
        throw ex;
      }
    }
    public AlarmType() {	
    }

	
	public string alarmType  {
		get { return(m_strAlarmType); }
		set { m_strAlarmType = value; }
	}

	public string TypeDesc {
		get { return(m_strTypeDesc); }
		set { m_strTypeDesc = value; }
	}
  }  

  /// <summary>
  /// Collection of AlarmSound rows from TblAlarmSound, keyed by the integer OID each loaded
  /// AlarmSound reports.
  /// </summary>
  public class AlarmSoundList : MarshalByRefObject {
    string m_strFilter="";
    /// <summary>
    /// Sorted by OID, so positional access through Item(int) is in ascending OID order rather than
    /// query order.
    /// </summary>
    System.Collections.SortedList m_slAlarmSound = new System.Collections.SortedList();

    public AlarmSoundList() {
    }

    /// <summary>
    /// Number of items loaded by the last Execute; assigning to it has no effect.
    /// </summary>
    public int Count {
      get { return (m_slAlarmSound.Count); }
      set {}
    }

    /// <summary>
    /// Text placed after Where in the query, e.g. Filter "X = 1" gives "Select OID From
    /// TblAlarmSound Where X = 1"; empty selects every row.
    /// </summary>
    public string Filter {
      get { return (m_strFilter); }
      set { m_strFilter = value; }
    }

    /// <summary>
    /// Replaces the list contents with one AlarmSound per OID the query returns, so n matching rows
    /// cost n+1 database calls. The list is emptied first, so a failing query leaves it empty. A
    /// non-numeric OID throws FormatException from int.Parse, and a duplicate OID makes
    /// SortedList.Add throw ArgumentException, leaving the list partly filled.
    /// </summary>
    public void Execute() {
      m_slAlarmSound.Clear();
      string strSQL="";
      if( m_strFilter == "" ) {
        strSQL = "Select OID From TblAlarmSound";
      }
      else {
        strSQL = "Select OID From TblAlarmSound Where " + m_strFilter;
      }
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );
      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn =  iuDBMain.ExecuteSQLReturnRows( iuXML.xml );
        iuXML.LoadXML( strReturn );
        m_slAlarmSound.Clear();
        for( int i=0;i<iuXML.ChildNodes.Item(0).ChildNodes.Count ; i++ ) {
          // Each child of the reply root is one result row, and its first child holds the single
          // selected column, OID.
          string strOID = iuXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
          AlarmSound iAlarmSound = new AlarmSound( int.Parse( strOID ));
          m_slAlarmSound.Add( iAlarmSound.OID , iAlarmSound );
        }
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    /// <summary>
    /// Returns the item at position intIndex in ascending OID order, e.g. with OIDs 7, 3 and 12
    /// loaded, Item(0) is OID 3. An index outside 0..Count-1 throws ArgumentOutOfRangeException.
    /// </summary>
    public AlarmSound Item( int intIndex ) {
      try {
        return((AlarmSound)m_slAlarmSound.GetByIndex( intIndex ) );
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    /// <summary>
    /// Looks up by OID given as text, so Item("12") finds key 12. An unknown OID returns null, and
    /// text that is not an integer throws FormatException.
    /// </summary>
    public AlarmSound Item( string strKey ) {
      try {
        return( (AlarmSound)m_slAlarmSound[ int.Parse( strKey ) ] );
      }
      catch( Exception ex ) {
        throw ex;
      }
    }
  }

  /// <summary>
  /// Holds one TblAlarmActionType row keyed by the ActionType column. There is no parameterless
  /// constructor, so every instance starts with a database load.
  /// </summary>
  public class AlarmActionType : MarshalByRefObject {
    string m_strTable = "TblAlarmActionType";

    string m_strAlarmAction = "";
    string m_strActionDesc = "";
    string m_strServiceID = "";

    /// <summary>
    /// Follows the same load pattern as AlarmType, with ActionType as the key. ActionType,
    /// ActionDesc and ServiceID stay empty when no row matches.
    /// </summary>
    public AlarmActionType(string strActionType ) {
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "Table" , m_strTable );
      uNode iuNode = iuXML.ChildNodes.Item(0).AddNode( "Key" );
      iuNode.AddNode("ActionType" , strActionType.ToString() );
      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn = iuDBMain.uLoadRow( iuXML.xml );
        iuXML.LoadXML( strReturn );
        if ( iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable ) != null ) {
          m_strAlarmAction = iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/ActionType" ).Text;
          m_strActionDesc = iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/ActionDesc" ).Text;
          m_strServiceID = iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/ServiceID" ).Text;
        }
      }
      catch ( Exception ex ) {
        throw ex;
      }
    }

    public string ActionType {
      get { return(m_strAlarmAction); }
      set { m_strAlarmAction = value; }
    }
    public string ActionDesc {
      get { return(m_strActionDesc); }
      set { m_strActionDesc = value; }
    }
    public string ServiceID {
      get { return( m_strServiceID  ); }
      set { m_strServiceID = value; }
    }
  }
  /// <summary>
  /// One TblAlarmAction row keyed by integer OID. OID is read-only, so it is 0 unless the
  /// constructor found the row.
  /// </summary>
  public class AlarmAction: MarshalByRefObject {
    string m_strTable = "TblAlarmAction";
    int m_intOID;
    string m_strAlarmID="";
    string m_strAlarmType="";
    string m_strActionType="";
    string m_strServiceID="";

    public AlarmAction(int intOID) {
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "Table" , m_strTable );
      uNode iuNode = iuXML.ChildNodes.Item(0).AddNode( "Key" );
      iuNode.AddNode("OID" , intOID.ToString() );
      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn = iuDBMain.uLoadRow( iuXML.xml );
        iuXML.LoadXML( strReturn );
        if ( iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable ) != null ) {
          // OID is taken from the returned row rather than from intOID, so a nonzero OID shows the
          // load succeeded. int.Parse throws if the column text is not numeric.
          m_intOID = int.Parse( iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/OID" ).Text );
          m_strAlarmID = iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/AlarmID" ).Text;
          m_strAlarmType = iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/AlarmType" ).Text;
          m_strActionType = iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/ActionType" ).Text;
          m_strServiceID = iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/ServiceID" ).Text;
        }
      }
      catch ( Exception ex ) {
        throw ex;
      }
    }
    public int OID {
      get { return(m_intOID); }
    }
    public string AlarmID {
	    get { return( m_strAlarmID ); }
	    set { m_strAlarmID = value; }
    }
    public string AlarmType {
      get { return(m_strAlarmType); }
      set { m_strAlarmType = value; }
    }
    public string ActionType {
      get { return(m_strActionType); }
      set { m_strActionType = value; }
    }
    public string ServiceID {
		  get { return( m_strServiceID ); }
		  set { m_strServiceID = value; }
	  }
  }
  /// <summary>
  /// Collection of SystemConfig entries keyed by their Parameter text rather than an OID, so
  /// positional order is the default comparison order of parameter names.
  /// </summary>
  public class SystemConfigList : MarshalByRefObject {
    System.Collections.SortedList m_oSystemCongfigList;
    string m_strFilter="";

    public SystemConfigList() {
      // Creates the list that Count, Execute and Item depend on.
      if( m_oSystemCongfigList == null ) {
        m_oSystemCongfigList = new System.Collections.SortedList();
      }
    }

    ~SystemConfigList() {
      m_oSystemCongfigList = null;
    }

    public int Count {
      get { return( m_oSystemCongfigList.Count );}
    }

    public string Filter {
      get { return (m_strFilter);}
      set { m_strFilter = value;}
    }

    /// <summary>
    /// Rows here carry the Parameter text in their first column, and it is passed as-is to
    /// SystemConfig. The list is cleared only after the reply is parsed, so a failing query keeps
    /// the previous contents.
    /// </summary>
    public void Execute() {
      string strSQL="";
      if( m_strFilter == "" ) {
        strSQL = "Select Parameter From TblSystemConfig";
      }
      else {
        strSQL = "Select Parameter From TblSystemConfig" +
          " Where " + m_strFilter;
      }
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );

      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn = iuDBMain.ExecuteSQLReturnRows( iuXML.xml );
        iuXML.LoadXML( strReturn );
        m_oSystemCongfigList.Clear();
        for( int i=0;i<iuXML.ChildNodes.Item(0).ChildNodes.Count ; i++ ) {
          string strparameter = iuXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
          SystemConfig iSystemConfig = new SystemConfig( strparameter );
          // Keyed by the Parameter that the loaded SystemConfig reports; a repeated parameter
          // throws ArgumentException and stops the load part way.
          m_oSystemCongfigList.Add( iSystemConfig.Parameter  , iSystemConfig );
        }
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    /// <summary>
    /// The as cast yields null for a stored value of another type, but an index outside 0..Count-1
    /// still throws ArgumentOutOfRangeException.
    /// </summary>
    public SystemConfig Item( int intIndex ) {
      try {
        return( m_oSystemCongfigList.GetByIndex( intIndex ) as SystemConfig );
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    /// <summary>
    /// Looks up by parameter name directly, and a name not in the list returns null.
    /// </summary>
    public SystemConfig Item( string strKey ) {
      try {
        return( m_oSystemCongfigList[ strKey ] as SystemConfig );
      }
      catch( Exception ex ) {
        throw ex;
      }
    }
  }

  /// <summary>
  /// DeviceDetail rows from TblDeviceDetail keyed by OID. The list is filled either for one device
  /// at construction or through Filter and Execute, and Clear deletes rows in the database.
  /// </summary>
  public class DeviceDetailList : MarshalByRefObject {
    System.Collections.SortedList m_slDeviceDetailList;
    string m_strTable = "TblDeviceDetail";
    string m_strFilter="";

    /// <summary>
    /// Loads every detail row whose DeviceOID equals the argument, e.g. 42 runs "Select OID From
    /// TblDeviceDetail where DeviceOID = 42". Filter is not consulted here.
    /// </summary>
    public DeviceDetailList( int DeviceOID ) {
      string strSQL = "Select OID From " + m_strTable + " where DeviceOID = " + DeviceOID.ToString(); 
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );

      uDBMain iuDBMain = new uDBMain();
      try {

        string strReturn = iuDBMain.ExecuteSQLReturnRows( iuXML.xml );
        iuXML.LoadXML( strReturn );
        m_slDeviceDetailList = new System.Collections.SortedList();
        
        for( int i=0;i<iuXML.ChildNodes.Item(0).ChildNodes.Count ; i++ ) {
          string strOID = iuXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
          DeviceDetail iDeviceDetail = new DeviceDetail( int.Parse( strOID ) );
          m_slDeviceDetailList.Add( iDeviceDetail.OID, iDeviceDetail  );
        }
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    /// <summary>
    /// Starts with an empty list; set Filter and call Execute to load it.
    /// </summary>
    public DeviceDetailList() {
      m_slDeviceDetailList = new System.Collections.SortedList();
    }
    ~DeviceDetailList() {
      m_slDeviceDetailList = null;
    }

    public int Count {
      get { return( m_slDeviceDetailList.Count );}
    }

    public string Filter {
      get { return (m_strFilter);}
      set { m_strFilter = value;}
    }

    /// <summary>
    /// Rebuilds the list from the OIDs the query returns. The existing items are cleared only after
    /// the reply parses, and each OID constructs a DeviceDetail that loads its own row.
    /// </summary>
    public void Execute() {
      string strSQL="";
      if( m_strFilter == "" ) {
        strSQL = "Select OID From " + m_strTable;
      }
      else {
        strSQL = "Select OID From " + m_strTable +
          " Where " + m_strFilter;
      }
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );

      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn = iuDBMain.ExecuteSQLReturnRows( iuXML.xml );
        iuXML.LoadXML( strReturn );
        m_slDeviceDetailList.Clear();
        for( int i=0;i<iuXML.ChildNodes.Item(0).ChildNodes.Count ; i++ ) {
          string strOID = iuXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
          DeviceDetail iDeviceDetail = new DeviceDetail( int.Parse( strOID ) );
          m_slDeviceDetailList.Add( iDeviceDetail.OID, iDeviceDetail  );
        }
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    public DeviceDetail Item( int intIndex ) {
      try {
        return((DeviceDetail)m_slDeviceDetailList.GetByIndex( intIndex ) );
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    /// <summary>
    /// Parses strKey as the OID; an unknown OID returns null and non-numeric text throws
    /// FormatException.
    /// </summary>
    public DeviceDetail Item( string strKey ) {
      try {
        return( (DeviceDetail)m_slDeviceDetailList[int.Parse(strKey)] );
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    /// <summary>
    /// Deletes the TblDeviceDetail rows matching Filter, or every row in the table when Filter is
    /// empty, then empties the in-memory list. The delete is driven by Filter alone, so the rows
    /// removed need not be the ones currently loaded. The list is emptied only if the delete call
    /// and reply parse succeed.
    /// </summary>
    public void Clear() {
      string strSQL="";
      if( m_strFilter == "" ) {
        strSQL = "Delete From " + m_strTable;
      }
      else {
        strSQL = "Delete From " + m_strTable +
          " Where " + m_strFilter;
      }
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );

      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn = iuDBMain.uExecuteSQL( iuXML.xml );
        iuXML.LoadXML( strReturn );
        m_slDeviceDetailList.Clear();
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

  }

  /// <summary>
  /// AlarmListDetail rows from TblAlarmListDetail keyed by OID. SelectClause chooses the columns,
  /// and each row's DetailOID alias names the item to load. The ConnectString overload passes the
  /// string both to uDBMain and to each item constructor.
  /// </summary>
  public class AlarmListDetailList : MarshalByRefObject {
    System.Collections.SortedList m_slDetailList = new System.Collections.SortedList();

    string m_strTable = "TblAlarmListDetail";
    string m_strFilter="";
    /// <summary>
    /// Holds a full select prefix, not a column list; empty means Select *.
    /// </summary>
    string m_strSelect="";

    public AlarmListDetailList() {
    }

    public int Count {
      get { return ( m_slDetailList.Count );}
    }

    public string Filter {
      get { return (m_strFilter);}
      set { m_strFilter = value;}
    }

    /// <summary>
    /// Must begin with the Select keyword, because Execute appends ",OID as DetailOID" and the From
    /// part directly after it.
    /// </summary>
    public string SelectClause {
      get { return (m_strSelect);}
      set { m_strSelect = value;}
    }

    public void Execute() {
      m_slDetailList.Clear();
      string strSQL="";
      // The default is written back into m_strSelect, so SelectClause reads "Select *" after the
      // first Execute.
      if( m_strSelect == "" ) {
        m_strSelect = "Select *";
      }
      // Example: SelectClause "Select AlarmID" with Filter "X = 1" gives "Select AlarmID,OID as
      // DetailOID From TblAlarmListDetail Where X = 1".
      strSQL = m_strSelect +",OID as DetailOID";
      if( m_strFilter == "" ) {
        strSQL = strSQL + " From " + m_strTable;
      }
      else {
        strSQL = strSQL + " From " + m_strTable + 
          " Where " + m_strFilter;
      }
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );
      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn =  iuDBMain.ExecuteSQLReturnRows( iuXML.xml );
        iuXML.LoadXML( strReturn );
        m_slDetailList.Clear();
        for( int i=0;i<iuXML.ChildNodes.Item(0).ChildNodes.Count ; i++ ) {
          // DetailOID is read by name because, with Select * or a custom clause, the position of
          // the OID column in the row is not known.
          string strOID = iuXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item("DetailOID").Text;
          AlarmListDetail iItem = new AlarmListDetail( int.Parse( strOID ) );
          m_slDetailList.Add( iItem.OID , iItem );
        }
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    /// <summary>
    /// Runs the same query as Execute(), but both the query and each AlarmListDetail load use
    /// ConnectString. This keeps the items and the key list in the same database.
    /// </summary>
    public void Execute( string ConnectString) {
      m_slDetailList.Clear();
      string strSQL="";
      if( m_strSelect == "" ) {
        m_strSelect = "Select *";
      }
      strSQL = m_strSelect +",OID as DetailOID";
      if( m_strFilter == "" ) {
        strSQL = strSQL + " From " + m_strTable;
      }
      else {
        strSQL = strSQL + " From " + m_strTable + 
          " Where " + m_strFilter;
      }
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );
      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn =  iuDBMain.ExecuteSQLReturnRows( iuXML.xml , ConnectString);
        iuXML.LoadXML( strReturn );
        m_slDetailList.Clear();
        for( int i=0;i<iuXML.ChildNodes.Item(0).ChildNodes.Count ; i++ ) {
          string strOID = iuXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item("DetailOID").Text;
          AlarmListDetail iItem = new AlarmListDetail( int.Parse( strOID ), ConnectString);
          m_slDetailList.Add( iItem.OID , iItem );
        }
      }
      catch( Exception ex ) {
        throw ex;
      }
    }
    public AlarmListDetail Item( int intIndex ) {
      try {
        return((AlarmListDetail)m_slDetailList.GetByIndex( intIndex ) );
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    public AlarmListDetail Item( string strKey ) {
      try {
        return( (AlarmListDetail)m_slDetailList[int.Parse(strKey)] );
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    /// <summary>
    /// Deletes the TblAlarmListDetail rows matching Filter, or all rows when it is empty, through
    /// the default connection; SelectClause plays no part. The in-memory list is emptied only after
    /// the delete succeeds.
    /// </summary>
    public void Clear() {
      string strSQL="";
      if( m_strFilter == "" ) {
        strSQL = "Delete From " + m_strTable;
      }
      else {
        strSQL = "Delete From " + m_strTable +
          " Where " + m_strFilter;
      }
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );

      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn = iuDBMain.uExecuteSQL( iuXML.xml );
        iuXML.LoadXML( strReturn );
        m_slDetailList.Clear();
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

  }
  /// <summary>
  /// SchdVideoData rows from TblSchdVideoData keyed by OID. Each operation has an overload taking a
  /// connection string, which is used for the query, the item loads and the delete.
  /// </summary>
  public class SchdVideoDataList : MarshalByRefObject {
    System.Collections.SortedList m_SchdVideoDL;
    string m_strTable = "TblSchdVideoData";
    string m_strFilter="";

    public SchdVideoDataList() {
      m_SchdVideoDL = new System.Collections.SortedList();
    }
    
    public int Count {
      get { return( m_SchdVideoDL.Count );}
    }
    
    public string Filter {
      get { return (m_strFilter);}
      set { m_strFilter = value;}
    }
    
    /// <summary>
    /// Builds one SchdVideoData per returned OID; the list is cleared only after the reply parses,
    /// so a failing query keeps the old items.
    /// </summary>
    public void Execute() {
      string strSQL="";
      if( m_strFilter == "" ) {
        strSQL = "Select OID From TblSchdVideoData ";
      }
      else {
        strSQL = "Select OID From TblSchdVideoData Where " + m_strFilter;
      }
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );
      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn =  iuDBMain.ExecuteSQLReturnRows( iuXML.xml );
        iuXML.LoadXML( strReturn );
        m_SchdVideoDL.Clear();
        for( int i=0;i<iuXML.ChildNodes.Item(0).ChildNodes.Count;i++ ) {
          string strOID = iuXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
          SchdVideoData iItem = new SchdVideoData( int.Parse( strOID ));
          m_SchdVideoDL.Add( iItem.OID, iItem );
        }
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    /// <summary>
    /// Same as Execute(), with ConnectString passed to the query and to each SchdVideoData
    /// constructor.
    /// </summary>
    public void Execute( string ConnectString ) {
      string strSQL="";
      if( m_strFilter == "" ) {
        strSQL = "Select OID From TblSchdVideoData ";
      }
      else {
        strSQL = "Select OID From TblSchdVideoData Where " + m_strFilter;
      }
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );
      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn =  iuDBMain.ExecuteSQLReturnRows( iuXML.xml , ConnectString );
        iuXML.LoadXML( strReturn );
        m_SchdVideoDL.Clear();
        for( int i=0;i<iuXML.ChildNodes.Item(0).ChildNodes.Count;i++ ) {
          string strOID = iuXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
          SchdVideoData iItem = new SchdVideoData( int.Parse( strOID ) , ConnectString);
          m_SchdVideoDL.Add( iItem.OID, iItem );
        }
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    public SchdVideoData Item( int intIndex ) {
      try {
        return((SchdVideoData)m_SchdVideoDL.GetByIndex( intIndex ) );
      }
      catch( Exception ex ) {
        throw ex;
      }
    }
				
    public SchdVideoData Item( string strKey ) {
      try {
        return( (SchdVideoData)m_SchdVideoDL[int.Parse(strKey)] );
      }
      catch( Exception ex ) {
        throw ex;
      }
    }
    
    /// <summary>
    /// Deletes the TblSchdVideoData rows matching Filter, or all rows when it is empty, through the
    /// default connection, then empties the list.
    /// </summary>
    public void Clear() {
      string strSQL="";
      if( m_strFilter == "" ) {
        strSQL = "Delete From " + m_strTable;
      }
      else {
        strSQL = "Delete From " + m_strTable +
          " Where " + m_strFilter;
      }
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );
      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn = iuDBMain.uExecuteSQL( iuXML.xml );
        iuXML.LoadXML( strReturn );
        m_SchdVideoDL.Clear();
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    /// <summary>
    /// Same delete as Clear(), sent through ConnectString.
    /// </summary>
    public void Clear(string ConnectString ) {
      string strSQL="";
      if( m_strFilter == "" ) {
        strSQL = "Delete From " + m_strTable;
      }
      else {
        strSQL = "Delete From " + m_strTable +
          " Where " + m_strFilter;
      }
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );
      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn = iuDBMain.uExecuteSQL( iuXML.xml , ConnectString );
        iuXML.LoadXML( strReturn );
        m_SchdVideoDL.Clear();
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    /// <summary>
    /// Runs the same OID query as Execute() but returns the raw reply XML without building items.
    /// It leaves the list untouched, so Count and Item still reflect the last Execute, and callers
    /// parse the OIDs themselves.
    /// </summary>
    public string ExecuteWithNoItem() {
      string strSQL="";
      if( m_strFilter == "" ) {
        strSQL = "Select OID From TblSchdVideoData ";
      }
      else {
        strSQL = "Select OID From TblSchdVideoData Where " + m_strFilter;
      }
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );
      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn =  iuDBMain.ExecuteSQLReturnRows( iuXML.xml );
        return strReturn;
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    /// <summary>
    /// Connection-string variant of ExecuteWithNoItem; it returns the unparsed reply of the query
    /// run on ConnectString.
    /// </summary>
    public string ExecuteWithNoItem(string ConnectString) {
      string strSQL="";
      if( m_strFilter == "" ) {
        strSQL = "Select OID From TblSchdVideoData ";
      }
      else {
        strSQL = "Select OID From TblSchdVideoData Where " + m_strFilter;
      }
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );
      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn =  iuDBMain.ExecuteSQLReturnRows( iuXML.xml , ConnectString);
        return strReturn;
      }
      catch( Exception ex ) {
        throw ex;
      }
    }
  }

  /// <summary>
  /// RegionDevice rows from TblRegionDevice keyed by OID, loaded through Filter and Execute. The
  /// class has no Clear, so deletion goes through RegionDevice.Remove on each item.
  /// </summary>
  public class RegionDeviceList : MarshalByRefObject {
    System.Collections.SortedList m_oRegionDeviceList;
    string m_strFilter="";

    public RegionDeviceList() {
      if( m_oRegionDeviceList == null ) {
        m_oRegionDeviceList = new System.Collections.SortedList();
      }
    }

    ~RegionDeviceList() {
      m_oRegionDeviceList = null;
    }

    public int Count {
      get { return( m_oRegionDeviceList.Count );}
    }

    public string Filter {
      get { return (m_strFilter);}
      set { m_strFilter = value;}
    }

    /// <summary>
    /// Clears and refills the list from the returned OIDs, and each RegionDevice loads its own row.
    /// A query failure leaves the previous items in place.
    /// </summary>
    public void Execute() {
      string strSQL="";
      if( m_strFilter == "" ) {
        strSQL = "Select OID From TblRegionDevice";
      }
      else {
        strSQL = "Select OID From TblRegionDevice" +
          " Where " + m_strFilter;
      }
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "SQLCommand" , strSQL );

      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn = iuDBMain.ExecuteSQLReturnRows( iuXML.xml );
        iuXML.LoadXML( strReturn );
        m_oRegionDeviceList.Clear();
        for( int i=0;i<iuXML.ChildNodes.Item(0).ChildNodes.Count ; i++ ) {
          string strOID = iuXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
          RegionDevice iRegionDevice = new RegionDevice( int.Parse( strOID ) );
          m_oRegionDeviceList.Add( iRegionDevice.OID  , iRegionDevice );
        }
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    public RegionDevice Item( int intIndex ) {
      try {
        return( m_oRegionDeviceList.GetByIndex( intIndex ) as RegionDevice );
      }
      catch( Exception ex ) {
        throw ex;
      }
    }

    /// <summary>
    /// An unknown OID returns null and non-numeric text throws FormatException from int.Parse.
    /// </summary>
    public RegionDevice Item( string strKey ) {
      try {
        return( m_oRegionDeviceList[ int.Parse( strKey ) ] as RegionDevice );
      }
      catch( Exception ex ) {
        throw ex;
      }
    }
  }
}
