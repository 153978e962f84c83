/*
 * Loads Region rows from TblRegion, usually the children of one parent region. The Region and int
 * constructors set Filter to ParentOID = <oid> and run the query at once, so Execute and Clear on
 * that list act on exactly those child rows. The parameterless constructor starts empty with an
 * empty filter: Execute then loads every region, and Clear deletes every row in the table. Regions
 * are cached in a SortedList keyed by OID, so Item by index walks ascending OID order.
 */
using System;
using System.Collections;
using UniXML;
using UniDBAdaptor;
namespace TelvanorDB
{
	public class RegionList:MarshalByRefObject 
	{
		/// <summary>
		/// The parent OID the list was built for; it is assigned only after every child has loaded,
		/// and nothing else here reads it.
		/// </summary>
		private int m_intOID = 0;
		private string m_strTable = "TblRegion";
		private SortedList m_SortRegionList = new SortedList();
		private string m_strFilter = "";
		public RegionList(Region oRegion)
		{
			// For example, a parent with OID 12 gives the filter "ParentOID = 12" and the same
			// condition in the query, so the stored filter matches what was loaded.
			this.m_strFilter = "ParentOID = " + oRegion.OID;
			string strSQL = "Select OID From TblRegion where ParentOID = " + oRegion.OID;
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("SQLCommand",strSQL);
			uDBMain DB = new uDBMain();

			try
			{
				string strReturn=DB.ExecuteSQLReturnRows(xml.xml);
				xml.LoadXML(strReturn);
				m_SortRegionList.Clear();
				for (int i = 0; i < xml.ChildNodes.Item(0).ChildNodes.Count; i++)
				{
					string strOID = xml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
					Region Region = new Region(int.Parse(strOID));
					m_SortRegionList.Add(Region.OID,Region);
				}
				m_intOID = oRegion.OID;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// Same load as the Region overload, but the parent OID is passed directly, so no Region
		/// object has to be built first.
		/// </summary>
		public RegionList(int nOID)
		{
			this.m_strFilter = "ParentOID = " + nOID;
			string strSQL = "Select OID From TblRegion where ParentOID = " + nOID;
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("SQLCommand",strSQL);
			uDBMain DB = new uDBMain();

			try
			{
				string strReturn=DB.ExecuteSQLReturnRows(xml.xml);
				xml.LoadXML(strReturn);
				m_SortRegionList.Clear();
				for (int i = 0; i < xml.ChildNodes.Item(0).ChildNodes.Count; i++)
				{
					string strOID = xml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
					Region Region = new Region(int.Parse(strOID));
					m_SortRegionList.Add(Region.OID,Region);
				}
				m_intOID = nOID;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		public RegionList()
		{
		}
		~RegionList()
		{
			m_SortRegionList= null;
		}
		public int Count
		{
			get
			{
				return m_SortRegionList.Count;
			}
		}
		public string Filter
		{
			get
			{
				return m_strFilter;
			}
			set
			{
				m_strFilter = value;
			}
		}
		/// <summary>
		/// Reruns the load with whatever Filter currently holds, so changing Filter after
		/// construction changes which regions appear.
		/// </summary>
		public void Execute()
		{
			string strSQL = "";
			if (m_strFilter == "")
			{
				strSQL = "Select OID From " + m_strTable;
			}
			else
			{
				strSQL = "Select OID From " + m_strTable + " Where " + m_strFilter;
			}
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("SQLCommand",strSQL);
			uDBMain DB = new uDBMain();
			try
			{
				string strReturn=DB.ExecuteSQLReturnRows(xml.xml);
				xml.LoadXML(strReturn);
				// The cache is emptied only after the reply arrives; a failure while building
				// Region objects leaves a partial list.
				m_SortRegionList.Clear();
				for (int i = 0; i < xml.ChildNodes.Item(0).ChildNodes.Count; i++)
				{
					string strOID = xml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
					Region Region = new Region(int.Parse(strOID));
					m_SortRegionList.Add(Region.OID,Region);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		public Region Item(int intIndex)
		{
			try
			{
				// The as cast yields null for a value that is not a Region, and an index out of
				// range throws.
				return m_SortRegionList.GetByIndex(intIndex) as Region;              
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		public Region Item(string strKey)
		{
			try
			{
				// The key text must parse to int; non-numeric text throws, and a missing key gives
				// null.
				return m_SortRegionList[int.Parse(strKey)] as Region;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// Deletes the database rows matching Filter; for a list built from a parent, that means
		/// every direct child row of that parent.
		/// </summary>
		public void Clear()
		{
			string strSQL = "";
			if (m_strFilter == "")
			{
				strSQL = "Delete From " + m_strTable;
			}
			else
			{
				strSQL = "Delete From " + m_strTable + " Where " + m_strFilter;
			}
			uXML xml = new uXML();
			xml.ChildNodes.Item(0).AddNode("SQLCommand",strSQL);
			uDBMain DB = new uDBMain();
			try
			{
				string strReturn=DB.uExecuteSQL(xml.xml);
				xml.LoadXML(strReturn);
				m_SortRegionList.Clear();
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
