namespace VideoKernal
{
	/// <summary>
	/// Values handed to Player.Talk: 0 stops talking and returns to video only (1 starts talk).
	/// </summary>
	public enum EnumTalkStatus : short
	{
		Video4 = 0
	}

	/// <summary>
	/// Player.CameraStatus: 1 no video (gray), the state a tile starts in.
	/// </summary>
	public enum EnumDeviceStatus : short
	{
		Unlink = 1
	}

	/// <summary>
	/// Player.AlarmStatus: 1 no alarm configured and none raised (gray).
	/// </summary>
	public enum EnumAlarmStatus : short
	{
		AlarmOff = 1
	}

	/// <summary>
	/// Player.Compression: 3 is the middle level every new tile starts with.
	/// </summary>
	public enum EnumCompressLevel : short
	{
		Middle = 3
	}
}
