using UniBasic;

namespace SYBEVIO2._0
{
    public partial class usrDeviceConfig : usrBasic
    {
		/// <summary>
		/// Signature for marshalling a player error message onto the UI thread.
		/// </summary>
		private delegate void InvokeShowPlayerErrorMessage(string CameraName, string MessageCode, string Message);

		/// <summary>
		/// Lets a state refresh be invoked from non-UI threads.
		/// </summary>
		private delegate void InvokeUpdateState();
	}
}
