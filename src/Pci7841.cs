/*
 * Declares the managed surface of the native 7841.dll: the negative return codes, three structs
 * that mirror the driver's port status, port configuration and frame layouts, and StdCall imports
 * for opening, configuring, sending, receiving, events and error registers. Every import except
 * GetDriverVersion and CanOpenDriver takes the int handle from CanOpenDriver as its first
 * argument. Form1 uses CanOpenDriver, CanConfigPort, CanGetReceiveEvent, CanGetRcvCnt, CanRcvMsg,
 * CanSendMsg and CanCloseDriver.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

public class Pci7841
{
    #region Error code (return code)
    
    /// <summary>
    /// Form1 treats any negative handle from CanOpenDriver as a failure and any handle &gt;= 0 as
    /// an open port.
    /// </summary>
    public const int NoError               = 0;
    public const int Error_Invalid_Handle  = -1;
    public const int Error_Send_Message    = -2;
    public const int Error_Receive_Message = -3;
    public const int Error_Timeout         = -4;

    #endregion

    #region Port status

    /// <summary>
    /// A single register byte, filled by CanGetPortStatus.
    /// </summary>
    public struct PORT_STATUS
    {
        public byte reg;
    }

    #endregion

    #region Port config

    /// <summary>
    /// Field order and types must match the native layout, since C# structs marshal sequentially by
    /// default. Reordering or resizing one field shifts every later one. This struct is passed to
    /// CanConfigPort and CanGetPortConfig.
    /// </summary>
    public struct PORT_STRUCT
    {
        public ushort mode; //Normal:0 LoadsimOff:1 SelfTest:2 LoadsimOn:3
        public uint accCode;
        public uint accMask;
        public ushort baudrate; //Default 1M
        public byte brp;    // Depreciated.
        public byte tseg1;  // Depreciated.
        public byte tseg2;  // Depreciated.
        public byte sjw;    // Depreciated.
        public byte sam;    // Depreciated.
    }

    #endregion

    #region CAN Packet

    /// <summary>
    /// One CAN frame. The eight payload bytes are separate fields, so callers copy them one at a
    /// time. As with PORT_STRUCT, field order and sizes must match the native layout.
    /// </summary>
    public struct CAN_PACKET
    {
        public uint CAN_ID;
        public byte rtr;
        /// <summary>
        /// Form1 sends len 8 with all eight data fields filled.
        /// </summary>
        public byte len;
        public byte data0;
        public byte data1;
        public byte data2;
        public byte data3;
        public byte data4;
        public byte data5;
        public byte data6;
        public byte data7;
        public uint time;
        public byte reserved;
    }

    #endregion

    #region Driver function

    /// <summary>
    /// Every import names 7841.dll with StdCall. The DLL is loaded at the first call to any of
    /// them, and a DllNotFoundException is thrown then if Windows cannot find it.
    /// </summary>
    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern UInt16 GetDriverVersion();

    /// <summary>
    /// card and port select the channel, and Form1 opens card 0 ports 0 and 1. The return is a
    /// handle, or a negative error code.
    /// </summary>
    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanOpenDriver(int card, int port);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanCloseDriver(int handle);

    /// <summary>
    /// Form1 fills mode, accCode, accMask and baudrate before this call, and uses the same
    /// structure for both ports.
    /// </summary>
    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanConfigPort(int handle, out PORT_STRUCT PortStruct);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanGetPortStatus(int handle, out PORT_STATUS PortStatus);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanGetPortConfig(int handle, out PORT_STRUCT PortStruct);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanDetectBaudrate(int handle, int miliSecs);

    /// <summary>
    /// Two overloads return the driver's receive event, as a raw IntPtr or wrapped in a
    /// SafeWaitHandle. Form1 uses the SafeWaitHandle form so it can assign the handle to an
    /// AutoResetEvent and wait on it.
    /// </summary>
    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanGetReceiveEvent(int handle, out System.IntPtr hevent);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanGetReceiveEvent(int handle, out SafeWaitHandle hevent);

    /// <summary>
    /// The number of received frames waiting. Form1 calls CanRcvMsg that many times per wake.
    /// </summary>
    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanGetRcvCnt(int handle);

    /// <summary>
    /// Pairs IntPtr and SafeWaitHandle overloads in the same way as CanGetReceiveEvent, here for
    /// handing an event handle to the driver under an index.
    /// </summary>
    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanInstallEvent(int handle, int index, System.IntPtr hEvent);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanInstallEvent(int handle, int index, SafeWaitHandle hEvent);
    
    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanGetLedStatus(int handle, int index);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern void CanSetLedStatus(int handle, int index, int mode);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanEnableReceive(int handle);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanDisableReceive(int handle);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanSendMsg(int handle, out CAN_PACKET packet);

    /// <summary>
    /// Fills packet with one received frame each time it is called.
    /// </summary>
    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanRcvMsg(int handle, out CAN_PACKET packet);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern void CanClearOverrun(int handle);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern void CanClearRxBuffer(int handle);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern void CanClearTxBuffer(int handle);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern byte CanGetArbitrationLostBit(int handle);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern byte CanGetErrorCode(int handle);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern byte CanGetErrorWarningLimit(int handle);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern void CanSetErrorWarningLimit(int handle, byte limit);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern byte CanGetRxErrorCount(int handle);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern byte CanGetTxErrorCount(int handle);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern int CanSetTxErrorCount(int handle, byte value);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern byte CanGetIntStatusReg(int handle);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern void CanSoftwareReset(int handle);

    /// <summary>
    /// _7841_Read returns one byte at the given offset through the handle, and _7841_Write writes
    /// one byte at an offset.
    /// </summary>
    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern byte _7841_Read(int handle, int offset);

    [DllImport("7841.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern void _7841_Write(int handle, int offset, byte data);

    #endregion
}// class
