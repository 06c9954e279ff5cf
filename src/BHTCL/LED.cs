/*
 * Turns LEDs on and off and reads their state through native bhtlib calls, addressing each LED by
 * a device and a color bit. The two-key indexer validates its arguments, calls the matching native
 * on or off function and maps native errors to exceptions; its getter reads a status word and
 * tests one color bit. The Usage field reaches a per-device usage value through a second native
 * pair.
 */
using System;
using System.Runtime.InteropServices;


namespace OBSADEX.BHTCL
{
	public class LED {

		[DllImport("bhtlib", SetLastError=true)]
		static extern Win32.EN_ERROR	BHT_GetNLedStatus(
			out uint	puiStatus
		);
        
		[DllImport("bhtlib", SetLastError=true)]
		static extern Win32.EN_ERROR	BHT_SetNLedStatus(
			uint	uiStatus
		);

		[DllImport("bhtlib", SetLastError=true)]
		static extern Win32.EN_ERROR	BHT_GetNLedStatusEx(
			uint	uiLedDevice,
			out uint	puiStatus
		);
        
		[DllImport("bhtlib", SetLastError=true)]
		static extern Win32.EN_ERROR	BHT_SetNLedOn(
			uint	uiLedDevice,
			uint	uiLedNum
		);

		[DllImport("bhtlib", SetLastError=true)]
		static extern Win32.EN_ERROR	BHT_SetNLedOff(
			uint	uiLedDevice,
			uint	uiLedNum
		);

		[DllImport("bhtlib", SetLastError=true)]
		static extern Win32.EN_ERROR	BHT_GetNLedControl(
			uint	uiLedDevice,
			out uint	puiUsage
		);
      
		[DllImport("bhtlib", SetLastError=true)]
		static extern Win32.EN_ERROR	BHT_SetNLedControl(
			uint	uiLedDevice,
			uint	uiUsage
		);

		public enum EN_COLOR
		{
			RED		= 0x00000001,
			BLUE	= 0x00000002,
			YELLOW	= 0x00000010,
			/// <summary>
			/// GREEN is an alias for BLUE, value 2, so both names read and write the same LED bit.
			/// </summary>
			GREEN	= BLUE
		}
    
		public enum EN_DEVICE
		{
			BAR	= 0x00000000,
			/// <summary>
			/// RF shares value 1 with RED; BAR is 0.
			/// </summary>
			RF	= (int)EN_COLOR.RED,
		}

		public enum EN_CTRL
		{
			OFF = 0x00000000,
			ON	= 0x00000001
		}

		/// <summary>
		/// Flags, so RF | APL, value 3, is a valid combined usage.
		/// </summary>
		[Flags]
		public enum EN_USAGE
		{
			RF  = 0x00000001,
			APL = 0x00000002,
		}

		public LED()
		{
		}
		public EN_CTRL	this[EN_DEVICE device, EN_COLOR color]
		{
			set {
				Win32.EN_ERROR	ret = Win32.EN_ERROR.SUCCESS;
				bool	ret2;

				// IsDefined accepts only single listed values, so a combination such as RED |
				// YELLOW (0x11) is refused; one call addresses one color.
				ret2 = System.Enum.IsDefined(typeof(EN_COLOR), color);
				if(!ret2) {
					throw new OBSADEX.Exception.ArgumentException(
						"The specified color \"" + color.ToString() + "\" is invalid."
					);
				}
				ret2 = System.Enum.IsDefined(typeof(EN_DEVICE), device);
				if(!ret2) {
					throw new OBSADEX.Exception.ArgumentException(
						"The specified device \"" + device.ToString() + "\" is invalid."
					);
				}

				// Values other than OFF and ON are rejected only after the color and device checks
				// pass.
				if(value == EN_CTRL.OFF) {
					ret = BHT_SetNLedOff((uint)device, (uint)color);
				} else if(value == EN_CTRL.ON) {
					ret = BHT_SetNLedOn((uint)device, (uint)color);
				} else {
					throw new OBSADEX.Exception.ArgumentException(
						"The specified control \"" + value.ToString() + "\" is invalid.");
				}
                
				if(ret != Win32.EN_ERROR.SUCCESS) {
					if(ret == Win32.EN_ERROR.INVALID_PARAMETER) {
						throw new OBSADEX.Exception.ArgumentException(
							"The specified device \"" + device.ToString() + "\" is invalid.");
					} else {
						throw new System.SystemException();
					}
				}
			}
			// Unlike the setter, the getter does not check device in managed code; an unknown
			// device is caught only when the native call returns INVALID_PARAMETER.
			get {
				Win32.EN_ERROR	ret = Win32.EN_ERROR.SUCCESS;
				EN_CTRL			ctrl = EN_CTRL.OFF;
				bool	ret2;
				uint			status = 0;

				ret2 = System.Enum.IsDefined(typeof(EN_COLOR), color);
				if(!ret2) {
					throw new OBSADEX.Exception.ArgumentException(
						"The specified color \"" + color.ToString() + "\" is invalid."
					);
				}
                
				ret = BHT_GetNLedStatusEx((uint)device, out status);
				if(ret != Win32.EN_ERROR.SUCCESS) {
					status = 0;
					if(ret == Win32.EN_ERROR.INVALID_PARAMETER) {
						throw new OBSADEX.Exception.ArgumentException(
							"The specified device \"" + device.ToString() + "\" is invalid.");
					} else {
						throw new System.SystemException();
					}
				}

				// Tests one bit of the status word: with status 0x11, RED and YELLOW read ON and
				// BLUE reads OFF.
				if((status & (uint)color) != 0) {
					ctrl = EN_CTRL.ON;
				} else {
					ctrl = EN_CTRL.OFF;
				}
				return ctrl;
			}
		}

		/// <summary>
		/// Holds no fields and only forwards to the native usage functions, so every instance
		/// behaves the same.
		/// </summary>
		public class UsageCollection
		{
			internal UsageCollection()
			{
			}

			public EN_USAGE	this[EN_DEVICE device]
			{
				// Neither device nor value is checked in managed code; both go to the native call,
				// and an INVALID_PARAMETER message names both.
				set {
					Win32.EN_ERROR	ret = Win32.EN_ERROR.SUCCESS;

					ret = BHT_SetNLedControl((uint)device, (uint)value);
					if(ret != Win32.EN_ERROR.SUCCESS) {
						if(ret == Win32.EN_ERROR.INVALID_PARAMETER) {
							throw new OBSADEX.Exception.ArgumentException(
								"The specified device \"" + device.ToString() + "\" or factor \""
								+ value.ToString() + "\" is invalid."
							);
						} else {
							throw new System.SystemException();
						}
					}
				}
				get {
					Win32.EN_ERROR	ret = Win32.EN_ERROR.SUCCESS;
					uint			usage = 0;

					ret = BHT_GetNLedControl((uint)device, out usage);
					if(ret != Win32.EN_ERROR.SUCCESS) {
						if(ret == Win32.EN_ERROR.INVALID_PARAMETER) {
							throw new OBSADEX.Exception.ArgumentException(
								"The specified device \"" + device.ToString() + "\" is invalid.");
						} else {
							throw new System.SystemException();
						}
					}
					// The raw word is cast unchecked, so bits beyond RF and APL pass through.
					return (LED.EN_USAGE)usage;
				}
			}
		}

		/// <summary>
		/// One collection per LED instance, created with the object.
		/// </summary>
		public UsageCollection Usage = new UsageCollection();
	}
}
