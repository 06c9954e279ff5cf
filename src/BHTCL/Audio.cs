/*
 * Exposes one device setting, whether audio output goes to the receiver, as a static property that
 * reads and writes identifier 0x00000D00 and its name through SysSettings.
 */
namespace OBSADEX.BHTCL
{
	public class Audio
	{
		Audio() {}
		public class Settings
		{
			enum EN_SETTINGS_INT
			{
				OUTPUT_RECEIVER = 0x00000D00
			}
			public enum EN_OUT_ENABLE
			{
				DISABLE = 0x00000000,
				ENABLE	= 0x00000001
			}
			public static EN_OUT_ENABLE	EnabledOutReceiver
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.OUTPUT_RECEIVER,
						(int)value,
						EN_SETTINGS_INT.OUTPUT_RECEIVER.ToString()
					);
				}
				get {
					return (EN_OUT_ENABLE)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.OUTPUT_RECEIVER,
						EN_SETTINGS_INT.OUTPUT_RECEIVER.ToString()
					);
				}
			}
		}
	} // class Audio
}
