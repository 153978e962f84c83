/*
 * Maps one row of TblAlarmConfig to an object. The int constructor loads the row by OID through
 * uLoadRow, the properties hold edits in memory, and Save writes them back. An OID of zero marks
 * an object that is not yet stored: Save inserts it and keeps the OID the database returns, so
 * later Save calls update that row by key. Remove deletes by the current OID and leaves the fields
 * in memory untouched. Each database exchange sends an XML request built with uXML and reads the
 * reply back into the same object.
 */
using System;
using UniXML;
using UniDBAdaptor;
namespace TelvanorDB
{
	public class AlarmConfig:MarshalByRefObject 
	{
		/// <summary>
		/// Zero means the object is not yet stored; only the loading constructor and the insert
		/// branch of Save change it.
		/// </summary>
		private int m_intOID = 0;
		private string m_strTable = "TblAlarmConfig";
		private int m_intTriggerOID = 0;
		private string m_strAlarmID = "";
		private string m_strAlarmType = "";
		/// <summary>
		/// Backs the ActionType property, and the column read and written for it is ActionType.
		/// </summary>
		private string m_strAlarmAction = "";
		private int m_intRelateOID = 0;
		private string m_strAlarmContent = "";
		private string m_strContentDesc = "";
		private string m_strServiceID = "";
		private int m_intExecutionTime = 0;
		private string m_strRelateActionType = "";
		private string m_strSeverity = "";

		/// <summary>
		/// Loads the row whose key is intOID; if the reply has no TblAlarmConfig node, every field
		/// keeps its default and OID stays 0, so a later Save inserts a new row instead of updating
		/// one.
		/// </summary>
		public AlarmConfig(int intOID)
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
				// Each value is read from the path TblAlarmConfig/Line/<column>; empty or
				// non-numeric text in an int column makes int.Parse throw, and the constructor
				// fails.
				if (xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
				{
					m_intOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
					m_intTriggerOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/TriggerOID").Text);
					m_strAlarmID = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlarmID").Text;
					m_strAlarmType = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlarmType").Text;
					m_strAlarmAction = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ActionType").Text;
					m_intRelateOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/RelateOID").Text);
					m_strAlarmContent = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlarmContent").Text;
					m_strContentDesc = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ContentDesc").Text;
					m_strServiceID = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ServiceID").Text;
					m_intExecutionTime = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ExecutionTime").Text);
					m_strRelateActionType = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/RelateActionType").Text;
					m_strSeverity = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Severity").Text;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Creates an unsaved config with OID 0 and default values, to be filled through the
		/// properties and inserted by Save.
		/// </summary>
		public AlarmConfig()
		{
		}

		public int OID
		{
			get
			{
				return m_intOID;
			}
		}

		public int TriggerOID
		{
			get
			{
				return m_intTriggerOID;
			}
			set
			{
				m_intTriggerOID = value;
			}
		}

		public string AlarmID
		{
			get
			{
				return m_strAlarmID;
			}
			set
			{
				m_strAlarmID = value;
			}
		}

		public string AlarmType
		{
			get
			{
				return m_strAlarmType;
			}
			set
			{
				m_strAlarmType = value;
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

		public int ExecutionTime
		{
			get
			{
				return m_intExecutionTime;
			}
			set
			{
				m_intExecutionTime = value;
			}
		}

		public string RelateActionType
		{
			get
			{
				return m_strRelateActionType;
			}
			set
			{
				m_strRelateActionType = value;
			}
		}

		public string Severity
		{
			get
			{
				return m_strSeverity;
			}
			set
			{
				m_strSeverity = value;
			}
		}

		/// <summary>
		/// Every column except OID goes into the Field node on both insert and update, so each Save
		/// overwrites all of them with the current property values.
		/// </summary>
		public void Save()
		{		
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode Field = xml.ChildNodes.Item(0).AddNode("Field");
			Field.AddNode("TriggerOID",m_intTriggerOID.ToString());
			Field.AddNode("AlarmID",m_strAlarmID);
			Field.AddNode("AlarmType",m_strAlarmType);
			Field.AddNode("ActionType",m_strAlarmAction);
			Field.AddNode("RelateOID", m_intRelateOID.ToString() );
			Field.AddNode("AlarmContent",m_strAlarmContent);
			Field.AddNode("ContentDesc",m_strContentDesc);
			Field.AddNode("ServiceID",m_strServiceID);	
			Field.AddNode("ExecutionTime",m_intExecutionTime.ToString());	
			Field.AddNode("RelateActionType",m_strRelateActionType);
			Field.AddNode("Severity",m_strSeverity);

			// A new row asks for its generated OID back through a Return node; an existing row is
			// addressed through a Key node instead.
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
					// For example, a reply whose OID node holds 57 sets m_intOID to 57, so the
					// next Save takes the update branch.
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

		/// <summary>
		/// On an object that was never saved or loaded, this sends key OID 0.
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
				DB.uDeleteRow(xml.xml);
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
