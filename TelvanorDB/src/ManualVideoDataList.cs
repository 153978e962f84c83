/*
 * Queries TblManualVideoData for the OIDs that match an optional SQL condition, loads a
 * ManualVideoData for each one, and keeps them in a SortedList keyed by the integer OID. Every
 * operation has an overload taking a connection string, which is passed to each adaptor call made
 * during that operation. Without one, the default connection is used. ExecuteWithNoItem runs the
 * same query but returns the adaptor's raw XML reply, without building objects or touching the
 * list. Clear deletes the matching rows and then empties the list, so the same Filter defines both
 * what is read and what is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
    public class ManualVideoDataList:System.MarshalByRefObject
    {
        private SortedList ManualVideoDL;
        private string m_strTable="TblManualVideoData";
        /// <summary>
        /// The condition is placed as written after Where; left empty, every row is selected or
        /// deleted.
        /// </summary>
        private string m_strFilter="";

        public ManualVideoDataList()
        {
            // The list always exists from construction, so Count is 0 before the first Execute.
            ManualVideoDL = new SortedList();
        }
        public int Count
        {
            get
            {
                return ManualVideoDL.Count;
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
        /// Runs one OID query on the default connection, then one ManualVideoData load per row. The
        /// list is cleared only after the reply has been parsed. If a row load throws, the rows
        /// loaded before it remain.
        /// </summary>
        public void Execute()
        {
            string strCom = "";
            if (m_strFilter == "")
            {
                strCom = "Select OID From TblManualVideoData";
            }
            else
            {
                strCom = "Select OID From TblManualVideoData Where " + m_strFilter;
            }

            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("SQLCommand", strCom);
            uDBMain SQLMax = new uDBMain();
            try
            {
                string strXMLReturn = SQLMax.ExecuteSQLReturnRows(xml.xml);
                xml.LoadXML(strXMLReturn);
                ManualVideoDL.Clear();
                // Writes the number of returned rows to the console before loading them; the
                // connection-string overload does not.
                Console.WriteLine(xml.ChildNodes.Item(0).ChildNodes.Count);
                for (int i = 0; i < xml.ChildNodes.Item(0).ChildNodes.Count; i++)
                {
                    string strOID = xml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
                    ManualVideoData ManualVideoD = new ManualVideoData(Int32.Parse(strOID));
                    // Entries are keyed by the loaded object's OID, so OIDs 12, 3 and 7 end up in
                    // the order 3, 7, 12. A repeated OID throws ArgumentException.
                    ManualVideoDL.Add(ManualVideoD.OID, ManualVideoD);
                }
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// The given connection is used both for the OID query and for loading each row. This keeps
        /// the list and its items read from the same database.
        /// </summary>
        public void Execute(string ConnectString)
        {
            string strCom = "";
            if (m_strFilter == "")
            {
                strCom = "Select OID From TblManualVideoData";
            }
            else
            {
                strCom = "Select OID From TblManualVideoData Where " + m_strFilter;
            }

            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("SQLCommand", strCom);
            uDBMain SQLMax = new uDBMain();
            try
            {
                string strXMLReturn = SQLMax.ExecuteSQLReturnRows(xml.xml, ConnectString);
                xml.LoadXML(strXMLReturn);
                ManualVideoDL.Clear();
                for (int i = 0; i < xml.ChildNodes.Item(0).ChildNodes.Count; i++)
                {
                    string strOID = xml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
                    ManualVideoData ManualVideoD = new ManualVideoData(Int32.Parse(strOID), ConnectString);
                    ManualVideoDL.Add(ManualVideoD.OID, ManualVideoD);
                }
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// The index is a position in ascending OID order; an out-of-range index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ManualVideoData Item(int intIndex)
        {
            try
            {
                object oo = ManualVideoDL.GetByIndex(intIndex);
                return (ManualVideoData)oo;
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }
        /// <summary>
        /// The key text is parsed to an int, so non-numeric input throws FormatException. An OID
        /// that is not present returns null.
        /// </summary>
        public ManualVideoData Item(string strKey)
        {
            try
            {
                object oo = ManualVideoDL[Int32.Parse(strKey)];
                return (ManualVideoData)oo;
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }
        /// <summary>
        /// Deletes through the default connection, removing every row when the filter is empty. The
        /// cache is emptied only after the delete call returns.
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
                ManualVideoDL.Clear();
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// Same delete as Clear, run on the given connection; the cached list is emptied afterwards
        /// either way.
        /// </summary>
        public void Clear(string ConnectString)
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
                string strXMLReturn = SQLMax.uExecuteSQL(xml.xml, ConnectString);
                xml.LoadXML(strXMLReturn);
                ManualVideoDL.Clear();
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }
        /// <summary>
        /// Builds the same query as Execute but returns the reply text unparsed. No ManualVideoData
        /// objects are created and the cached list keeps its contents.
        /// </summary>
        public string ExecuteWithNoItem()
        {
            string strCom = "";
            if (m_strFilter == "")
            {
                strCom = "Select OID From TblManualVideoData";
            }
            else
            {
                strCom = "Select OID From TblManualVideoData Where " + m_strFilter;
            }

            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("SQLCommand", strCom);
            uDBMain SQLMax = new uDBMain();
            try
            {
                string strXMLReturn = SQLMax.ExecuteSQLReturnRows(xml.xml);
                return strXMLReturn;
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }
        /// <summary>
        /// Returns the raw OID query reply from the given connection, leaving the cached list
        /// untouched.
        /// </summary>
        public string ExecuteWithNoItem(string ConnectString)
        {
            string strCom = "";
            if (m_strFilter == "")
            {
                strCom = "Select OID From TblManualVideoData";
            }
            else
            {
                strCom = "Select OID From TblManualVideoData Where " + m_strFilter;
            }

            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("SQLCommand", strCom);
            uDBMain SQLMax = new uDBMain();
            try
            {
                string strXMLReturn = SQLMax.ExecuteSQLReturnRows(xml.xml, ConnectString);
                return strXMLReturn;
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }
    }
}
