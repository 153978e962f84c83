using System;



namespace UpgradeDB
{
    /// <summary>
    /// Upgrade driver: the caller sets ScriptFile and SourceVersion, then calls Execute, which
    /// returns "" on success or on no match, and the exception message on failure.
    /// </summary>
    public class clsMain
    {
        private string m_ScriptFile = "";
        // 업그레이드할 버전
        private string m_SourceVersion = "";
        // 업그레이드된 버전
        private string m_NewVersion = "";

        public clsMain()
        {
        }

        public string SourceVersion
        {
            get { return m_SourceVersion; }
            set { m_SourceVersion = value; }
        }
        public string NewVersion
        {
            get { return m_NewVersion; }
            set { m_NewVersion = value; }
        }

        public string ScriptFile
        {
            get { return m_ScriptFile; }
            set { m_ScriptFile = value; }
        }

        public string Execute()
        {
            try
            {
                // ScriptFile(Upgrade.sql) 파일에서 업그레이드 해야 할 버전의 Script을 검색한다.
                System.IO.StreamReader sr = new System.IO.StreamReader(m_ScriptFile);
                string strLine;
                string[] strScriptName = null;
                bool bVersionStart = false, bVersionEnd = false;
                // First pass: only lines between "[Version]" and "[/Version]" are checked, and the
                // first one that begins with SourceVersion wins. Everything after its first ':' is
                // the ';'-separated list of section names.
                while ((strLine=sr.ReadLine()) != null)
                {
                    if (strLine.IndexOf("[Version]") == 0)
                        bVersionStart = true;
                    else
                    {
                        if (strLine.IndexOf("[/Version]") == 0)
                            bVersionEnd = true;

                        // The version must be followed by ':' (spaces allowed), so a SourceVersion
                        // of "1.1" does not match a line that starts with "1.10". An empty
                        // SourceVersion matches the first line of the block.
                        if (bVersionStart && !bVersionEnd && strLine.IndexOf(m_SourceVersion) == 0
                            && (m_SourceVersion.Length == 0 || strLine.Substring(m_SourceVersion.Length).TrimStart().StartsWith(":")))
                        {
                            // ';'으로 연결되어 있는 Script 명을 분리한다.
                            strLine = strLine.Substring(strLine.IndexOf(":") + 1);
                            strScriptName = strLine.Split(';');
                            break;
                        }
                    }
                }
                sr.Close();

                // If no version line matched, nothing runs and this still counts as success.
                if (strScriptName == null)
                    return "";

                // Script 파일별로 Script의 Command를 검색하여 Array List에 담는다.
                // ExecuteSQL 또는 SplitDB를 "{" 과 "}"에 묶으면 밑에서 별도로 처리한다.
                System.Collections.ArrayList ar = new System.Collections.ArrayList();
                for (int i = 0; i < strScriptName.Length; i++)
                {
                    // The file is reopened for each section name, so the names run in list order
                    // and can repeat. If a section's closing tag is never found, the reader is
                    // left open.
                    sr = new System.IO.StreamReader(m_ScriptFile);
                    bVersionStart = false;
                    bVersionEnd = false;
                    while ((strLine=sr.ReadLine()) != null)
                    {
                        if (strLine.IndexOf("[" + strScriptName[i] + "]") == 0)
                            bVersionStart = true;
                        else
                        {
                            if (strLine.IndexOf("[/" + strScriptName[i] + "]") == 0)
                            {
                                bVersionEnd = true;
                                sr.Close();
                                break;
                            }

                            // Every line inside a section, blank lines included, becomes one
                            // command. The section's opening and closing tag lines are never
                            // added.
                            if (bVersionStart && !bVersionEnd)
                            {
                                // SQL 인 경우
                                // 파일명이 아닌 경우엔 SQL 명령문이다.
                                ar.Add(strLine);
                            }
                        }
                    }
                }

                // SQL문이든 Database Scheme 이름이든 실행한다.
                // Upgrade Table, Column 검색 및 적용
                UniDBAdaptor.uDBMain dbMain = new UniDBAdaptor.uDBMain();
                for (int i = 0; i < ar.Count; i++)
                {
                    // The whole line must equal "{SplitDB}" exactly. Any other line, including one
                    // with extra spaces, is sent as SQL.
                    if ((string)ar[i] == "{SplitDB}")
                    {
                        // SplitDB인 경우
                        UniSplitDB.clsMain dbSplit = new UniSplitDB.clsMain();
                        // The database folder is resolved from this assembly's folder, so this
                        // tool has to sit one level below the DB folder.
                        dbSplit.Split(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                    }
                    else
                    {
                        // SQL 인 경우
                        // <SQLCommand>SQL</SQLCommand>
                        UniXML.uXML xml = new UniXML.uXML();
                        xml.ChildNodes.Item(0).AddNode("SQLCommand", (string)ar[i]);
                        // Commands run one at a time with no transaction. If one fails, the rest
                        // are skipped, the earlier ones stay applied, and Execute returns the
                        // error text.
                        dbMain.uExecuteSQL(xml.xml);
                    }
                }

                return "";
            }
            catch (System.Exception ex)
            {
                return ex.Message;                
            }
        }
    }

}
