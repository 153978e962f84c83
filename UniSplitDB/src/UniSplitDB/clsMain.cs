using System;

namespace UniSplitDB
{
	/// <summary>
	/// SplitDB에 대한 요약 설명입니다.
	/// </summary>
	public class clsMain
	{
        // DB명 - Basic
		private string m_BasicDrop = "TblAlarmEvent;TblAlarmList;TblAlarmListDetail;TblAlmVideoData;TblManualVideoData;TblMotionEvent;TblOldAlarmEvent;TblOldAlarmList;"
			+ "TblOldAlarmListDetail;TblSchdVideoData";
        // DB명 - Event
		private string m_Event_Drop = "TblAlarmConfig;TblAlarmPeriod;TblAlarmSound;TblAlmVideoData;TblDevice;TblDeviceDetail;TblDeviceIO;TblDeviceType;TblDeviceVideo;TblFunction"
			+ ";TblGroup;TblGroupFunction;TblHoliday;TblManualVideoData;TblMotionEvent;TblPresetConfig;TblRegion;TblRegionDevice;"
			+ "TblRotationData;TblRotationGroup;TblSchdVideoData;TblSchedulePeriod;TblService;TblSystemConfig;TblUser;TblUserGroup";
        // DB명 - Alarm
		private string m_Alarm_Drop = "TblAlarmAction;TblAlarmActionType;TblAlarmConfig;TblAlarmEvent;TblAlarmList;"
			+ "TblAlarmListDetail;TblAlarmPeriod;TblAlarmSound;TblAlarmType;TblDevice;TblDeviceDetail;TblDeviceIO;TblDeviceType;TblDeviceVideo;TblFunction;TblGroup;"
            + "TblGroupFunction;TblHoliday;TblManualVideoData;TblMotionEvent;TblOldAlarmEvent;TblOldAlarmList;TblOldAlarmListDetail;TblPresetConfig;TblRegion;"
			+ "TblRegionDevice;TblRotationData;TblRotationGroup;TblSchdVideoData;TblSchedulePeriod;TblService;TblSystemConfig;TblUser;TblUserGroup";
        // DB명 - Manual
		private string m_Manual_Drop = "TblAlarmAction;TblAlarmActionType;TblAlarmConfig;TblAlarmEvent;TblAlarmList;TblAlarmListDetail;TblAlarmPeriod;TblAlarmSound;TblAlarmType;"
			+ "TblAlmVideoData;TblDevice;TblDeviceDetail;TblDeviceIO;TblDeviceType;TblDeviceVideo;TblFunction;TblGroup;TblGroupFunction;TblHoliday;TblMotionEvent;TblOldAlarmEvent;"
			+ "TblOldAlarmList;TblOldAlarmListDetail;TblPresetConfig;TblRegion;TblRegionDevice;TblRotationData;TblRotationGroup;TblSchdVideoData;TblSchedulePeriod;"
			+ "TblService;TblSystemConfig;TblUser;TblUserGroup";
        // DB명 - Scheduler
		private string m_Schd_Drop = "TblAlarmAction;TblAlarmActionType;TblAlarmConfig;TblAlarmEvent;TblAlarmList;TblAlarmListDetail;TblAlarmPeriod;TblAlarmSound;TblAlarmType;TblAlmVideoData;TblDevice;TblDeviceDetail;"
			+ "TblDeviceIO;TblDeviceType;TblDeviceVideo;TblFunction;TblGroup;TblGroupFunction;TblHoliday;TblManualVideoData;TblOldAlarmEvent;TblOldAlarmList;TblOldAlarmListDetail;"
			+ "TblPresetConfig;TblRegion;TblRegionDevice;TblRotationData;TblRotationGroup;TblSchedulePeriod;TblService;TblSystemConfig;TblUser;TblUserGroup";

		public clsMain()
		{
		}

