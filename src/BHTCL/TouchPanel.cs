/*
 * Reads and writes the touch panel enabled setting, identifier 0x901, as a plain integer through
 * SysSettings; both classes have private constructors.
 */
namespace OBSADEX.BHTCL
{
	public class TouchPanel
	{
		TouchPanel()
		{}

		public class Settings
		{
			enum EN_SETTINGS_INT
			{
				ENABLED	= 0x00000901
			}
			Settings() {}
			public static int	Enabled
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.ENABLED,
						value,
						EN_SETTINGS_INT.ENABLED.ToString()
					);
				}
				get {
					return SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.ENABLED,
						EN_SETTINGS_INT.ENABLED.ToString()
					);
				}
			}
		}
	}// class TouchPanel
}
