using System;
using OBSADEX.BHTCL;

namespace OBSADEX.Example
{
	/// <summary>
	/// Uses the library as a terminal application would and prints what comes back.
	/// </summary>
	class Program
	{
		static void Main()
		{
			Beep beep = new Beep();
			beep.OnTime = 10;
			beep[Beep.Settings.EN_DEVICE.BUZZER] = Beep.EN_CTRL.ON;

			LED led = new LED();
			led[LED.EN_DEVICE.BAR, LED.EN_COLOR.GREEN] = LED.EN_CTRL.ON;
			Console.WriteLine("Bar LED green: " + led[LED.EN_DEVICE.BAR, LED.EN_COLOR.GREEN]);

			Bluetooth bluetooth = new Bluetooth();
			bluetooth.Power = Bluetooth.EN_POWER.ON;
			Console.WriteLine("Bluetooth power: " + bluetooth.Power);

			Beep.Settings.Volume = Beep.Settings.EN_VOLUME.LEVEL4;
			Console.WriteLine("Beeper volume: " + Beep.Settings.Volume);
		}
	}
}
