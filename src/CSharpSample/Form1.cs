/*
 * Drives two CAN ports of card 0 from one form. Form1_Load opens and configures both ports, hooks
 * each port's driver receive event and starts one worker thread per port. Each Send button builds
 * an eight-byte frame of random data, sends it on its port, and shows the running TX count and the
 * bytes. Each worker blocks until its port signals, drains the pending frames, adds to the RX
 * count and posts the display to the UI thread, with a per-port lock guarding the shared packet
 * and count. Closing signals each worker's stop event, joins both threads, then closes whichever
 * handles were opened.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace CSharpSample
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Parameterless signature used to marshal UpdateRX0 and UpdateRX1 onto the UI thread
        /// through BeginInvoke.
        /// </summary>
        public delegate void InvokeDelegate();
        
        /// <summary>
        /// Starts at the invalid-handle code so Form1_FormClosing, which closes only handles &gt;=
        /// 0, skips a port that never opened.
        /// </summary>
        private int m_Handle0 = Pci7841.Error_Invalid_Handle;    // Returned by CanOpenDriver().
        private int m_Handle1 = Pci7841.Error_Invalid_Handle;    // Returned by CanOpenDriver().
        /// <summary>
        /// TX counters change only on the UI thread, while RX counters are written by the worker
        /// under the port's lock and read under that lock by the UI.
        /// </summary>
        private int m_TXCount0 = 0;
        private int m_TXCount1 = 0;
        private int m_RXCount0 = 0;
        private int m_RXCount1 = 0;

        // Multi-threading.
        private Thread m_WaitEventThread0 = null;
        private Thread m_WaitEventThread1 = null;
        /// <summary>
        /// Index 0 is the stop signal set in Form1_FormClosing, and index 1 takes the driver's
        /// receive event handle in Form1_Load. The order matters because WaitAny reports the lowest
        /// index when both are signaled, so stopping wins over receiving.
        /// </summary>
        private AutoResetEvent[] m_RXEvents0 = 
            { new AutoResetEvent(false), new AutoResetEvent(false) };
        private AutoResetEvent[] m_RXEvents1 =
            { new AutoResetEvent(false), new AutoResetEvent(false) };

        // Data received.
        private Pci7841.CAN_PACKET m_RXPacket0 = new Pci7841.CAN_PACKET();
        /// <summary>
        /// Each packet holds only the last frame its worker drained, because CanRcvMsg overwrites
        /// the same struct field for every frame.
        /// </summary>
        private Pci7841.CAN_PACKET m_RXPacket1 = new Pci7841.CAN_PACKET();
        // Held while a worker reads frames into its packet and while the UI thread shows it.
        private object m_RXLock0 = new object();
        private object m_RXLock1 = new object();

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Open driver (port 0).
            Pci7841.PORT_STRUCT PortStruct = new Pci7841.PORT_STRUCT();
            // Card 0, port 0. A negative return is one of the error codes, such as
            // Error_Invalid_Handle.
            m_Handle0 = Pci7841.CanOpenDriver(0, 0);
            if (m_Handle0 < 0)
            {
                MessageBox.Show("Port 0 is not found!");
                // Close raises Form1_FormClosing, which finds no threads yet and skips any handle
                // that is still negative. The return stops Load before it configures anything.
                Close();
                return;
            }

            // Open driver (port 1).
            m_Handle1 = Pci7841.CanOpenDriver(0, 1);
            // If only port 1 fails, the close path still releases the port 0 handle that is
            // already open.
            if (m_Handle1 < 0)
            {
                MessageBox.Show("Port 1 is not found!");
                Close();
                return;
            }

            // Basic Config.
            PortStruct.mode = 0;    // Normal mode.
            // The same structure configures both ports, so they run with identical mode,
            // acceptance and baud settings.
            PortStruct.accCode = 0;
            PortStruct.accMask = 0x000007ff;
            PortStruct.baudrate = 3;    // 1M.

            // Config port 0.
            Pci7841.CanConfigPort(m_Handle0, out PortStruct);

            // Config port 1.
            Pci7841.CanConfigPort(m_Handle1, out PortStruct);

            // Get event.
            Microsoft.Win32.SafeHandles.SafeWaitHandle hevent;
            // The driver returns a wait handle for each port. Putting it at index 1 lets the
            // worker wait on driver receive notifications and its own stop event together.
            Pci7841.CanGetReceiveEvent(m_Handle0, out hevent);
            m_RXEvents0[1].SafeWaitHandle = hevent;
            Pci7841.CanGetReceiveEvent(m_Handle1, out hevent);
            m_RXEvents1[1].SafeWaitHandle = hevent;

            // Wait event thread.
            m_WaitEventThread0 = new Thread(new ThreadStart(WaitEventProc0));
            // Threads start only after both handles and events are set, because the workers use
            // them from their first wait. These are foreground threads by default, so the process
            // stays alive until they return through the stop event.
            m_WaitEventThread0.Start();
            m_WaitEventThread1 = new Thread(new ThreadStart(WaitEventProc1));
            m_WaitEventThread1.Start();
        }

        private void buttonSend0_Click(object sender, EventArgs e)
        {
            byte[] buffer = new byte[8];
            Random rand = new Random();
            Pci7841.CAN_PACKET Packet = new Pci7841.CAN_PACKET();

            // The frame is sent with identifier 0, rtr 0 and all eight data bytes in use. The time
            // and reserved fields are zeroed.
            Packet.CAN_ID = 0;
            Packet.rtr = 0;
            Packet.len = 8;
            Packet.time = 0;
            Packet.reserved = 0;

            // NextBytes fills all eight buffer bytes. They are copied one by one because the
            // struct keeps each data byte as a separate field.
            rand.NextBytes(buffer);
            Packet.data0 = buffer[0];
            Packet.data1 = buffer[1];
            Packet.data2 = buffer[2];
            Packet.data3 = buffer[3];
            Packet.data4 = buffer[4];
            Packet.data5 = buffer[5];
            Packet.data6 = buffer[6];
            Packet.data7 = buffer[7];

            Pci7841.CanSendMsg(m_Handle0, out Packet);

            // Show
            m_TXCount0++;
            textBoxTXCount0.Text = m_TXCount0.ToString();
            // Each byte is appended as uppercase hex with no padding or separator, so bytes 0x0A
            // then 0x3F show as A3F.
            textBoxTXData0.Text = Packet.data0.ToString("X");
            textBoxTXData0.Text += Packet.data1.ToString("X");
            textBoxTXData0.Text += Packet.data2.ToString("X");
            textBoxTXData0.Text += Packet.data3.ToString("X");
            textBoxTXData0.Text += Packet.data4.ToString("X");
            textBoxTXData0.Text += Packet.data5.ToString("X");
            textBoxTXData0.Text += Packet.data6.ToString("X");
            textBoxTXData0.Text += Packet.data7.ToString("X");
        }

        /// <summary>
        /// Works the same as buttonSend0, but uses m_Handle1, m_TXCount1 and port 1's text boxes.
        /// </summary>
        private void buttonSend1_Click(object sender, EventArgs e)
        {
            byte[] buffer = new byte[8];
            Random rand = new Random();
            Pci7841.CAN_PACKET Packet = new Pci7841.CAN_PACKET();

            Packet.CAN_ID = 0;
            Packet.rtr = 0;
            Packet.len = 8;
            Packet.time = 0;
            Packet.reserved = 0;

            rand.NextBytes(buffer);
            Packet.data0 = buffer[0];
            Packet.data1 = buffer[1];
            Packet.data2 = buffer[2];
            Packet.data3 = buffer[3];
            Packet.data4 = buffer[4];
            Packet.data5 = buffer[5];
            Packet.data6 = buffer[6];
            Packet.data7 = buffer[7];

            Pci7841.CanSendMsg(m_Handle1, out Packet);

            // Show
            m_TXCount1++;
            textBoxTXCount1.Text = m_TXCount1.ToString();
            textBoxTXData1.Text = Packet.data0.ToString("X");
            textBoxTXData1.Text += Packet.data1.ToString("X");
            textBoxTXData1.Text += Packet.data2.ToString("X");
            textBoxTXData1.Text += Packet.data3.ToString("X");
            textBoxTXData1.Text += Packet.data4.ToString("X");
            textBoxTXData1.Text += Packet.data5.ToString("X");
            textBoxTXData1.Text += Packet.data6.ToString("X");
            textBoxTXData1.Text += Packet.data7.ToString("X");
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Setting index 0 of each array wakes the worker, whose WaitAny returns 0, so its loop
            // returns.
            m_RXEvents0[0].Set();
            m_RXEvents1[0].Set();

            // Join blocks the UI thread until each worker exits. The null checks cover a Load that
            // closed before starting the threads. Workers post only through BeginInvoke, which
            // does not wait for the UI thread, so the join does not wait on a queued display.
            if (m_WaitEventThread0 != null) { m_WaitEventThread0.Join(); }
            if (m_WaitEventThread1 != null) { m_WaitEventThread1.Join(); }
           
            // Handles are closed only after both workers have stopped, so no worker calls
            // CanGetRcvCnt or CanRcvMsg on a closed handle.
            if (m_Handle0 >= 0) { Pci7841.CanCloseDriver(m_Handle0); }
            if (m_Handle1 >= 0) { Pci7841.CanCloseDriver(m_Handle1); }
        }

        private void WaitEventProc0()
        {
            int Count;
            
            // A local array puts the stop event at index 0 and the driver receive event at index 1
            // for WaitAny.
            WaitHandle[] WaitEvents = new WaitHandle[2];
            WaitEvents[0] = m_RXEvents0[0];
            WaitEvents[1] = m_RXEvents0[1];

            for (; ; )
            {
                int index = WaitHandle.WaitAny(WaitEvents);
                if (index == 0)
                { 
                    // Terminator is ready.
                    return; 
                }

                // Has messages been received ?
                Count = Pci7841.CanGetRcvCnt(m_Handle0);
                // Zero, or a negative code, skips both the read and the UI update. For example, a
                // wake with 3 frames waiting reads 3 times, keeps the third frame in m_RXPacket0
                // and adds 3 to m_RXCount0.
                if (Count > 0)
                {
                    // The lock keeps UpdateRX0 from showing the packet or count partway through
                    // this drain.
                    lock (m_RXLock0)
                    {
                        for (int i = 0; i < Count; i++)
                        {
                            Pci7841.CanRcvMsg(m_Handle0, out m_RXPacket0);
                        }
                        m_RXCount0 += Count;
                    }
                    // BeginInvoke queues UpdateRX0 on the thread that owns the text box and
                    // returns at once. It is called outside the lock, so the UI can take the lock
                    // when the update runs.
                    textBoxRXData0.BeginInvoke(new InvokeDelegate(UpdateRX0));
                }

            } // loop.
        } // func.

        /// <summary>
        /// Works the same as WaitEventProc0, but for port 1, using m_RXEvents1, m_Handle1,
        /// m_RXPacket1 and m_RXLock1.
        /// </summary>
        private void WaitEventProc1()
        {
            int Count;

            WaitHandle[] WaitEvents = new WaitHandle[2];
            WaitEvents[0] = m_RXEvents1[0];
            WaitEvents[1] = m_RXEvents1[1];

            for (; ; )
            {
                int index = WaitHandle.WaitAny(WaitEvents);
                if (index == 0)
                {
                    // Terminator is ready.
                    return;
                }

                // Has messages been received ?
                Count = Pci7841.CanGetRcvCnt(m_Handle1);
                if (Count > 0)
                {
                    lock (m_RXLock1)
                    {
                        for (int i = 0; i < Count; i++)
                        {
                            Pci7841.CanRcvMsg(m_Handle1, out m_RXPacket1);
                        }
                        m_RXCount1 += Count;
                    }
                    textBoxRXData1.BeginInvoke(new InvokeDelegate(UpdateRX1));
                }
            } // loop.
        } // func.

        /// <summary>
        /// Runs on the UI thread and shows the RX total and the last drained frame in the same
        /// unpadded hex as the TX box. When several calls are queued, each one shows the latest
        /// values rather than the frame that triggered it.
        /// </summary>
        private void UpdateRX0()
        {
            lock (m_RXLock0)
            {
                textBoxRXCount0.Text = m_RXCount0.ToString();
                textBoxRXData0.Text = m_RXPacket0.data0.ToString("X");
                textBoxRXData0.Text += m_RXPacket0.data1.ToString("X");
                textBoxRXData0.Text += m_RXPacket0.data2.ToString("X");
                textBoxRXData0.Text += m_RXPacket0.data3.ToString("X");
                textBoxRXData0.Text += m_RXPacket0.data4.ToString("X");
                textBoxRXData0.Text += m_RXPacket0.data5.ToString("X");
                textBoxRXData0.Text += m_RXPacket0.data6.ToString("X");
                textBoxRXData0.Text += m_RXPacket0.data7.ToString("X");
            }
        }

        /// <summary>
        /// The UI-thread counterpart of UpdateRX0 for port 1.
        /// </summary>
        private void UpdateRX1()
        {
            lock (m_RXLock1)
            {
                textBoxRXCount1.Text = m_RXCount1.ToString();
                textBoxRXData1.Text = m_RXPacket1.data0.ToString("X");
                textBoxRXData1.Text += m_RXPacket1.data1.ToString("X");
                textBoxRXData1.Text += m_RXPacket1.data2.ToString("X");
                textBoxRXData1.Text += m_RXPacket1.data3.ToString("X");
                textBoxRXData1.Text += m_RXPacket1.data4.ToString("X");
                textBoxRXData1.Text += m_RXPacket1.data5.ToString("X");
                textBoxRXData1.Text += m_RXPacket1.data6.ToString("X");
                textBoxRXData1.Text += m_RXPacket1.data7.ToString("X");
            }
        }
    }
}
