/*
 * Tests the hBar slider by calling its protected mouse handlers at chosen x positions and reading
 * value and the valChange events. Bar builds a 208 pixel bar with blank images in a shown form, so
 * each pixel position maps onto the value range in a known way. The tests cover click, drag, moves
 * with no button held, clamping to Min and Max, and snapping to Step or to AllowValue. They also
 * check the green cue-in mark drawn at its value's position.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using UniScrollBar;

public class UniScrollBarTests
{
    static void Mouse(Control c, string what, int x)
    {
        // Events use the left button at half the bar's height, followed by DoEvents so any repaint
        // runs.
        typeof(Control).GetMethod("On" + what, BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, c.Height / 2, 0) });
        Application.DoEvents();
    }

    static hBar Bar(Form f, int min, int max, int step)
    {
        // 208 px wide with an 8 px cursor: 200 px of track starting at x = 4.
        hBar bar = new hBar();
        // The images are blank bitmaps; only the cursor's 8 pixel width matters for the track
        // geometry.
        bar.cursorImage = new Bitmap(8, 8);
        bar.barImage = new Bitmap(10, 4);
        bar.Width = 208; bar.Height = 16;
        bar.Max = max; bar.Min = min; bar.Step = step;
        f.Controls.Add(bar);
        f.Show();
        Application.DoEvents();
        return bar;
    }

    [Fact]
    public void ClickAndDragMoveTheCursorAndRaiseValChange()
    {
        using (Form f = new Form())
        {
            hBar bar = Bar(f, 0, 100, 1);
            List<int> seen = new List<int>();
            bar.valChange += delegate(object s, valChangeArgs e) { seen.Add(e.value); };
            bar.value = 30;                     // set from code: no event
            Assert.Empty(seen);
            // Over 0 to 100, each pixel of the 200 pixel track is half a unit, so offsets 100 and
            // 150 give 50 and 75, each raised through valChange.
            Mouse(bar, "MouseDown", 4 + 100);   // click in the middle
            Mouse(bar, "MouseMove", 4 + 150);   // drag
            Mouse(bar, "MouseUp", 4 + 150);
            Mouse(bar, "MouseMove", 4 + 20);    // no button held: nothing
            // Only mouse-driven changes are in the list: the code-set 30 and the buttonless move
            // to offset 20 left no trace.
            Assert.Equal(new[] { 50, 75 }, seen.ToArray());
            Assert.Equal(75, bar.value);
            bar.cueIn = 10; bar.cueInVisible = true;
            bar.cueOut = 75; bar.cueOutVisible = true;
            using (Bitmap shot = new Bitmap(bar.Width, bar.Height))
            {
                bar.DrawToBitmap(shot, new Rectangle(0, 0, bar.Width, bar.Height));
                // cueIn 10 sits 10 * 2 = 20 pixels into the track, so x = 24 on the top row shows
                // its mark.
                Assert.Equal(Color.Green.ToArgb(), shot.GetPixel(4 + 20, 1).ToArgb());   // cue-in mark
            }
        }
    }

    [Fact]
    public void ValuesSnapToStepOrAllowedValuesWithinMinMax()
    {
        using (Form f = new Form())
        {
            hBar bar = Bar(f, 10, 50, 5);       // 5 px of track per unit
            Mouse(bar, "MouseDown", 4 + 62);    // 22.4 -> 20
            Assert.Equal(20, bar.value);
            // Offset 68 at 5 pixels per unit is 13.6 above Min, giving 23.6, and the nearer step
            // is 25.
            Mouse(bar, "MouseMove", 4 + 68);    // 23.6 -> 25
            Assert.Equal(25, bar.value);
            // Positions past either end of the track clamp to Max 50 or Min 10.
            Mouse(bar, "MouseMove", 400);       // past the end
            Assert.Equal(50, bar.value);
            Mouse(bar, "MouseMove", -50);
            Assert.Equal(10, bar.value);
            Mouse(bar, "MouseUp", -50);
            bar.AllowValue = new[] { 10, 40 };
            // With AllowValue set, the raw 32 goes to the nearer listed value: 40 is 8 away, 10 is
            // 22 away.
            Mouse(bar, "MouseDown", 4 + 110);   // 32 -> nearest allowed 40
            Assert.Equal(40, bar.value);
            Mouse(bar, "MouseUp", 4 + 110);
            // A value above Max set from code is clamped to Max, even though 50 is not an allowed
            // value.
            bar.value = 99;
            Assert.Equal(50, bar.value);
        }
    }
}
