/*
 * Runs the loading animation control in a shown form and pumps messages so its frames can advance.
 * It reads the control's private frame counter through reflection to check that the counter moves
 * while EnableLoad is on and stays put once it is off.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using UniLoading;

public class UniLoadingTests
{
    static int Frame(uLoadingMain p)
    {
        // mCount is private, so it is read through reflection; the cast expects an int.
        return (int)typeof(uLoadingMain).GetField("mCount", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p);
    }

    static void Pump(int ms)
    {
        Stopwatch w = Stopwatch.StartNew();
        // DoEvents lets the form's message loop run on this thread, and the sleep keeps the loop
        // from spinning.
        while (w.ElapsedMilliseconds < ms) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
    }

    [Fact]
    public void PlaysFramesWhileEnabledAndHoldsTheFrameWhenStopped()
    {
        using (Form f = new Form())
        {
            uLoadingMain p = new uLoadingMain();
            p.Size = new System.Drawing.Size(40, 40);
            f.Controls.Add(p);
            f.Show();
            p.EnableLoad = true;
            Pump(1200);
            // A frame is counted only once its image (wait_1..wait_7) was found and drawn.
            int seen = Frame(p);
            p.EnableLoad = false;
            // The first pump after stopping gives any tick already queued time to run before the
            // held frame is read.
            Pump(300);
            int held = Frame(p);
            Pump(400);
            Assert.InRange(held, 1, 8);
            Assert.Equal(held, Frame(p));
            // Passes unless both readings are 1, that is, unless the counter never moved past its
            // first frame.
            Assert.True(seen != 1 || held != 1, "no frame was drawn");
        }
    }
}
