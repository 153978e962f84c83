/*
 * Maps one TblUser row to fields and back. The constructors load the row by OID or by UserID, Save
 * inserts or updates it, Remove deletes it, Reset rewrites it with default values, and
 * CheckPassword compares a string against the stored password. Every database call sends uDBMain
 * an XML request that names the table and carries Key and Field nodes, always over the default
 * connection. m_intOID ties the operations together: it is 0 until a load finds a row or Save
 * inserts one, and Save, Remove and Reset all key on it.
 */
namespace TelvanorDB
{
	using System;
	using UniXML;
	using UniDBAdaptor;

	public class User : System.MarshalByRefObject 
	{
		private int m_intOID;
		private string m_strTable="TblUser";
		private string m_strUserID="";
		private string m_strFullName="";
		/// <summary>
		/// Fields with no initializer stay null until they are loaded or set, and Save sends them
		/// as they are.
		/// </summary>
		private string m_strDescription;
		private string m_strPwd;
		private string m_strEmail;
		private string m_strTelNo;
		private string m_strInsertTime;
		private string m_strNeedChangePwd;
		private string m_strCanChangePwd;
		private string m_strAccountExpired;
		private string m_strAvailablePeriod;
		private string m_strStartTime;
		private string m_strEndTime;
		private string m_strPicPath;
		private string m_strDepartment;

		/// <summary>
		/// If the reply has no TblUser node, every field keeps its default and OID stays 0.
		/// </summary>
		public User(int intOID)
		{
			uXML MyuXML=new uXML();						
			MyuXML.ChildNodes.Item(0).AddNode("Table",m_strTable);			
			uNode Keys=MyuXML.ChildNodes.Item(0).AddNode("Key");
			Keys.AddNode("OID",intOID.ToString());
			//Get Data from Database
			uDBMain MyConnect=new uDBMain();
			try
			{
				string strResult=MyConnect.uLoadRow(MyuXML.xml);
				MyuXML.LoadXML(strResult);
				if(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable)!=null)
				{
					m_intOID=int.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
					m_strUserID=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/UserID").Text;
					m_strFullName=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/FullName").Text;
					m_strDescription=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Description").Text;
					m_strPwd=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Pwd").Text;
					m_strEmail=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Email").Text;
					m_strTelNo=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/TelNo").Text;
					m_strInsertTime=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/InsertTime").Text;
					m_strNeedChangePwd=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/NeedChangePwd").Text;
					m_strCanChangePwd=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/CanChangePwd").Text;
					m_strAccountExpired=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AccountExpired").Text;
					m_strAvailablePeriod=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AvailablePeriod").Text;
					m_strStartTime=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/StartTime").Text;
					m_strEndTime=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/EndTime").Text;
					m_strPicPath=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/PicPath").Text;	
					m_strDepartment=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Department").Text;	
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}			
		
		}

		/// <summary>
		/// Loads the row whose UserID column matches the given text. The field reads are the same
		/// as in the OID constructor.
		/// </summary>
		public User(string intUserID)
		{
			uXML MyuXML=new uXML();						
			MyuXML.ChildNodes.Item(0).AddNode("Table",m_strTable);			
			uNode Keys=MyuXML.ChildNodes.Item(0).AddNode("Key");
			Keys.AddNode("UserID",intUserID);
			//Get Data from Database
			uDBMain MyConnect=new uDBMain();
			try
			{
				string strResult=MyConnect.uLoadRow(MyuXML.xml);
				MyuXML.LoadXML(strResult);
				if(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable)!=null)
				{
					m_intOID=int.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
					m_strUserID=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/UserID").Text;
					m_strFullName=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/FullName").Text;
					m_strDescription=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Description").Text;
					m_strPwd=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Pwd").Text;
					m_strEmail=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Email").Text;
					m_strTelNo=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/TelNo").Text;
					m_strInsertTime=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/InsertTime").Text;
					m_strNeedChangePwd=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/NeedChangePwd").Text;
					m_strCanChangePwd=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/CanChangePwd").Text;
					m_strAccountExpired=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AccountExpired").Text;
					m_strAvailablePeriod=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AvailablePeriod").Text;
					m_strStartTime=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/StartTime").Text;
					m_strEndTime=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/EndTime").Text;
					m_strPicPath=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/PicPath").Text;	
					m_strDepartment=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Department").Text;	
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}			
		
		}
		/// <summary>
		/// Creates an empty user with OID 0, so its first Save inserts a row.
		/// </summary>
		public User()
		{
		}

