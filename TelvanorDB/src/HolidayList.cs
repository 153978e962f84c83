/*
 * Queries TblHoliday for the OIDs that match an optional SQL condition, loads a Holiday for each
 * one, and keeps them in a SortedList keyed by the integer OID. Clear deletes the matching rows
 * and then empties the list. The same Filter governs both, so it must be set before either call.
 * Count and Item reflect only the most recent Execute or Clear.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
    public class HolidayList:System.MarshalByRefObject
    {
        private SortedList m_HolidayList;
        private string m_strTable="TblHoliday";
        /// <summary>
        /// The condition is placed as written after Where; left empty, Execute reads and Clear
        /// deletes every row.
        /// </summary>
        private string m_strFilter="";

        public HolidayList()
        {
            if (m_HolidayList == null)
            {
                m_HolidayList = new SortedList();
            }
        }
        ~HolidayList()
        {
            m_HolidayList = null;
        }
        public int Count
        {
            get
            {
                return m_HolidayList.Count;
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
        /// Runs one query for the OIDs and then one Holiday load per row. The previous contents are
        /// cleared only after the reply has been parsed, so a failed query leaves them unchanged.
        /// </summary>
        public void Execute()
        {
            string strCom = "";
            if (m_strFilter == "")
            {
                strCom = "Select OID From TblHoliday";
            }
            else
            {
                strCom = "Select OID From TblHoliday Where " + m_strFilter;
            }

            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("SQLCommand", strCom);
            uDBMain SQLMax = new uDBMain();
            try
            {
                string strXMLReturn = SQLMax.ExecuteSQLReturnRows(xml.xml);

                xml.LoadXML(strXMLReturn);
                m_HolidayList.Clear();
                for (int i = 0; i < xml.ChildNodes.Item(0).ChildNodes.Count; i++)
                {
                    // Each row's first child holds the OID as text; Int32.Parse turns it into the
                    // load key.
                    string strOID = xml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
                    Holiday holiday = new Holiday(Int32.Parse(strOID));
                    // Integer keys sort numerically, so OIDs 12, 3 and 7 sit at indexes 0, 1 and 2
                    // as 3, 7 and 12. A duplicate OID throws ArgumentException.
                    m_HolidayList.Add(holiday.IntOID, holiday);
                }
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public Holiday Item(int intIndex)
        {
            try
            {
                object oo = m_HolidayList.GetByIndex(intIndex);
                return (Holiday)oo;
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }
        /// <summary>
        /// The key text must parse as an int or FormatException is thrown. An OID that is not in
        /// the list returns null.
        /// </summary>
        public Holiday Item(string strKey)
        {
            try
            {
                object oo = m_HolidayList[Int32.Parse(strKey)];
                return (Holiday)oo;
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// Deletes the rows matching the filter, or all rows when it is empty. The cache is emptied
        /// only after the delete call returns.
        /// </summary>
        public void Clear()
        {
            string strCom = "";
            if (m_strFilter == "")
            {
                strCom = "Delete From " + m_strTable;
            }
            else
            {
                strCom = "Delete From " + m_strTable + " Where " + m_strFilter;
            }
            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("SQLCommand", strCom);
            uDBMain SQLMax = new uDBMain();
            try
            {
                string strXMLReturn = SQLMax.uExecuteSQL(xml.xml);
                xml.LoadXML(strXMLReturn);
                m_HolidayList.Clear();
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }
    }
}
