/*
 * Manages the groups a single user belongs to, through TblUserGroup rows that pair a UserOID with
 * a GroupID. Either constructor loads the user's GroupIDs, builds a Group for each and records the
 * user's OID. Every later append or remove uses that OID as part of its row. Each change writes to
 * the table first and updates the in-memory list only after the call returns, so a failing call
 * leaves the list as it was.
 */
namespace TelvanorDB
{
    using System;
    using System.Collections;
    using UniDBAdaptor;
    using UniXML;
	
    public class UserGroups : MarshalByRefObject
    {
        /// <summary>
        /// Set only by the constructors, after the query succeeds.
        /// </summary>
        private int m_intUserOID;
        private string m_strTable = "TblUserGroup";
        /// <summary>
        /// Keyed by GroupID string, so Item(int) follows string order: "10" comes before "9".
        /// </summary>
        private SortedList m_UserGroupList = new SortedList();
		public UserGroups(User oclsUser)
		{
			// UserOID is compared as a quoted literal; for example, 12 becomes '12'.
			string strSQLCommand = "select GroupID from TblUserGroup where UserOID='" + oclsUser.IntOID + "'";
			
			uXML cusXML = new uXML();
			cusXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQLCommand);
			
			uDBMain cusDB = new uDBMain();
			try
			{
				string strResult = cusDB.ExecuteSQLReturnRows(cusXML.xml);
				cusXML.LoadXML(strResult);
				this.m_UserGroupList.Clear();
				this.m_intUserOID = oclsUser.IntOID;

				for (int i = 0; i < cusXML.ChildNodes.Item(0).ChildNodes.Count; i++) 
				{
					string strGroupID = cusXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;			
					Group cGroup = new Group(strGroupID);

					// A GroupID returned twice makes Add throw ArgumentException.
					this.m_UserGroupList.Add(cGroup.StrGroupID, cGroup);
				}
			}
			catch (Exception cGEx)
			{				    
				throw cGEx;
			}
		}

		/// <summary>
		/// Same as the User constructor, but takes the user's OID directly.
		/// </summary>
		public UserGroups(int IntOID)
		{
			string strSQLCommand = "select GroupID from TblUserGroup where UserOID='" + IntOID + "'";

			uXML cusXML = new uXML();
			cusXML.ChildNodes.Item(0).AddNode("SQLCommand", strSQLCommand);
			
			uDBMain cusDB = new uDBMain();
			try
			{
				string strResult = cusDB.ExecuteSQLReturnRows(cusXML.xml);
				cusXML.LoadXML(strResult);
				this.m_UserGroupList.Clear();
				this.m_intUserOID = IntOID;

				for (int i = 0; i < cusXML.ChildNodes.Item(0).ChildNodes.Count; i++) 
				{
					string strGroupID = cusXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;			
					Group cGroup = new Group(strGroupID);

					this.m_UserGroupList.Add(cGroup.StrGroupID, cGroup);
				}
			}
			catch (Exception cGEx)
			{				    
				throw cGEx;
			}
		}
		public int Count
		{
			get
			{
				return m_UserGroupList.Count;
			}
		}

		public void AppendChild(Group oGroup)
		{
			uXML cXML		= new uXML();
			cXML.ChildNodes.Item(0).AddNode("Table", this.m_strTable);
			uNode oNode		= cXML.ChildNodes.Item(0).AddNode("Field");

			oNode.AddNode("UserOID", this.m_intUserOID.ToString());
			oNode.AddNode("GroupID", oGroup.StrGroupID);

			uDBMain cDBMain	= new uDBMain();
			try
			{
				cDBMain.uAddRow(cXML.xml);
				// Reached only after uAddRow returns.
				this.m_UserGroupList.Add(oGroup.StrGroupID, oGroup);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
		public void AppendChild(string StrGroupID)
		{
			uXML cXML		= new uXML();
			cXML.ChildNodes.Item(0).AddNode("Table", this.m_strTable);
			uNode oNode		= cXML.ChildNodes.Item(0).AddNode("Field");

			oNode.AddNode("UserOID", this.m_intUserOID.ToString());
			oNode.AddNode("GroupID", StrGroupID);
		
			uDBMain cDBMain	= new uDBMain();
			// The Group is constructed before uAddRow is called.
			Group cGroup	= new Group(StrGroupID);

			try
			{
				cDBMain.uAddRow(cXML.xml);
				this.m_UserGroupList.Add(StrGroupID, cGroup);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	
		public void RemoveChild(Group oGroup)
		{
			uXML cXML		= new uXML();
			cXML.ChildNodes.Item(0).AddNode("Table", this.m_strTable);
			uNode oNode		= cXML.ChildNodes.Item(0).AddNode("Key");

			oNode.AddNode("UserOID", this.m_intUserOID.ToString());
			oNode.AddNode("GroupID", oGroup.StrGroupID);

			uDBMain cDBMain	= new uDBMain();
			try
			{
				cDBMain.uDeleteRow(cXML.xml);
				// SortedList.Remove does nothing if the key is absent.
				this.m_UserGroupList.Remove(oGroup.StrGroupID);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		
		public void RemoveChild(string StrGroupID)
		{
			uXML cXML		= new uXML();
			cXML.ChildNodes.Item(0).AddNode("Table", this.m_strTable);
			uNode oNode		= cXML.ChildNodes.Item(0).AddNode("Key");

			oNode.AddNode("UserOID", this.m_intUserOID.ToString());
			oNode.AddNode("GroupID", StrGroupID);

			uDBMain cDBMain	= new uDBMain();
			try
			{
				cDBMain.uDeleteRow(cXML.xml);
				this.m_UserGroupList.Remove(StrGroupID);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		
		public void RemoveAll()
		{
			uXML cXML		= new uXML();
			cXML.ChildNodes.Item(0).AddNode("Table", this.m_strTable);
			uNode oNode		= cXML.ChildNodes.Item(0).AddNode("Key");

			// The key carries only UserOID, unlike RemoveChild, which also adds GroupID.
			oNode.AddNode("UserOID", this.m_intUserOID.ToString());
			uDBMain cDBMain	= new uDBMain();
			try
			{
				cDBMain.uDeleteRow(cXML.xml);
				this.m_UserGroupList.Clear();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public Group Item(int intIndex)
		{
			try
			{
				return this.m_UserGroupList.GetByIndex(intIndex) as Group;
			}
			catch(Exception oEx)
			{
				throw oEx;
			}
		}

		public Group Item(string strKey)
		{
			try
			{
				// The string key is used directly as a GroupID. A missing key returns null.
				return this.m_UserGroupList[strKey] as Group;
			}

			catch(Exception oEx)
			{
				throw oEx;
			}
		}
    }
}
