/*
 * Loads, edits and stores one row of TblAlarmEvent through uDBMain, exchanging uXML documents
 * rather than SQL text. Each constructor builds a request whose root holds a Table node and a
 * Key/OID node, then calls uLoadRow (with or without a connection string). It copies the returned
 * Line's columns into the private fields. Save chooses insert or update by whether OID is still 0,
 * and Remove deletes by the current OID. Both always use the default connection, even when the
 * object was loaded with a connection string. The AlarmListList reference is only held for
 * callers; nothing here loads or saves it.
 */
using System;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
	/// <summary>
	///  Alarm Data
	/// </summary>
	public class AlarmEvent:MarshalByRefObject
	{
        /// <summary>
        /// Zero means not yet stored; Save relies on this to choose an insert over an update.
        /// </summary>
        private int m_intOID;
        private int m_intTriggerOID;
        private int m_intEventData;
        private string m_strAlarmType = "";
        private string m_strEventDesp = "";
        /// <summary>
        /// Defaults to construction time, so a new event saved without setting InsertTime records
        /// when the object was created.
        /// </summary>
        private DateTime m_timInsertTime = DateTime.Now;
        private AlarmListList m_oAlarmListList;


		/// <summary>
		/// Sent as the Table node in every request and also used as the element name expected in
		/// load results, e.g. TblAlarmEvent/Line/OID.
		/// </summary>
		private string m_strTable="TblAlarmEvent";
		
		/// <summary>
		/// construcor
		/// </summary>
		/// <param name="intOID"></param>
		public AlarmEvent(int intOID)
		{		
			// Request shape: root > Table (the table name) and root > Key > OID.
			uXML oDoc = new uXML();
			oDoc.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode oKey=oDoc.ChildNodes.Item(0).AddNode("Key");
			oKey.AddNode("OID",intOID.ToString());

			uDBMain oDBMain=new uDBMain();
			try
			{
				string strResult=oDBMain.uLoadRow(oDoc.xml);
				oDoc.LoadXML(strResult);
				// When the result holds no TblAlarmEvent element (no row for that OID), every
				// field keeps its default and OID stays 0, so a later Save inserts a new row
				// instead of updating.
				if ( oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable)!=null)
				{
					// int.Parse and DateTime.Parse throw on empty or badly formed column text, and
					// the exception leaves the constructor.
					m_intOID=int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/OID").Text);
                    m_intTriggerOID=int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/TriggerOID").Text);
                    m_intEventData=int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/EventData").Text);
					m_strAlarmType=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/AlarmType").Text;
					m_strEventDesp=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/EventDesp").Text;
					// DateTime.Parse uses the current culture, matching the ToString format that
					// Save writes.
					m_timInsertTime=DateTime.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/InsertTime").Text);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="intOID"></param>
		/// <param name="ConnectString"></param>
		public AlarmEvent(int intOID, string ConnectString)
		{		
			// Same load as the one-argument constructor, but uLoadRow runs on ConnectString; the
			// string is not kept, so Save and Remove still use the default connection.
			uXML oDoc = new uXML();
			oDoc.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode oKey=oDoc.ChildNodes.Item(0).AddNode("Key");
			oKey.AddNode("OID",intOID.ToString());

			uDBMain oDBMain=new uDBMain();
			try
			{
				string strResult=oDBMain.uLoadRow(oDoc.xml,ConnectString);
				oDoc.LoadXML(strResult);
				if ( oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable)!=null)
				{
					m_intOID=int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/OID").Text);
                    m_intTriggerOID = int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/TriggerOID").Text);
                    m_intEventData = int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/EventData").Text);
					m_strAlarmType=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/AlarmType").Text;
					m_strEventDesp=oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/EventDesp").Text;
					m_timInsertTime=DateTime.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item(m_strTable +"/Line/InsertTime").Text);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// default constructor
		/// </summary>
		public AlarmEvent()
		{
		}

        /// <summary>
        /// Read-only: set by the loading constructors or by Save after an insert.
        /// </summary>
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

        public int EventData
        {
            get
            {
                return m_intEventData;
            }
            set
            {
                m_intEventData = value;
            }
        }


		/// <summary>
		///  Get/Set AlarmData's alarmType value.
		/// </summary>
		public string AlarmType
		{
			get{ return m_strAlarmType;}
			set{ m_strAlarmType = value;}
		}
		/// <summary>
		///  Get/Set AlarmData's eventDesp value.
		/// </summary>
		public string EventDesp
		{
			get{ return m_strEventDesp;}
			set{ m_strEventDesp = value;}
		}
		/// <summary>
		///  Get/Set AlarmData's insertTime value.
		/// </summary>
		public System.DateTime InsertTime
		{
			get{ return m_timInsertTime;}
			set{ m_timInsertTime = value;}
        }

		#region "Relational Method."
		/// <summary>
		/// Get/Set the related TelvanorDB.AlarmListList
		/// </summary>
        public AlarmListList AlarmListList
        {
            get
            {
                return m_oAlarmListList;
            }
            set
            {
                m_oAlarmListList = value;
            }
        }
		#endregion

		#region "Save And Remove"
		/// <summary>
		/// remove AlarmData.
		/// </summary>
		public void Remove()
		{
		
		    // Deletes by the current OID on the default connection; an object never loaded or
		    // saved sends key 0.
		    uXML oDoc=new uXML();
            oDoc.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode oKey = oDoc.ChildNodes.Item(0).AddNode("Key");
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
		
		/// <summary>
		/// save AlarmData.
		/// </summary>
		public void Save()
		{
			// Every column is written on insert and update alike, so an update overwrites all of
			// them with the in-memory values.
			uXML oDoc=new uXML();
            oDoc.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode oField = oDoc.ChildNodes.Item(0).AddNode("Field");

            oField.AddNode("TriggerOID", m_intTriggerOID.ToString());
            oField.AddNode("EventData", m_intEventData.ToString());
            oField.AddNode("AlarmType", m_strAlarmType);
            oField.AddNode("EventDesp", m_strEventDesp);
            // Written in the current culture's default DateTime format.
            oField.AddNode("InsertTime", m_timInsertTime.ToString());

			// Insert requests add Return/ReturnField=OID to ask for the generated key; updates add
			// Key/OID to select the row.
			if (m_intOID==0)
			{
                uNode oReturn = oDoc.ChildNodes.Item(0).AddNode("Return");
                oReturn.AddNode("ReturnField", "OID");
			}
			else
			{
                uNode oKey = oDoc.ChildNodes.Item(0).AddNode("Key");
                oKey.AddNode("OID", m_intOID.ToString());
			}
			
			uDBMain oDBMain = new uDBMain();
			try
			{
				if (m_intOID==0)
				{
                    string strResult = oDBMain.uAddRow(oDoc.xml);
                    oDoc.LoadXML(strResult);
                    // The new OID is read from a root child named OID in uAddRow's result; storing
                    // it makes the next Save an update.
                    m_intOID = int.Parse(oDoc.ChildNodes.Item(0).ChildNodes.Item("OID").Text);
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

		#endregion

	}
}
