/*
 * A COM ActiveX control is wrapped so .NET code can call it by dispatch ID and receive its two
 * events as ordinary .NET events. UniGraphClass has no C# bodies: the runtime forwards each
 * property and method to the COM object through _DUniGraph. The control raises its events through
 * _DUniGraphEvents, and the runtime delivers them to the DblClick and OnParseData delegates.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Diagnostics.CodeAnalysis;

namespace UNIGRAPHLib
{
    #region UniGraph Event Delegates

    /// <summary>
    /// Parameterless, because the matching event methods pass no arguments; ComVisible(false) keeps
    /// it out of what COM clients see.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DUniGraphEvents_DblClickEventHandler();

    [ComVisible(false)]
    public delegate void _DUniGraphEvents_OnParseDataEventHandler();

    #endregion

    #region UniGraph Interfaces
    /// <summary>
    /// InterfaceIsIDispatch routes every call through IDispatch::Invoke by DispId, so member order
    /// here does not matter but each DispId must match the control.
    /// </summary>
    [ComImport]
    [Guid("17560526-7DF7-4B61-917E-45330DE8AA2E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    public interface _DUniGraph
    {
        /// <summary>
        /// The getter and setter share one DispId; COM tells them apart by the invoke kind
        /// (property get versus put).
        /// </summary>
        [DispId(1)]
        string ImageFilePath { [DispId(1)] get; [DispId(1)] set; }

        [DispId(2)]
        int FrameIndex { [DispId(2)] get; [DispId(2)] set; }

        [DispId(3)]
        int FromIndex { [DispId(3)] get; [DispId(3)] set; }

        [DispId(4)]
        int ToIndex { [DispId(4)] get; [DispId(4)] set; }

        [DispId(5)]
        string FromTime { [DispId(5)] get; [DispId(5)] set; }

        [DispId(6)]
        string ToTime { [DispId(6)] get; [DispId(6)] set; }

        /// <summary>
        /// PreserveSig means the control's HRESULT is not turned into an exception, so a failing
        /// call returns silently.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void SetDrawData(double X, double Y, [MarshalAs(UnmanagedType.BStr)] ref string bstrName);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void FileOpen();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        void FileClose();

        /// <summary>
        /// -552 is the standard COM dispatch ID for a control's About box.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();
    }

    /// <summary>
    /// The control calls this outgoing interface on connected sinks; the .NET event wrappers
    /// implement it.
    /// </summary>
    [ComImport]
    [Guid("2E962E99-7BC8-40D1-BCBD-B245502FE7B5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DUniGraphEvents
    {
        /// <summary>
        /// -601 is the standard COM dispatch ID for a double-click event.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-601)]
        void DblClick();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnParseData();
    }
    #endregion

    /// <summary>
    /// ComImport with this Guid as the class ID means constructing UniGraphClass creates the COM
    /// control instead of a managed object, and ClassInterfaceType.None adds no generated class
    /// interface.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0E3896AA-0CAA-4DD8-81B2-95888BB2CBC3")]
    [ComSourceInterfaces(typeof(_DUniGraphEvents))]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public class UniGraphClass : _DUniGraph, UniGraph, _DUniGraphEvents_Event
    {
        /// <summary>
        /// Each extern accessor has no managed body; the runtime forwards it to the COM object
        /// under the given DispId.
        /// </summary>
        [DispId(1)]
        public virtual extern string ImageFilePath { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] set; }

        [DispId(2)]
        public virtual extern int FrameIndex { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] set; }

        [DispId(3)]
        public virtual extern int FromIndex { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] set; }

        [DispId(4)]
        public virtual extern int ToIndex { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] set; }

        [DispId(5)]
        public virtual extern string FromTime { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] set; }

        [DispId(6)]
        public virtual extern string ToTime { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] set; }

        /// <summary>
        /// Adding a handler makes the runtime connect a sink to the control's _DUniGraphEvents
        /// connection point, and removing the last one disconnects it.
        /// </summary>
        public virtual extern event _DUniGraphEvents_DblClickEventHandler DblClick;

        public virtual extern event _DUniGraphEvents_OnParseDataEventHandler OnParseData;


        #region _DUniGraph Members
        /// <summary>
        /// Dispatch IDs here must match _DUniGraph, or late-bound calls reach the wrong method.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetDrawData(double X, double Y, [MarshalAs(UnmanagedType.BStr), In, Out] ref string bstrName);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void FileOpen();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void FileClose();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        public virtual extern void AboutBox();

        #endregion
    }
}
