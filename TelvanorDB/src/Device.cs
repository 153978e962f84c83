/*
 * Maps one row of the TblDevice table to an object that can be used by reference across
 * application domains, since it derives from MarshalByRefObject. Each constructor builds an XML
 * request that names the table and a key, either OID or MacAddress. It sends the request through
 * uDBMain.uLoadRow and copies every column of the returned Line element into a field; if the reply
 * has no table element, the fields keep their defaults. Properties read and write those fields.
 * Save sends them back as an insert when OID is zero, or as an update keyed by OID otherwise.
 * Remove deletes the row by OID.
 */
using System;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
	public class Device : MarshalByRefObject
	{
		/// <summary>
		/// Zero means the object has no database row yet: Save inserts in that case and then stores
		/// the OID the database returns.
		/// </summary>
		private int 		m_intOID;
		private int			m_intNetworkPort;
		private int 		m_intAlarmDuration;
		/// <summary>
		/// The key and layout values start at zero, so Save writes "0" for any of them that was
		/// never set or loaded.
		/// </summary>
		private int 		m_intDeviceKey = 0;
		private int			m_intXpos = 0;
		private int			m_intYpos = 0;
		private int			m_intWidth = 0;
		private int			m_intHeight = 0;
		/// <summary>
		/// Table name placed in every load, save and delete request this class builds.
		/// </summary>
		private string		m_strTable = "TblDevice";
		/// <summary>
		/// The string columns start as empty strings, and Save sends them that way if they were
		/// never set or loaded.
		/// </summary>
		private string		m_strServiceID = "";
		private string		m_strNetworkIP = "";
		private string		m_strDeviceAccount = "";
		private string		m_strDevicePassword = "";
		private string		m_strMacAddress = "";
		private string		m_strDeviceLib = "";
		private string		m_strDeviceName = "";
		private string		m_strIsInsideMap = "";
		/// <summary>
		/// Loads by OID. For example, intOID 5 sends Table "TblDevice" with Key/OID "5". If no row
		/// comes back, OID stays 0, so a later Save inserts a new row instead of updating row 5.
		/// </summary>
		public	Device( int intOID )
		{
		    uXML            xml = new uXML();
		    // The request is built under the first child of the uXML root, next to a Key node that
		    // holds the lookup column.
		    xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
		    uNode           KeyNode = xml.ChildNodes.Item(0).AddNode("Key");
		    KeyNode.AddNode("OID",intOID.ToString());

		    uDBMain         sql = new uDBMain();
		    string          strResult = sql.uLoadRow(xml.xml);
		    // The reply is loaded into the same uXML object, and the reads below use its first
		    // child.
		    xml.LoadXML(strResult);
		    // Only fill fields when the reply contains the table element; otherwise every field
		    // keeps its initial value.
		    if( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null )
		    {
		    	// int.Parse throws FormatException if the column text is empty or not a number.
		    	// The same applies to NetworkPort, AlarmDuration, DeviceKey, Xpos, Ypos, Width and
		    	// Height below.
		    	m_intOID = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/OID").Text );
			    m_strServiceID = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/ServiceID").Text;
		    	m_strNetworkIP = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/NetworkIP").Text;
		    	m_intNetworkPort = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/NetworkPort").Text );
		    	m_intAlarmDuration = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/AlarmDuration").Text );
		    	m_strDeviceAccount = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/DeviceAccount").Text;
		    	m_strDevicePassword = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/DevicePassword").Text;
		    	m_strMacAddress = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/MacAddress").Text;
		    	m_intDeviceKey  = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/DeviceKey").Text );
		    	m_strDeviceLib = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/DeviceLib").Text;
		    	m_strDeviceName = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/DeviceName").Text;
		    	m_intXpos = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/Xpos").Text );
		    	m_intYpos = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/Ypos").Text );
		    	m_intWidth = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/Width").Text );
		    	m_intHeight = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/Height").Text );
		    	m_strIsInsideMap = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/IsInsideMap").Text;
		    }
		}
		/// <summary>
		/// Same as the OID constructor, but the lookup key is the MacAddress column. The OID comes
		/// from the returned row, so Save and Remove on this object target that row.
		/// </summary>
		public	Device( string MacAddress )
		{
		    uXML            xml = new uXML();
		    xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
		    uNode           KeyNode = xml.ChildNodes.Item(0).AddNode("Key");
		    KeyNode.AddNode("MacAddress",MacAddress);

		    uDBMain         sql = new uDBMain();
		    string          strResult = sql.uLoadRow(xml.xml);
		    // The reply replaces the request in this uXML object before the table check below.
		    xml.LoadXML(strResult);
		    if( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null )
		    {
		    	m_intOID = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/OID").Text );
			    m_strServiceID = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/ServiceID").Text;
		    	m_strNetworkIP = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/NetworkIP").Text;
		    	m_intNetworkPort = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/NetworkPort").Text );
		    	m_intAlarmDuration = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/AlarmDuration").Text );
		    	m_strDeviceAccount = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/DeviceAccount").Text;
		    	m_strDevicePassword = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/DevicePassword").Text;
		    	m_strMacAddress = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/MacAddress").Text;
		    	m_intDeviceKey  = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/DeviceKey").Text );
		    	m_strDeviceLib = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/DeviceLib").Text;
		    	m_strDeviceName = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/DeviceName").Text;
		    	m_intXpos = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/Xpos").Text );
		    	m_intYpos = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/Ypos").Text );
		    	m_intWidth = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/Width").Text );
		    	m_intHeight = int.Parse( xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/Height").Text );
		    	m_strIsInsideMap = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable+"/Line/IsInsideMap").Text;
		    }
		}
		/// <summary>
		/// Leaves OID at 0 and all other fields at their defaults, so the first Save inserts a new
		/// row.
		/// </summary>
		public	Device()
	    {        
	    }
	    ~Device()
	    {        
	    }
	    /// <summary>
	    /// Read-only: only the constructors and an inserting Save change the OID.
	    /// </summary>
	    public int OID
	    {
	    	get
	    	{
	    		return m_intOID;
	    	}
	    }
	    public string ServiceID
	    {
	    	get
	    	{
	    		return m_strServiceID;
	    	}
	    	set
	    	{
	    		m_strServiceID = value;
	    	}
	    }
	    public string NetworkIP
	    {
	    	get
	    	{
	    		return m_strNetworkIP;
	    	}
	    	set
	    	{
	    		m_strNetworkIP = value;
	    	}
	    }
	    public int NetworkPort
	    {
	    	get
	    	{
	    		return m_intNetworkPort;
	    	}
	    	set
	    	{
	    		m_intNetworkPort = value;
	    	}
	    }
	    public int AlarmDuration
	    {
	    	get
	    	{
	    		return m_intAlarmDuration;
	    	}
	    	set
	    	{
	    		m_intAlarmDuration = value;
	    	}
	    }
	    public string DeviceAccount
	    {
	    	get
	    	{
	    		return m_strDeviceAccount;
	    	}
	    	set
	    	{
	    		m_strDeviceAccount = value;
	    	}
	    }
	    public string DevicePassword
	    {
	    	get
	    	{
	    		return m_strDevicePassword;
	    	}
	    	set
	    	{
	    		m_strDevicePassword = value;
	    	}
	    }
	    public string MacAddress
	    {
	    	get
	    	{
	    		return m_strMacAddress;
	    	}
	    	set
	    	{
	    		m_strMacAddress = value;
	    	}
	    }
	    public int DeviceKey
	    {
	    	get
	    	{
	    		return m_intDeviceKey;
	    	}
	    	set
	    	{
	    		m_intDeviceKey = value;
	    	}
	    }
	    public string DeviceLib
	    {
	    	get
	    	{
	    		return m_strDeviceLib;
	    	}
	    	set
	    	{
	    		m_strDeviceLib = value;
	    	}
	    }
	    public string DeviceName
	    {
	    	get
	    	{
	    		return m_strDeviceName;
	    	}
	    	set
	    	{
	    		m_strDeviceName = value;
	    	}
	    }
	    public int Xpos
	    {
	    	get
	    	{
	    		return m_intXpos;
	    	}
	    	set
	    	{
	    		m_intXpos = value;
	    	}
	    }
	    public int Ypos
	    {
	    	get
	    	{
	    		return m_intYpos;
	    	}
	    	set
	    	{
	    		m_intYpos = value;
	    	}
	    }
	    public int Width
	    {
	    	get
	    	{
	    		return m_intWidth;
	    	}
	    	set
	    	{
	    		m_intWidth = value;
	    	}
	    }
	    public int Height
	    {
	    	get
	    	{
	    		return m_intHeight;
	    	}
	    	set
	    	{
	    		m_intHeight = value;
	    	}
	    }
	    public string IsInsideMap
	    {
	    	get
	    	{
	    		return m_strIsInsideMap;
	    	}
	    	set
	    	{
	    		m_strIsInsideMap = value;
	    	}
	    }
	    /// <summary>
	    /// Deletes the row whose OID matches this object. On an object that was never loaded or
	    /// saved, the key sent is "0".
	    /// </summary>
	    public void Remove()
	    {
	    	uXML		xml = new uXML();
		    xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
		    uNode		KeyNode = xml.ChildNodes.Item(0).AddNode("Key");
		    uDBMain		sql = new uDBMain();
		    KeyNode.AddNode("OID",OID.ToString());
		    try
		    {
		    	sql.uDeleteRow(xml.xml);
		    }
		    catch( Exception e)
		    {
		    	throw e;
		    }
	    }

	    /// <summary>
	    /// Writes every column on both paths, so an update overwrites all stored values with the
	    /// current fields, including ones that were never loaded.
	    /// </summary>
	    public void Save()
	    {
	    	uXML		xml = new uXML();
		    xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
		    uNode		FieldNode = xml.ChildNodes.Item(0).AddNode("Field");
		    uNode		ReturnNode;
		    uNode		KeyNode;
		    uDBMain		sql = new uDBMain();

		    FieldNode.AddNode("ServiceID",m_strServiceID);
		    FieldNode.AddNode("NetworkIP",m_strNetworkIP);
		    FieldNode.AddNode("NetworkPort",m_intNetworkPort.ToString());
		    FieldNode.AddNode("AlarmDuration",m_intAlarmDuration.ToString());
		    FieldNode.AddNode("DeviceAccount",m_strDeviceAccount);
		    FieldNode.AddNode("DevicePassword",m_strDevicePassword);
		    FieldNode.AddNode("MacAddress",m_strMacAddress);
		    FieldNode.AddNode("DeviceKey",m_intDeviceKey.ToString());
		    FieldNode.AddNode("DeviceLib",m_strDeviceLib);
		    FieldNode.AddNode("DeviceName",m_strDeviceName);
		    FieldNode.AddNode("Xpos",m_intXpos.ToString());
		    FieldNode.AddNode("Ypos",m_intYpos.ToString());
		    FieldNode.AddNode("Width",m_intWidth.ToString());
		    FieldNode.AddNode("Height",m_intHeight.ToString());
		    FieldNode.AddNode("IsInsideMap",m_strIsInsideMap);

		    // The OID decides the path: zero adds a Return node that asks for the generated OID,
		    // and any other value adds a Key node that selects the row to update.
		    if( m_intOID == 0 )
		    {
		    	// Asks uAddRow to send back the new OID, which the insert branch below parses.
		    	ReturnNode = xml.ChildNodes.Item(0).AddNode("Return");
		    	ReturnNode.AddNode("ReturnField","OID");
		    }
		    else
		    {
		    	// The Key node holds only the OID, so the update targets exactly this object's
		    	// row.
		    	KeyNode = xml.ChildNodes.Item(0).AddNode("Key");
		    	KeyNode.AddNode("OID",m_intOID.ToString());
		    }
		    if( m_intOID == 0 )
		    {
		    	// For example, if the returned XML's first child holds an OID element with text
		    	// 42, m_intOID becomes 42, and the next Save on this object runs an update.
		    	string strReturnXML = sql.uAddRow(xml.xml);
		    	xml.LoadXML(strReturnXML);	
		    	m_intOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item("OID").Text);
		    }
		    else
		    {
		    	// An update sends the Key node instead of a Return node, and its result is not
		    	// read.
		    	sql.uUpdateRow(xml.xml);
		    }
	    }
	}
}
