/*
 * Each test drives one job through the public API and, where it can, reads the value back.
 * Settings that a test does not write must still read as their defaults, such as OFF, 0, DISABLE,
 * NONE or TYPE1. The settings are static, so those default checks hold only while no other test
 * writes them. Tests without assertions pass when no call throws.
 */
using System.IO;
using OBSADEX.BHTCL;
using Xunit;
using WinKeys = System.Windows.Forms.Keys;

namespace OBSADEX.Tests
{
	/// <summary>
	/// One test a job, through the library's public classes down to the device stand-in.
	/// </summary>
	public class JobTests
	{
		[Fact]
		public void BeeperAndVibratorSwitchOnAndOff()
		{
			Beep beep = new Beep();
			beep.OnTime = 10;
			beep.Count = 2;
			// The two devices are OR-ed into one mask, so one set turns the buzzer and vibrator on
			// together. The same mask with OFF stops both.
			beep[Beep.Settings.EN_DEVICE.BUZZER | Beep.Settings.EN_DEVICE.VIBRATOR] = Beep.EN_CTRL.ON;
			beep[Beep.Settings.EN_DEVICE.BUZZER | Beep.Settings.EN_DEVICE.VIBRATOR] = Beep.EN_CTRL.OFF;
		}

		[Fact]
		public void LedTurnsOnAndOff()
		{
			LED led = new LED();
			led[LED.EN_DEVICE.BAR, LED.EN_COLOR.YELLOW] = LED.EN_CTRL.ON;
			Assert.Equal(LED.EN_CTRL.ON, led[LED.EN_DEVICE.BAR, LED.EN_COLOR.YELLOW]);
			// Only the yellow bar LED was turned on, so other colors on the bar, and yellow on RF,
			// must still read OFF.
			Assert.Equal(LED.EN_CTRL.OFF, led[LED.EN_DEVICE.BAR, LED.EN_COLOR.RED]);
			Assert.Equal(LED.EN_CTRL.OFF, led[LED.EN_DEVICE.BAR, LED.EN_COLOR.BLUE]);
			Assert.Equal(LED.EN_CTRL.OFF, led[LED.EN_DEVICE.RF, LED.EN_COLOR.YELLOW]);
			led[LED.EN_DEVICE.BAR, LED.EN_COLOR.YELLOW] = LED.EN_CTRL.OFF;
			Assert.Equal(LED.EN_CTRL.OFF, led[LED.EN_DEVICE.BAR, LED.EN_COLOR.YELLOW]);
		}

		[Fact]
		public void LedUsageReadsBack()
		{
			LED led = new LED();
			// Usage is a separate indexer from on/off. A combined value such as RF | APL must read
			// back whole, with neither flag lost.
			led.Usage[LED.EN_DEVICE.RF] = LED.EN_USAGE.RF | LED.EN_USAGE.APL;
			led.Usage[LED.EN_DEVICE.BAR] = LED.EN_USAGE.APL;
			Assert.Equal(LED.EN_USAGE.RF | LED.EN_USAGE.APL, led.Usage[LED.EN_DEVICE.RF]);
			Assert.Equal(LED.EN_USAGE.APL, led.Usage[LED.EN_DEVICE.BAR]);
		}

		[Fact]
		public void ShutDownReturns()
		{
			// The test passes if ShutDown returns without throwing.
			PwrMng.ShutDown(PwrMng.EN_SHUTDOWN_MODE.SUSPEND);
		}

		[Fact]
		public void SystemUpdateRunsOnAnExistingImage()
		{
			// GetTempFileName creates a real, empty file, so Execute finds the image. The finally
			// block removes the file even if Execute throws.
			string image = Path.GetTempFileName();
			try {
				SysModification modification = new SysModification();
				modification.FileName = image;
				modification.Mode = SysModification.EN_MODE.POWEROFF;
				modification.Execute();
			} finally {
				File.Delete(image);
			}
		}

		[Fact]
		public void BluetoothPowerReadsBack()
		{
			Bluetooth bluetooth = new Bluetooth();
			bluetooth.Power = Bluetooth.EN_POWER.ON;
			Assert.Equal(Bluetooth.EN_POWER.ON, bluetooth.Power);
			bluetooth.Power = Bluetooth.EN_POWER.OFF;
			Assert.Equal(Bluetooth.EN_POWER.OFF, bluetooth.Power);
		}

		[Fact]
		public void BeepSettingsReadBack()
		{
			Beep.Settings.Volume = Beep.Settings.EN_VOLUME.LEVEL3;
			Beep.Settings.VolumeKey = Beep.Settings.EN_VOLUME.LEVEL5;
			Beep.Settings.OnOffLaserKey = Beep.Settings.EN_ON_OFF.ON;
			Assert.Equal(Beep.Settings.EN_VOLUME.LEVEL3, Beep.Settings.Volume);
			Assert.Equal(Beep.Settings.EN_VOLUME.LEVEL5, Beep.Settings.VolumeKey);
			// VolumeHalfKey is never written here, so it must still read OFF.
			Assert.Equal(Beep.Settings.EN_VOLUME.OFF, Beep.Settings.VolumeHalfKey);
			Assert.Equal(Beep.Settings.EN_ON_OFF.ON, Beep.Settings.OnOffLaserKey);
		}

