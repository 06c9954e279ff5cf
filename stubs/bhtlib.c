/*
 * Stand-in for the handheld terminal's native library bhtlib. The terminal is not on this
 * machine: this plain C library keeps the device's state in memory for the life of the process,
 * so that the OBSADEX library's code runs. It exports only the entry points that the library
 * calls. Every call returns a Win32.EN_ERROR code.
 */
#include <stdint.h>
#include <stdio.h>
#include <unistd.h>

#define SUCCESS				0
#define FILE_NOT_FOUND		2
#define INVALID_PARAMETER	87

#define SETTING_IDS		0x1000	/* settings ids run below this */
#define LED_DEVICES		2		/* 0 bar, 1 RF */
#define LED_USAGE_MASK	0x3		/* RF | APL */
#define LAST_SHUTDOWN	5		/* COLD */
#define MAX_TIME		0x7FFFFFFFu

static uint32_t settings[SETTING_IDS];
static uint32_t led_status[LED_DEVICES];
static uint32_t led_usage[LED_DEVICES];
static uint32_t bt_power;

uint32_t BHT_GetSysSettingDW(uint32_t id, uint32_t *value)
{
	if (id >= SETTING_IDS)
		return INVALID_PARAMETER;
	*value = settings[id];
	return SUCCESS;
}

uint32_t BHT_SetSysSettingDW(uint32_t id, uint32_t value)
{
	if (id >= SETTING_IDS)
		return INVALID_PARAMETER;
	settings[id] = value;
	return SUCCESS;
}

static uint32_t start(const char *device, uint32_t on, uint32_t off, uint16_t count, int freq)
{
	if (on > MAX_TIME || off > MAX_TIME)
		return INVALID_PARAMETER;
	fprintf(stderr, "bhtlib: %s on %u off %u count %u frequency %d\n", device, on, off, count, freq);
	return SUCCESS;
}

uint32_t BHT_StartBeeperOnly(uint32_t on, uint32_t off, uint16_t count, uint16_t freq)
{
	return start("beeper", on, off, count, freq);
}

uint32_t BHT_StartVibrationOnly(uint32_t on, uint32_t off, uint16_t count)
{
	return start("vibrator", on, off, count, -1);
}

uint32_t BHT_SetNLedOn(uint32_t device, uint32_t color)
{
	if (device >= LED_DEVICES)
		return INVALID_PARAMETER;
	led_status[device] |= color;
	return SUCCESS;
}

uint32_t BHT_SetNLedOff(uint32_t device, uint32_t color)
{
	if (device >= LED_DEVICES)
		return INVALID_PARAMETER;
	led_status[device] &= ~color;
	return SUCCESS;
}

uint32_t BHT_GetNLedStatusEx(uint32_t device, uint32_t *status)
{
	if (device >= LED_DEVICES)
		return INVALID_PARAMETER;
	*status = led_status[device];
	return SUCCESS;
}

uint32_t BHT_SetNLedControl(uint32_t device, uint32_t usage)
{
	if (device >= LED_DEVICES || (usage & ~LED_USAGE_MASK) != 0)
		return INVALID_PARAMETER;
	led_usage[device] = usage;
	return SUCCESS;
}

uint32_t BHT_GetNLedControl(uint32_t device, uint32_t *usage)
{
	if (device >= LED_DEVICES)
		return INVALID_PARAMETER;
	*usage = led_usage[device];
	return SUCCESS;
}

uint32_t BHT_ShutdownSystem(uint32_t mode)
{
	if (mode > LAST_SHUTDOWN)
		return INVALID_PARAMETER;
	fprintf(stderr, "bhtlib: shutdown mode %u\n", mode);
	return SUCCESS;
}

uint32_t BHT_SystemModify(const char *file, uint32_t mode)
{
	if (mode != 0)
		return INVALID_PARAMETER;
	if (access(file, F_OK) != 0)
		return FILE_NOT_FOUND;
	fprintf(stderr, "bhtlib: system update from %s mode %u\n", file, mode);
	return SUCCESS;
}

uint32_t BHT_BT_PowerOn(void)
{
	bt_power = 1;
	return SUCCESS;
}

uint32_t BHT_BT_PowerOff(void)
{
	bt_power = 0;
	return SUCCESS;
}

uint32_t BHT_BT_GetPowerStatus(uint32_t *status)
{
	*status = bt_power;
	return SUCCESS;
}
