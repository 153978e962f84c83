/*
 * Shows and edits a weekly grid of seven day columns by twenty-four hour rows for two kinds of
 * period, schedule and alarm, each held as a uint[7,24] array in which bit 0x1 marks an active
 * hour. PeriodLoad reads one device's period records from the database lists, and setPeriod turns
 * their hour ranges into bits. Save goes the other way, turning each day's runs of set hours into
 * one record per run. UniSchedule_Paint draws both arrays side by side in each day column, and the
 * mouse handlers toggle cells of the one array chosen by PeriodType, using the cell sizes found
 * during painting.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using TelvanorDB;

namespace UniSchedule
{
	public class UniSchedule : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;		
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Device key used as the filter for loading and saving, and stamped on every saved record;
		/// set by PeriodLoad or the DeviceDetailOID property.
		/// </summary>
		private int             m_DeviceDetailOID;
        /// <summary>
        /// Seven comma-separated column titles; the first one is drawn with SunDayColor and heads
        /// grid column 0, which is stored as WeekDay 7.
        /// </summary>
        private string m_weekend = "Sun,Mon,Tue,Wed,Thu,Fri,Sat";
        /// <summary>
        /// Index 0 colours schedule cells and index 1 colours alarm cells, matching the order in
        /// which PeriodLoad fills m_uint.
        /// </summary>
        private Color[] m_PeriodColor;
        /// <summary>
        /// Parallel lists filled by PeriodLoad: entry 0 pairs schd with schedule and entry 1 pairs
        /// Alm with Alarm, so setPeriod and Paint can treat both kinds with one loop.
        /// </summary>
        private ArrayList m_Period;
        private ArrayList m_uint;		
        /// <summary>
        /// Row height and column width in pixels, computed in Paint and reused by the mouse
        /// handlers to turn pixels into cell indices; they stay 0 until the first paint.
        /// </summary>
        private float vstep;
        private float hstep;
        private Brush m_HeaderColor = Brushes.DarkGray;
        private Brush m_SunDayColor = Brushes.DarkRed;
        private Brush m_OtherDayColor = Brushes.White;
        /// <summary>
        /// Drag corners in panel coordinates; X of -1 in ptLast means no rubber-band frame is on
        /// screen yet.
        /// </summary>
        private Point ptOriginal = new Point();
        private Point ptLast = new Point();
        private Period[] schd;
        private Period[] Alm;
        /// <summary>
        /// Indexed [grid column 0-6, hour 0-23]; only bit 0x1 of each cell is read or written.
        /// </summary>
        private uint[,] schedule;
        private uint[,] Alarm;
        /// <summary>
        /// True between MouseDown and MouseUp, so MouseMove draws a frame only while a drag is in
        /// progress.
        /// </summary>
        private bool mdown;
        private bool m_bReadOnly = false;

        /// <summary>
        /// Holds a usrType value as an int; Both turns off all mouse editing.
        /// </summary>
        public int m_PeriodType = (int)usrType.SchedulePeriod;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UniSchedule));
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.UniSchedule_Paint);
            this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
            // 
            // UniSchedule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Name = "UniSchedule";
            this.ResumeLayout(false);
		}		
		#endregion

        public enum usrType
        {
            /// <summary>
            /// Schedule Period
            /// </summary>
            SchedulePeriod = 1,
            /// <summary>
            /// Alarm Period
            /// </summary>
            AlarmPeriod = 2,
            /// <summary>
            /// Both
            /// </summary>
            Both = 3
        }

        /// <summary>
        /// Record shape shared by both period kinds: WeekDay runs 1 to 7 with 7 meaning grid column
        /// 0, and only the hour before the first colon of each time string is read back.
        /// </summary>
        public struct Period
        {
            public int WeekDay;
            public string StartTime;
            public string EndTime;
        }

		/// <summary>
		/// m_Period and m_uint start empty, so until PeriodLoad runs Paint draws only the grid;
		/// both period colours start white, so filled cells do not show until SchdColor or
		/// AlarmColor is set.
		/// </summary>
		public UniSchedule()
		{
			InitializeComponent();
            schedule = new uint[7, 24];
            Alarm = new uint[7, 24];
            m_Period = new ArrayList();
            m_uint = new ArrayList();
            schd = new Period[0];
            Alm = new Period[0];
            mdown = false;

            m_PeriodColor = new Color[2];
            m_PeriodColor[0] = Color.White;
            m_PeriodColor[1] = Color.White;
		}
        
        public int DeviceDetailOID
        {
            get
            {
                return m_DeviceDetailOID;
            }
            set
            {
                m_DeviceDetailOID = value;
            }
        }

        public Brush HeaderColor
        {
            get
            {
                return m_HeaderColor;
            }
            set
            {
                m_HeaderColor = value;
            }
        }

        public Brush SunDayColor
        {
            get
            {
                return m_SunDayColor;
            }
            set
            {
                m_SunDayColor = value;
            }
        }

        public Brush OtherDayColor
        {
            get
            {
                return m_OtherDayColor;
            }
            set
            {
                m_OtherDayColor = value;
            }
        }

        /// <summary>
        /// The setter rejects any list that does not split into exactly seven names, shows a
        /// message and keeps the old value, because Paint reads dayName[0] to dayName[6].
        /// </summary>
        public string WeekDate
        {
            get
            {
                return m_weekend;
            }
            set
            {
                string[] dayName;
                string   str = value;                
                dayName = str.Split(new char[]{','});
                if (dayName.Length != 7)
                {
                    MessageBox.Show("Set Weekend Date Error !!");
                    return;
                }
                m_weekend = value;
            }
        }

        public Color SchdColor
        {
            get
            {
                return m_PeriodColor[0];
            }
            set
            {
                m_PeriodColor[0] = value;
            }
        }

        public Color AlarmColor
        {
            get
            {
                return m_PeriodColor[1];
            }
            set
            {
                m_PeriodColor[1] = value;
            }
        }

        public usrType PeriodType
        {
            get
            {
                return (usrType)m_PeriodType;
            }
            set
            {
                m_PeriodType = (int)value;
            }
        }

        /// <summary>
        /// Blocks mouse edits only; Clear, SetAll and Save still change the data.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return m_bReadOnly;
            }
            set
            {
                m_bReadOnly = value;
            }
        }

        /// <summary>
        /// Zeroes the chosen bit arrays and empties the matching record arrays, then repaints.
        /// </summary>
        public void Clear(usrType PeriodType)
        {
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 24; j++)
                {
                    switch (PeriodType)
                    {
                        case usrType.SchedulePeriod:
                            schedule[i, j] = 0;
                            schd = new Period[0];
                            break;
                        case usrType.AlarmPeriod:
                            Alarm[i, j] = 0;
                            Alm = new Period[0];
                            break;
                        case usrType.Both:
                            schedule[i, j] = 0;
                            Alarm[i, j] = 0;
                            schd = new Period[0];
                            Alm = new Period[0];
                            break;
                    }
                }
            }
            panel1.Invalidate();
        }

        /// <summary>
        /// Sets every hour of the chosen arrays but leaves the record arrays alone; a Save
        /// afterwards writes one 00:00:00 to 24:00:00 record per day.
        /// </summary>
        public void SetAll(usrType PeriodType)
        {
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 24; j++)
                {
                    switch ((int)PeriodType)
                    {
                        case (int)usrType.SchedulePeriod:
                            schedule[i, j] = 1;
                            break;
                        case (int)usrType.AlarmPeriod:
                            Alarm[i, j] = 1;
                            break;
                        case (int)usrType.Both:
                            schedule[i, j] = 1;
                            Alarm[i, j] = 1;
                            break;
                    }
                }
            }
            panel1.Invalidate();            
        }

        /// <summary>
        /// Writes from the bit arrays, not from schd or Alm, for the device in m_DeviceDetailOID;
        /// any other usrType value writes nothing.
        /// </summary>
        public void Save(usrType PeriodType)
        {
            switch (PeriodType)
            { 
                case usrType.SchedulePeriod:
                    SaveSchdPerid();
                    break;
                case usrType.AlarmPeriod:
                    SaveAlmPerid();
                    break;   
                case usrType.Both:
                    SaveSchdPerid();
                    SaveAlmPerid();
                    break;
            }
        }

        /// <summary>
        /// An id of 0 returns at once and leaves the grid and both lists untouched.
        /// </summary>
        public void PeriodLoad(int DeviceDetailOID, usrType PeriodType)
        {
            if (DeviceDetailOID == 0)
                return;
            Clear(PeriodType);
            // Both lists are emptied and refilled in fixed order below, schedule first and alarm
            // second, whichever kind is loaded, so index 0 and 1 always match m_PeriodColor.
            m_Period.Clear();
            m_uint.Clear();            
            m_DeviceDetailOID = DeviceDetailOID;
            m_PeriodType = (int)PeriodType;
            switch (m_PeriodType)
            {
                case (int)usrType.SchedulePeriod:
                    LoadSchdPerid();
                    break;
                case (int)usrType.AlarmPeriod:
                    LoadAlmPeriod();
                    break;
                case (int)usrType.Both:
                    LoadSchdPerid();
                    LoadAlmPeriod();
                    break;
            }
            m_Period.Add(schd);
            m_uint.Add(schedule);
            m_Period.Add(Alm);
            m_uint.Add(Alarm);
            // setPeriod ORs the loaded ranges into the bit arrays and repaints.
            setPeriod();
        }

        private void LoadSchdPerid()
        {            
            SchedulePeriodList rs = new SchedulePeriodList();
            rs.Filter = "DeviceDetailOID = " + m_DeviceDetailOID.ToString();
            rs.Execute();
            schd = new Period[rs.Count];
            for (int i = 0; i < rs.Count; i++)
            {
                // Schedule records keep WeekDay as text, so it is parsed here and turned back into
                // text on save; alarm records are copied as they are.
                schd[i].WeekDay = int.Parse(rs.Item(i).WeekDay);
                schd[i].StartTime = rs.Item(i).StartTime;
                schd[i].EndTime = rs.Item(i).EndTime;
            }
            
        }

        private void LoadAlmPeriod()
        {            
            AlarmPeriodList rs = new AlarmPeriodList();
            rs.Filter = "DeviceDetailOID = " + m_DeviceDetailOID.ToString();
            rs.Execute();
            Alm = new Period[rs.Count];
            for (int i = 0; i < rs.Count; i++)
            {
                Alm[i].WeekDay = rs.Item(i).WeekDay;
                Alm[i].StartTime = rs.Item(i).StartTime;
                Alm[i].EndTime = rs.Item(i).EndTime;
            }            
        }

        /// <summary>
        /// Calls Clear on the list filtered to this device, then saves one new record per run of
        /// set hours in each column.
        /// </summary>
        private void SaveSchdPerid()
        {
            SchedulePeriodList rs = new SchedulePeriodList();
            rs.Filter = "DeviceDetailOID = " + m_DeviceDetailOID.ToString();
            rs.Clear();

            int i, j, day;            
            uint bit = 1;
            for (i = 0; i < 7; i++)
            {
                // Grid column 0 is stored as day 7, and columns 1 to 6 keep their own number.
                if (i == 0)
                    day = 7;
                else
                    day = i;
                for (j = 0; j < 24; j++)
                {
                    /// 如果有值
                    if ((schedule[i, j] & bit) != 0)
                    {
                        int    WeekDay = day;
                        string StartTime = j.ToString("00") + ":00:00";
                        // Advances j past the run; j ends on the first unset hour, or on 24 when
                        // the run reaches midnight, and that value becomes the exclusive end hour.
                        // Example: hours 8, 9 and 10 set in column 0 give WeekDay 7, 08:00:00 to
                        // 11:00:00. The outer j++ then skips the unset hour, which is harmless.
                        while ((schedule[i, j] & bit) != 0)
                        {
                            j++;
                            if (j > 23)
                                break;
                        }
                        string EndTime = j.ToString("00") + ":00:00";
                        SchedulePeriod SchedulePeriod = new SchedulePeriod();
                        SchedulePeriod.DeviceDetailOID = m_DeviceDetailOID;
                        SchedulePeriod.WeekDay         = WeekDay.ToString();
                        SchedulePeriod.StartTime       = StartTime;
                        SchedulePeriod.EndTime         = EndTime;
                        SchedulePeriod.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Same run-to-record conversion as SaveSchdPerid, but for the Alarm array and alarm
        /// records, with WeekDay given as an int.
        /// </summary>
        private void SaveAlmPerid()
        {
            AlarmPeriodList rs = new AlarmPeriodList();
            rs.Filter = "DeviceDetailOID = " + m_DeviceDetailOID.ToString();
            rs.Clear();

            int i, j, day;            
            uint bit = 1;
            for (i = 0; i < 7; i++)
            {
                if (i == 0)
                    day = 7;
                else
                    day = i;
                for (j = 0; j < 24; j++)
                {
                    /// 如果有值
                    if ((Alarm[i, j] & bit) != 0)
                    {
                        int WeekDay = day;
                        string StartTime = j.ToString("00") + ":00:00";
                        while ((Alarm[i, j] & bit) != 0)
                        {
                            j++;
                            if (j > 23)
                                break;
                        }
                        string EndTime = j.ToString("00") + ":00:00";
                        AlarmPeriod AlarmPeriod = new AlarmPeriod();
                        AlarmPeriod.DeviceDetailOID = m_DeviceDetailOID;
                        AlarmPeriod.WeekDay         = WeekDay;
                        AlarmPeriod.StartTime       = StartTime;
                        AlarmPeriod.EndTime         = EndTime;
                        AlarmPeriod.Save();                        
                    }
                }
            }
        }

        /// <summary>
        /// For each kind in m_Period, maps WeekDay 7 back to column 0, takes the hour before the
        /// first colon of StartTime and EndTime, and sets bits for hours start to end minus 1.
        /// Example: 08:00:00 to 11:00:00 sets hours 8, 9 and 10; minutes are ignored, and an end
        /// hour of 24 fills through hour 23. Bits are ORed, so overlapping records merge.
        /// </summary>
        private void setPeriod()
        {            
            uint bit = 0x0001;
            for (int m = 0; m < m_Period.Count; m++)
            {
                Period[] p = (Period[])m_Period[m];                
                for (int i = 0; i < p.Length; i++)
                {
                    int WeekDay = p[i].WeekDay;
                    if (WeekDay == 7)
                        WeekDay = 0;
                    string tmp = p[i].StartTime;
                    int idx = tmp.IndexOf(":");
                    tmp = tmp.Substring(0, idx);
                    int sTimer = Convert.ToInt32(tmp);
                    tmp = p[i].EndTime;
                    idx = tmp.IndexOf(":");
                    tmp = tmp.Substring(0, idx);
                    int eTimer = Convert.ToInt32(tmp);
                    int j;
                    for (j = sTimer; j < eTimer; j++)
                    {
                        uint[,] a = (uint[,])m_uint[m];
                        if (j < 24)
                            a[WeekDay, j] |= bit;
                    }
                }

            }
            panel1.Invalidate(); 
        }

        /// <summary>	
        /// Drawing Reversible Rectangle
        /// </summary>
        /// <param name="p1">Start Point</param>
        /// <param name="p2">End Point</param>
        private void MyDrawReversibleRectangle(Point p1, Point p2)
        {
            Rectangle r;
            r = new Rectangle();
            // DrawReversibleFrame works in screen coordinates, so both corners are converted
            // first; the frame is then normalised so that any drag direction gives a positive
            // width and height.
            p1 = panel1.PointToScreen(p1);
            p2 = panel1.PointToScreen(p2);

            // Determine the initial rectangle coordinates...
            if (p1.X < p2.X)
            {
                r.X = p1.X;
                r.Width = p2.X - p1.X;
            }
            else
            {
                r.X = p2.X;
                r.Width = p1.X - p2.X;
            }

            if (p1.Y < p2.Y)
            {
                r.Y = p1.Y;
                r.Height = p2.Y - p1.Y;
            }
            else
            {
                r.Y = p2.Y;
                r.Height = p1.Y - p2.Y;
            }

            // A reversible frame inverts what lies under it, so drawing the same rectangle a
            // second time erases it; the mouse handlers rely on this.
            ControlPaint.DrawReversibleFrame(r, Color.WhiteSmoke, FrameStyle.Dashed);
        }

        private void UniSchedule_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

            Graphics gr = e.Graphics;
            gr.Clear(Color.White);
            // 25 rows make a header plus 24 hours, and 8 columns make an hour-label column plus 7
            // days. Example: a 253 by 640 panel gives vstep 10 and hstep 80.
            vstep = (float)((panel1.Height - 3) / 25.0);
            hstep = (float)(panel1.Width/8.0);

            // Font size is vstep minus 6, so vstep has to be above 6 for the Font to be created.
            Font DayFont = new Font("Arial", vstep - 6);
            string[] dayName;
            string   str = m_weekend;
            SolidBrush cBrush;
            uint     bit;
            dayName = str.Split(new char[]{','});

            int a, b, c; 
            int zmax = m_uint.Count;
            for (a = 0; a < zmax; a++)
            {
                /// 區分顏色
                cBrush = new SolidBrush(m_PeriodColor[a]);                
                /// 列印 Schedule Period or Alarm Period
                bit = 0x0001;
                for (b = 0; b < 7; b++)
                {
                    for (c = 0; c < 24; c++)
                    {
                        uint[,] s = (uint[,])m_uint[a];
                        if ((s[b, c] & bit) != 0)
                        {
                            // Each day column is split into zmax equal slices, one per kind, and
                            // the +1 on both axes skips the label column and header row. Example:
                            // with hstep 80 and zmax 2, column 0 draws schedule at x 80 to 120 and
                            // alarm at x 120 to 160.
                            gr.FillRectangle(cBrush, (b + 1) * (hstep) + a * hstep / zmax, (c + 1) * (vstep),
                                                      hstep / zmax, vstep);
                        }
                    }
                }
            }
            gr.FillRectangle(m_HeaderColor, 0, 0, panel1.Width, vstep);
            float v;
            int t1;
            /// 0 ~ 7
            for (v = hstep, t1 = 0; v < panel1.Width; v += hstep, t1++)
            {
                gr.DrawLine(Pens.Gray, v, 0, v, panel1.Height);

                if (t1 == 0)
                    gr.DrawString(dayName[t1], DayFont, m_SunDayColor, v, 0);
                else
                    gr.DrawString(dayName[t1], DayFont, m_OtherDayColor, v, 0);
            }
            // Horizontal lines run for every row, but hour labels only for the 24 rows under the
            // header.
            for (v = vstep, t1 = 0; v < panel1.Height; v += vstep, t1++)
            {
                gr.DrawLine(Pens.Gray, 0, v, panel1.Width, v);
                if (t1 < 24)
                {
                    string s = t1.ToString("00") + ":00";
                    gr.DrawString(s, DayFont, Brushes.Gray, 0, v-1);
                }
                
            }
            
        }

        private void panel1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            /// 如果UnitType是SP&AP
            if (m_PeriodType == (int)usrType.Both)
                return;
            /// 是否可修改
            if (m_bReadOnly)
                return;
            /// MouseDown = ture
            mdown = true;

            // Clamps the press point into the day and hour area so that a drag never starts in the
            // label column or header row.
            int Cx = e.X;
            int Cy = e.Y;
            if (Cx < hstep)
                Cx = (int)hstep + 1;
            if (Cx > panel1.Width)
                Cx = panel1.Width - 1;
            if (Cy < vstep)
                Cy = (int)vstep + 1;
            if (Cy > panel1.Height)
                Cy = panel1.Height - 1;

            ptOriginal.X = Cx;
            ptOriginal.Y = Cy;
            // -1 marks that no frame has been drawn yet, so MouseMove has nothing to erase on its
            // first call.
            ptLast.X = -1;
            ptLast.Y = -1;
            this.ParentForm.Text = e.Location.ToString() + ptOriginal.ToString();

        }

        private void panel1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            /// 如果UnitType是SP&AP
            if (m_PeriodType == (int)usrType.Both)
                return;
            /// 是否可修改
            if (m_bReadOnly)
                return;
            int Cx = e.X;
            int Cy = e.Y;
            if (Cx < hstep)
                Cx = (int)hstep + 1;
            if (Cx > panel1.Width)
                Cx = panel1.Width - 1;
            if (Cy < vstep)
                Cy = (int)vstep + 1;
            if (Cy > panel1.Height)
                Cy = panel1.Height - 1;           
            
            Point ptCurrent = new Point(Cx, Cy);
            /// 如果點滑動 mdown = TRUE
            if (mdown)
            {
                // Erases the previous frame by drawing it again before drawing the new one,
                // leaving only one frame on screen.
                if (ptLast.X != -1)
                    MyDrawReversibleRectangle(ptOriginal, ptLast);
                ptLast = ptCurrent;
                // Вывести новые координаты
                MyDrawReversibleRectangle(ptOriginal, ptCurrent);
            }
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            /// 如果UnitType是SP&AP
            if (m_PeriodType == (int)usrType.Both)
                return;
            /// 是否可修改
            if (m_bReadOnly)
                return;
            // Edits go to the array chosen by m_PeriodType; Both was already rejected above.
            uint[,] schd;
            if (m_PeriodType == (int)usrType.SchedulePeriod)
                schd = schedule;
            else
                schd = Alarm;
            mdown = false;
			if (ptLast.X != -1)
				MyDrawReversibleRectangle(ptOriginal, ptLast);
			this.ParentForm.Text = ptOriginal.ToString();
            // b is the pixel column (0 is the label column) and a is the pixel row (0 is the
            // header), with a capped at 24.
            int b = (int)(e.X / hstep);
            int c, d;
			int a = (int)(e.Y / vstep);
			if (a > 24)
				a = 24;
			// A drag that ends inside the grid toggles every cell in the dragged rectangle.
			// Corners become cell indices as pixel divided by step, minus 1. Example with hstep 80
			// and vstep 10: a drag from (100,35) to (250,72) gives columns 0 to 2 and hours 2 to
			// 6.
			if (ptLast.X != -1 && ptLast.Y != -1 && b != 0 && a != 0)
            {
                int x0 = ptOriginal.X, x1 = ptLast.X;
                int y0 = ptOriginal.Y, y1 = ptLast.Y;
                if (x0 > x1) { x0 = ptLast.X; x1 = ptOriginal.X; }
                if (y0 > y1) { y0 = ptLast.Y; y1 = ptOriginal.Y; }
                x0 = (int)(x0 / hstep) - 1;
                x1 = (int)(x1 / hstep) - 1;
                if (x1 > 6)
                    x1 = 6;
                y0 = (int)(y0 / vstep) - 1;
                y1 = (int)(y1 / vstep) - 1;
                if (y1 > 23)
                    y1 = 23;
                for (c = x0; c <= x1; c++)
                {
                    for (d = y0; d <= y1; d++)
                    {
                        uint bit = 0x0001;
                        // Each cell is flipped on its own, so a mixed selection is inverted cell
                        // by cell rather than set to one state.
                        if ((schd[c, d] & bit) == 0)
                            schd[c, d] |= bit;
                        else
                        {
                            bit = ~bit;
                            schd[c, d] &= bit;
                        }
                    }
                }
            }
            else if (b == 0 && a != 0)
            {
                for (c = 0; c < 7; c++)
                {
                    uint bit = 0x0001;
                    if ((schd[c, a - 1] & bit) == 0)
                        schd[c, a - 1] |= bit;
                    else
                    {
                        bit = ~bit;
                        schd[c, a - 1] &= bit;
                    }
                }
            }
            else if (a == 0 && b != 0)
            {
                for (c = 0; c < 24; c++)
                {
                    uint bit = 0x0001;
                    if ((schd[b - 1, c] & bit) == 0)
                        schd[b - 1, c] |= bit;
                    else
                    {
                        bit = ~bit;
                        schd[b - 1, c] &= bit;
                    }
                }
            }
            else if (a == 0 && b == 0)
            {
                for (c = 0; c < 7; c++)
                {
                    for (d = 0; d < 24; d++)
                    {
                        uint bit = 0x0001;
                        if ((schd[c, d] & bit) == 0)
                            schd[c, d] |= bit;
                        else
                        {
                            bit = ~bit;
                            schd[c, d] &= bit;
                        }
                    }
                }
            }
            else
            {
                // Otherwise, as with a plain click with no drag, only the cell under the pointer
                // is flipped.
                uint bit = 0x0001;
                if ((schd[b - 1, a - 1] & bit) == 0)
                    schd[b - 1, a - 1] |= bit;
                else
                {
                    bit = ~bit;
                    schd[b - 1, a - 1] &= bit;
                }
            }

            // Resets both corners so that the next press starts a new drag, then repaints the
            // changed cells.
            ptLast.X = -1;
            ptLast.Y = -1;
            ptOriginal.X = -1;
            ptOriginal.Y = -1;
            panel1.Invalidate();
        }
   }       
}
