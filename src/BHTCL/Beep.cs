/*
 * Drives the buzzer and vibrator through native bhtlib calls and exposes the beep-related device
 * settings. Each instance keeps an on time, off time, count and frequency, which the device
 * indexer reads whenever it is set to ON, so changing them affects only later writes. The nested
 * Settings properties are static and independent of any instance, each going straight to
 * SysSettings with one identifier. Native error codes become ArgumentException for
 * INVALID_PARAMETER and SystemException for anything else.
 */
using System;
using System.Runtime.InteropServices;

namespace OBSADEX.BHTCL
{
	public class Beep
	{
		/// <summary>
		/// Every bit an EN_DEVICE value may carry; the indexer rejects any value with a bit outside
		/// this mask.
		/// </summary>
		const Settings.EN_DEVICE	DEVICE_MASK	= 
			Settings.EN_DEVICE.BUZZER | Settings.EN_DEVICE.VIBRATOR;

		[DllImport("bhtlib", SetLastError=true)]
		static extern Win32.EN_ERROR	BHT_StartBeep(
			uint	uiOnTime,
			uint	uiOffTime,
			ushort	ushRepCnt,
			ushort	ushFreq
		);

		[DllImport("bhtlib", SetLastError=true)]
		static extern Win32.EN_ERROR	BHT_StartBeeperOnly(
			uint	uiOnTime,
			uint	uiOffTime,
			ushort	ushRepCnt,
			ushort	ushFreq
		);

		[DllImport("bhtlib", SetLastError=true)]
		static extern Win32.EN_ERROR	BHT_StartVibrationOnly(
			uint	uiOnTime,
			uint	uiOffTime,
			ushort	ushRepCnt
		);

		/// <summary>
		/// Initial values for the four fields below; OFF requests to the buzzer also reuse
		/// DEFAULT_FREQUENCY.
		/// </summary>
		public const int	DEFAULT_ON_TIME		= 5;
		public const int	DEFAULT_OFF_TIME	= 5;
		public const int	DEFAULT_COUNT		= 1;
		public const int	DEFAULT_FREQUENCY	= 2;

		/// <summary>
		/// Per-instance pattern read by the indexer setter; the properties store any int, and the
		/// casts to uint and ushort happen only when a device is switched on.
		/// </summary>
		int	_OnTime		= DEFAULT_ON_TIME;
		int	_OffTime	= DEFAULT_OFF_TIME;
		int	_Count		= DEFAULT_COUNT;
		int	_Frequency	= DEFAULT_FREQUENCY;
        
		public Beep()
		{}
        
		public class Settings
		{
			/// <summary>
			/// Flags enum, so both devices can be named at once as BUZZER | VIBRATOR, value 3.
			/// </summary>
			[Flags]
			public enum EN_DEVICE
			{
				BUZZER	= 0x00000001,		// beeper of BHT-700AR/CL
				VIBRATOR= 0x00000002		// vibrator of BHT-700Q
			}
			public enum	EN_VOLUME
			{
				OFF		= 0x00000000, 
				LEVEL1	= 0x00000001,
				LEVEL2	= 0x00000002,
				LEVEL3	= 0x00000003,
				LEVEL4	= 0x00000004,
				LEVEL5	= 0x00000005
			}
			public enum EN_ON_OFF
			{
				OFF = 0x00000000,
				ON		
			}
            
