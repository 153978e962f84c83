/*
 * Queries TblFunction for the keys that match an optional SQL condition, loads a Function for each
 * key, and keeps them in a SortedList ordered by FunctionKey. Execute must run before Count or
 * Item return anything, and each call replaces what the list held before.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
    public class FunctionList:System.MarshalByRefObject
    {
        private string m_strFilter = "";
        private SortedList m_FunctionList;
        public FunctionList()
        {
            if (m_FunctionList == null)
            {
                m_FunctionList = new SortedList();
            }
        }
        ~FunctionList()
        {
            m_FunctionList = null;
        }
        public int Count
        {
            get
            {
                return m_FunctionList.Count;
            }
        }
        /// <summary>
        /// The filter text is placed as written after Where; an empty string selects every row.
        /// </summary>
        public string StrFilter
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
        /// Issues one query for the key list, then one Function load per returned row. The cached
        /// list is cleared only after the reply has been parsed. If a later row load throws, the
        /// list keeps the rows loaded before it.
        /// </summary>
        public void Execute()
        {
            string strCom = "";
            if (m_strFilter == "")
            {
                strCom = "Select FunctionKey From TblFunction";
            }
            else
            {
                strCom = "Select FunctionKey From TblFunction Where " + m_strFilter;
            }

            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("SQLCommand", strCom);
            uDBMain SQLMax = new uDBMain();
            try
            {
                string strXMLReturn = SQLMax.ExecuteSQLReturnRows(xml.xml);
                xml.LoadXML(strXMLReturn);
                m_FunctionList.Clear();
                for (int i = 0; i < xml.ChildNodes.Item(0).ChildNodes.Count; i++)
                {
                    // Each child of the reply's root is a row, and its first child holds the
                    // FunctionKey value.
                    string strOID = xml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text;
                    Function function = new Function(Int32.Parse(strOID));
                    // SortedList.Add throws ArgumentException if two rows produce the same key.
                    m_FunctionList.Add(function.IntFunctionKey, function);
                }
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// The index is a position in ascending key order, not query order. For keys 9, 2 and 5,
        /// Item(0) returns key 2. An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public Function Item(int intIndex)
        {
            try
            {
                object oo = m_FunctionList.GetByIndex(intIndex);
                return (Function)oo;
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }
        /// <summary>
        /// The string is parsed to an int before lookup, so non-numeric text throws
        /// FormatException. A key that is not present returns null.
        /// </summary>
        public Function Item(string strKey)
        {
            try
            {
                object oo = m_FunctionList[Int32.Parse(strKey)];
                return oo as Function;
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }
    }
}
