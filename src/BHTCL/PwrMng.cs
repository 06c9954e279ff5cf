/*
 * Shuts the system down in a chosen mode through a native bhtlib call and exposes power-related
 * settings as static properties backed by SysSettings. ShutDown passes its mode straight through,
 * mapping INVALID_PARAMETER to ArgumentException and any other failure to SystemException.
 */
using System;
using System.Runtime.InteropServices;

namespace OBSADEX.BHTCL
{
	public class PwrMng
	{
		[DllImport("bhtlib", SetLastError=true)]
		static extern Win32.EN_ERROR	BHT_ShutdownSystem(
			EN_SHUTDOWN_MODE uiMode
		);
		~PwrMng()
		{
		}
		/// <summary>
		/// There is no managed check of mode; an undefined value such as 9 reaches the native call
		/// and is judged there.
		/// </summary>
		public static void ShutDown(EN_SHUTDOWN_MODE mode)
		{
			Win32.EN_ERROR	ret;

			ret = BHT_ShutdownSystem(mode);
			if(ret != Win32.EN_ERROR.SUCCESS)
			{
				if(ret == Win32.EN_ERROR.INVALID_PARAMETER) {
					throw new OBSADEX.Exception.ArgumentException(
						"Specified mode for ShutDown \"" + mode.ToString() + "\" is invalid."
					);
				} else {
					throw new System.SystemException();
				}
			}
			return;
		}
		public class Settings
		{
			public enum EN_CPU_CLOCK
			{
				NORMAL	= 0x00000000,
				FAST	= 0x00000004
			}
			/// <summary>
			/// STANDBY_TIME is 0x100 and the next three count up to CPU_CLOCK at 0x103; SUSPEND_RF
			/// is set explicitly to 0x106.
			/// </summary>
			enum EN_SETTINGS_INT
			{
				STANDBY_TIME = 0x00000100,
				BATT_POWEROFF,
				EXT_POWEROFF,
				CPU_CLOCK,
				SUSPEND_RF		= 0x00000106,
			}
			public enum EN_SUSPEND
			{
				DISABLE	= 0x00000000,
				ENABLE	= 0x00000001,
			}

			/// <summary>
			/// The integer properties pass the value through unchanged, with no range check in
			/// managed code.
			/// </summary>
			public static int	StandbyTime
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.STANDBY_TIME,
						value,
						EN_SETTINGS_INT.STANDBY_TIME.ToString()
					);
				}
				get {
					return SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.STANDBY_TIME,
						EN_SETTINGS_INT.STANDBY_TIME.ToString()
					);
				}
			}
			public static int	AutoPowerOffBattery
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.BATT_POWEROFF,
						value,
						EN_SETTINGS_INT.BATT_POWEROFF.ToString()
					);
				}
				get {
					return SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.BATT_POWEROFF,
						EN_SETTINGS_INT.BATT_POWEROFF.ToString()
					);
				}
			}
			public static int	AutoPowerOffExt
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.EXT_POWEROFF,
						value,
						EN_SETTINGS_INT.EXT_POWEROFF.ToString()
					);
				}
				get {
					return SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.EXT_POWEROFF,
						EN_SETTINGS_INT.EXT_POWEROFF.ToString()
					);
				}
			}
			/// <summary>
			/// NORMAL is 0 and FAST is 4; any other stored number reads back as an unnamed
			/// EN_CPU_CLOCK.
			/// </summary>
			public static EN_CPU_CLOCK	CPUClock
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.CPU_CLOCK,
						(int)value,
						EN_SETTINGS_INT.CPU_CLOCK.ToString()
					);
				}
				get {
					return (EN_CPU_CLOCK)SysSettings.GetSysSettingDW(
						 (uint)EN_SETTINGS_INT.CPU_CLOCK,
						EN_SETTINGS_INT.CPU_CLOCK.ToString()
					);
				}
			}
			public static EN_SUSPEND	EnabledAutoPowerOffRF
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.SUSPEND_RF,
						(int)value,
						EN_SETTINGS_INT.SUSPEND_RF.ToString()
					);
				}
				get {
					return (EN_SUSPEND)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.SUSPEND_RF,
						EN_SETTINGS_INT.SUSPEND_RF.ToString()
					);
				}
			}
		}
		/// <summary>
		/// Values 0 to 5 are the integers handed to BHT_ShutdownSystem, since this enum is itself
		/// the native parameter type.
		/// </summary>
		public enum	EN_SHUTDOWN_MODE
		{
			WARM				= 0,
			SUSPEND				= 1,
			COLD_BOOT_REGINIT	= 2,
			COLD_BOOT_REGREMAIN	= 3,
			SYSMODIFY			= 4,
			COLD				= 5,
		}
	}
}
