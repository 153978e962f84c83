/*
 * Maps one row of TblAlarmList to an object, with the same load, save and remove cycle as the
 * other row classes. Either constructor loads a row by OID: one through the default connection,
 * the other through an explicit connection string. Save inserts when OID is 0 and keeps the
 * returned OID; otherwise it updates the row keyed by that OID. InsertTime is stored as text:
 * ToString writes it and DateTime.Parse reads it back, both under the current culture.
 * AlarmListDetail is only carried in memory; no database call here reads or writes it.
 */
using System;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
	public class AlarmList: MarshalByRefObject
	{
		private int m_intOID = 0;
		private string m_strTable = "TblAlarmList";
		private int m_intAlarmEventOID = 0;
		private int m_intRelateOID = 0;
		private string m_strAlarmAction = "";
		private string m_strAlarmContent = "";
		private string m_strContentDesc = "";
		private string m_strServiceID = "";
		/// <summary>
		/// Defaults to the moment the object is constructed, so a new AlarmList saved without
		/// setting InsertTime records its construction time.
		/// </summary>
		private DateTime m_timInsertTime = DateTime.Now;
		/// <summary>
		/// Never filled by the constructors and never sent by Save; callers attach it themselves.
		/// </summary>
		private AlarmListDetail m_oAlarmListDetail = null;

		public AlarmList()
		{
		}

		/// <summary>
		/// Loads through the connection uLoadRow uses by default; a reply without a TblAlarmList
		/// node leaves the defaults in place, and OID stays 0.
		/// </summary>
		public AlarmList(int intOID)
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
				if (xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
				{
					m_intOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
					m_intAlarmEventOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlarmEventOID").Text);
					m_intRelateOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/RelateOID").Text) ;
					m_strAlarmAction = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ActionType").Text;
					m_strAlarmContent = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlarmContent").Text;
					m_strContentDesc = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ContentDesc").Text;
					m_strServiceID = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ServiceID").Text;
					// Parsed under the current culture, matching the ToString call in Save, so
					// writer and reader need compatible culture settings for the value to
					// round-trip.
					m_timInsertTime = DateTime.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/InsertTime").Text);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Same load as the one-argument constructor, but ConnectString is handed to uLoadRow, so
		/// the row is read through that connection instead of the default.
		/// </summary>
		public AlarmList(int intOID,string ConnectString)
		{
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode Node = xml.ChildNodes.Item(0).AddNode("Key");
			Node.AddNode("OID",intOID.ToString());

			uDBMain DB = new uDBMain();
			try
			{
				string strReturn=DB.uLoadRow(xml.xml,ConnectString);
				xml.LoadXML(strReturn);
				if (xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
				{
					m_intOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
					m_intAlarmEventOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlarmEventOID").Text);
					m_intRelateOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/RelateOID").Text) ;
					m_strAlarmAction = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ActionType").Text;
					m_strAlarmContent = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlarmContent").Text;
					m_strContentDesc = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ContentDesc").Text;
					m_strServiceID = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ServiceID").Text;
					m_timInsertTime = DateTime.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/InsertTime").Text);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public int OID
		{
			get
			{
				return m_intOID;
			}
		}

		public int AlarmEventOID
		{
			get
			{
				return m_intAlarmEventOID;
			}
			set
			{
				m_intAlarmEventOID = value;
			}
		}

		public int RelateOID
		{
			get
			{
				return m_intRelateOID;
			}
			set
			{
				m_intRelateOID = value;
			}
		}

		public string ActionType
		{
			get
			{
				return m_strAlarmAction;
			}
			set
			{
				m_strAlarmAction = value;
			}
		}

		public string ContentDesc
		{
			get
			{
				return m_strContentDesc;
			}
			set
			{
				m_strContentDesc = value;
			}			
		}

		public string AlarmContent
		{
			get
			{
				return m_strAlarmContent;
			}
			set
			{
				m_strAlarmContent = value;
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

		public DateTime InsertTime
		{
			get
			{
				return m_timInsertTime;
			}
			set
			{
				m_timInsertTime = value;
			}
		}

		public AlarmListDetail AlarmListDetail
		{
			get
			{
				return m_oAlarmListDetail;
			}
			set
			{
				m_oAlarmListDetail = value;
			}
		}

		/// <summary>
		/// 除資料庫的記錄
		/// </summary>
		public void Remove()
		{
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode Node = xml.ChildNodes.Item(0).AddNode("Key");
			Node.AddNode("OID",OID.ToString());

			uDBMain DB = new uDBMain();
			try
			{
				// Only the database row is deleted; the object keeps its OID, so a later Save
				// takes the update branch rather than inserting.
				DB.uDeleteRow(xml.xml);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Inserts when OID is 0 and updates by OID otherwise; every field except OID and
		/// AlarmListDetail is written each time.
		/// </summary>
		public void Save()
		{
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode Field = xml.ChildNodes.Item(0).AddNode("Field");
			Field.AddNode("AlarmEventOID",m_intAlarmEventOID.ToString());
			Field.AddNode("RelateOID",m_intRelateOID.ToString());
			Field.AddNode("ActionType",m_strAlarmAction);
			Field.AddNode("AlarmContent",m_strAlarmContent);
			Field.AddNode("ContentDesc",m_strContentDesc);
			Field.AddNode("ServiceID",m_strServiceID);
			// Formatted with the current culture, which is the same text form the constructors
			// parse back with DateTime.Parse.
			Field.AddNode("InsertTime",m_timInsertTime.ToString());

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
					// Keeping the OID returned by uAddRow makes later Save calls update this row
					// instead of inserting a duplicate.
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
	}
}
