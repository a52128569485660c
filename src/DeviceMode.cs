namespace ralmeria
{
	/// <summary>
	/// System metric indexes passed to GetSystemMetrics.
	/// </summary>
	public enum DeviceMode
	{
		SM_CONVERTIBLESLATEMODE = 0x2003
	}
}
