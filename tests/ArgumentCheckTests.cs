/*
 * These tests cast enums past their defined members, or pass a key the method does not accept.
 * They expect the library's ArgumentException from the Beep indexer, the LED indexer and
 * Keys.Settings.SetOpeEnabled.
 */
using OBSADEX.BHTCL;
using Xunit;

namespace OBSADEX.Tests
{
	/// <summary>
	/// Argument checks that end before any native call.
	/// </summary>
	public class ArgumentCheckTests
	{
		[Fact]
		public void BeepRejectsInvalidDeviceAndControl()
		{
			Beep beep = new Beep();
			// A zero device mask, device 4 and control 2 must each be refused.
			Assert.Throws<OBSADEX.Exception.ArgumentException>(() => beep[0] = Beep.EN_CTRL.ON);
			Assert.Throws<OBSADEX.Exception.ArgumentException>(() => beep[(Beep.Settings.EN_DEVICE)4] = Beep.EN_CTRL.ON);
			Assert.Throws<OBSADEX.Exception.ArgumentException>(() => beep[Beep.Settings.EN_DEVICE.BUZZER] = (Beep.EN_CTRL)2);
		}

		[Fact]
		public void LedSetterRejectsUndefinedColorDeviceAndControl()
		{
			LED led = new LED();
			// Each call puts exactly one argument out of range, so every check is tested on its
			// own.
			Assert.Throws<OBSADEX.Exception.ArgumentException>(() => led[LED.EN_DEVICE.BAR, (LED.EN_COLOR)4] = LED.EN_CTRL.ON);
			Assert.Throws<OBSADEX.Exception.ArgumentException>(() => led[(LED.EN_DEVICE)2, LED.EN_COLOR.RED] = LED.EN_CTRL.ON);
			Assert.Throws<OBSADEX.Exception.ArgumentException>(() => led[LED.EN_DEVICE.BAR, LED.EN_COLOR.RED] = (LED.EN_CTRL)2);
		}

		[Fact]
		public void SetOpeEnabledRejectsOtherKeys()
		{
			// SCAN is a named key code, but unlike FUNC it must still be refused.
			Assert.Throws<OBSADEX.Exception.ArgumentException>(() =>
				Keys.Settings.SetOpeEnabled(Keys.SCAN, Keys.Settings.EN_OPERATION.ENABLED));
		}
	}
}
