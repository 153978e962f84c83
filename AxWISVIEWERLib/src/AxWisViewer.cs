/*
 * Hosts a COM control inside Windows Forms through AxHost. The constructor gives AxHost a class
 * ID, and AxHost creates the control. AttachInterfaces then stores the control's dispatch
 * interface in ocx, and CreateSink hooks an AxWisViewerEventMulticaster to its event source. Every
 * property and method is a thin pass-through: it throws InvalidActiveXStateException while ocx is
 * null and otherwise forwards its arguments and result unchanged. Events flow the other way: the
 * control calls the multicaster, which builds an event object and calls an internal RaiseOn method
 * here, and that method invokes the matching public event.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AxWISVIEWERLib
{
	/// <summary>
	/// Designers wire MDClick when the control is double-clicked, and the Clsid attribute carries
	/// the same class ID the constructor passes to AxHost.
	/// </summary>
	[DefaultEvent("MDClick")]
	[System.Windows.Forms.AxHost.ClsidAttribute("{effdeeec-f9e1-4461-91d2-daeb8cc595f1}")]
	[DesignTimeVisible(true)]
	public class AxWisViewer : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// Typed interface to the created control, shared by every member. It stays null until
		/// AttachInterfaces succeeds, and every forwarding member tests it first.
		/// </summary>
		private WISVIEWERLib._DWisViewer ocx = null;
		/// <summary>
		/// Sink object that receives the control's event calls; it is created in CreateSink and
		/// held here alongside the cookie that connected it.
		/// </summary>
		private AxWisViewerEventMulticaster eventMulticaster = null;

		/// <summary>
		/// AxHost uses this class ID string to create the COM control; it is the same value as the
		/// Clsid attribute on the class.
		/// </summary>
		public AxWisViewer() : base("effdeeec-f9e1-4461-91d2-daeb8cc595f1")
		{
		}
		
		/// <summary>
		/// DispId 1 binds this property to the control's dispatch member. Hidden keeps the designer
		/// from serializing it, since reading it before the control exists would throw.
		/// </summary>
		[DispId(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string SetID
		{
			get
			{
				// The null test turns a call made before the control is created, or after
				// AttachInterfaces failed, into InvalidActiveXStateException naming the member and
				// whether it was a get or a set.
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("SetID", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.SetID;
			}
			set
			{
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("SetID", ActiveXInvokeKind.PropertySet);
				}
				ocx.SetID = value;
			}
		}

		/// <summary>
		/// Same pattern as SetID under DispId 2; the value goes straight to the control with no
		/// checks in this wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(2)]
		public virtual string SetNewPwd
		{
			get
			{
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("SetNewPwd", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.SetNewPwd;
			}
			set
			{
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("SetNewPwd", ActiveXInvokeKind.PropertySet);
				}
				ocx.SetNewPwd = value;
			}
		}

		/// <summary>
		/// DispId 3; as with the two properties above, the wrapper does not inspect value before
		/// forwarding it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(3)]
		public virtual string SetPwd
		{
			get
			{
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("SetPwd", ActiveXInvokeKind.PropertyGet);
				}
				return ocx.SetPwd;
			}
			set
			{
				if (ocx == null)
				{
					throw new InvalidActiveXStateException("SetPwd", ActiveXInvokeKind.PropertySet);
				}
				ocx.SetPwd = value;
			}
		}

		/// <summary>
		/// Synchronized makes the generated add and remove accessors lock the instance, so handlers
		/// subscribed from several threads are not lost. RaiseOnMDClick raises this event.
		/// </summary>
		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event _DWisViewerEvents_MDClickEventHandler MDClick;

		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event _DWisViewerEvents_AVIPathEventHandler AVIPath;

		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event _DWisViewerEvents_LBtnDownEventHandler LBtnDown;

		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event _DWisViewerEvents_ConnStatusEventHandler ConnStatus;

		/// <summary>
		/// Raised from the multicaster's RxVideoFrame; handlers may change e.pHeader and e.pBody,
		/// and those values are sent back to the control.
		/// </summary>
		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event _DWisViewerEvents_RxVideoFrameEventHandler RxVideoFrame;

		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event _DWisViewerEvents_RxAudioFrameEventHandler RxAudioFrame;

		/// <summary>
		/// All methods below follow one pattern: check ocx, then forward the call and return the
		/// control's result as is; no argument is validated here.
		/// </summary>
		public virtual void ViewerOpen()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("ViewerOpen", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ViewerOpen();
		}

		public virtual void ViewerClose()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("ViewerClose", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ViewerClose();
		}

		public virtual void SetRemoteIP(string pCameraIP)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetRemoteIP", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetRemoteIP(pCameraIP);
		}

		/// <summary>
		/// Returns the control's bool directly; the wrapper gives no extra meaning to false.
		/// </summary>
		public virtual bool StartVideoRecord()
		{
			bool returnValue;
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("StartVideoRecord", ActiveXInvokeKind.MethodInvoke);
			}
			returnValue = ocx.StartVideoRecord();
			return returnValue;
		}

		public virtual void StopVideoRecord()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("StopVideoRecord", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.StopVideoRecord();
		}

		public virtual void SetFilePath(string pFilePath)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetFilePath", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetFilePath(pFilePath);
		}

		public virtual bool AudioStart()
		{
			bool returnValue;
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("AudioStart", ActiveXInvokeKind.MethodInvoke);
			}
			returnValue = ocx.AudioStart();
			return returnValue;
		}

		public virtual void AudioStop()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("AudioStop", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.AudioStop();
		}

		public virtual short GetConnectStatus()
		{
			short returnValue;
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetConnectStatus", ActiveXInvokeKind.MethodInvoke);
			}
			returnValue = ocx.GetConnectStatus();
			return returnValue;
		}

		public virtual string encode()
		{
			string returnValue;
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("encode", ActiveXInvokeKind.MethodInvoke);
			}
			returnValue = ocx.encode();
			return returnValue;
		}

		public virtual void SetImageSize(short width, short height)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetImageSize", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetImageSize(width, height);
		}

		/// <summary>
		/// inBufferPtr is passed by ref, so whatever the control writes into it reaches the
		/// caller's variable as well as the returned int.
		/// </summary>
		public virtual int Status(ref int inBufferPtr)
		{
			int returnValue;
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("Status", ActiveXInvokeKind.MethodInvoke);
			}
			returnValue = ocx.Status(ref inBufferPtr);
			return returnValue;
		}

		public virtual string GetMDDRect(short mdCount, short per1, short per2, short per3)
		{
			string returnValue;
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetMDDRect", ActiveXInvokeKind.MethodInvoke);
			}
			returnValue = ocx.GetMDDRect(mdCount, per1, per2, per3);
			return returnValue;
		}

		public virtual short SetClientCookie(string cookieBuf)
		{
			short returnValue;
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetClientCookie", ActiveXInvokeKind.MethodInvoke);
			}
			returnValue = ocx.SetClientCookie(cookieBuf);
			return returnValue;
		}

		/// <summary>
		/// The port arrives as a string and is forwarded unparsed, so any parsing or range check
		/// happens in the control, whose bool result is returned.
		/// </summary>
		public virtual bool SetBasePortNumber(string portStr)
		{
			bool returnValue;
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetBasePortNumber", ActiveXInvokeKind.MethodInvoke);
			}
			returnValue = ocx.SetBasePortNumber(portStr);
			return returnValue;
		}

		public virtual bool SetStreamPortNumber(string portStr)
		{
			bool returnValue;
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetStreamPortNumber", ActiveXInvokeKind.MethodInvoke);
			}
			returnValue = ocx.SetStreamPortNumber(portStr);
			return returnValue;
		}

		public virtual void SetMDPage()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetMDPage", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetMDPage();
		}

		public virtual void SetPTLocation(short x, short y)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetPTLocation", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetPTLocation(x, y);
		}

		public virtual void PanTilt(short status)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("PanTilt", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.PanTilt(status);
		}

		public virtual void ZoomIn(short status)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("ZoomIn", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ZoomIn(status);
		}

		public virtual void UpsideDown(short status)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("UpsideDown", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.UpsideDown(status);
		}

		public virtual void Mirrored(short status)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("Mirrored", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Mirrored(status);
		}

		public virtual void SetVideoFormat(short format)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetVideoFormat", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetVideoFormat(format);
		}

		public virtual void SetDisplayOn(short on)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetDisplayOn", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetDisplayOn(on);
		}

		public virtual void SetFileName(string pFileName)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetFileName", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetFileName(pFileName);
		}

		/// <summary>
		/// pBuf is by ref and bufLen by value; both the int result and any value written to pBuf
		/// come straight from the control.
		/// </summary>
		public virtual int GetImageRawData(ref int pBuf, int bufLen)
		{
			int returnValue;
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetImageRawData", ActiveXInvokeKind.MethodInvoke);
			}
			returnValue = ocx.GetImageRawData(ref pBuf, bufLen);
			return returnValue;
		}

		public virtual short GetResolution()
		{
			short returnValue;
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetResolution", ActiveXInvokeKind.MethodInvoke);
			}
			returnValue = ocx.GetResolution();
			return returnValue;
		}

		public virtual void SetFirmwareVer(string verString)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetFirmwareVer", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetFirmwareVer(verString);
		}

		public virtual void SetModelID(string id)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetModelID", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetModelID(id);
		}

		public virtual string GetAVIPath()
		{
			string returnValue;
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetAVIPath", ActiveXInvokeKind.MethodInvoke);
			}
			returnValue = ocx.GetAVIPath();
			return returnValue;
		}

		public virtual void OpenMDD(short index, string szMDDName)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("OpenMDD", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.OpenMDD(index, szMDDName);
		}

		public virtual void OpenMSD()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("OpenMSD", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.OpenMSD();
		}

		public virtual void SetAVIPath()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetAVIPath", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetAVIPath();
		}

		public virtual void SetIEMax()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetIEMax", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetIEMax();
		}

		public virtual void SetMDDName(short index, string szMDDName)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetMDDName", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetMDDName(index, szMDDName);
		}

		public virtual void SetMDDPosition(short index, string szName, short x1, short y1, short x2, short y2)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetMDDPosition", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetMDDPosition(index, szName, x1, y1, x2, y2);
		}

		public virtual void SnapVideo()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SnapVideo", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SnapVideo();
		}

		public virtual short GetSelMD()
		{
			short returnValue;
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetSelMD", ActiveXInvokeKind.MethodInvoke);
			}
			returnValue = ocx.GetSelMD();
			return returnValue;
		}

		public virtual bool SetHttpPortNumber(string portStr)
		{
			bool returnValue;
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetHttpPortNumber", ActiveXInvokeKind.MethodInvoke);
			}
			returnValue = ocx.SetHttpPortNumber(portStr);
			return returnValue;
		}

		/// <summary>
		/// Handle for the event connection made in CreateSink; DetachSink uses it to disconnect.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// AxHost calls this to connect events. It passes ocx, so it depends on AttachInterfaces
		/// having set it. If connecting throws, the exception is dropped, the events are never
		/// raised, and cookie may stay null.
		/// </summary>
		protected override void CreateSink()
		{
			try 
			{
				eventMulticaster = new AxWisViewerEventMulticaster(this);
				// The third argument names the event interface the sink implements, so the
				// control's event calls arrive at the multicaster's methods.
				cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(WISVIEWERLib._DWisViewerEvents));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Disconnects the sink. Any failure is caught and ignored, including the case where cookie
		/// was never set because CreateSink failed.
		/// </summary>
		protected override void DetachSink()
		{
			try 
			{
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// GetOcx returns the created COM object and the cast selects its dispatch interface. If
		/// either step throws, ocx stays null and every member then throws
		/// InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces() 
		{
			try 
			{
				ocx = (WISVIEWERLib._DWisViewer) GetOcx();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Called from the multicaster with this AxWisViewer as sender; when there are no
		/// subscribers, nothing is invoked.
		/// </summary>
		internal void RaiseOnMDClick(object sender, _DWisViewerEvents_MDClickEvent e)
		{
			if (MDClick != null) 
			{
				MDClick(sender, e);
			}
		}

		internal void RaiseOnAVIPath(object sender, _DWisViewerEvents_AVIPathEvent e)
		{
			if (AVIPath != null) 
			{
				AVIPath(sender, e);
			}
		}

		internal void RaiseOnLBtnDown(object sender, _DWisViewerEvents_LBtnDownEvent e)
		{
			if (LBtnDown != null) 
			{
				LBtnDown(sender, e);
			}
		}

		internal void RaiseOnConnStatus(object sender, _DWisViewerEvents_ConnStatusEvent e)
		{
			if (ConnStatus != null) 
			{
				ConnStatus(sender, e);
			}
		}

		/// <summary>
		/// Handlers run synchronously on this call, so any change they make to e is visible to the
		/// multicaster once this returns.
		/// </summary>
		internal void RaiseOnRxVideoFrame(object sender, _DWisViewerEvents_RxVideoFrameEvent e)
		{
			if (RxVideoFrame != null) 
			{
				RxVideoFrame(sender, e);
			}
		}

		internal void RaiseOnRxAudioFrame(object sender, _DWisViewerEvents_RxAudioFrameEvent e)
		{
			if (RxAudioFrame != null) 
			{
				RxAudioFrame(sender, e);
			}
		}
	}
}
