/*
 * These tests feed values that the library accepts at first but must refuse when the job runs.
 * They expect the library's ArgumentException, except for a missing update image, which must raise
 * FileNotFoundException.
 */
using System.IO;
using OBSADEX.BHTCL;
using Xunit;

namespace OBSADEX.Tests
{
	/// <summary>
	/// Errors that the device reports and the library turns into exceptions.
	/// </summary>
	public class NativeErrorTests
	{
		[Fact]
		public void NegativeBeepTimeIsRejected()
		{
			Beep beep = new Beep();
			// Setting OnTime to -1 does not throw. The error is expected only when the buzzer is
			// switched on.
			beep.OnTime = -1;
			Assert.Throws<OBSADEX.Exception.ArgumentException>(() => beep[Beep.Settings.EN_DEVICE.BUZZER] = Beep.EN_CTRL.ON);
		}

		[Fact]
		public void LedReadsOnUnknownDeviceAreRejected()
		{
			LED led = new LED();
			LED.EN_CTRL ctrl;
			LED.EN_USAGE usage;
			// Assigning to the captured locals turns each getter into a statement, so it can form
			// a lambda body.
			Assert.Throws<OBSADEX.Exception.ArgumentException>(() => ctrl = led[(LED.EN_DEVICE)2, LED.EN_COLOR.RED]);
			Assert.Throws<OBSADEX.Exception.ArgumentException>(() => usage = led.Usage[(LED.EN_DEVICE)2]);
			Assert.Throws<OBSADEX.Exception.ArgumentException>(() => led.Usage[(LED.EN_DEVICE)2] = LED.EN_USAGE.RF);
		}

		[Fact]
		public void UndefinedShutDownModeIsRejected()
		{
			Assert.Throws<OBSADEX.Exception.ArgumentException>(() => PwrMng.ShutDown((PwrMng.EN_SHUTDOWN_MODE)6));
		}

		[Fact]
		public void SystemUpdateReportsMissingFileAndUndefinedMode()
		{
			SysModification modification = new SysModification();
			modification.FileName = Path.Combine(Path.GetTempPath(), "no-such-image.bin");
			Assert.Throws<FileNotFoundException>(() => modification.Execute());

			string image = Path.GetTempFileName();
			try {
				// The same object is reused with a file that exists, so the undefined mode 1 is
				// the only thing left to reject.
				modification.FileName = image;
				modification.Mode = (SysModification.EN_MODE)1;
				Assert.Throws<OBSADEX.Exception.ArgumentException>(() => modification.Execute());
			} finally {
				File.Delete(image);
			}
		}

		[Fact]
		public void UndefinedBluetoothPowerIsRejected()
		{
			Bluetooth bluetooth = new Bluetooth();
			// A power value of 2 is outside the defined members, so the setter must refuse it.
			Assert.Throws<OBSADEX.Exception.ArgumentException>(() => bluetooth.Power = (Bluetooth.EN_POWER)2);
		}
	}
}
