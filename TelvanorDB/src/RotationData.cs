/*
 * Represents one row of TblRotationData with four integer columns and keeps it in step with the
 * database through uDBMain and uXML request documents. The OID constructor loads the row. Save
 * inserts when OID is 0 and captures the generated key, and otherwise updates the keyed row.
 * Remove deletes by OID. All calls use the default connection.
 */
using System;
using UniXML;
using UniDBAdaptor;


namespace TelvanorDB
{
	/// <summary>
	/// Group : RotationData
	/// </summary>
	public class RotationData:MarshalByRefObject
	{
        /// <summary>
        /// 0 means not stored; set by the loading constructor or by Save after an insert.
        /// </summary>
        private int m_OID;
        private int m_RotationOID;
        private int m_DeviceDetailOID;
        private int m_ChannelNo;
        private int m_SeqNo;
		

		/// <summary>
		/// Sent as the Table node and used as the result element name, e.g.
		/// TblRotationData/Line/SeqNo.
		/// </summary>
		private string m_strTable="TblRotationData";
		

		/// <summary>
		/// Leaves every field 0, so the first Save inserts.
		/// </summary>
		public RotationData()
		{}

        public RotationData(int OID)
        {
            uXML oDoc = new uXML();
            oDoc.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode oKey = oDoc.ChildNodes.Item(0).AddNode("Key");
            oKey.AddNode("OID", OID.ToString());

            uDBMain oDBMain = new uDBMain();
            try
            {
                string strResult = oDBMain.uLoadRow(oDoc.xml);
                oDoc.LoadXML(strResult);
                // No TblRotationData element means no row; fields stay 0 and a later Save inserts
                // a new row.
                if (oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
                {
                    // int.Parse throws on empty or non-numeric column text, and the exception
                    // leaves the constructor.
                    m_OID = int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
                    m_RotationOID = int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/RotationOID").Text);
                    m_DeviceDetailOID = int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceDetailOID").Text);
                    m_ChannelNo = int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ChannelNo").Text);
                    m_SeqNo = int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/SeqNo").Text);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int OID
        {
            get
            {
                return m_OID;
            }
        }

        /// <summary>
        /// Reads and writes m_RotationOID, which Save sends as the RotationOID column.
        /// </summary>
        public int RotaionOID
        {
            get
            {
                return m_RotationOID;
            }
            set
            {
                m_RotationOID = value;
            }
        }

        public int DeviceDetailOID
        {
            get
            {
                return m_DeviceDetailOID;
            }
            set
            {
                m_DeviceDetailOID = value;
            }
        }

        public int ChannelNo
        {
            get
            {
                return m_ChannelNo;
            }
            set
            {
                m_ChannelNo = value;
            }
        }

        public int SeqNo
        {
            get
            {
                return m_SeqNo;
            }
            set
            {
                m_SeqNo = value;
            }
        }

        #region "Save And Remove"
        public void Save()
        {
            uXML oDoc = new uXML();
            oDoc.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode oField = oDoc.ChildNodes.Item(0).AddNode("Field");

            // Every column is sent on insert and update alike.
            oField.AddNode("RotationOID", m_RotationOID.ToString());
            oField.AddNode("DeviceDetailOID", m_DeviceDetailOID.ToString());
            oField.AddNode("ChannelNo", m_ChannelNo.ToString());
            oField.AddNode("SeqNo", m_SeqNo.ToString());

            // Return/ReturnField asks uAddRow for the new OID; Key/OID selects the row for
            // uUpdateRow.
            if (m_OID == 0)
            {
                uNode oReturn = oDoc.ChildNodes.Item(0).AddNode("Return");
                oReturn.AddNode("ReturnField", "OID");
            }
            else
            {
                uNode oKey = oDoc.ChildNodes.Item(0).AddNode("Key");
                oKey.AddNode("OID", m_OID.ToString());
            }

            uDBMain oDBMain = new uDBMain();
            try
            {
                if (m_OID == 0)
                {
                    string strResult = oDBMain.uAddRow(oDoc.xml);
                    oDoc.LoadXML(strResult);
                    // Storing the returned OID makes the next Save an update.
                    m_OID = int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item("OID").Text);
                }
                else
                {
                    oDBMain.uUpdateRow(oDoc.xml);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Remove()
        {

		
		    uXML oDoc=new uXML();
            oDoc.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode oKey = oDoc.ChildNodes.Item(0).AddNode("Key");
            // An object never loaded or saved sends key 0.
            oKey.AddNode("OID", this.OID.ToString());

		    uDBMain oDBMain=new uDBMain();
            try
            {
                oDBMain.uDeleteRow(oDoc.xml);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
