/*
 * Represents one TblPresetConfig row identified by OID. The int constructor loads the row's
 * fields. Save inserts when OID is 0 and reads the new OID back from the result; otherwise it
 * updates the row by OID. Remove deletes by OID.
 */
namespace TelvanorDB
{
	using System;
	using UniXML;
	using UniDBAdaptor;


	/// <summary>
	/// Summary description for PresetConfig.
	/// </summary>
	public class PresetConfig : MarshalByRefObject
	{

		/// <summary>
		/// 0 means the row is not yet stored. There is no setter, so only the constructor and Save
		/// change this value.
		/// </summary>
		private int		m_intOID;
		private int		m_intDeviceDetailOID;
		private string	m_strTable = "TblPresetConfig";

		private string m_strPresetNo = "";
		private string m_strPresetName = "";
		private string m_strSerialNo = "";


		public PresetConfig(int intOID)
		{
			uXML oX = new uXML();
			oX.ChildNodes.Item(0).AddNode("Table", m_strTable);
			uNode oNode = oX.ChildNodes.Item(0).AddNode("Key");
                     
			oNode.AddNode("OID", intOID.ToString());

			uDBMain oDB = new uDBMain();

			try
			{
				string strResult = oDB.uLoadRow(oX.xml);
				oX.LoadXML(strResult);

				// If no row is found, every field keeps its default and OID stays 0, so Save would
				// insert a new row instead of updating the row for intOID.
				if (oX.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
				{
					m_intOID = int.Parse( oX.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text );
					m_intDeviceDetailOID = int.Parse( oX.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceDetailOID").Text );
					m_strPresetNo = oX.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/PresetNo").Text;
					m_strPresetName = oX.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/PresetName").Text;
					m_strSerialNo = oX.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/SerialNo").Text;
				}
			}

			catch(Exception oEx)
			{
				throw oEx;
			}

		}

		public PresetConfig()
		{
		}
		public int OID
		{
			get
			{
				return m_intOID;
			}
		}

		public int DeviceDetailOID
		{
			get
			{
				return m_intDeviceDetailOID;
			}
			set
			{
				m_intDeviceDetailOID = value;
			}
		}

		public string PresetNo
		{
			get
			{
				return m_strPresetNo;
			}
			set
			{
				m_strPresetNo = value;
			}
		}

		public string PresetName
		{
			get
			{
				return m_strPresetName;
			}
			set
			{
				m_strPresetName = value;
			}
		}

		public string SerialNo
		{
			get
			{
				return m_strSerialNo;
			}
			set
			{
				m_strSerialNo = value;
			}
		}

		public void Remove()
		{
			uXML cXML = new uXML();

			cXML.ChildNodes.Item(0).AddNode("Table", m_strTable);
			uNode cNode = cXML.ChildNodes.Item(0).AddNode("Key");
                     
			// With OID 0 (never saved, or not found), the delete key is "0".
			cNode.AddNode("OID", OID.ToString());

			uDBMain cDB = new uDBMain();

			try
			{
				cDB.uDeleteRow(cXML.xml);
			}

			catch(Exception ex)
			{
				throw ex;
			}
		}

		public void Save()
		{
			uXML cXML = new uXML();

			cXML.ChildNodes.Item(0).AddNode("Table", m_strTable);
			uNode cNode = cXML.ChildNodes.Item(0).AddNode("Field");
            
			cNode.AddNode("DeviceDetailOID", m_intDeviceDetailOID.ToString());
			cNode.AddNode("PresetNo", m_strPresetNo);
			cNode.AddNode("PresetName", m_strPresetName);
			cNode.AddNode("SerialNo", m_strSerialNo);

			uNode oNode, oKNode;

			if(m_intOID == 0)
			{
				// For inserts, a Return node asks the adaptor to send back the generated OID.
				oNode = cXML.ChildNodes.Item(0).AddNode("Return");
				oNode.AddNode("ReturnField", "OID");

			}
			else
			{
				// For updates, the row is located by its existing OID.
				oKNode = cXML.ChildNodes.Item(0).AddNode("Key");                       
				oKNode.AddNode("OID", m_intOID.ToString());
			}

			uDBMain cDB = new uDBMain();

			try
			{
				if(m_intOID == 0)
				{
					string strXML = cDB.uAddRow(cXML.xml);
         
					cXML.LoadXML(strXML);
					// The returned XML carries the new OID under the root. Storing it here makes
					// the next Save an update.
					m_intOID = int.Parse(cXML.ChildNodes.Item(0).ChildNodes.Item("OID").Text);
				}
				else
				{
					cDB.uUpdateRow(cXML.xml);
				}
			}

			catch(Exception oEx)
			{
				throw oEx;
			}
		}
	}
}
