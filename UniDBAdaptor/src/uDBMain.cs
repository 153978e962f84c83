/*
 * Translates XML request messages into SQL Server Compact commands and returns the results as XML
 * strings. Each public operation parses the request with uXML and reads what it needs from child
 * nodes of the root: a table name, a field list, a key list, SQL text or a procedure name. It then
 * builds a SELECT or command with key values bound as @KeyN parameters, runs it through a data
 * adapter or reader, and writes rows or counts into a fresh <UniMSG> document. The single-argument
 * overloads share the static Connection.Conn and take turns through the Connection.isExecuting
 * flag: IsExecuting claims the flag and each caller's finally block clears it. The overloads that
 * take a connect string open their own SqlCeConnection from Connection.ConnectString and never
 * wait on that flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Data;
using UniXML;
using UniDBConn;

namespace UniDBAdaptor
{
    /// <summary>
    /// All connection state lives in UniDBConn.Connection, so an instance holds only its own wait
    /// counter, and any number of instances work on the same shared connection.
    /// </summary>
    public class uDBMain
    {
        /// <summary>
        /// Incremented by the constructor each time it finds the shared connection busy or broken;
        /// it starts at zero for each new instance.
        /// </summary>
        private int m_ConnectionError;
        /// <summary>
        /// Static, so every uDBMain instance in the process uses this same lock when IsExecuting
        /// tests and sets Connection.isExecuting.
        /// </summary>
        private static readonly object m_oBusyLock = new object();
        /// <summary>
        /// Brings the shared connection into a usable state. A closed connection is opened and the
        /// busy flag is cleared, since no command can be running on a closed connection; this is
        /// also how a connection closed after a SqlCeException gets reopened. The Connecting,
        /// Executing, Fetching and Broken states cause a two-second wait (two one-second sleeps)
        /// and add one to m_ConnectionError. An open connection is left as it is.
        /// </summary>
        public uDBMain()
        {
            try
            {
                switch (Connection.Conn.State)
                {
                    case ConnectionState.Closed:
                        Connection.Conn.Open();
                        Connection.isExecuting = false;
                        break;
                    case ConnectionState.Connecting:
                    case ConnectionState.Executing:
                    case ConnectionState.Fetching:
                    case ConnectionState.Broken:
                        System.Threading.Thread.Sleep(1000);
                        System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));
                        m_ConnectionError++;
                        break;
                    case ConnectionState.Open:
                        break;
                    // ConnectionState is a flags enum; this combined value is treated the same as
                    // plain Open.
                    case ConnectionState.Open | ConnectionState.Connecting:
                        break;
                    default:
                        break;
                }
                if (m_ConnectionError >= 10)
                {
                    Connection.Conn.Close();
                    Exception e = new Exception("DB executing queue timeOut!(10 seconds)");
                    throw e;
                }
            }
            catch (SqlCeException err)
            {
                throw err;
            }
        }

        ~uDBMain()
        {}
        /// <summary>
        /// The number of busy-state waits this instance's constructor performed.
        /// </summary>
        public int ConnectionError
        {
            get { return m_ConnectionError; }
        }
        /// <summary>
        /// Reading returns the shared connection's connection string, or an empty string if reading
        /// it throws.
        /// </summary>
        public String ConnectString
        {
            get
            {
                try
                {
                    return Connection.Conn.ConnectionString;
                }
                catch (Exception e)
                {
                    string s1 = e.Message;
                    return "";
                }
            }
            // The connection string can only be changed while the connection is closed, so an open
            // connection is closed first. The new string is then opened right away, which affects
            // every caller sharing Connection.Conn. Any failure is rethrown; a failure after the
            // Close leaves the connection closed.
            set
            {
                try
                {
                    if (Connection.Conn.State != ConnectionState.Closed)
                    {
                        Connection.Conn.Close();
                    }
                    Connection.Conn.ConnectionString = value;
                    Connection.Conn.Open();
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }
        /// <summary>
        /// Inserts one row. The request root holds a Table node, a Field node whose children map
        /// column names to text values, and an optional Return node. A new row is built against the
        /// table schema, the command builder supplies the INSERT, and Da.Update sends it. The reply
        /// is &lt;OID&gt; when Return has children, and an empty message otherwise.
        /// </summary>
        public String uAddRow(String szXML)
        {
            // This is called outside the try, so a timeout or closed-connection exception skips
            // the finally and does not clear a flag held by another caller. IsExecuting has
            // already set the flag, so the next line only repeats it.
            IsExecuting();
            Connection.isExecuting = true;
            try
            {
                UniXML.uXML Msg = new UniXML.uXML(szXML);
                // The Table text is used both in the SQL text and as the DataSet table name, so
                // the Ds.Tables lookup finds the table that FillSchema creates.
                String strTableName = Msg.ChildNodes.Item(0).ChildNodes.Item("Table").Text;
                String strSQL = "Select * from " + strTableName;
                SqlCeDataAdapter Da = new SqlCeDataAdapter(strSQL, Connection.Conn);
                SqlCeCommandBuilder CB = new SqlCeCommandBuilder(Da);
                DataSet Ds = new DataSet("Tables");
                // FillSchema loads columns, types and keys without fetching any rows, so the table
                // holds only the new row when Update runs.
                Da.FillSchema(Ds,  SchemaType.Source , strTableName);
                DataTable t = Ds.Tables[strTableName];
                UniXML.uNode ChildNode = Msg.ChildNodes.Item(0).ChildNodes.Item("Field");
                DataRow r;
                r = t.NewRow();
                for (int i = 0; i < ChildNode.ChildNodes.Count; i++)
                {
                    // Column names come from the child node names, and values are assigned as
                    // strings, which DataRow converts to the column type. An unknown column name
                    // or text that cannot be converted throws here. Columns that are not mentioned
                    // keep their defaults.
                    r[ChildNode.ChildNodes.Item(i).Name] = ChildNode.ChildNodes.Item(i).Text;
                }
                // Rows.Add marks the row as Added, which is what makes Update issue an INSERT for
                // it.
                t.Rows.Add(r);
                Da.Update(t);
                ChildNode = Msg.ChildNodes.Item(0).ChildNodes.Item("Return");
                Msg = new UniXML.uXML();
                // Any non-null child list under Return asks for the identity; the names and text
                // of those children are not read.
                if (ChildNode.ChildNodes != null)
                {
                    //'Output OID
                    SqlCeCommand cmd = new SqlCeCommand("SELECT @@IDENTITY", Connection.Conn);
                    // @@IDENTITY is read on the same connection right after the insert. The
                    // unboxing cast needs the scalar to be a decimal, so a DBNull result would
                    // throw InvalidCastException.
                    decimal OID = (decimal)cmd.ExecuteScalar();
                    Msg.ChildNodes.Item(0).AddNode("OID", OID.ToString());
                    cmd.Dispose();
                }
                Da.Dispose();
                CB.Dispose();
                Ds.Dispose();
                t.Dispose();
                return Msg.xml;
            }
            catch (SqlCeException err)
            {
                // On a SqlCeException the shared connection is closed, and the next uDBMain
                // constructor reopens it. Other exception types propagate with the connection left
                // open.
                Connection.Conn.Close();
                throw err;
            }
            finally
            {
                // Runs on success and on every exception raised inside the try, releasing the
                // claim taken by IsExecuting.
                Connection.isExecuting = false;
            }
        }
        /// <summary>
        /// The same insert as uAddRow, but on a private connection built from
        /// Connection.ConnectString(ConnectString), opened here and closed before a normal return.
        /// It neither waits on nor sets the shared busy flag.
        /// </summary>
        public String uAddRow(String szXML, String ConnectString)
        {
            try
            {
                uXML Msg = new uXML(szXML);
                String TableName = Msg.ChildNodes.Item(0).ChildNodes.Item("Table").Text;
                String SQL = "Select * from " + TableName;
                SqlCeDataAdapter Da;
                SqlCeConnection Conn = new SqlCeConnection(Connection.ConnectString(ConnectString));
                Conn.Open();
                Da = new SqlCeDataAdapter(SQL, Conn);
                SqlCeCommandBuilder CB = new SqlCeCommandBuilder(Da);
                DataSet Ds = new DataSet("Tables");
                Da.FillSchema(Ds, SchemaType.Source , TableName);
                DataTable t = Ds.Tables[TableName];
                uNode ChildNode = Msg.ChildNodes.Item(0).ChildNodes.Item("Field");
                DataRow r;
                r = t.NewRow();
                for (int i = 0; i < ChildNode.ChildNodes.Count; i++)
                {
                    r[ChildNode.ChildNodes.Item(i).Name] = ChildNode.ChildNodes.Item(i).Text;
                }
                t.Rows.Add(r);
                Da.Update(t);
                ChildNode = Msg.ChildNodes.Item(0).ChildNodes.Item("Return");
                Msg = new uXML();
                if (ChildNode.ChildNodes != null)
                {
                    //'Output OID
                    SqlCeCommand cmd = new SqlCeCommand("SELECT @@IDENTITY", Conn);
                    decimal OID = (decimal)cmd.ExecuteScalar();
                    Msg.ChildNodes.Item(0).AddNode("OID", OID.ToString());
                    cmd.Dispose();
                }
                Da.Dispose();
                CB.Dispose();
                Ds.Dispose();
                t.Dispose();
                Conn.Close();
                Conn.Dispose();
                return Msg.xml;
            }
            catch (SqlCeException err)
            {
                throw err;
            }
        }
        private void OnRowUpdated(object sender, SqlCeRowUpdatedEventArgs e)
        {
            try
            {
                SqlCeCommand cmd = new SqlCeCommand("SELECT @@IDENTITY", e.Command.Connection);
                e.Row["OID"] = cmd.ExecuteScalar();
                e.Row.AcceptChanges();
                cmd.Dispose();
            }
            catch (SqlCeException err)
            {
                throw err;
            }
        }
        /// <summary>
        /// Updates the first row that matches all Key children, using the values of the Field
        /// children. The SELECT is filtered by the keys, the command builder derives the UPDATE
        /// from it, and an empty message is returned whether or not a row matched.
        /// </summary>
        public String uUpdateRow(String szXML)
        {
            IsExecuting();
            Connection.isExecuting = true;
            try
            {
                UniXML.uXML Msg = new UniXML.uXML(szXML);
                String strTableName = Msg.ChildNodes.Item(0).ChildNodes.Item("Table").Text;
                String strSQL = "Select * from " + strTableName;
                UniXML.uNode KeyNode = Msg.ChildNodes.Item(0).ChildNodes.Item("Key");
                List<SqlCeParameter> KeyParams = new List<SqlCeParameter>();
                if (KeyNode.ChildNodes != null)
                {
                    int Count = KeyNode.ChildNodes.Count;
                    // The 1=1 term lets every key be appended the same way, as 'X=@KeyN AND '.
                    // With keys Id and Ver the text is 'Select * from T where 1=1 AND Id=@Key0 AND
                    // Ver=@Key1 AND '. The Substring drops the last four characters, 'AND ', which
                    // leaves a trailing space. With an empty key list the result is '... where 1=1
                    // ', which matches every row.
                    strSQL = strSQL + " where 1=1 AND ";
                    for (int i = 0; i < Count; i++)
                    {
                        strSQL = strSQL + KeyNode.ChildNodes.Item(i).Name + "=@Key" + i + " AND ";
                        // Key values are bound as parameters in the same order as their @KeyN
                        // placeholders; only the column names go into the SQL text.
                        KeyParams.Add(new SqlCeParameter("@Key" + i, KeyNode.ChildNodes.Item(i).Text));
                    }
                    strSQL = strSQL.Substring(0, strSQL.Length - 4);
                }
                // The parameters go on the adapter's SelectCommand because Fill executes that
                // command.
                SqlCeDataAdapter Da = new SqlCeDataAdapter(strSQL, Connection.Conn);
                foreach (SqlCeParameter KeyParam in KeyParams)
                {
                    Da.SelectCommand.Parameters.Add(KeyParam);
                }
                // The builder derives the UPDATE statement from the adapter's select text when
                // Update runs.
                SqlCeCommandBuilder CB = new SqlCeCommandBuilder(Da);
                DataSet Ds = new DataSet("Tables");
                // FillSchema before Fill gives the table its column types and key, so the filled
                // row keeps typed values and can be matched by the generated UPDATE.
                Da.FillSchema(Ds,  SchemaType.Source , strTableName);
                Da.Fill(Ds, strTableName);
                DataTable t = Ds.Tables[strTableName];
                UniXML.uNode ChildNode = Msg.ChildNodes.Item(0).ChildNodes.Item("Field");
                if (t.Rows.Count > 0)
                {
                    // Only the first matching row is changed; any further rows matched by the keys
                    // stay as they are. With no match nothing is edited, and Update sends nothing.
                    DataRow r = t.Rows[0];
                    // BeginEdit and EndEdit apply all the field assignments as one edit, so the
                    // row becomes Modified once.
                    r.BeginEdit();
                    for (int i = 0; i < ChildNode.ChildNodes.Count; i++)
                    {
                        r[ChildNode.ChildNodes.Item(i).Name] = ChildNode.ChildNodes.Item(i).Text;
                    }
                    r.EndEdit();
                }
                // Update sends only rows whose state has changed.
                Da.Update(t);
                Da.Dispose();
                CB.Dispose();
                Ds.Dispose();
                t.Dispose();
                // The reply is an empty message no matter how many rows were written.
                Msg = new UniXML.uXML();
                return Msg.xml;
            }
            catch (SqlCeException err)
            {
                Connection.Conn.Close();
                throw err;
            }
            finally
            {
                Connection.isExecuting = false;
            }
        }
        /// <summary>
        /// The same update as uUpdateRow on a private connection, which is opened only after the
        /// SQL text and key parameters are built and is closed before a normal return.
        /// </summary>
        public String uUpdateRow(String szXML,String ConnectString)
        {
            try
            {
                UniXML.uXML Msg = new UniXML.uXML(szXML);
                String strTableName = Msg.ChildNodes.Item(0).ChildNodes.Item("Table").Text;
                String strSQL = "Select * from " + strTableName;
                UniXML.uNode KeyNode = Msg.ChildNodes.Item(0).ChildNodes.Item("Key");
                List<SqlCeParameter> KeyParams = new List<SqlCeParameter>();
                if (KeyNode.ChildNodes != null)
                {
                    int Count = KeyNode.ChildNodes.Count;
                    strSQL = strSQL + " where 1=1 AND ";
                    for (int i = 0; i < Count; i++)
                    {
                        strSQL = strSQL + KeyNode.ChildNodes.Item(i).Name + "=@Key" + i + " AND ";
                        KeyParams.Add(new SqlCeParameter("@Key" + i, KeyNode.ChildNodes.Item(i).Text));
                    }
                    strSQL = strSQL.Substring(0, strSQL.Length - 4);
                }
                SqlCeDataAdapter Da;
                SqlCeConnection Conn = new SqlCeConnection(Connection.ConnectString(ConnectString));
                Conn.Open();
                Da = new SqlCeDataAdapter(strSQL, Conn);
                foreach (SqlCeParameter KeyParam in KeyParams)
                {
                    Da.SelectCommand.Parameters.Add(KeyParam);
                }
                SqlCeCommandBuilder CB = new SqlCeCommandBuilder(Da);
                DataSet Ds = new DataSet("Tables");
                Da.FillSchema(Ds, SchemaType.Source , strTableName);
                Da.Fill(Ds, strTableName);
                DataTable t = Ds.Tables[strTableName];
                UniXML.uNode ChildNode = Msg.ChildNodes.Item(0).ChildNodes.Item("Field");
                if (t.Rows.Count > 0)
                {
                    DataRow r = t.Rows[0];
                    r.BeginEdit();
                    for (int i = 0; i < ChildNode.ChildNodes.Count; i++)
                    {
                        r[ChildNode.ChildNodes.Item(i).Name] = ChildNode.ChildNodes.Item(i).Text;
                    }
                    r.EndEdit();
                }
                Da.Update(t);
                Da.Dispose();
                CB.Dispose();
                Ds.Dispose();
                t.Dispose();
                Conn.Close();
                Conn.Dispose();
                Msg = new UniXML.uXML();
                Connection.isExecuting = false;
                return Msg.xml;
            }
            catch (SqlCeException err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Deletes every row that matches all Key children. The rows are loaded with a keyed
        /// SELECT, each one is marked deleted, and Update sends one generated DELETE per row. The
        /// reply is an empty message.
        /// </summary>
        public String uDeleteRow(String szXML)
        {
            IsExecuting();
            Connection.isExecuting = true;
            try
            {
                UniXML.uXML Msg = new UniXML.uXML(szXML);
                String strTableName = Msg.ChildNodes.Item(0).ChildNodes.Item("Table").Text;
                String strSQL = "Select * from " + strTableName;
                UniXML.uNode ChildNode = Msg.ChildNodes.Item(0);
                UniXML.uNode KeyNode = ChildNode.ChildNodes.Item("Key");
                List<SqlCeParameter> KeyParams = new List<SqlCeParameter>();
                if (KeyNode.ChildNodes != null)
                {
                    // There is no 1=1 term here. With keys Id and Ver the text becomes ' Where
                    // Id=@Key0 AND Ver=@Key1 AND ', and the Substring strips the last 'AND '.
                    // Without a Key child list the SELECT is unfiltered, so every row of the table
                    // is loaded and deleted.
                    strSQL = strSQL + " Where ";
                    for (int i = 0; i < KeyNode.ChildNodes.Count; i++)
                    {
                        strSQL = strSQL + KeyNode.ChildNodes.Item(i).Name + "=@Key" + i + " AND ";
                        KeyParams.Add(new SqlCeParameter("@Key" + i, KeyNode.ChildNodes.Item(i).Text));
                    }
                    strSQL = strSQL.Substring(0, strSQL.Length - 4);
                }
                SqlCeDataAdapter Da = new SqlCeDataAdapter(strSQL, Connection.Conn);
                foreach (SqlCeParameter KeyParam in KeyParams)
                {
                    Da.SelectCommand.Parameters.Add(KeyParam);
                }
                SqlCeCommandBuilder CB = new SqlCeCommandBuilder(Da);
                DataSet Ds = new DataSet("Tables");
                Da.FillSchema(Ds,  SchemaType.Source , strTableName);
                Da.Fill(Ds, strTableName);
                DataTable t = Ds.Tables[strTableName];
                ChildNode = Msg.ChildNodes.Item(0).ChildNodes.Item("Field");
                // Delete on a row loaded by Fill only marks it Deleted and leaves it in Rows. So
                // Rows.Count stays fixed and the forward index visits each row once.
                for (int i = 0; i < t.Rows.Count; i++)
                {
                    t.Rows[i].Delete();
                }
                Da.Update(t);
                Da.Dispose();
                CB.Dispose();
                Ds.Dispose();
                t.Dispose();
                Msg = new UniXML.uXML();
                return Msg.xml;
            }
            catch (SqlCeException err)
            {
                Connection.Conn.Close();
                throw err;
            }
            finally
            {
                Connection.isExecuting = false;
            }
        }
        /// <summary>
        /// The same delete as uDeleteRow on a private connection opened after the SQL is built and
        /// closed before a normal return; the shared busy flag is not involved.
        /// </summary>
        public String uDeleteRow(String szXML,String ConnectString)
        {
            try
            {
                UniXML.uXML Msg = new UniXML.uXML(szXML);
                String strTableName = Msg.ChildNodes.Item(0).ChildNodes.Item("Table").Text;
                String strSQL = "Select * from " + strTableName;
                UniXML.uNode ChildNode = Msg.ChildNodes.Item(0);
                UniXML.uNode KeyNode = ChildNode.ChildNodes.Item("Key");
                List<SqlCeParameter> KeyParams = new List<SqlCeParameter>();
                if (KeyNode.ChildNodes != null)
                {
                    strSQL = strSQL + " Where ";
                    for (int i = 0; i < KeyNode.ChildNodes.Count; i++)
                    {
                        strSQL = strSQL + KeyNode.ChildNodes.Item(i).Name + "=@Key" + i + " AND ";
                        KeyParams.Add(new SqlCeParameter("@Key" + i, KeyNode.ChildNodes.Item(i).Text));
                    }
                    strSQL = strSQL.Substring(0, strSQL.Length - 4);
                }
                SqlCeDataAdapter Da;
                SqlCeConnection Conn = new SqlCeConnection(Connection.ConnectString(ConnectString));
                Conn.Open();
                Da = new SqlCeDataAdapter(strSQL, Conn);
                foreach (SqlCeParameter KeyParam in KeyParams)
                {
                    Da.SelectCommand.Parameters.Add(KeyParam);
                }
                SqlCeCommandBuilder CB = new SqlCeCommandBuilder(Da);
                DataSet Ds = new DataSet("Tables");
                Da.FillSchema(Ds, SchemaType.Source  , strTableName);
                Da.Fill(Ds, strTableName);
                DataTable t = Ds.Tables[strTableName];
                ChildNode = Msg.ChildNodes.Item(0).ChildNodes.Item("Field");
                for (int i = 0; i < t.Rows.Count; i++)
                {
                    t.Rows[i].Delete();
                }
                Da.Update(t);
                Da.Dispose();
                CB.Dispose();
                Ds.Dispose();
                t.Dispose();
                Conn.Close();
                Conn.Dispose();
                Msg = new UniXML.uXML();
                return Msg.xml;
            }
            catch (SqlCeException err)
            {
                throw err;
            }
        }
        /// <summary>
        /// Reads rows into XML. Field children choose the columns (all columns when Field has no
        /// children), and Key children filter by equality. The output is
        /// &lt;UniMSG&gt;&lt;Table&gt;&lt;Line&gt;column
        /// nodes&lt;/Line&gt;...&lt;/Table&gt;&lt;/UniMSG&gt;, or an empty
        /// &lt;UniMSG&gt;&lt;/UniMSG&gt; when nothing matched.
        /// </summary>
        public String uLoadRow(String strXML)
        {
            IsExecuting();
            Connection.isExecuting = true;
            try
            {
                UniXML.uXML InMsg = new UniXML.uXML();
                UniXML.uNode root, node;
                SqlCeCommand cmd;
                SqlCeDataReader rdr;
                Boolean HasData = false;
                String TableName, SQL;
                int CountFileds = 0, i = 0, CountKeys = 0;
                List<SqlCeParameter> KeyParams = new List<SqlCeParameter>();
                // LoadXML reports a parse failure as false. That becomes a plain Exception, which
                // the SqlCeException catch does not handle, though the finally still clears the
                // busy flag.
                Boolean flg = InMsg.LoadXML(strXML);
                if (!flg)
                {
                    throw new Exception("Load input XML Error!!");
                }
                // The root is looked up by the name UniMSG, whereas the other methods take the
                // first root child by position.
                root = InMsg.ChildNodes.Item("UniMSG");
                TableName = root.ChildNodes.Item("Table").Text;
                node = root.ChildNodes.Item("Field");
                if (node.ChildNodes == null)
                {
                    SQL = "SELECT * From " + TableName;
                }
                else
                {
                    CountFileds = node.ChildNodes.Count;
                    SQL = "SELECT ";
                    // Field children A and B give 'SELECT A,B,'; the Substring drops the last
                    // comma before ' From T' is appended.
                    for (i = 0; i <= CountFileds - 1; i++)
                    {
                        SQL = SQL + node.ChildNodes.Item(i).Name + ",";
                    }
                    SQL = SQL.Substring(0, SQL.Length - 1);
                    SQL = SQL + " From " + TableName;
                }
                node = root.ChildNodes.Item("Key");
                if (node.ChildNodes != null)
                {
                    CountKeys = node.ChildNodes.Count;
                    // The same 1=1 and trailing 'AND ' pattern as in uUpdateRow, placing the key
                    // filter after the column list.
                    SQL = SQL + " where 1=1 AND ";
                    for (i = 0; i <= CountKeys - 1; i++)
                    {
                        SQL = SQL + node.ChildNodes.Item(i).Name + "=@Key" + i + " AND ";
                        KeyParams.Add(new SqlCeParameter("@Key" + i, node.ChildNodes.Item(i).Text));
                    }
                    SQL = SQL.Substring(0, SQL.Length - 4);
                }
                cmd = new SqlCeCommand(SQL,Connection.Conn);
                foreach (SqlCeParameter KeyParam in KeyParams)
                {
                    cmd.Parameters.Add(KeyParam);
                }
                // The request document is reused for the reply. It is reset to an empty root
                // before reading, so no input nodes appear in the output.
                InMsg.LoadXML("<UniMSG></UniMSG>");
                rdr = cmd.ExecuteReader();
                root = InMsg.ChildNodes.Item(0);
                node = root.AddNode(TableName);
                while (rdr.Read())
                {
                    UniXML.uNode objNode;
                    objNode = node.AddNode("Line");
                    for (i = 0; i < rdr.FieldCount; i++)
                    {
                        // Each value is written with ToString, so DBNull becomes an empty string,
                        // and numbers and dates use the current culture's format.
                        objNode.AddNode(rdr.GetName(i), rdr[i].ToString());
                    }
                    HasData = true;
                }
                // With no rows the reply is reset, so even the empty table node is dropped and
                // callers see a bare root.
                if (!HasData)
                {
                    InMsg.LoadXML("<UniMSG></UniMSG>");
                }
                cmd.Dispose();
                rdr.Dispose();
                return InMsg.xml;
            }
            catch (SqlCeException err)
            {
                Connection.Conn.Close();
                throw err;
            }
            finally
            {
                Connection.isExecuting = false;
            }
        }
        /// <summary>
        /// The same query as uLoadRow on a private connection. Conn starts as null so that the
        /// catch closes it only if it was created.
        /// </summary>
        public String uLoadRow(String strXML,String ConnectString)
        {
            SqlCeConnection Conn = null;
            try
            {
                UniXML.uXML InMsg = new UniXML.uXML();
                UniXML.uNode root, node;
                SqlCeCommand cmd;
                SqlCeDataReader rdr;
                Boolean HasData = false;
                String TableName, SQL;
                int CountFileds = 0, i = 0, CountKeys = 0;
                List<SqlCeParameter> KeyParams = new List<SqlCeParameter>();
                Boolean flg = InMsg.LoadXML(strXML);
                if (!flg)
                {
                    throw new Exception("Load input XML Error!!");
                }
                root = InMsg.ChildNodes.Item("UniMSG");
                TableName = root.ChildNodes.Item("Table").Text;
                node = root.ChildNodes.Item("Field");
                if (node.ChildNodes == null)
                {
                    SQL = "SELECT * From " + TableName;
                }
                else
                {
                    CountFileds = node.ChildNodes.Count;
                    SQL = "SELECT ";
                    for (i = 0; i <= CountFileds - 1; i++)
                    {
                        SQL = SQL + node.ChildNodes.Item(i).Name + ",";
                    }
                    SQL = SQL.Substring(0, SQL.Length - 1);
                    SQL = SQL + " From " + TableName;
                }
                node = root.ChildNodes.Item("Key");
                if (node.ChildNodes != null)
                {
                    CountKeys = node.ChildNodes.Count;
                    SQL = SQL + " where 1=1 AND ";
                    for (i = 0; i <= CountKeys - 1; i++)
                    {
                        SQL = SQL + node.ChildNodes.Item(i).Name + "=@Key" + i + " AND ";
                        KeyParams.Add(new SqlCeParameter("@Key" + i, node.ChildNodes.Item(i).Text));
                    }
                    SQL = SQL.Substring(0, SQL.Length - 4);
                }
                // The private connection is opened only after the SQL is built, so a malformed
                // request throws before any connection exists.
                Conn = new SqlCeConnection(Connection.ConnectString(ConnectString));
                Conn.Open();
                cmd = new SqlCeCommand(SQL, Conn);
                foreach (SqlCeParameter KeyParam in KeyParams)
                {
                    cmd.Parameters.Add(KeyParam);
                }
                InMsg.LoadXML("<UniMSG></UniMSG>");
                rdr = cmd.ExecuteReader();
                root = InMsg.ChildNodes.Item(0);
                node = root.AddNode(TableName);
                while (rdr.Read())
                {
                    UniXML.uNode objNode;
                    objNode = node.AddNode("Line");
                    for (i = 0; i < rdr.FieldCount; i++)
                    {
                        objNode.AddNode(rdr.GetName(i), rdr[i].ToString());
                    }
                    HasData = true;
                }
                if (!HasData)
                {
                    InMsg.LoadXML("<UniMSG></UniMSG>");
                }
                cmd.Dispose();
                rdr.Dispose();
                Conn.Close();
                Conn.Dispose();
                return InMsg.xml;
            }
            catch (SqlCeException err)
            {
                if (Conn != null)
                    Conn.Close();
                throw err;
            }
        }
        /// <summary>
        /// Works like uLoadRow but with optional paging from the PageSize and PageNo nodes. An
        /// empty or zero PageSize returns all rows. Otherwise the query runs once in full to count
        /// the rows, PageCount and PageNo are added to the reply, and the query runs again for just
        /// the requested page.
        /// </summary>
        public String LoadRows(String strXML)
        {
            IsExecuting();
            Connection.isExecuting = true;
            try
            {
                UniXML.uXML InMsg = new UniXML.uXML();
                UniXML.uNode root, node;
                String TableName, SQL;
                int PageSize, PageNo, Num, CountFileds = 0, CountKeys = 0;
                bool flg;
                SqlCeDataAdapter sda;
                DataSet ds = new DataSet();
                DataRow dr;
                List<SqlCeParameter> KeyParams = new List<SqlCeParameter>();
                
                PageSize = 0;    PageNo = 0;    Num = 0;
                Boolean HasData = false;
                flg = InMsg.LoadXML(strXML);
                if (!flg)
                {
                    throw new Exception("Load input XML Error!!");
                }
                root = InMsg.ChildNodes.Item(0); // <UniMSG>
                TableName = root.ChildNodes.Item("Table").Text;
                // Empty text means no paging or the first page. Non-numeric text makes int.Parse
                // throw FormatException, which is not caught here but still clears the busy flag
                // in the finally.
                PageSize = root.ChildNodes.Item("PageSize").Text == "" ? 0 : int.Parse( root.ChildNodes.Item("PageSize").Text);
                PageNo = root.ChildNodes.Item("PageNo").Text == "" ? 1 : int.Parse( root.ChildNodes.Item("PageNo").Text);
                // Page numbers start at 1; an explicit 0 is treated as 1.
                if (PageNo == 0) PageNo = 1;
                node = root.ChildNodes.Item("Field");
                if (node.ChildNodes == null)
                {
                    SQL = "SELECT * From " + TableName;
                }
                else
                {
                    CountFileds = node.ChildNodes.Count;
                    SQL = "SELECT ";
                    for (int i = 0; i <= CountFileds - 1; i++)
                    {
                        SQL = SQL + node.ChildNodes.Item(i).Name + ",";
                    }
                    SQL = SQL.Substring(0, SQL.Length - 1);
                    SQL = SQL + " From " + TableName;
                }
                node = root.ChildNodes.Item("Key");
                if (node.ChildNodes != null)
                {
                    CountKeys = node.ChildNodes.Count;
                    SQL = SQL + " where 1=1 AND ";
                    for (int i = 0; i <= CountKeys - 1; i++)
                    {
                        SQL = SQL + node.ChildNodes.Item(i).Name + "=@Key" + i + " AND ";
                        KeyParams.Add(new SqlCeParameter("@Key" + i, node.ChildNodes.Item(i).Text));
                    }
                    SQL = SQL.Substring(0, SQL.Length - 4);
                }
                // The parameters go on the adapter's SelectCommand, which both Fill calls below
                // execute.
                sda = new SqlCeDataAdapter(SQL,Connection.Conn);
                foreach (SqlCeParameter KeyParam in KeyParams)
                {
                    sda.SelectCommand.Parameters.Add(KeyParam);
                }

                ds = new DataSet();
                // The request document becomes the reply; every value needed from it has already
                // been read.
                InMsg.LoadXML("<UniMSG></UniMSG>");
                if (PageSize == 0)
                { //'沒有分頁的設定    
                    if (ds.Tables[TableName] != null)
                        ds.Tables[TableName].Rows.Clear();
                    sda.Fill(ds,TableName);
                    node = InMsg.ChildNodes.Item(0).AddNode(TableName);
                    
                }
                else         
                {
                    // Num is the zero-based index of the page's first row. For example, PageSize
                    // 10 and PageNo 3 give Num 20.
                    if (PageNo == 1)
                        Num = 0;
                    else
                        Num = (PageNo - 1) * PageSize;
                    sda.Fill(ds,TableName);
                    // Only a page that starts past the end is rejected. With 25 rows, page 3
                    // starts at row 20 and is valid. With 20 rows, page 3 also passes because 20
                    // is not less than 20, and it returns no lines.
                    if (ds.Tables[TableName].Rows.Count < Num)
                    {
                        throw new Exception("no such page number !!");
                    }
                    node = InMsg.ChildNodes.Item(0).AddNode(TableName);
                    // PageCount rounds up: 25 rows at 10 per page gives 25/10 + 1 = 3, while 30
                    // rows gives 30/10 = 3.
                    if ( (ds.Tables[TableName].Rows.Count % PageSize) == 0 )
                        InMsg.ChildNodes.Item(0).AddNode("PageCount", Convert.ToString(ds.Tables[TableName].Rows.Count / PageSize));
                    else
                        InMsg.ChildNodes.Item(0).AddNode("PageCount", Convert.ToString(ds.Tables[TableName].Rows.Count / PageSize + 1));
                    InMsg.ChildNodes.Item(0).AddNode("PageNo", Convert.ToString(PageNo));
                    // The full fill was only for counting. Clearing it lets the second Fill load
                    // just the rows from Num to Num+PageSize-1. With 25 rows, PageSize 10 and
                    // PageNo 3, it loads rows 20 to 24, which is five lines.
                    ds.Tables[TableName].Rows.Clear();
                    sda.Fill(ds, Num, PageSize, TableName);
                }
                // Unlike uLoadRow, an empty result still keeps the table node in the reply, and in
                // paged mode also PageCount and PageNo. Every column of the filled table becomes a
                // node.
                foreach (DataRow tempDR in ds.Tables[TableName].Rows)              
                {
                    dr = tempDR;
                    UniXML.uNode tempnode;
                    tempnode = node.AddNode("Line");
                    foreach (DataColumn dc in ds.Tables[TableName].Columns)
                    {
                        tempnode.AddNode(dc.ColumnName, dr[dc].ToString());
                    }  
                }
                sda.Dispose();
                ds.Dispose();
                return InMsg.xml;
            }
            catch (SqlCeException err)
            {
                Connection.Conn.Close();
                throw err;
            }
            finally
            {
                Connection.isExecuting = false;
            }
        }

        /// <summary>
        /// Runs the procedure named by StoredProcedureName with the Parameter children as inputs,
        /// and returns every result row as a Line under a Return node.
        /// </summary>
        public String ExeStoredProcedureReturnRows(String strXML)
        {
            IsExecuting();
            Connection.isExecuting = true;
            try
            {
                UniXML.uXML Msg = new UniXML.uXML();
                UniXML.uNode node,Parameter,rootnode ;
                SqlCeCommand cmd;
                SqlCeDataReader rdr;
                String SQL,Name,DataType;
                int i = 0, CountOfPara=0;
                Boolean flg = Msg.LoadXML(strXML);
                if (!flg)
                {
                    throw new Exception("Load input XML Error!!");
                }
                rootnode = Msg.ChildNodes.Item(0);
                SQL = rootnode.ChildNodes.Item("StoredProcedureName").Text;
                // The command is built without a connection; the shared connection is attached
                // just before Prepare.
                cmd = new SqlCeCommand();
                cmd.CommandText = SQL;
                cmd.CommandType = CommandType.StoredProcedure;
                Parameter = rootnode.ChildNodes.Item("Parameter");
                if (Parameter.ChildNodes != null)
                {
                    CountOfPara = Parameter.ChildNodes.Count;
                    for (i = 0; i <= CountOfPara - 1; i++)
                    {
                        // Each parameter is named '@' plus its node name. The DataType attribute
                        // is read and passed to Add, and the Value assignment that follows sets
                        // the parameter's value from the node text.
                        Name = "@" + Parameter.ChildNodes.Item(i).Name;
                        DataType = Parameter.ChildNodes.Item(i).Attributes.Item("DataType").Text;
                        cmd.Parameters.Add(Name, DataType ).Value = Parameter.ChildNodes.Item(i).Text;
                    }
                }
                // The request document is cleared only after every parameter has been read from
                // it.
                Msg.LoadXML("<UniMSG></UniMSG>");
                cmd.Connection = Connection.Conn;
                // Prepare comes after the connection is assigned, because preparing needs a
                // command bound to an open connection.
                cmd.Prepare();

                rdr = cmd.ExecuteReader();
                node = Msg.ChildNodes.Item(0).AddNode("Return");
                while (rdr.Read())
                {
                    UniXML.uNode node1;

                    node1 = node.AddNode("Line");
                    for (i = 0; i < rdr.FieldCount; i++)
                    {
                        node1.AddNode(rdr.GetName(i), rdr[i].ToString());
                    }
                }
                cmd.Dispose();
                rdr.Dispose();
                return Msg.xml;
            }
            catch (SqlCeException err)
            {
                Connection.Conn.Close();
                throw err;
            }
            finally
            {
                Connection.isExecuting = false;
            }
        }
        /// <summary>
        /// Runs the named procedure without reading rows, and returns the count from
        /// ExecuteNonQuery as &lt;Return&gt;.
        /// </summary>
        public String ExeStoredProcedureReturnNone(String strXML)
        {
            IsExecuting();
            Connection.isExecuting = true;
            try
            {
                UniXML.uXML Msg = new UniXML.uXML();
                UniXML.uNode Parameter, rootnode;
                SqlCeCommand cmd;
                String SQL, Name, DataType;
                int i = 0, CountOfPara = 0,ReturnValue = 0;
                Boolean flg = Msg.LoadXML(strXML);
                if (!flg)
                {
                    throw new Exception("Load input XML Error!!");
                }
                rootnode = Msg.ChildNodes.Item(0);
                SQL = rootnode.ChildNodes.Item("StoredProcedureName").Text;
                cmd = new SqlCeCommand();
                cmd.CommandText = SQL;
                cmd.CommandType = CommandType.StoredProcedure;
                Parameter = rootnode.ChildNodes.Item("Parameter");
                if (Parameter.ChildNodes != null)
                {
                    CountOfPara = Parameter.ChildNodes.Count;
                    for (i = 0; i <= CountOfPara - 1; i++)
                    {
                        Name = "@" + Parameter.ChildNodes.Item(i).Name;
                        DataType = Parameter.ChildNodes.Item(i).Attributes.Item("DataType").Text;
                        cmd.Parameters.Add(Name, DataType).Value = Parameter.ChildNodes.Item(i).Text;
                    }
                }
                cmd.Connection = Connection.Conn;
                cmd.Prepare();

                // Following ADO.NET's convention, the count is the number of rows affected by
                // insert, update or delete statements, and -1 for other statements.
                ReturnValue = cmd.ExecuteNonQuery();
                Msg.LoadXML("<UniMSG></UniMSG>");
                Msg.ChildNodes.Item(0).AddNode("Return", ReturnValue.ToString());

                cmd.Dispose();
                return Msg.xml;
            }
            catch (SqlCeException err)
            {
                Connection.Conn.Close();
                throw err;
            }
            finally
            {
                Connection.isExecuting = false;
            }
        }
        public String ExeStoredProcedureReturnPara(String strXML)
        {
            IsExecuting();
            Connection.isExecuting = true;
            try
            {
                UniXML.uXML Msg = new UniXML.uXML();
                // A separate reply document keeps the request in Msg readable while the output
                // values are collected.
                UniXML.uXML Outmsg = new UniXML.uXML();
                UniXML.uNode Parameter, rootnode;
                SqlCeCommand cmd;
                SqlCeParameter sqlparameter;
                String SQL, Name, DataType;
                int i = 0, CountOfPara = 0;
                Boolean flg = Msg.LoadXML(strXML);
                if (!flg)
                {
                    throw new Exception("Load input XML Error!!");
                }
                rootnode = Msg.ChildNodes.Item(0);
                SQL = rootnode.ChildNodes.Item("StoredProcedureName").Text;
                cmd = new SqlCeCommand();
                cmd.CommandText = SQL;
                cmd.CommandType = CommandType.StoredProcedure;
                Parameter = rootnode.ChildNodes.Item("Parameter");
                if (Parameter.ChildNodes != null)
                {
                    CountOfPara = Parameter.ChildNodes.Count;
                    for (i = 0; i <= CountOfPara - 1; i++)
                    {
                        Name = "@" + Parameter.ChildNodes.Item(i).Name;
                        DataType = Parameter.ChildNodes.Item(i).Attributes.Item("DataType").Text;
                        sqlparameter = cmd.Parameters.Add(Name,DataType );
                        sqlparameter.Value = Parameter.ChildNodes.Item(i).Text;
                        //For Output Parameter
                        if (Parameter.ChildNodes.Item(i).Attributes.Item("Output").Text == "Y")
                        {
                            sqlparameter.Direction = ParameterDirection.Output; 
                            // An output parameter needs a Size, which is taken from the Size
                            // attribute; int.Parse throws FormatException if that text is empty or
                            // non-numeric. The node text still becomes its initial Value.
                            sqlparameter.Size = int.Parse( Parameter.ChildNodes.Item(i).Attributes.Item("Size").Text);
                        }                           
                    }
                }
                cmd.Connection = Connection.Conn;
                cmd.Prepare();
                // Output parameters are filled in once the reader is closed.
                cmd.ExecuteReader().Close();
                Outmsg.LoadXML("<UniMSG></UniMSG>");
                // Parameter is reassigned to the new Return node, so the original entries are
                // reached again through rootnode, which still points into Msg.
                if (Parameter.ChildNodes != null)
                {
                Parameter = Outmsg.ChildNodes.Item(0).AddNode("Return");
                    for (i = 0; i < CountOfPara ; i++)
                    {
                        if( rootnode.ChildNodes.Item("Parameter").ChildNodes.Item(i).Attributes.Item("Output").Text == "Y")
                        {
                            Name = rootnode.ChildNodes.Item("Parameter").ChildNodes.Item(i).Name ;
                            // The value is looked up by the same '@'-prefixed name used when the
                            // parameter was added; a DBNull value becomes an empty string.
                            Parameter.AddNode(Name, cmd.Parameters["@" + Name].Value.ToString()) ; 
                        }
                    }
                }
                cmd.Dispose();
                return Outmsg.xml;
            }
            catch (SqlCeException err)
            {
                Connection.Conn.Close();
                throw err;
            }
            finally
            {
                Connection.isExecuting = false;
            }
        }
        /// <summary>
        /// Runs the SQLCommand text on the shared connection exactly as given, and returns
        /// &lt;RowAffects&gt; with the ExecuteNonQuery count.
        /// </summary>
        public String uExecuteSQL(String szXML)
        {
            IsExecuting();
            Connection.isExecuting = true;
            try
            {
                UniXML.uXML Msg = new UniXML.uXML(szXML);
                String str;
                str = Msg.ChildNodes.Item(0).ChildNodes.Item("SQLCommand").Text;
                SqlCeCommand cmd = new SqlCeCommand(str, Connection.Conn);
                int iEfcRow = cmd.ExecuteNonQuery();
                Msg.LoadXML("<UniMSG></UniMSG>");
                Msg.ChildNodes.Item(0).AddNode("RowAffects", iEfcRow.ToString());
                cmd.Dispose();
                return Msg.xml;
            }
            catch (SqlCeException err)
            {
                Connection.Conn.Close();
                throw err;
            }
            finally
            {
                Connection.isExecuting = false;
            }
        }
        /// <summary>
        /// The same as uExecuteSQL on a private connection opened from the given connect string and
        /// closed before a normal return.
        /// </summary>
        public String uExecuteSQL(String szXML, String ConnectString)
        {
            try
            {
                UniXML.uXML Msg = new UniXML.uXML(szXML);
                String str;
                str = Msg.ChildNodes.Item(0).ChildNodes.Item("SQLCommand").Text;
                SqlCeCommand cmd;
                SqlCeConnection Conn = new SqlCeConnection(Connection.ConnectString(ConnectString));
                Conn.Open();
                cmd = new SqlCeCommand(str, Conn);
                int iEfcRow = cmd.ExecuteNonQuery();
                Msg.LoadXML("<UniMSG></UniMSG>");
                Msg.ChildNodes.Item(0).AddNode("RowAffects", iEfcRow.ToString());
                cmd.Dispose();
                Conn.Close();
                Conn.Dispose();
                return Msg.xml;
            }
            catch (SqlCeException err)
            {
                throw err;
            }
        }
        /// <summary>
        /// Runs the SQLCommand text as a query and returns each row as a Line directly under the
        /// root, without the table node that uLoadRow adds. No rows gives a bare root.
        /// </summary>
        public String ExecuteSQLReturnRows(String szXML)
        {
            IsExecuting();
            Connection.isExecuting = true;
            try
            {
                UniXML.uXML Msg = new UniXML.uXML(szXML);
                UniXML.uNode root, node;
                String strSQL;
                Boolean HasData = false;
                    strSQL = Msg.ChildNodes.Item(0).ChildNodes.Item("SQLCommand").Text;
                SqlCeCommand cmd = new SqlCeCommand(strSQL, Connection.Conn);
                // The reset happens before execution, after the SQL text has been copied out of
                // the request.
                Msg.LoadXML("<UniMSG></UniMSG>");
                SqlCeDataReader rdr = cmd.ExecuteReader();
                //'Loop the record and building xml structure
                root = Msg.ChildNodes.Item(0);
                while (rdr.Read())
                {
                    node = root.AddNode("Line");
                    for (int i = 0; i < rdr.FieldCount; i++)
                    {
                        node.AddNode(rdr.GetName(i), rdr[i].ToString());
                    }
                    HasData = true;
                }
                if (!HasData)
                {
                    Msg.LoadXML("<UniMSG></UniMSG>");
                }
                cmd.Dispose();
                rdr.Dispose();
                return Msg.xml;
            }
            catch (SqlCeException err)
            {
                Connection.Conn.Close();
                throw err;
            }
            finally
            {
                Connection.isExecuting = false;
            }
        }
        /// <summary>
        /// The same as ExecuteSQLReturnRows on a private connection opened from the given connect
        /// string; the shared busy flag is not involved.
        /// </summary>
        public String ExecuteSQLReturnRows(String szXML, String ConnectString)
        {
            try
            {
                UniXML.uXML Msg = new UniXML.uXML(szXML);
                UniXML.uNode root, node;
                SqlCeCommand cmd;
                String strSQL;
                Boolean HasData = false;
                    strSQL = Msg.ChildNodes.Item(0).ChildNodes.Item("SQLCommand").Text;
                SqlCeConnection Conn = new SqlCeConnection(Connection.ConnectString(ConnectString));
                Conn.Open();
                cmd = new SqlCeCommand(strSQL, Conn);
                Msg.LoadXML("<UniMSG></UniMSG>");
                SqlCeDataReader rdr = cmd.ExecuteReader();
                //'Loop the record and building xml structure
                root = Msg.ChildNodes.Item(0);
                while (rdr.Read())
                {
                    node = root.AddNode("Line");
                    for (int i = 0; i < rdr.FieldCount; i++)
                    {
                        node.AddNode(rdr.GetName(i), rdr[i].ToString());
                    }
                    HasData = true;
                }
                if (!HasData)
                {
                    Msg.LoadXML("<UniMSG></UniMSG>");
                }
                cmd.Dispose();
                rdr.Dispose();
                Conn.Close();
                Conn.Dispose();
                return Msg.xml;
            }
            catch (SqlCeException err)
            {
                throw err;
            }
        }
        /// <summary>
        /// Claims the shared busy flag before a command runs on Connection.Conn. It first requires
        /// the connection to be Open. It then polls every 100 ms for up to 100 attempts, about ten
        /// seconds, which matches the timeout message. On timeout it closes the shared connection
        /// and throws; otherwise it returns true with the flag set, and the caller must clear it.
        /// </summary>
        public bool IsExecuting()
        {
            Exception ex;
            // A closed or broken shared connection fails at once rather than waiting; a new
            // uDBMain reopens a closed one.
            if (Connection.Conn.State != ConnectionState.Open)
            {
                ex = new Exception("DB ConnectionState Error : " + Connection.Conn.State.ToString());
                throw ex;
            }
            // counter counts the failed attempts, and flag records that the loop ended by timeout
            // rather than by claiming the flag.
            int counter = 0;
            bool flag = false;
            // The flag is checked and set in one step under the lock, so of two threads only one
            // passes; its caller clears the flag when its command is done.
            while (true)
            {
                lock (m_oBusyLock)
                {
                    if (!UniDBConn.Connection.isExecuting)
                    {
                        UniDBConn.Connection.isExecuting = true;
                        break;
                    }
                }
                // The sleep is outside the lock, so other waiters can test the flag in the
                // meantime.
                System.Threading.Thread.Sleep(100);
                counter++;
                if( counter >= 100 )
                {
                    flag = true;
                    break;
                }
            }
            if (flag)
            {
                // Closing the shared connection makes every later IsExecuting call fail with the
                // state error until a constructor reopens it.
                Connection.Conn.Close();
                Exception e = new Exception("DB executing queue timeOut!(10 seconds)");
                throw e;
            }
            return true;
        }
    }
}