			/// <summary>
			/// Identifiers passed to SysSettings, one per static property below, each sent together
			/// with its member name as text.
			/// </summary>
			enum EN_SETTINGS_INT
			{
				DEVICE			= 0x00000300,
				VOLUME			= 0x00000301,
				VOLUME_KEY		= 0x00000302,
				VOLUME_TAP		= 0x00000303,
				SWITCH_TRG		= 0x00000304,
				VOLUME_HALFKEY	= 0x00000305,
				SWITCH_LASER	= 0x00000306
			}
			Settings() {}
			/// <summary>
			/// Each property reads or writes one setting directly; getters cast the stored integer
			/// without a range check, so an unlisted value comes back as a bare number.
			/// </summary>
			public static EN_DEVICE	Device
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.DEVICE,
						(int)value,
						EN_SETTINGS_INT.DEVICE.ToString()
					);
				}
				get {
					return (EN_DEVICE)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.DEVICE,
						EN_SETTINGS_INT.DEVICE.ToString()
					);
				}
			}
			public static EN_VOLUME	Volume
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.VOLUME,
						(int)value,
						EN_SETTINGS_INT.VOLUME.ToString()
					);
				}
				get {
					return (EN_VOLUME)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.VOLUME,
						EN_SETTINGS_INT.VOLUME.ToString()
					);
				}
			}
			public static EN_VOLUME	VolumeKey
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.VOLUME_KEY,
						(int)value,
						EN_SETTINGS_INT.VOLUME_KEY.ToString()
					);
				}
				get {
					return (EN_VOLUME)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.VOLUME_KEY,
						EN_SETTINGS_INT.VOLUME_KEY.ToString()
					);
				}
			}
			public static EN_VOLUME	VolumeTap
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.VOLUME_TAP,
						(int)value,
						EN_SETTINGS_INT.VOLUME_TAP.ToString()
					);
				}
				get {
					return (EN_VOLUME)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.VOLUME_TAP,
						EN_SETTINGS_INT.VOLUME_TAP.ToString()
					);
				}
			}
			public static EN_ON_OFF OnOffTrgKey
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.SWITCH_TRG,
						(int)value,
						EN_SETTINGS_INT.SWITCH_TRG.ToString()
					);
				}
				get {
					return (EN_ON_OFF)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.SWITCH_TRG,
						EN_SETTINGS_INT.SWITCH_TRG.ToString()
					);
				}
			}
			public static EN_VOLUME	VolumeHalfKey
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.VOLUME_HALFKEY,
						(int)value,
						EN_SETTINGS_INT.VOLUME_HALFKEY.ToString()
					);
				}
				get {
					return (EN_VOLUME)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.VOLUME_HALFKEY,
						EN_SETTINGS_INT.VOLUME_HALFKEY.ToString()
					);
				}
			}
			public static EN_ON_OFF OnOffLaserKey
			{
				set {
					SysSettings.SetSysSettingDW(
						(uint)EN_SETTINGS_INT.SWITCH_LASER,
						(int)value,
						EN_SETTINGS_INT.SWITCH_LASER.ToString()
					);
				}
				get {
					return (EN_ON_OFF)SysSettings.GetSysSettingDW(
						(uint)EN_SETTINGS_INT.SWITCH_LASER,
						EN_SETTINGS_INT.SWITCH_LASER.ToString()
					);
				}
			}
		}
		public enum EN_CTRL
		{
			OFF = 0x00000000,
			ON
		}
        
		/// <summary>
		/// Index [Settings.EN_DEVICE]
		/// </summary>
		public EN_CTRL	this[Settings.EN_DEVICE Device]
		{
			// Set-only. The buzzer is handled first and the vibrator only if that step succeeded,
			// so a buzzer failure leaves the vibrator untouched.
			set {
				Win32.EN_ERROR	ret = Win32.EN_ERROR.SUCCESS;
				bool			ret2;

				// Rejects zero and any bit outside DEVICE_MASK: 1, 2 and 3 pass, while 0 or 4
				// throw before any native call.
				if(((Device & ~DEVICE_MASK) != 0) || (Device == 0)) {
					throw new OBSADEX.Exception.ArgumentException(
						"The specified device \"" + Device.ToString() + "\" is invalid.");
				}
				// EN_CTRL defines only 0 and 1, so a cast value such as 2 is refused here.
				ret2 = System.Enum.IsDefined(typeof(EN_CTRL), value);
				if(!ret2) {
					throw new OBSADEX.Exception.ArgumentException(
						"The specified value \"" + value.ToString() + "\" is invalid.");
				}

				if((Device & Settings.EN_DEVICE.BUZZER) != 0) {
					if(value == EN_CTRL.ON) {
						// In the default unchecked context the casts wrap: Count 70000 becomes
						// 4464 as a ushort, and OnTime -1 becomes 4294967295.
						ret = BHT_StartBeeperOnly(
							(uint)_OnTime, (uint)_OffTime, (ushort)_Count, (ushort)_Frequency
						);
					} else {
						// OFF sends on time 0, off time 1 and count 0, ignoring the instance
						// fields.
						ret = BHT_StartBeeperOnly(0, 1, 0, DEFAULT_FREQUENCY);
					}
				}
				// ret is still SUCCESS when only the vibrator was requested, so this branch then
				// runs on its own.
				if((ret == Win32.EN_ERROR.SUCCESS) && (Device & Settings.EN_DEVICE.VIBRATOR) != 0) {
					if(value == EN_CTRL.ON) {
						ret = BHT_StartVibrationOnly(
							(uint)_OnTime, (uint)_OffTime, (ushort)_Count);
					} else {
						ret = BHT_StartVibrationOnly(0, 1, 0);
					}
				}
				// The returned code does not name the rejected parameter, so the message lists all
				// four fields.
				if(ret != Win32.EN_ERROR.SUCCESS) {
					if(ret == Win32.EN_ERROR.INVALID_PARAMETER) {
						throw new OBSADEX.Exception.ArgumentException(
							"On Time\"" + _OnTime.ToString() + "\" or Off Time\"" + _OffTime.ToString()
							+ "\" or Frequency\""   + _Frequency.ToString() + "\" or Count\""
							+ _Count.ToString() + "\" specification is invalid."
						);
					} else {
						throw new System.SystemException();
					}
				}
			}
		}

		/// <summary>
		/// The property OnTime sets the beep time
		/// </summary>
		public int	OnTime
		{ 
			// Stored as given; a bad value can only come back from the native call the next time
			// the indexer is set to ON.
			set {
				_OnTime = value;
			}
			get {
				return _OnTime;
			}
		}

		/// <summary>
		/// The property OffTime sets the beep rest time
		/// </summary>
		public int	OffTime
		{
			set {
				_OffTime = value;
			}
			get {
				return _OffTime;
			}
		}

		/// <summary>
		/// The property Count sets the repeat count of beep.
		/// </summary>
		public int	Count
		{
			set {
				_Count = value;
			}
			get {
				return _Count;
			}
		}

		/// <summary>
		/// The property Frequency sets the frequency.
		/// </summary>
		public int	Frequency
		{
			set {
				_Frequency = value;
			}
			get {
				return _Frequency;
			}
		}
	}
}
