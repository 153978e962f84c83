/*
 * Maps one TblRegionDevice row holding region, device and device-detail OIDs with SeqNo and
 * Direction, and reads, writes or deletes it through uDBMain XML requests. The OID constructor
 * loads the row, and Save inserts when OID is 0 and keeps the generated OID, otherwise updates by
 * OID. Remove deletes by the current OID.
 */
using System;
using UniDBAdaptor;
using UniXML;
namespace TelvanorDB {

  public class RegionDevice : MarshalByRefObject {

    /// <summary>
    /// Zero means the row has not been stored. Save uses it to choose between insert and update,
    /// and it becomes nonzero only through a load or an insert.
    /// </summary>
    int m_intOID;
    int m_intRegionOID;
    int m_intDeviceOID;
    int m_intDeviceDetailOID;
    int m_intSeqNo;
    int m_intDirection;
    string m_strTable = "TblRegionDevice";

    public RegionDevice() {
    }
    public RegionDevice(int intOID) {
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "Table" , m_strTable );
      uNode iuNode = iuXML.ChildNodes.Item(0).AddNode( "Key" );
      iuNode.AddNode( "OID" , intOID.ToString() );
      uDBMain iuDBMain = new uDBMain();
      try {
        string strReturn = iuDBMain.uLoadRow( iuXML.xml );
        iuXML.LoadXML( strReturn );
        // All fields stay 0 when no row matches, so calling Save on such an object inserts a new
        // row instead of updating.
        if ( iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable ) != null ) {
          m_intOID = int.Parse( iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/OID" ).Text );
          m_intRegionOID = int.Parse( iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/RegionOID" ).Text );
          m_intDeviceOID = int.Parse( iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/DeviceOID" ).Text );
          m_intDeviceDetailOID = int.Parse( iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/DeviceDetailOID" ).Text );
          m_intSeqNo = int.Parse( iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/SeqNo" ).Text );
          m_intDirection = int.Parse( iuXML.ChildNodes.Item(0).ChildNodes.Item( m_strTable + "/Line/Direction" ).Text );
        }
      }
      catch ( Exception ex ) {
        throw ex;
      }
    }

    public int OID {
      get { return( m_intOID ); }
    }

    public int RegionOID {
      get { return( m_intRegionOID ); }
      set { m_intRegionOID = value; }
    }
    public int DeviceOID {
      get { return( m_intDeviceOID ); }
      set { m_intDeviceOID = value; }
    }
    public int DeviceDetailOID {
      get { return( m_intDeviceDetailOID ); }
      set { m_intDeviceDetailOID = value; }
    }
    public int SeqNo {
      get { return( m_intSeqNo ); }
      set { m_intSeqNo = value; }
    }
    public int Direction {
      get { return( m_intDirection ); }
      set { m_intDirection = value; }
    }


    //Save
    public void Save() {
      // All five columns are sent as Field nodes on every call, so an update writes each column,
      // including ones the caller never set.
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "Table" , m_strTable );
      uNode iuField = iuXML.ChildNodes.Item(0).AddNode( "Field" );
      iuField.AddNode( "RegionOID" , m_intRegionOID.ToString() );
      iuField.AddNode( "DeviceOID" , m_intDeviceOID.ToString() );
      iuField.AddNode( "DeviceDetailOID" , m_intDeviceDetailOID.ToString() );
      iuField.AddNode( "SeqNo" , m_intSeqNo.ToString() );
      iuField.AddNode( "Direction" , m_intDirection.ToString() );

      // The Return node requests the generated OID back from an insert, while the Key node picks
      // the row to change on an update.
      if( m_intOID == 0 ) {
        uNode iuReturn = iuXML.ChildNodes.Item(0).AddNode( "Return" );
        iuReturn.AddNode( "ReturnField" , "OID");
      }
      else {
        uNode iuKey = iuXML.ChildNodes.Item(0).AddNode( "Key" );
        iuKey.AddNode( "OID", m_intOID.ToString() );
      }
      uDBMain iuDBMain = new uDBMain();
      try {
        if ( m_intOID == 0 ) {
          string uReturn = iuDBMain.uAddRow( iuXML.xml );
          iuXML.LoadXML( uReturn );
          // Storing the returned OID makes later Save calls update this row instead of inserting a
          // duplicate.
          m_intOID = int.Parse( iuXML.ChildNodes.Item(0).ChildNodes.Item( "OID" ).Text );
        }
        else {
          iuDBMain.uUpdateRow( iuXML.xml );
        }
      }
      catch ( Exception ex ) {
        throw ex;
      }
    }

    //Remove
    public void Remove() {
      // Deletes the row keyed by OID, which is 0 for an object never saved. The object's fields,
      // OID included, are left unchanged after the delete.
      uXML iuXML = new uXML();
      iuXML.ChildNodes.Item(0).AddNode( "Table" , m_strTable );
      uNode iuKey = iuXML.ChildNodes.Item(0).AddNode( "Key" );
      iuKey.AddNode( "OID" , OID.ToString() );
      uDBMain iuDBMain = new uDBMain();
      try{
        iuDBMain.uDeleteRow( iuXML.xml );
      }
      catch ( Exception ex ) {
        throw ex;
      }
    }
  }
}
