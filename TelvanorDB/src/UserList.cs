/*
 * Runs one select of OIDs on TblUser, adding the Filter text as a WHERE clause when it is not
 * empty. It builds a User for each OID into a SortedList keyed by IntOID, so the items come back
 * in OID order. Item(int) indexes that order, and Item(string) parses its key as an OID.
 */
namespace TelvanorDB
{
	using System;
	using System.Collections;
	using UniXML;
	using UniDBAdaptor;

	/// <summary>
	/// UserList
	/// </summary>
	public class UserList :  System.MarshalByRefObject 
	{
		SortedList m_UserList;
		string m_strFilter="";
		public UserList()
		{
			if(m_UserList==null)
			{
				m_UserList=new SortedList();
			}
		}
		public int Count
		{
			get
			{
				return m_UserList.Count;
			}
		}
		#region ---Property Field---
		public string Filter
		{
			get{return m_strFilter;}
			set{m_strFilter=value;}
		}
		#endregion

		#region ---Public Function---
		public void Execute()
		{
			string sql="";
			if(m_strFilter=="")
			{
				sql="select OID from TblUser";
			}
			else
			{
				sql="select OID from TblUser Where " + m_strFilter;
			}
			uXML MyuXML=new uXML();			
			MyuXML.ChildNodes.Item(0).AddNode("SQLCommand",sql);
			uDBMain MyConnect=new uDBMain();
			try
			{
				string result=MyConnect.ExecuteSQLReturnRows(MyuXML.xml);
				MyuXML.LoadXML(result);
				// The list is cleared only after the query succeeds, so each Execute replaces the
				// previous result.
				m_UserList.Clear();
				for(int i=0;i<MyuXML.ChildNodes.Item(0).ChildNodes.Count;i++)
				{
					int iOID=int.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text);
					User user=new User(iOID);
					// SortedList.Add throws on a duplicate key. That happens if two rows give the
					// same IntOID.
					m_UserList.Add(user.IntOID,user);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		public User Item(int intIndex)
		{
			try
			{
                return (User)m_UserList.GetByIndex(intIndex);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		public User Item(string strKey)
		{
			try
			{
                // A non-numeric key throws on parse. An OID that is not in the list returns null.
                return (User)m_UserList[int.Parse(strKey)];
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		#endregion
	}
}
