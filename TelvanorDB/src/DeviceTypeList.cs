/*
 * Runs a query for DeviceKey values in TblDeviceType, optionally narrowed by a caller-supplied
 * condition, and keeps one DeviceType per returned key in an ArrayList. Callers set Filter, call
 * Execute, then read Count and Item.
 */
namespace TelvanorDB
{
	using System;
	using System.Collections;
	using UniXML;
	using UniDBAdaptor;

	/// <summary>
	/// DeviceTypeList 的摘要说明。
	/// </summary>
	public class DeviceTypeList :  System.MarshalByRefObject
	{
		/// <summary>
		/// Starts empty and is filled only by Execute.
		/// </summary>
		ArrayList m_sDeviceType;
		string m_strFilter="";
		
		public DeviceTypeList()
		{
			if(m_sDeviceType==null)
			{
				m_sDeviceType=new ArrayList();
			}
		}
		#region ---Property field---
		public string Filter
		{
			get{return m_strFilter;}
			set{m_strFilter=value;}
		}
		public int Count
		{
			get
			{
				return m_sDeviceType.Count;
			}
		}
		#endregion

		#region ---Public functions---
		public void Execute()
		{
			string sql="";
			// Filter text is appended as is after "Where", so it must be a complete SQL condition.
			if(m_strFilter=="")
			{
				sql="Select DeviceKey From TblDeviceType";
			}
			else
			{
				sql="Select DeviceKey From TblDeviceType Where " +m_strFilter;
			}
			uXML MyuXML=new uXML();			
			MyuXML.ChildNodes.Item(0).AddNode("SQLCommand",sql);
			uDBMain MyConnect=new uDBMain();
			try
			{					
				string result=MyConnect.ExecuteSQLReturnRows(MyuXML.xml);
				MyuXML.LoadXML(result);				
				// The list is cleared only after the query has returned, so a failed query keeps
				// the earlier results. A parse failure partway through the loop leaves the list
				// partly filled.
				m_sDeviceType.Clear();
				for(int i=0;i<MyuXML.ChildNodes.Item(0).ChildNodes.Count;i++)
				{
					// Each row's first child holds the key text, which is parsed as an int.
					int iOID=int.Parse(MyuXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text);					
					DeviceType DeviceType=new DeviceType(iOID);
					m_sDeviceType.Add(DeviceType);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
        }
		public DeviceType Item(int intIndex)
		{
			try
			{
				return (DeviceType)m_sDeviceType[intIndex];
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion
	}	
}
