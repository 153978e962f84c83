/*
 * Queries TblGroup for the group ids that match an optional SQL condition, builds a Group for each
 * id, and keeps them in a SortedList keyed by the id string. Clear deletes the matching rows from
 * the database and then empties the cached list. Both Execute and Clear use the same Filter, so
 * one condition defines the set that is read and the set that is deleted.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
    public class GroupList:System.MarshalByRefObject
    {
        private string m_strFilter = "";
        private SortedList m_GroupList;
        
        /// <summary>
        /// Used only by Clear; Execute names TblGroup directly in its query text.
        /// </summary>
        private string m_strTable = "TblGroup";
        public GroupList()
        {
            if (m_GroupList == null)
            {
                m_GroupList = new SortedList();
            }
        }
        ~GroupList()
        {
            m_GroupList = null;
        }
        #region -- Property --
        public int Count
        {
            get
            {
                return m_GroupList.Count;
            }
        }
        /// <summary>
        /// The condition is placed as written after Where; an empty string means every row, for
        /// reading and for deleting.
        /// </summary>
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
        #endregion
        #region -- methods--
        /// <summary>
        /// One query returns the ids, and each id then gets its own Group load. The cache is
        /// cleared only after the reply has been parsed.
        /// </summary>
        public void Execute()
        {
            string strCom = "";
            if (m_strFilter == "")
            {
                strCom = "Select GroupID From TblGroup";
            }
            else
            {
                strCom = "Select GroupID From TblGroup Where " + m_strFilter;
            }

            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("SQLCommand", strCom);

            uDBMain SQLMax = new uDBMain();
            try
            {
                string strXMLReturn = SQLMax.ExecuteSQLReturnRows(xml.xml);
                xml.LoadXML(strXMLReturn);
                m_GroupList.Clear();
                for (int i = 0; i < xml.ChildNodes.Item(0).ChildNodes.Count; i++)
                {
                    // The first child of each row node holds the GroupID value, kept as text.
                    string strGroupID = xml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
                    Group group = new Group(strGroupID);
                    // Keys are strings, so the list sorts them with Comparer.Default, a
                    // culture-sensitive text comparison: "10" sorts before "9". A repeated id
                    // throws ArgumentException.
                    m_GroupList.Add(group.StrGroupID, group);
                }
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// Returns the group at a position in the sorted key order; an out-of-range index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Group Item(int intIndex)
        {
            try
            {
                object oo = m_GroupList.GetByIndex(intIndex);
                return (Group)oo;
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }
        /// <summary>
        /// Looks the id up as given, with no parsing. An absent id returns null, since casting null
        /// to Group succeeds.
        /// </summary>
        public Group Item(string strKey)
        {
            try
            {
                object oo = m_GroupList[strKey];
                return (Group)oo;
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// With an empty filter this deletes every row of TblGroup. The cache is emptied only after
        /// uExecuteSQL returns, so a failed delete leaves the cached groups in place.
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
                m_GroupList.Clear();
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }
        #endregion
    }
}