		[Fact]
		public void PowerSettingsReadBack()
		{
			PwrMng.Settings.StandbyTime = 30;
			PwrMng.Settings.AutoPowerOffBattery = 600;
			PwrMng.Settings.CPUClock = PwrMng.Settings.EN_CPU_CLOCK.FAST;
			Assert.Equal(30, PwrMng.Settings.StandbyTime);
			Assert.Equal(600, PwrMng.Settings.AutoPowerOffBattery);
			// AutoPowerOffExt is not written, so it must stay 0 even though the battery timeout
			// changed.
			Assert.Equal(0, PwrMng.Settings.AutoPowerOffExt);
			Assert.Equal(PwrMng.Settings.EN_CPU_CLOCK.FAST, PwrMng.Settings.CPUClock);
		}

		[Fact]
		public void IconSettingsReadBack()
		{
			Icon.Settings.Func = Icon.Settings.EN_STATUS.ENABLE;
			Icon.Settings.Numeric = Icon.Settings.EN_STATUS.ENABLE;
			Assert.Equal(Icon.Settings.EN_STATUS.ENABLE, Icon.Settings.Func);
			// BTPower is not written, so it must stay DISABLE after Func and Numeric were enabled.
			Assert.Equal(Icon.Settings.EN_STATUS.DISABLE, Icon.Settings.BTPower);
			Assert.Equal(Icon.Settings.EN_STATUS.ENABLE, Icon.Settings.Numeric);
		}

		[Fact]
		public void ReceiverOutputReadsBack()
		{
			Audio.Settings.EnabledOutReceiver = Audio.Settings.EN_OUT_ENABLE.ENABLE;
			Assert.Equal(Audio.Settings.EN_OUT_ENABLE.ENABLE, Audio.Settings.EnabledOutReceiver);
		}

		[Fact]
		public void TouchPanelEnableReadsBack()
		{
			TouchPanel.Settings.Enabled = 1;
			Assert.Equal(1, TouchPanel.Settings.Enabled);
		}

		[Fact]
		public void KeypadSettingsReadBack()
		{
			Keys.Settings.M3Mode = Keys.Settings.EN_MX_MODE.TRG;
			Keys.Settings.M3HMode = Keys.Settings.EN_MX_MODE.USER_DEF_CODE;
			Keys.Settings.PwrDownTime = 120;
			Assert.Equal(Keys.Settings.EN_MX_MODE.TRG, Keys.Settings.M3Mode);
			// M4Mode and KeyboardType are not written, so they must keep NONE and TYPE1.
			Assert.Equal(Keys.Settings.EN_MX_MODE.NONE, Keys.Settings.M4Mode);
			Assert.Equal(Keys.Settings.EN_MX_MODE.USER_DEF_CODE, Keys.Settings.M3HMode);
			Assert.Equal(120, Keys.Settings.PwrDownTime);
			Assert.Equal(Keys.Settings.EN_KEYBOARD_TYPE.TYPE1, Keys.Settings.KeyboardType);
		}

		[Fact]
		public void FuncAndTabKeepSeparateEnableFlags()
		{
			Keys.Settings.SetOpeEnabled(Keys.FUNC, Keys.Settings.EN_OPERATION.ENABLED);
			// FUNC is a library code and Tab a plain Windows key. Setting them to opposite values
			// shows that each keeps its own flag.
			Keys.Settings.SetOpeEnabled(WinKeys.Tab, Keys.Settings.EN_OPERATION.DISABLED);
			Assert.Equal(Keys.Settings.EN_OPERATION.ENABLED, Keys.Settings.GetOpeEnabled(Keys.FUNC));
			Assert.Equal(Keys.Settings.EN_OPERATION.DISABLED, Keys.Settings.GetOpeEnabled(WinKeys.Tab));
		}

		[Fact]
		public void BluetoothInitialPowerReadsBack()
		{
			Bluetooth.Settings.InitialPower = Bluetooth.EN_POWER.ON;
			Assert.Equal(Bluetooth.EN_POWER.ON, Bluetooth.Settings.InitialPower);
		}

		[Fact]
		public void NamedKeyCodesAreDistinctF17Keys()
		{
			WinKeys[] keys = { Keys.M1, Keys.M2, Keys.M3, Keys.M4, Keys.M5, Keys.M3H, Keys.M4H,
				Keys.M5H, Keys.ALP, Keys.SCAN, Keys.FUNC, Keys.SEND, Keys.NUM };
			// The set count equals the array length only if all 13 codes differ. The masked check
			// requires every code to carry all F17 bits; for example, key & F17 must equal F17.
			Assert.Equal(keys.Length, new System.Collections.Generic.HashSet<WinKeys>(keys).Count);
			Assert.All(keys, key => Assert.Equal(WinKeys.F17, key & WinKeys.F17));
		}
	}
}
