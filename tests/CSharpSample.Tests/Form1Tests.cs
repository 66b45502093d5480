/*
 * Tests drive a shown Form1 and read its private text boxes, buttons, handles and threads through
 * reflection. WaitForText pumps the message loop so that updates queued by background threads
 * reach the controls before an assertion runs. One test sets the CAN_PORTS environment variable
 * before creating the form and uses a WinForms timer to read and dismiss the modal message box
 * that Show raises.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CSharpSample;
using Xunit;

/// <summary>
/// Drives the real Form1 on the stand-in driver (stubs/7841.c), whose two ports are wired to each
/// other. Show runs Form1_Load; the message loop is pumped until the receive thread's update shows.
/// </summary>
public class Form1Tests
{
    /// <summary>
    /// GetField returns null for a wrong or renamed field, so a bad name fails as a
    /// NullReferenceException here; a wrong T fails as an InvalidCastException.
    /// </summary>
    static T Field<T>(Form1 form, string name) =>
        (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    static string Text(Form1 form, string name) => Field<TextBox>(form, name).Text;

    static void WaitForText(Form1 form, string name, string expected)
    {
        var watch = Stopwatch.StartNew();
        // Polls for at most 10 seconds; DoEvents lets pending UI work run, and the Assert below
        // then reports the last text seen instead of hanging.
        while (Text(form, name) != expected && watch.Elapsed < TimeSpan.FromSeconds(10))
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.Equal(expected, Text(form, name));
    }

    [Fact]
    public void StartOpensBothPortsAndCloseStopsTheirThreadsAndHandles()
    {
        var form = new Form1();
        form.Show();
        // Handles are copied now because after Close they can only be checked through the driver.
        int handle0 = Field<int>(form, "m_Handle0"), handle1 = Field<int>(form, "m_Handle1");
        Assert.True(handle0 >= 0 && handle1 >= 0);
        Assert.True(Field<Thread>(form, "m_WaitEventThread0").IsAlive);
        Assert.True(Field<Thread>(form, "m_WaitEventThread1").IsAlive);

        form.Close();

        Assert.False(Field<Thread>(form, "m_WaitEventThread0").IsAlive);
        Assert.False(Field<Thread>(form, "m_WaitEventThread1").IsAlive);
        // A released handle answers CanGetRcvCnt with Error_Invalid_Handle.
        Assert.Equal(Pci7841.Error_Invalid_Handle, Pci7841.CanGetRcvCnt(handle0));
        Assert.Equal(Pci7841.Error_Invalid_Handle, Pci7841.CanGetRcvCnt(handle1));
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 0)]
    public void SendIsReceivedOnTheOtherPort(int from, int to)
    {
        // using disposes the form even when an assertion throws mid-loop.
        using (var form = new Form1())
        {
            form.Show();
            // Two sends check that the counts step from 1 to 2, not just that they are set once.
            for (int frame = 1; frame <= 2; frame++)
            {
                Field<Button>(form, "buttonSend" + from).PerformClick();

                Assert.Equal(frame.ToString(), Text(form, "textBoxTXCount" + from));
                Assert.Matches("^[0-9A-F]{8,16}$", Text(form, "textBoxTXData" + from));
                WaitForText(form, "textBoxRXCount" + to, frame.ToString());
                Assert.Equal(Text(form, "textBoxTXData" + from), Text(form, "textBoxRXData" + to));
            }
            // The sending port's own receive count stays empty: a frame appears only on the other
            // port.
            Assert.Equal("", Text(form, "textBoxRXCount" + from));
            form.Close();
        }
    }

    [Theory]
    [InlineData("0", "Port 0 is not found!")]
    [InlineData("1", "Port 1 is not found!")]
    public void MissingPortIsReportedAndClosesTheWindow(string ports, string message)
    {
        string shown = null;
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        // The message box is modal: the timer runs inside its loop, reads it and presses OK.
        timer.Tick += (sender, e) =>
        {
            foreach (Form open in Application.OpenForms)
            {
                if (open is Form1) { continue; }
                // The first open form that is not Form1 is taken to be the message box, and its
                // private text is read.
                shown = (string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open);
                // Setting DialogResult ends the modal loop, so Show below can return.
                open.DialogResult = DialogResult.OK;
                timer.Stop();
                return;
            }
        };
        Environment.SetEnvironmentVariable("CAN_PORTS", ports);
        try
        {
            var form = new Form1();
            timer.Start();
            form.Show();

            Assert.Equal(message, shown);
            Assert.True(form.IsDisposed);
            // A null thread field shows that no receive thread was started for the missing port.
            Assert.Null(Field<Thread>(form, "m_WaitEventThread0"));
        }
        finally
        {
            // Cleared in finally so later tests create the form without this setting.
            Environment.SetEnvironmentVariable("CAN_PORTS", null);
            timer.Dispose();
        }
    }
}
