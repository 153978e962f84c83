/*
 * Reads and updates one TblSystemConfig row, keyed by parameter name, and exposes its value as a
 * string. The constructor loads the row, and Save writes Value back through an update under the
 * same key.
 */
namespace TelvanorDB
{
	using System;
	using UniXML;
	using UniDBAdaptor;

	/// <summary>
	/// A class to control System Config Paramter and values
	/// </summary>
	public class SystemConfig :  System.MarshalByRefObject
	{
		private string m_strParameter="";
		private string m_strTable="TblSystemConfig";
		private string m_strValue;

		/// <summary>
		/// If no row matches, Parameter stays empty and Value stays null.
		/// </summary>
		public SystemConfig(string strParameter)
		{
			uXML MyuXML=new uXML();						
			MyuXML.ChildNodes.Item(0).AddNode("Table",m_strTable);			
			uNode Keys=MyuXML.ChildNodes.Item(0).AddNode("Key");
			Keys.AddNode("Parameter",strParameter);
			//Get Data from Database
			uDBMain MyConnect=new uDBMain();
			try
			{
				string strResult=MyConnect.uLoadRow(MyuXML.xml);
				MyuXML.LoadXML(strResult);
				if(MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable)!=null)
				{
					m_strParameter=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Parameter").Text;
					m_strValue=MyuXML.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Value").Text;	
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}			
		}

		#region ---Property Field---
		public string Parameter
		{
			get{return m_strParameter;}
		}
		public string Value
		{
			get{return m_strValue;}
			set{m_strValue=value;}
		}
		#endregion

		#region ---Public Function---
		/// <summary>
		/// Always updates and never inserts. The key is the Parameter read back from the loaded
		/// row, not the constructor argument, so an object whose load found no row updates with an
		/// empty key.
		/// </summary>
		public void Save()
		{
			uXML MyuXML=new uXML();						
			MyuXML.ChildNodes.Item(0).AddNode("Table",m_strTable);			
			uNode Keys=MyuXML.ChildNodes.Item(0).AddNode("Key");
			Keys.AddNode("Parameter",m_strParameter);
			//Save Data to Database
			Keys=MyuXML.ChildNodes.Item(0).AddNode("Field");
			Keys.AddNode("Value",m_strValue);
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
		#endregion
	}
}
