/*
 * Maps one row of TblHoliday to an object holding the MMDD text, a DeviceDetailOID and a remark.
 * The int constructor loads the row by OID. Save inserts the row when IntOID is 0 and keeps the
 * returned OID; otherwise it updates the row keyed by that OID. Remove deletes by IntOID.
 */
using System;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
	public class Holiday:MarshalByRefObject 
	{
		private int m_intOID = 0;
		/// <summary>
		/// This field and m_sRemark have no initializer, so both are null until they are set or
		/// loaded, and Save then passes null to AddNode.
		/// </summary>
		private string m_sMMDD;
		private int m_intDeviceDetailOID  = 0;
		private string m_sRemark;
		private string m_strTable = "TblHoliday";
		public Holiday()
		{
		}
		public Holiday(int intOID)
		{
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode Node = xml.ChildNodes.Item(0).AddNode("Key");
			Node.AddNode("OID",intOID.ToString());
			uDBMain DB = new uDBMain();

			try
			{
				string strReturn=DB.uLoadRow(xml.xml);
				xml.LoadXML(strReturn);
				// When the reply has no TblHoliday node, all fields keep their defaults and IntOID
				// stays 0, so a later Save inserts a new row.
				if (xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
				{
					m_intOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
					m_sMMDD = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/MMDD").Text;
					// DeviceDetailOID is parsed with int.Parse, so empty or non-numeric text
					// throws and the constructor fails.
					m_intDeviceDetailOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceDetailOID").Text);
					m_sRemark = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Remark").Text;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public int IntOID
		{
			get
			{
				return m_intOID;
			}
		}
		public string SMMDD
		{
			get
			{
				return m_sMMDD;
			}
			set
			{
				m_sMMDD = value;
			}
		}
		public int IntDeviceDetailOID
		{
			get
			{
				return m_intDeviceDetailOID;
			}
			set
			{
				m_intDeviceDetailOID  = value;
			}
		}
		public string SRemark
		{
			get
			{
				return m_sRemark;
			}
			set
			{
				m_sRemark = value;
			}
		}
		public void Save()
		{
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode Field = xml.ChildNodes.Item(0).AddNode("Field");
			Field.AddNode("MMDD",m_sMMDD);
			Field.AddNode("DeviceDetailOID",m_intDeviceDetailOID.ToString());
			Field.AddNode("Remark",m_sRemark);
			// A new row requests its generated OID through a Return node; an existing row is
			// addressed by a Key node.
			if (m_intOID == 0)
			{
				uNode RetNode = xml.ChildNodes.Item(0).AddNode("Return");
				RetNode.AddNode("ReturnField","OID");
			}
			else
			{
				uNode Node = xml.ChildNodes.Item(0).AddNode("Key");
				Node.AddNode("OID",m_intOID.ToString());
			}

			uDBMain DB = new uDBMain();
			try
			{
				if (m_intOID == 0)
				{
					string strReturn=DB.uAddRow(xml.xml);
					xml.LoadXML(strReturn);
					// For example, a returned OID of 8 is stored, so the next Save updates row 8
					// instead of adding another row.
					m_intOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item("OID").Text);
				}
				else
				{
					DB.uUpdateRow(xml.xml);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		public void Remove()
		{
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode Node = xml.ChildNodes.Item(0).AddNode("Key");
			// On an object never saved or loaded, this sends key OID 0.
			Node.AddNode("OID",IntOID.ToString());

			uDBMain DB = new uDBMain();
			try
			{
				DB.uDeleteRow(xml.xml);
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
