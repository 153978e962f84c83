namespace UniMap
{
    /// <summary>
    /// Device keys (TblDeviceType.DeviceKey, DeviceDetail.DeviceKey) that the map draws:
    /// single and dome cameras, digital input, multi-channel PTZ and digital output.
    /// </summary>
    public enum DeviceKeyConstants
    {
        emSingleCCD = 100,
        emDomeCCD = 104,
        emSingleDI = 201,
        emMultiPTZ = 202,
        emSingleDO = 203
    }
}
