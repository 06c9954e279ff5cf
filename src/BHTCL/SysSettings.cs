/*
 * Wraps two bhtlib exports that read and write a 32-bit system setting by numeric id, turning any
 * non-success return into an exception. INVALID_PARAMETER becomes the library's ArgumentException,
 * which quotes the setting name and, on a write, the value. Any other error code becomes a bare
 * SystemException.
 */
using System;
using System.Runtime.InteropServices;

namespace OBSADEX.BHTCL
{
	/// <summary>
	/// Reads and writes one system setting by its numeric id through bhtlib. The name only goes
	/// into the exception's message.
	/// </summary>
	internal class SysSettings
	{
		[DllImport("bhtlib", SetLastError=true)]
		static extern Win32.EN_ERROR	BHT_GetSysSettingDW(
			uint		uiId,
			out uint	puiValue
		);

		[DllImport("bhtlib", SetLastError=true)]
		static extern Win32.EN_ERROR	BHT_SetSysSettingDW(
			uint	uiId,
			uint	uiValue
		);

		/// <summary>
		/// Every member is static, so the private constructor leaves nothing to instantiate.
		/// </summary>
		SysSettings() {}

		internal static int	GetSysSettingDW(uint id, string name)
		{
			Win32.EN_ERROR	ret = Win32.EN_ERROR.SUCCESS;
			uint			value = 0;

			ret = BHT_GetSysSettingDW(id, out value);
			if(ret != Win32.EN_ERROR.SUCCESS) {
				if(ret == Win32.EN_ERROR.INVALID_PARAMETER) {
					throw new OBSADEX.Exception.ArgumentException(
						"The specified setting \"" + name + "\" is invalid.");
				} else {
					throw new System.SystemException();
				}
			}
			// Under the default unchecked context, readings above int.MaxValue come back negative.
			// For example, 0xFFFFFFFF reads as -1.
			return (int)value;
		}

		internal static void	SetSysSettingDW(uint id, int value, string name)
		{
			Win32.EN_ERROR	ret = Win32.EN_ERROR.SUCCESS;

			ret = BHT_SetSysSettingDW(id, (uint)value);
			if(ret != Win32.EN_ERROR.SUCCESS) {
				if(ret == Win32.EN_ERROR.INVALID_PARAMETER) {
					throw new OBSADEX.Exception.ArgumentException(
						"The specified setting \"" + name + "\" or value \""
						+ value.ToString() + "\" is invalid.");
				} else {
					throw new System.SystemException();
				}
			}
		}
	}
}
