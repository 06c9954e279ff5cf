/*
 * Reads and writes whether each status-bar indicator is enabled, one static property per
 * indicator, each passing an identifier and its name to SysSettings. The outer Icon class holds no
 * state, and Settings has a private constructor, so its properties are used statically.
 * Identifiers come from one enum in which every member after the first is numbered implicitly.
 */
using System;

namespace OBSADEX.BHTCL
{
	public class Icon
	{
		public Icon()
		{}
        
		public class Settings
		{
			/// <summary>
			/// DISABLE is 0 and ENABLE takes the implicit value 1; these are the integers written
			/// to the settings.
			/// </summary>
			public enum	EN_STATUS
			{
				DISABLE = 0,
				ENABLE
			}

			/// <summary>
			/// Only BATTERY has an explicit value, 0x700, since the extra leading zero does not
			/// change it; the rest count up by one, so SHIFTKEY is 0x701 and NUMERIC 0x709.
			/// Inserting or reordering a member shifts every later identifier.
			/// </summary>
			enum EN_SETTINGS_INT
			{
				BATTERY = 0x000000700,		// Battery
				SHIFTKEY,			// Shift key
				STANDBY,			// Standby
				WIRELESS,			// Wireless LAN
				SIP,				// SIP
				ALPHABET,			// Alphabet
				FUNC,				// Func
				BLUETOOTH,			// Bluetooth
				FUNC2,				// Func2
				NUMERIC				// Numeric
			}
			Settings()
			{}

			/// <summary>
			/// Getters cast the stored integer without checking it, so a value other than 0 or 1 is
			/// returned as an unnamed EN_STATUS.
			/// </summary>
			public static EN_STATUS	Battery
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.BATTERY,
						(int)value,
						EN_SETTINGS_INT.BATTERY.ToString()
					);
				}
				get {
					return (EN_STATUS)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.BATTERY,
						EN_SETTINGS_INT.BATTERY.ToString()
					);
				}
			}
			public static EN_STATUS	ShiftKey
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.SHIFTKEY,
						(int)value,
						EN_SETTINGS_INT.SHIFTKEY.ToString()
					);
				}
				get {
					return (EN_STATUS)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.SHIFTKEY,
						EN_SETTINGS_INT.SHIFTKEY.ToString()
					);
				}
			}
			public static EN_STATUS	Standby
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.STANDBY,
						(int)value,
						EN_SETTINGS_INT.STANDBY.ToString()
					);
				}
				get {
					return (EN_STATUS)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.STANDBY,
						EN_SETTINGS_INT.STANDBY.ToString()
					);
				}
			}
			public static EN_STATUS	Wireless
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.WIRELESS,
						(int)value,
						EN_SETTINGS_INT.WIRELESS.ToString()
					);
				}
				get {
					return (EN_STATUS)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.WIRELESS,
						EN_SETTINGS_INT.WIRELESS.ToString()
					);
				}
			}
			public static EN_STATUS	SIP
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.SIP,
						(int)value,
						EN_SETTINGS_INT.SIP.ToString()
					);
				}
				get {
					return (EN_STATUS)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.SIP,
						EN_SETTINGS_INT.SIP.ToString()
					);
				}
			}
			public static EN_STATUS	Alphabet
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.ALPHABET,
						(int)value,
						EN_SETTINGS_INT.ALPHABET.ToString()
					);
				}
				get {
					return (EN_STATUS)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.ALPHABET,
						EN_SETTINGS_INT.ALPHABET.ToString()
					);
				}
			}
			public static EN_STATUS	Func
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.FUNC,
						(int)value,
						EN_SETTINGS_INT.FUNC.ToString()
					);
				}
				get {
					return (EN_STATUS)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.FUNC,
						EN_SETTINGS_INT.FUNC.ToString()
					);
				}
			}
			/// <summary>
			/// Named BTPower but bound to the BLUETOOTH identifier, 0x707, and BLUETOOTH is also
			/// the name text passed along.
			/// </summary>
			public static EN_STATUS	BTPower
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.BLUETOOTH,
						(int)value,
						EN_SETTINGS_INT.BLUETOOTH.ToString()
					);
				}
				get {
					return (EN_STATUS)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.BLUETOOTH,
						EN_SETTINGS_INT.BLUETOOTH.ToString()
					);
				}
			}
			/// <summary>
			/// NUMERIC is 0x709, one past FUNC2.
			/// </summary>
			public static EN_STATUS	Numeric
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.NUMERIC,
						(int)value,
						EN_SETTINGS_INT.NUMERIC.ToString()
					);
				}
				get {
					return (EN_STATUS)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.NUMERIC,
						EN_SETTINGS_INT.NUMERIC.ToString()
					);
				}
			}
		}
	}
}
