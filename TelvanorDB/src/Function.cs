/*
 * Loads one TblFunction row, identified by FunctionKey, into an object that holds the key and its
 * remark. It only reads from the database and has no save or delete. FunctionList builds one of
 * these for each key its query returns.
 */
using System;
using UniXML;
using UniDBAdaptor;

namespace TelvanorDB
{
    public class Function : System.MarshalByRefObject
    {
        private int m_intFunctionKey;
        private string m_strRemark;
        private string m_strTable = "TblFunction";
        /// <summary>
        /// The lookup key is FunctionKey, not OID. If the reply lacks the table node,
        /// IntFunctionKey stays 0 and StrRemark stays null, because m_strRemark has no initial
        /// value.
        /// </summary>
        public Function(int intFunctionKey)
        {
            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("Table", m_strTable);
            uNode Key = xml.ChildNodes.Item(0).AddNode("Key");
            Key.AddNode("FunctionKey", intFunctionKey.ToString());
            uDBMain SQLMax = new uDBMain();
            try
            {
                string strXMLReturn = SQLMax.uLoadRow(xml.xml);
                xml.LoadXML(strXMLReturn);
                if (xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable) != null)
                {
                    m_intFunctionKey = Int32.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/FunctionKey").Text);
                    m_strRemark = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Remark").Text;
                }
            }
            catch (System.Exception ee)
            {
                throw ee;
            }
        }
        #region -- Property --
        /// <summary>
        /// The setters change only the values in memory; nothing here writes them back.
        /// </summary>
        public int IntFunctionKey
        {
            get
            {
                return m_intFunctionKey;
            }
            set
            {
                m_intFunctionKey = value;
            }
        }
        public string StrRemark
        {
            get
            {
                return m_strRemark;
            }
            set
            {
                m_strRemark = value;
            }
        }
        #endregion
    }
}
