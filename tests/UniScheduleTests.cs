/*
 * Exercises the UniSchedule week grid by clicking and dragging on its drawing panel, saving, and
 * reading the stored rows back through SchedulePeriodList and AlarmPeriodList. Grid maps a day and
 * hour to panel pixels and raises the panel's protected mouse handlers by reflection. It then
 * pumps messages so the control reacts as it would to real input. Rows are rendered as weekday,
 * start and end, in the order the list returns them, with Sunday stored as 7. The Database
 * collection keeps these tests from running in parallel with the other tests in that collection.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TelvanorDB;
using Tests;
using Xunit;
using Sched = UniSchedule.UniSchedule;

[Collection("Database")]
public class UniScheduleTests
{
    // One schedule control in a shown window; cells are addressed as (day 0 = Sunday .. 6, hour).
    class Grid
    {
        public Form Form = new Form();
        public Sched Control = new Sched();
        public Panel Panel;

        public Grid()
        {
            Form.ClientSize = new Size(500, 400);
            Form.Controls.Add(Control);
            // The grid is drawn on the control's first child, taken to be a Panel, and all
            // coordinates below are relative to it.
            Panel = (Panel)Control.Controls[0];
            Form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// H is the width of one of eight columns: the hour labels, then Sunday to Saturday. V
        /// splits the height, less 3 pixels, into 25 rows: the day headers, then hours 0 to 23.
        /// </summary>
        float H { get { return Panel.Width / 8f; } }
        float V { get { return (Panel.Height - 3) / 25f; } }
        /// <summary>
        /// Points aim at the middle of a cell, past the label column and header row; with a 400
        /// pixel wide panel, H is 50 and day 1 lands at x = 2.5 * 50 = 125.
        /// </summary>
        public Point Cell(int day, int hour) { return new Point((int)((day + 1.5f) * H), (int)((hour + 1.5f) * V)); }
        public Point DayHeader(int day) { return new Point((int)((day + 1.5f) * H), (int)(V / 2)); }
        public Point HourLabel(int hour) { return new Point((int)(H / 2), (int)((hour + 1.5f) * V)); }
        public Point Corner { get { return new Point((int)(H / 2), (int)(V / 2)); } }

        void Mouse(string what, Point p)
        {
            // OnMouseDown, OnMouseMove and OnMouseUp are protected on Control, hence the
            // reflection; each event is a left-button event at the given point, followed by
            // DoEvents so the control repaints.
            typeof(Control).GetMethod("On" + what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Panel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
            Application.DoEvents();
        }

        public void Click(Point p) { Mouse("MouseDown", p); Mouse("MouseUp", p); }

        public void Drag(Point from, Point to) { Mouse("MouseDown", from); Mouse("MouseMove", to); Mouse("MouseUp", to); }

        // The colour painted in a cell's schedule strip (the left half of its day column).
        public Color Shown(int day, int hour)
        {
            using (Bitmap shot = new Bitmap(Panel.Width, Panel.Height))
            {
                Panel.DrawToBitmap(shot, new Rectangle(0, 0, Panel.Width, Panel.Height));
                // Sampling at day + 1.25 columns lands in the middle of the left half of the
                // column, whatever the right half shows.
                return shot.GetPixel((int)((day + 1.25f) * H), (int)((hour + 1.5f) * V));
            }
        }
    }

    static List<string> ScheduleRows(int oid)
    {
        SchedulePeriodList list = new SchedulePeriodList();
        // The filter keeps only one device's rows, so other devices' rows never appear here.
        list.Filter = "DeviceDetailOID = " + oid;
        list.Execute();
        List<string> rows = new List<string>();
        for (int i = 0; i < list.Count; i++)
            rows.Add(list.Item(i).WeekDay + " " + list.Item(i).StartTime + "-" + list.Item(i).EndTime);
        return rows;
    }

    static List<string> AlarmRows(int oid)
    {
        AlarmPeriodList list = new AlarmPeriodList();
        list.Filter = "DeviceDetailOID = " + oid;
        list.Execute();
        List<string> rows = new List<string>();
        for (int i = 0; i < list.Count; i++)
            rows.Add(list.Item(i).WeekDay + " " + list.Item(i).StartTime + "-" + list.Item(i).EndTime);
        return rows;
    }

    [Fact]
    public void EditAWeekSaveItAndLoadItBack()
    {
        DatabaseTestSetup.Create();
        Grid g = new Grid();
        try
        {
            g.Control.PeriodLoad(1, Sched.usrType.SchedulePeriod);
            g.Click(g.Cell(1, 8));                       // Monday 08:00
            g.Click(g.DayHeader(0));                     // all of Sunday
            g.Drag(g.Cell(3, 10), g.Cell(4, 12));        // Wednesday and Thursday 10:00 to 13:00
            g.Control.Save(Sched.usrType.SchedulePeriod);
            // A whole day is saved as 00:00 to 24:00, a drag down to the 12:00 cell ends at 13:00,
            // a drag across two days gives one row per day, and Sunday comes first as day 7.
            Assert.Equal(new[] { "7 00:00:00-24:00:00", "1 08:00:00-09:00:00", "3 10:00:00-13:00:00", "4 10:00:00-13:00:00" },
                ScheduleRows(1).ToArray());
        }
        finally { g.Form.Dispose(); }

        Grid h = new Grid();
        try
        {
            // SchdColor is set before loading so loaded cells are painted blue while unset cells
            // stay white.
            h.Control.SchdColor = Color.Blue;
            h.Control.PeriodLoad(1, Sched.usrType.SchedulePeriod);
            Assert.Equal(Color.Blue.ToArgb(), h.Shown(1, 8).ToArgb());
            // A single click marks only its one hour, so Monday 09:00 stays white.
            Assert.Equal(Color.White.ToArgb(), h.Shown(1, 9).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), h.Shown(0, 23).ToArgb());
            // Thursday 12:00, the last hour of the drag, is marked, so the dragged range includes
            // its end cell.
            Assert.Equal(Color.Blue.ToArgb(), h.Shown(4, 12).ToArgb());
        }
        finally { h.Form.Dispose(); }
    }

    [Fact]
    public void RunsOfHoursSundayAsSevenAndToggling()
    {
        DatabaseTestSetup.Create();
        // A row for device 2 is stored first, so the later save for device 1 can be shown to leave
        // it alone.
        SchedulePeriod other = new SchedulePeriod();
        other.DeviceDetailOID = 2; other.WeekDay = "3"; other.StartTime = "01:00:00"; other.EndTime = "02:00:00";
        other.Save();
        SchedulePeriod late = new SchedulePeriod();
        // Written in the form the control saves: Sunday as day 7 and an end of 24:00.
        late.DeviceDetailOID = 1; late.WeekDay = "7"; late.StartTime = "22:00:00"; late.EndTime = "24:00:00";
        late.Save();
        Grid g = new Grid();
        try
        {
            // A stored run up to 24:00 on day 7 loads into Sunday's last hours and saves back the same.
            g.Control.PeriodLoad(1, Sched.usrType.SchedulePeriod);
            g.Click(g.Cell(0, 21));                      // joins the run: 21:00 to 24:00
            g.Click(g.HourLabel(5));                     // 05:00 on every day
            g.Click(g.Cell(6, 5));                       // and off again on Saturday
            // The bottom pixel lies below the 25 equal rows, since V leaves out 3 pixels. Clicking
            // it twice shows that it toggles hour 23 and leaves nothing behind.
            Point bottom = new Point(g.Cell(6, 23).X, g.Panel.Height - 1);
            g.Click(bottom);                             // the last pixel rows are 23:00, on
            g.Click(bottom);                             // and off
            g.Control.Save(Sched.usrType.SchedulePeriod);
            // The 21:00 click merged with the stored 22:00 run into one row, and Saturday has no
            // 05:00 row after its second click.
            Assert.Equal(new[] { "7 05:00:00-06:00:00", "7 21:00:00-24:00:00", "1 05:00:00-06:00:00", "2 05:00:00-06:00:00",
                "3 05:00:00-06:00:00", "4 05:00:00-06:00:00", "5 05:00:00-06:00:00" }, ScheduleRows(1).ToArray());
            Assert.Equal(new[] { "3 01:00:00-02:00:00" }, ScheduleRows(2).ToArray());   // other devices untouched

            // The alarm grid: the corner marks every hour, Sunday again stored as day 7 (an int).
            g.Control.PeriodLoad(1, Sched.usrType.AlarmPeriod);
            g.Click(g.Corner);
            g.Control.Save(Sched.usrType.AlarmPeriod);
            // One row per day, each 00:00 to 24:00, with Sunday first as 7 and Saturday last as 6.
            Assert.Equal(7, AlarmRows(1).Count);
            Assert.Equal("7 00:00:00-24:00:00", AlarmRows(1)[0]);
            Assert.Equal("6 00:00:00-24:00:00", AlarmRows(1)[6]);

            // Both grids shown together, or read-only: clicks change nothing.
            g.Control.PeriodLoad(1, Sched.usrType.Both);
            // The corner is clicked with Both loaded, then again with read-only set; after the
            // save each grid still holds exactly its seven rows.
            g.Click(g.Corner);
            g.Control.PeriodType = Sched.usrType.AlarmPeriod;
            g.Control.ReadOnly = true;
            g.Click(g.Corner);
            g.Control.Save(Sched.usrType.Both);
            Assert.Equal(7, ScheduleRows(1).Count);
            Assert.Equal(7, AlarmRows(1).Count);
        }
        finally { g.Form.Dispose(); }
    }
}