		/// <summary>
		/// Copies D-ViewCamBasic.sdf into the Alm, Event, Manual and Schd databases, then trims
		/// each copy. If the Basic file is missing, nothing happens and the method still returns
		/// true.
		/// </summary>
		public bool Split(string strPath)
		{
			try
			{
				// D-ViewCamBasic
				// D-ViewCamAlm
				// D-ViewCamEvent
				// D-ViewCamManual
				// D-ViewCamSchd
				System.IO.FileInfo fi = new System.IO.FileInfo(strPath + "\\..\\DB\\D-ViewCamBasic.sdf");

				// ✔ Alarm
				if (fi.Exists)
				{
					// Basic 파일 Copy
					fi.CopyTo(strPath + "\\..\\DB\\D-ViewCamAlm.sdf", true);
					// TblAlmVideoData에 DeviceName 추가
					this.AddColumnDeviceName(strPath, "D-ViewCamAlm.sdf", "TblAlmVideoData");
					// DB 5개에 Table 제거
					this.DropTable_Alm(strPath, "D-ViewCamAlm.sdf", m_Alarm_Drop);
					
					// ✔ Event
                    // Basic 파일 Copy
					fi.CopyTo(strPath + "\\..\\DB\\D-ViewCamEvent.sdf", true);
					// DB 5개에 Table 제거
					this.DropTable_Alm(strPath, "D-ViewCamEvent.sdf", m_Event_Drop);

					// ✔ Manual
                    // Basic 파일 Copy
					fi.CopyTo(strPath + "\\..\\DB\\D-ViewCamManual.sdf", true);
					// TblManualVideoData에 DeviceName 추가
					this.AddColumnDeviceName(strPath, "D-ViewCamManual.sdf", "TblManualVideoData");
					// DB 5개에 Table 제거
					this.DropTable_Alm(strPath, "D-ViewCamManual.sdf", m_Manual_Drop);
					
					// ✔ Scheduler
                    // Basic 파일 Copy
					fi.CopyTo(strPath + "\\..\\DB\\D-ViewCamSchd.sdf", true);
					// TblSchdVideoData에 DeviceName 추가
					this.AddColumnDeviceName(strPath, "D-ViewCamSchd.sdf", "TblSchdVideoData");
					// DB 5개에 Table 제거
					this.DropTable_Alm(strPath, "D-ViewCamSchd.sdf", m_Schd_Drop);
					
					// ✔ Basic
                    // DB 5개에 Table 제거
					this.DropTable_Alm(strPath, "D-ViewCamBasic.sdf", m_BasicDrop);
				}
			}
			catch(System.Exception e)
			{
				// Rethrowing this way resets the stack trace. A failure partway through leaves the
				// copies made so far on disk.
				throw e;
			}

			return true;
		}


		// DB명 추가 및 TblAlmVideoData, TblManualVideoData에 DeviceName 추가
		public void AddColumnDeviceName(string strPath, string strDB, string TableName)
		{
			System.Data.SqlServerCe.SqlCeConnection cn;
			System.Data.SqlServerCe.SqlCeCommand cmd;
			string strSQL;

			System.Data.SqlServerCe.SqlCeDataReader odrRec;

			// ✔ DeviceName 추가
			cn = new System.Data.SqlServerCe.SqlCeConnection("Data Source='" + strPath + "\\..\\DB\\" + strDB + "'; LCID=1033;Password='<DB_PASSWORD>'; Encrypt = TRUE;");
			cn.Open();

			// ✔ Column명 추가 - TblAlmVideoData
			strSQL = "Alter TABLE " + TableName + " add column DeviceName nvarchar(50)"; 
			
			cmd = new System.Data.SqlServerCe.SqlCeCommand(strSQL, cn);
			cmd.ExecuteNonQuery();
				
			// ✔ 녹화된 데이터에 대한 카메라 명칭 
			strSQL = "select OID,DeviceName from tblDevicedetail where Devicekey in (100,104)";
			cmd.CommandText = strSQL;
			odrRec = cmd.ExecuteReader();
			// The updates go through a separate command on the same connection while the reader is
			// still open, which SQL Server Compact permits. Rows with no matching detail row keep a NULL
			// DeviceName.
			while(odrRec.Read())
			{  
				strSQL = "update " + TableName + " Set DeviceName = @DeviceName Where DeviceDetailOID = @OID";
				System.Data.SqlServerCe.SqlCeCommand cmdUpd = new System.Data.SqlServerCe.SqlCeCommand(strSQL, cn);
				cmdUpd.Parameters.AddWithValue("@DeviceName", odrRec["DeviceName"].ToString());
				cmdUpd.Parameters.AddWithValue("@OID", odrRec["OID"]);
				cmdUpd.ExecuteNonQuery();
				cmdUpd.Dispose();
			}
				
			cmd.Dispose();
			// If anything throws, these disposals are skipped and the connection stays open.
			odrRec.Dispose();
			cn.Close();
			cn.Dispose();
		}

		// DB명 추가 및 Table 제거
		public bool DropTable_Alm(string strPath, string strDB, string strDropList)
		{
			string[] strTableName = strDropList.Split(';');
						
			System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection("Data Source='" + strPath + "\\..\\DB\\" + strDB + "'; LCID=1033;Password='<DB_PASSWORD>'; Encrypt = TRUE;");
			cn.Open();

			string strSQL = "";
			for(int cnt=0;cnt<strTableName.Length;cnt++)
			{
				// Table을 지운다.
				strSQL = "DROP TABLE " + strTableName[cnt] ;
				System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(strSQL, cn);
				try
				{
					cmd.ExecuteNonQuery();
				}
				catch(System.Exception e)
				{
					throw e;
				}
			}
			cn.Close();
			cn.Dispose();
			return true;
		}
	}
}
