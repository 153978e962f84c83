/*
 * Keeps the link rows between one group and its functions in TblGroupFunction, mirrored in a
 * SortedList of Function objects keyed by IntFunctionKey. The Group constructor records the group
 * ID and loads every FunctionKey linked to it. AppendChild, RemoveChild and RemoveAll each call
 * the database first and change the cache afterwards, so the cache changes only when the database
 * call returns. The parameterless constructor leaves the group ID empty, and the changing methods
 * then address rows whose GroupID is empty.
 */
using System;
using System.Collections;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
	public class GroupFunctions : MarshalByRefObject											
	{
		private string m_strTable = "TblGroupFunction";
		private SortedList m_SortedFunctions = new SortedList(); 
		private string m_strGroupID = "";
		public GroupFunctions()
		{
		}
		public GroupFunctions(Group oclsGroup)
		{
			m_strGroupID = oclsGroup.StrGroupID;

			string strSQL;
			// Single quotes are doubled, and a null ID becomes empty text, so an ID a'b becomes
			// 'a''b' inside the SQL literal.
			strSQL="select FunctionKey from " + m_strTable + " where GroupID='" + (oclsGroup.StrGroupID ?? "").Replace("'", "''") + "'";

			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("SQLCommand",strSQL);
			uDBMain DB = new uDBMain();
			try
			{
				string strReturn=DB.ExecuteSQLReturnRows(xml.xml);
				xml.LoadXML(strReturn);
				m_SortedFunctions.Clear();
				for (int i=0;i<xml.ChildNodes.Item(0).ChildNodes.Count;i++)
				{
					string strFunctionKey=xml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
					// Each FunctionKey builds a Function from that key and is cached under the
					// Function's own IntFunctionKey.
					Function oFunction=new Function(int.Parse(strFunctionKey));
					m_SortedFunctions.Add(oFunction.IntFunctionKey,oFunction);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		public int Count
		{
			get
			{
				return m_SortedFunctions.Count;
			}
		}
		public void AppendChild(Function oFunction)
		{
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("Table",m_strTable);

			uNode Field = xml.ChildNodes.Item(0).AddNode("Field");
			Field.AddNode("GroupID",m_strGroupID);
			Field.AddNode("FunctionKey",oFunction.IntFunctionKey.ToString());

			// Duplicates are detected only against the cache, so a key already present skips the
			// insert; only rows loaded or appended through this object are known.
			bool blnAppend=true;
			uDBMain DB = new uDBMain();
			try
			{
				for (int i=0;i<m_SortedFunctions.Count;i++)
				{
					if (((Function)m_SortedFunctions.GetByIndex(i)).IntFunctionKey==oFunction.IntFunctionKey)
					{
						blnAppend=false;
						break;
					}
				}
				if (blnAppend)
				{
					string strReturn=DB.uAddRow(xml.xml);
					m_SortedFunctions.Add(oFunction.IntFunctionKey,oFunction);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		public void RemoveAll()
		{
			// 先清除資料庫
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode Node = xml.ChildNodes.Item(0).AddNode("Key");
			Node.AddNode("GroupID",m_strGroupID);
			uDBMain DB = new uDBMain();
			try
			{
				// The key holds only GroupID, so this deletes every function row of the group.
				DB.uDeleteRow(xml.xml);
				m_SortedFunctions.Clear();
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		public void RemoveChild(Function oFunction)
		{
			// 先清除資料庫
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
			uNode Node = xml.ChildNodes.Item(0).AddNode("Key");
			Node.AddNode("GroupID",m_strGroupID);
			uDBMain DB = new uDBMain();
			try
			{
				// FunctionKey is added to the key only when the function is cached, so the delete
				// targets the single GroupID-plus-FunctionKey row; an uncached function deletes
				// nothing.
				for (int i=0;i<m_SortedFunctions.Count;i++)
				{
					if (((Function)m_SortedFunctions.GetByIndex(i)).IntFunctionKey==oFunction.IntFunctionKey)
					{
						Node.AddNode("FunctionKey",oFunction.IntFunctionKey.ToString());
						DB.uDeleteRow(xml.xml);
						m_SortedFunctions.Remove(oFunction.IntFunctionKey);
					}
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		public Function Item(int intIndex)
		{
			try
			{
				// The as cast yields null for a value that is not a Function, and an index out of
				// range throws.
				return m_SortedFunctions.GetByIndex(intIndex) as Function;              
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		public Function Item(string strKey)
		{
			try
			{
				// The key text must parse to int; a key that is not present gives null.
				return m_SortedFunctions[int.Parse(strKey)] as Function;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
