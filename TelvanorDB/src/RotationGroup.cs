/*
 * Loads one TblRotationGroup row by OID into fields for the group name, channel number and
 * rotation interval. The request is an XML document naming the table and key, and the reply is
 * read from TblRotationGroup/Line. Setters change only this object, because nothing here writes
 * the row back.
 */
namespace TelvanorDB
{
	using System;
	using UniXML;
	using UniDBAdaptor;

	/// <summary>
	/// 主要处理连续切换
	/// </summary>
	public class RotationGroup :  System.MarshalByRefObject
	{
		private int m_OID;
		private string m_strTable="TblRotationGroup";
		private string m_GroupName="";
		private int m_ChannelNumber;
		private int m_RotationInterval;

		public RotationGroup()
		{
		}
		public RotationGroup(int OID)
		{
			uXML MyuXML=new uXML();						
			MyuXML.ChildNodes.Item(0).AddNode("Table",m_strTable);			
			uNode Keys=MyuXML.ChildNodes.Item(0).AddNode("Key");
			Keys.AddNode("OID",OID.ToString());
			//Get Data from Database
			uDBMain MyConnect=new uDBMain();
			try
			{
				string strResult=MyConnect.uLoadRow(MyuXML.xml);
				MyuXML.LoadXML(strResult);
				// If the reply has no table node, the fields keep their defaults: OID 0, an empty
				// name, and zero for both numbers.
				if(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable)!=null)
				{
					// int.Parse throws on non-numeric text, and the catch rethrows that exception
					// to the caller.
					m_OID=int.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/OID").Text);
					m_GroupName=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/GroupName").Text;
					m_ChannelNumber=int.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/ChannelNumber").Text);
					m_RotationInterval=int.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/RotationInterval").Text);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}			
		}
		#region ---Property Field---
		public int OID
		{
			get {return m_OID;}			
		}
		public string GroupName
		{
			get{return m_GroupName;}
			set{m_GroupName=value;}
		}
		public int ChannelNumber
		{
			get{return m_ChannelNumber;}
			set{m_ChannelNumber=value;}
		}
		public int RotationInterval
		{
			get{return m_RotationInterval;}
			set{m_RotationInterval=value;}
		}
		#endregion
	}
}