		#region ---Property Region---
		/// <summary>
		/// Read-only. The value changes only when a constructor loads a row or Save inserts one.
		/// </summary>
		public int IntOID
		{
			get{return m_intOID;}
		}
		public string UserID
		{
			get{return m_strUserID;}
			set{m_strUserID=value;}
		}
		public string FullName
		{
			get{return m_strFullName;}
			set{m_strFullName=value;}
		}
		public string Description
		{
			get{return m_strDescription;}
			set{m_strDescription=value;}
		}
		/// <summary>
		/// Write-only: the value is sent by Save and compared in CheckPassword but is never
		/// returned.
		/// </summary>
		public string Pwd
		{
			set{m_strPwd=value;}
		}
		public string Email
		{
			get{return m_strEmail;}
			set{m_strEmail=value;}
		}
		public string TelNo
		{
			get{return m_strTelNo;}
			set{m_strTelNo=value;}
		}
		public string InsertTime
		{
			get{return m_strInsertTime;}
			set{m_strInsertTime=value;}
		}
		public string NeedChangePwd
		{
			get{return m_strNeedChangePwd;}
			set{m_strNeedChangePwd=value;}
		}
		public string CanChangePwd
		{
			get{return m_strCanChangePwd;}
			set{m_strCanChangePwd=value;}
		}
		public string AccountExpired
		{
			get{return m_strAccountExpired;}
			set{m_strAccountExpired=value;}
		}
		public string AvailablePeriod
		{
			get{return m_strAvailablePeriod;}
			set{m_strAvailablePeriod=value;}
		}
		public string StartTime
		{
			get{return m_strStartTime;}
			set{m_strStartTime=value;}
		}
		public string EndTime
		{
			get{return m_strEndTime;}
			set{m_strEndTime=value;}
		}
		public string PicPath
		{
			get{return m_strPicPath;}
			set{m_strPicPath=value;}
		}
		public string StrDepartment
		{
			get{return m_strDepartment;}
			set{m_strDepartment=value;}
		}
		#endregion
		#region ---Public Function---
		public void Save()
		{
			uXML MyuXML=new uXML();						
			MyuXML.ChildNodes.Item(0).AddNode("Table",m_strTable);		
			//Save Data to Database
			uNode Fields=MyuXML.ChildNodes.Item(0).AddNode("Field");
			Fields.AddNode("UserID",m_strUserID);			
			Fields.AddNode("FullName",m_strFullName);
			Fields.AddNode("Description",m_strDescription);
			Fields.AddNode("Pwd",m_strPwd);
			Fields.AddNode("Email",m_strEmail);
			Fields.AddNode("TelNo",m_strTelNo);
			Fields.AddNode("InsertTime",m_strInsertTime);
			Fields.AddNode("NeedChangePwd",m_strNeedChangePwd);
			Fields.AddNode("CanChangePwd",m_strCanChangePwd);
			Fields.AddNode("AccountExpired",m_strAccountExpired);
			Fields.AddNode("AvailablePeriod",m_strAvailablePeriod);
			// EndTime and StartTime are stored strings and are sent without any parsing.
			Fields.AddNode("EndTime",m_strEndTime);
			Fields.AddNode("StartTime",m_strStartTime);
			Fields.AddNode("PicPath",m_strPicPath);
			Fields.AddNode("Department",m_strDepartment);

			uNode Return;
			// Example: with OID 0, a Return node asks for OID and uAddRow runs. If the reply
			// carries 7, m_intOID becomes 7, and every later Save updates the row keyed on 7.
			if(m_intOID==0)
			{
				Return=MyuXML.ChildNodes.Item(0).AddNode("Return");			
				Return.AddNode("ReturnField","OID");
			}
			else
			{
				uNode Keys=MyuXML.ChildNodes.Item(0).AddNode("Key");
				Keys.AddNode("OID",m_intOID.ToString());
			}	
									
			uDBMain MyConnect=new uDBMain();						
			try
			{
				if(m_intOID==0)
				{
					string strResult=MyConnect.uAddRow(MyuXML.xml);
					MyuXML.LoadXML(strResult);				
					// If the returned text is not numeric, int.Parse throws, OID stays 0, and the
					// next Save tries to insert again.
					m_intOID=int.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item("OID").Text);
				}
				else
				{
					MyConnect.uUpdateRow(MyuXML.xml);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}

		}
		/// <summary>
		/// Deletes by m_intOID. The fields in memory and the OID itself are kept, so a later Save
		/// on this object sends an update rather than an insert.
		/// </summary>
		public void Remove()
		{
			uXML MyuXML=new uXML();						
			MyuXML.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode Keys=MyuXML.ChildNodes.Item(0).AddNode("Key");
			Keys.AddNode("OID",m_intOID.ToString());
			//Delete Data from Database
			uDBMain MyConnect=new uDBMain();						
			try
			{
				MyConnect.uDeleteRow(MyuXML.xml);
			}
			catch(Exception ex)
			{
				throw ex;
			}			
		}
		/// <summary>
		/// Overwrites the stored row with defaults derived from OID but leaves this object's fields
		/// unchanged. Only StartTime and EndTime are carried over from memory.
		/// </summary>
		public void Reset()
		{
			uXML MyuXML=new uXML();						
			MyuXML.ChildNodes.Item(0).AddNode("Table",m_strTable);
			//Set Field Value for Udpdate
			uNode Fields=MyuXML.ChildNodes.Item(0).AddNode("Field");
			// Example: OID 5 gives a UserID and FullName of "User4" and a Description of "System
			// User4". OID 0 gives "User-1".
			Fields.AddNode("UserID","User" + (m_intOID-1).ToString());
			Fields.AddNode("FullName","User" + (m_intOID-1).ToString());
			Fields.AddNode("Description","System User" + (m_intOID-1).ToString());
			// The password and contact fields are cleared, and the four flag fields are set to "N"
			// below.
			Fields.AddNode("Pwd","");
			Fields.AddNode("Email","");
			Fields.AddNode("TelNo","");
			// InsertTime becomes the current time, written in the current culture's format.
			Fields.AddNode("InsertTime",DateTime.Now.ToString());
			Fields.AddNode("NeedChangePwd","N");
			Fields.AddNode("CanChangePwd","N");
			Fields.AddNode("AccountExpired","N");
			Fields.AddNode("AvailablePeriod","N");
			Fields.AddNode("StartTime",m_strStartTime);
			Fields.AddNode("EndTime",m_strEndTime);
			Fields.AddNode("PicPath","UserDefault.jpg");
			Fields.AddNode("Department","");
			//Set Key for Method update
			uNode Keys=MyuXML.ChildNodes.Item(0).AddNode("Key");
			Keys.AddNode("OID",m_intOID.ToString());			
			//Reset Data to Database
			uDBMain MyConnect=new uDBMain();						
			try
			{
				MyConnect.uUpdateRow(MyuXML.xml);
			}
			catch(Exception ex)
			{
				throw ex;
			}			
		
		}

		/// <summary>
		/// String == compares by value, ordinal and case-sensitive. Two nulls compare equal, so a
		/// user with no loaded or set password matches a null argument.
		/// </summary>
		public bool CheckPassword(string strPassword)
		{
			if(m_strPwd==strPassword)
			{
				return true;
			}
			return false;

		}
		#endregion
	}
}
