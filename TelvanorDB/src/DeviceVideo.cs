/*
 * Holds one row of the TblDeviceVideo table, keyed by DeviceDetailOID, and writes it back through
 * uDBMain. The int constructor loads the row with uLoadRow and marks the object as existing; the
 * parameterless one marks it as new. Save sends every column as a Field node. Depending on that
 * mark, it either adds the row and then clears the mark, or updates the row named by a Key node.
 * Remove deletes by key. AddFlag is the state linking the constructors to Save, so the constructor
 * that built an object decides whether its first Save inserts or updates.
 */
using System;
using UniDBAdaptor;
using UniXML;
namespace TelvanorDB
{
    #region define class DeviceVideo : MarshalByRefObject
	
    public class DeviceVideo : MarshalByRefObject
    {
        /// <summary>
        /// The table name is sent as the Table node of every request and is also the root of each
        /// path read from the load reply.
        /// </summary>
        private string m_strTable="TblDeviceVideo";
				
		/*
		  ' Table TblDeviceVideo(4.2.5)
		  
		  DeviceDetailOID
		
		  Compression		連續影像壓縮比例、畫質
		
		  AlmFrameNum		警報影像 每秒幾張
		  AlmPreDuration		警報影像 前幾秒
		  AlmPostDuration		警報影像 後幾秒
		
		  SchdFrameNum		背景影像 每秒幾張
		  SchdRecordMethod	循環錄影(Rotation)、定時錄影(Schedule)
		  SchdRecordType		錄影類型 Schedule、Always、Alarm
		  SchdRecordTemplate	排程的範本
		
		  NTSCPAL		NTSC、PAL
		
		  MotionSen    動態偵測敏銳度
		  MotionFreq   動態偵測頻率
		  MotionBlk		動態偵測 區域範圍
		
		  Brightness 亮度 
		  Contrast   對比 
		  Saturation 飽和度 
		  Hue        色調 
		  Rotation   旋轉  
		
		  IsSchdRecordPath1	背景影像儲存到共享目錄
		  IsSchdRecordPath2	背景影像儲存到區域目錄
		
		  IsAlmRecordPath1	警報影像儲存到共享目錄
		  IsAlmRecordPath2	警報影像儲存到區域目錄
		
		  AutoPanPerFlag		自動巡航
		  AutoPatrolPerFlag	定點巡邏
		  AutoPanPeriod		巡航空轉時間
		  AutoPatrolPeriod	巡邏空轉時間
		
		  AudioOn		是否錄音
		  */
        private int		m_intDeviceDetailOID = 0;
        /// <summary>
        /// Columns are held in their stored form: numbers as int or float, and the flags, modes,
        /// paths and motion block as raw strings that are loaded and saved without checks.
        /// </summary>
        private int		m_intCompression = 0;
        /// <summary>
        /// Declared as float and exposed as Single, which is the same type; it goes through
        /// float.Parse on load and ToString on save.
        /// </summary>
        private float        m_dbAlmFrameNum = 0;
        private int		m_intAlmPreDuration = 0;
        private int		m_intAlmPostDuration = 0;
        private float        m_dbSchdFrameNum = 0;

        private string	m_strSchdRecordMethod = "";
        private string	m_strSchdRecordType = "";
        private string	m_strSchdRecordTemplate = "";

        private string	m_strNTSCPAL = "";

        private int		m_intMotionSen = 0;
        private int		m_intMotionFreq = 0;
        private string	m_strMotionBlk = "";
        /// <summary>
        /// The five picture fields have no initializer and start at 0, like the other ints.
        /// </summary>
        private int		m_intBrightness;
        private int		m_intContrast;
        private int		m_intSaturation;
        private int		m_intHue;
        private int		m_intRotation;
		 
        private string	m_strIsSchdRecordPath1 = "";
        private string	m_strIsSchdRecordPath2 = "";

        private string	m_strIsAlmRecordPath1 = "";
        private string	m_strIsAlmRecordPath2 = "";

        private string	m_strAutoPanPerFlag = "";
        private string	m_strAutoPatrolPerFlag = "";
        private int		m_intAutoPanPeriod = 0;
        private int		m_intAutoPatrolPeriod = 0;
        private string	m_strAudioOn = "";

        /// <summary>
        /// True means the row is not yet in the table, so the next Save inserts it. The
        /// parameterless constructor sets it, and a successful add clears it.
        /// </summary>
        private bool	AddFlag=false;

        /// <summary>
        /// Loads the row whose DeviceDetailOID matches, and a row that is found sets AddFlag false
        /// and copies every column. If nothing comes back, every field keeps its default,
        /// DeviceDetailOID stays 0 and AddFlag stays false, so a later Save sends an update rather
        /// than an add.
        /// </summary>
        public DeviceVideo(int intDeviceDetailOID)
        {
            UniXML.uXML xml = new UniXML.uXML();
            xml.ChildNodes.Item(0).AddNode("Table",m_strTable);

            UniXML.uNode xmlKey = xml.ChildNodes.Item(0).AddNode("Key");
            xmlKey.AddNode("DeviceDetailOID",intDeviceDetailOID.ToString());

            UniDBAdaptor.uDBMain objDBMain=new uDBMain();

            try
            {
                // The request text is read from xml before the reply is loaded into the same
                // object, so these two steps must stay in this order.
                string xmlstr=objDBMain.uLoadRow(xml.xml);
                xml.LoadXML(xmlstr);
                if (xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable)!= null)
                {
                    AddFlag=false;
                    // Each numeric column goes through int.Parse or float.Parse, so an empty or
                    // non-numeric text throws FormatException; it is rethrown below and no object
                    // is constructed.
                    m_intDeviceDetailOID = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/DeviceDetailOID").Text);
                    m_intCompression = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Compression").Text);
                    m_dbAlmFrameNum = float.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlmFrameNum").Text);
                    m_intAlmPreDuration = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlmPreDuration").Text);
                    m_intAlmPostDuration = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AlmPostDuration").Text);
                    m_dbSchdFrameNum = float.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/SchdFrameNum").Text);
                    m_strSchdRecordMethod = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/SchdRecordMethod").Text;
                    m_strSchdRecordType = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/SchdRecordType").Text;
                    m_strSchdRecordTemplate = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/SchdRecordTemplate").Text;
                    m_strNTSCPAL = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/NTSCPAL").Text;
                    m_intMotionSen = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/MotionSen").Text);
                    m_intMotionFreq = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/MotionFreq").Text);
                    m_strMotionBlk = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/MotionBlk").Text;
                    m_intBrightness = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Brightness").Text);
                    m_intContrast = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Contrast").Text);
                    m_intSaturation = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Saturation").Text);
                    m_intHue = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Hue").Text);
                    m_intRotation = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/Rotation").Text);
                    m_strIsSchdRecordPath1 = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/IsSchdRecordPath1").Text;
                    m_strIsSchdRecordPath2 = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/IsSchdRecordPath2").Text;
                    m_strIsAlmRecordPath1 = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/IsAlmRecordPath1").Text;
                    m_strIsAlmRecordPath2 = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/IsAlmRecordPath2").Text;
                    m_strAutoPanPerFlag = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AutoPanPerFlag").Text;
                    m_strAutoPatrolPerFlag = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AutoPatrolPerFlag").Text;
                    m_intAutoPanPeriod = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AutoPanPeriod").Text);
                    m_intAutoPatrolPeriod = int.Parse(xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AutoPatrolPeriod").Text);
                    m_strAudioOn = xml.ChildNodes.Item(0).ChildNodes.Item(m_strTable + "/Line/AudioOn").Text;
                }
            }
            catch(Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Creates an unsaved object with all fields at their defaults and AddFlag true. The caller
        /// sets DeviceDetailOID and the other properties, and the first Save then inserts the row.
        /// </summary>
        public DeviceVideo()
        {
            AddFlag=true;
        }

        #region public property:
        /// <summary>
        /// Zero marks the key as unassigned. While it is 0 any value is taken; after that, further
        /// sets are ignored silently, so setting 5 and then 7 leaves 5. Setting 0 keeps it open,
        /// and a key loaded by the int constructor can no longer be changed through this property.
        /// </summary>
        public int DeviceDetailOID
        {
            get { return m_intDeviceDetailOID; }
            set
            {
                //只允許指定一次的情況
                if (m_intDeviceDetailOID==0)
                {
                    m_intDeviceDetailOID = value;
                }
            }
        }

		public int Compression
		{
			get{ return m_intCompression;}
			set{ m_intCompression=value;}
		}


		public Single AlmFrameNum
        {
        get{ return m_dbAlmFrameNum;}
        set{ m_dbAlmFrameNum=value;}
        }

		public int AlmPreDuration
        {
            get{ return m_intAlmPreDuration;}
            set{ m_intAlmPreDuration=value;}
        }

		public int AlmPostDuration
        {
            get{ return m_intAlmPostDuration;}
            set{ m_intAlmPostDuration=value;}
        }

		public Single SchdFrameNum
        {
            get{ return m_dbSchdFrameNum;}
            set{ m_dbSchdFrameNum=value;}
        }

		public string SchdRecordMethod
        {
            get{ return m_strSchdRecordMethod;}
            set{ m_strSchdRecordMethod=value;}
        }

		public string SchdRecordType
		{
			get{ return m_strSchdRecordType;}
			set{ m_strSchdRecordType=value;}
		}

		public string SchdRecordTemplate
		{
			get{ return m_strSchdRecordTemplate;}
			set{ m_strSchdRecordTemplate=value;}
		}

		public string NTSCPAL
		{
			get{ return m_strNTSCPAL;}
			set{ m_strNTSCPAL=value;}
		}

		public int MotionSen
		{
			get{ return m_intMotionSen;}
			set{ m_intMotionSen=value;}
		}

		public int MotionFreq
		{
			get{ return m_intMotionFreq;}
			set{ m_intMotionFreq=value;}
		}

		public string MotionBlk
		{
			get{ return m_strMotionBlk;}
			set{ m_strMotionBlk=value;}
		}

		public int Brightness
		{
			get{ return m_intBrightness;}
			set{ m_intBrightness=value;}
		}

		public int Contrast
		{
			get{ return m_intContrast;}
			set{ m_intContrast=value;}
		}

		public int Saturation
		{
			get{ return m_intSaturation;}
			set{ m_intSaturation=value;}
		}

		public int Hue
		{
			get{ return m_intHue;}
			set{ m_intHue=value;}
		}

		public int Rotation
		{
			get{ return m_intRotation;}
			set{ m_intRotation=value;}
		}

		public string IsSchdRecordPath1
		{
			get{ return m_strIsSchdRecordPath1;}
			set{ m_strIsSchdRecordPath1=value;}
		}

		public string IsSchdRecordPath2
		{
			get{ return m_strIsSchdRecordPath2;}
			set{ m_strIsSchdRecordPath2=value;}
		}

		public string IsAlmRecordPath1
		{
			get{ return m_strIsAlmRecordPath1;}
			set{ m_strIsAlmRecordPath1=value;}
		}

		public string IsAlmRecordPath2
		{
			get{ return m_strIsAlmRecordPath2;}
			set{ m_strIsAlmRecordPath2=value;}
		}

		public string AutoPanPerFlag
		{
			get{ return m_strAutoPanPerFlag;}
			set{ m_strAutoPanPerFlag=value;}
		}

		public string AutoPatrolPerFlag
		{
			get{ return m_strAutoPatrolPerFlag;}
			set{ m_strAutoPatrolPerFlag=value;}
		}

		public int AutoPanPeriod
		{
			get{ return m_intAutoPanPeriod;}
			set{ m_intAutoPanPeriod=value;}
		}

		public int AutoPatrolPeriod
		{
			get{ return m_intAutoPatrolPeriod;}
			set{ m_intAutoPatrolPeriod=value;}
		}

		public string AudioOn
		{
			get{ return m_strAudioOn;}
			set{ m_strAudioOn=value;}
		}
        #endregion

        #region public method:
        /// <summary>
        /// Deletes the row keyed by the current DeviceDetailOID. AddFlag is not changed, so a Save
        /// after Remove sends an update, not an add.
        /// </summary>
        public void Remove()
        {
            UniXML.uXML xml=new UniXML.uXML();
            xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
            UniXML.uNode xmlKey= xml.ChildNodes.Item(0).AddNode("Key");
            xmlKey.AddNode("DeviceDetailOID", DeviceDetailOID.ToString());
            UniDBAdaptor.uDBMain objDBMain=new uDBMain();	

            try 
            {
                objDBMain.uDeleteRow(xml.xml);
            }
            catch(Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Builds one Field node holding every column except the key, then branches on AddFlag. For
        /// a new row, the key is appended to Field and uAddRow is called. Otherwise the key goes
        /// into a separate Key node and uUpdateRow is called, so an update never rewrites the key
        /// column.
        /// </summary>
        public void Save()
        {
            UniXML.uXML xml=new UniXML.uXML();
            xml.ChildNodes.Item(0).AddNode("Table",m_strTable);
            UniXML.uNode xmlNode= xml.ChildNodes.Item(0).AddNode("Field");
            xmlNode.AddNode("Compression",m_intCompression.ToString());
            // Float columns are written with ToString here and read back with float.Parse in the
            // load constructor, so both sides rely on the same text form.
            xmlNode.AddNode("AlmFrameNum",m_dbAlmFrameNum.ToString());
            xmlNode.AddNode("AlmPreDuration", m_intAlmPreDuration.ToString());
            xmlNode.AddNode("AlmPostDuration", m_intAlmPostDuration.ToString());
            xmlNode.AddNode("SchdFrameNum",m_dbSchdFrameNum.ToString());
            xmlNode.AddNode("SchdRecordMethod",m_strSchdRecordMethod);
            xmlNode.AddNode("SchdRecordType",m_strSchdRecordType);
            xmlNode.AddNode("SchdRecordTemplate",m_strSchdRecordTemplate);
            xmlNode.AddNode("NTSCPAL",m_strNTSCPAL);
            xmlNode.AddNode("MotionSen", m_intMotionSen.ToString());
            xmlNode.AddNode("MotionFreq", m_intMotionFreq.ToString());
            xmlNode.AddNode("MotionBlk",m_strMotionBlk);
            xmlNode.AddNode("Brightness", m_intBrightness.ToString());
            xmlNode.AddNode("Contrast", m_intContrast.ToString());
            xmlNode.AddNode("Saturation", m_intSaturation.ToString());
            xmlNode.AddNode("Hue", m_intHue.ToString());
            xmlNode.AddNode("Rotation", m_intRotation.ToString());
            xmlNode.AddNode("IsSchdRecordPath1",m_strIsSchdRecordPath1);
            xmlNode.AddNode("IsSchdRecordPath2",m_strIsSchdRecordPath2);
            xmlNode.AddNode("IsAlmRecordPath1",m_strIsAlmRecordPath1);
            xmlNode.AddNode("IsAlmRecordPath2",m_strIsAlmRecordPath2);
            xmlNode.AddNode("AutoPanPerFlag",m_strAutoPanPerFlag);
            xmlNode.AddNode("AutoPatrolPerFlag",m_strAutoPatrolPerFlag);
            xmlNode.AddNode("AutoPanPeriod", m_intAutoPanPeriod.ToString());
            xmlNode.AddNode("AutoPatrolPeriod", m_intAutoPatrolPeriod.ToString());
            xmlNode.AddNode("AudioOn",m_strAudioOn);
						


            UniDBAdaptor.uDBMain objDBMain=new uDBMain();	
            try 
            {
                if (AddFlag==true)
                {
                    // The key is placed in Field because the inserted row needs it as an ordinary
                    // column; if DeviceDetailOID was never set, the row is added with key 0.
                    xmlNode.AddNode("DeviceDetailOID",m_intDeviceDetailOID.ToString());
                    objDBMain.uAddRow(xml.xml);
                    // The flag is cleared only after uAddRow returns. If the add throws, the flag
                    // stays true and the next Save tries the add again; after a success, every
                    // further Save updates.
                    AddFlag=false;
                }
                else
                {
                    // The Key node sits beside Field under the same parent and names the row that
                    // uUpdateRow should change.
                    UniXML.uNode xmlKey= xml.ChildNodes.Item(0).AddNode("Key");
                    xmlKey.AddNode("DeviceDetailOID",m_intDeviceDetailOID.ToString());
                    objDBMain.uUpdateRow(xml.xml);
                }

            }
            catch(Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
    #endregion
}
