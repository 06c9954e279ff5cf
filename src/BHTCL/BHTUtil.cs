/*
 * Wraps device controls: public key-code constants, keyboard and Bluetooth settings, a native
 * system-update call and Bluetooth radio power. The two nested Settings classes are static-only
 * facades that read and write integer settings through SysSettings, passing a numeric id and that
 * id's enum member name, and convert between public enums and the stored int. SysModification is
 * set up through its FileName and Mode properties and then run with Execute. Bluetooth.Power calls
 * native bhtlib functions directly. Each native wrapper turns a non-success Win32.EN_ERROR code
 * into a specific exception and falls back to a bare SystemException for codes it does not single
 * out.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using OBSADEX.Exception;
namespace OBSADEX.BHTCL
{

    // Key definitions
    public class Keys
    {
        #region Key Defines
        //////////////////////////////////////////////////////////////////////////
        //
        //  For M1
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M1	= System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M2
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M2	= System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M3
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M3	= System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M4
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M4	= System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M5
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M5	= System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.F17;

        //////////////////////////////////////////////////////////////////////////
        //
        //  For M6
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M6	= System.Windows.Forms.Keys.F16 | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M7
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M7	= System.Windows.Forms.Keys.F16 | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M8
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M8	= System.Windows.Forms.Keys.F16 | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M9
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M9	= System.Windows.Forms.Keys.F16 | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M10
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M10	= System.Windows.Forms.Keys.F16 | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M1H
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M1H	= System.Windows.Forms.Keys.F16 | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M2H
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M2H	= System.Windows.Forms.Keys.F16 | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M3H
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M3H	= System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M4H
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M4H	= System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M5H
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M5H	= System.Windows.Forms.Keys.J | System.Windows.Forms.Keys.F17;

        //////////////////////////////////////////////////////////////////////////
        //
        //  For M6H
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M6H	= System.Windows.Forms.Keys.F16 | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M7H
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M7H	= System.Windows.Forms.Keys.F16 | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M8H
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M8H	= System.Windows.Forms.Keys.F16 | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M9H
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M9H	= System.Windows.Forms.Keys.F16 | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For M10H
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys M10H	= System.Windows.Forms.Keys.F16 | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For ALP
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys ALP	= System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For SCAN
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys SCAN	= System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For FUNC
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys FUNC	= System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.F17;

        //////////////////////////////////////////////////////////////////////////
        //
        //  For SEND
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys SEND	= System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.F17;


        //////////////////////////////////////////////////////////////////////////
        //
        //  For NUM
        //
        //////////////////////////////////////////////////////////////////////////
        public const System.Windows.Forms.Keys NUM	= System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.F17;
        #endregion

        //Settings
        public class Settings
        {
            /// <summary>
            /// Private, so Settings is never instantiated; every member is static and is reached as
            /// Keys.Settings.Member.
            /// </summary>
            private Settings()
            {
            }

            //Settings int
            private enum EN_SETTINGS_INT
            {
                /// <summary>
                /// Ids of the integer settings, cast to uint and passed to SysSettings together
                /// with the member's ToString() name; the enum is private, so callers reach these
                /// ids only through the typed properties and SetOpeEnabled/GetOpeEnabled.
                /// </summary>
                SHIFT_MODE		= 0x0600,				//Shift Lock/1 Shot
                M1_MODE		    = 0x0601,				//M1 Key Mode
                M2_MODE		    = 0x0602,				//M2 Key Mode
                M3_MODE		    = 0x0603,				//M3 Key Mode
                M4_MODE		    = 0x0604,				//M4 Key Mode
                M5_MODE		    = 0x0605,				//M5 Key Mode
                INPUT_METHOD	= 0x0606,				//Input Method
                /// <summary>
                /// Exposed by PwrDownTime as a plain int, with no enum mapping or range check on
                /// this side.
                /// </summary>
                PWRDOWN_TIME	= 0x0607,				//Auto Power OFF Time
                M3H_MODE		= 0x0608,				//M3H Key Mode
                M4H_MODE		= 0x0609,				//M4H Key Mode
                M5H_MODE		= 0x060A,				//M5H Key Mode
                /// <summary>
                /// The scan key uses EN_MX_MODE, so it takes the same set of modes as the M keys.
                /// </summary>
                SCAN_MODE		= 0x060B,				//SCAN Key Mode
                ALLOW_CHANGE_IM	= 0x060C,				//Change Input Mode
                FUNC_MODE		= 0x060D,				//FUNC Option

                /// <summary>
                /// KeyboardType has only a getter, so nothing in this class writes this id.
                /// </summary>
                KEYBOARD_TYPE	= 0x060E,				//Keyboard Type
                //read only

                HANDLE_STATUS	= 0x060F,				//Handle status
                //Loaded/none

                FN_OPERATION	= 0x0611,				//FN key operation enable/disable/read
                /// <summary>
                /// FN_OPERATION and TAB_OPERATION have no property of their own;
                /// ConvertKeysToCtrlCode selects one of them from a Keys value for SetOpeEnabled
                /// and GetOpeEnabled.
                /// </summary>
                TAB_OPERATION	= 0x0612,				//TAB key operation enable/disable/read
            }

            //Settings enumigration
            //Shift Lock/1 Shot
            public enum EN_SHIFT_MODE
            {
                /// <summary>
                /// Stored as the member's int value; the getters cast whatever SysSettings returns
                /// straight back to the enum, and C# enum casts do not validate, so an unexpected
                /// stored number yields an unnamed value instead of an error.
                /// </summary>
                NON_LOCK		= 0,					//Shift lock
                ONE_TIME		= 1,					//1 shot
            };

            //M*& M*H Mode
            public enum EN_MX_MODE
            {
                /// <summary>
                /// One mode set is shared by M1Mode–M5Mode, M3HMode–M5HMode and ScanMode; values 0
                /// to 10 select a named action.
                /// </summary>
                NONE= 0,    //None
	            ENTER = 1,  //ENTER
	            TRG		= 2,//TRG
	            SHIFT	= 3,//SHIFT
	            BACKLIGHT= 4,//BACK LIGHT
	            TAB		= 5,//TAB
	            IM		= 6,//I.M.
	            LASER	= 7, //Laser ON
	            CTRL	= 8, //Ctrl
	            ALT		= 9, //Alt
	            CLEAR	= 10,//Clear
	            /// <summary>
	            /// 0x80000000 is a uint literal above int.MaxValue, so unchecked is needed to fit
	            /// it into this int-based enum; the result is int.MinValue, the sign bit alone with
	            /// all lower bits clear.
	            /// </summary>
	            USER_DEF_CODE = unchecked((int)0x80000000)	//User defined key code
            }

            //Input Method
            public enum EN_INPUT_METHOD
            {
                NUMERIC		= 0,		//Numeric
                ALPHABET	= 1,		//Alphabet
                ALPHABET2	= 2		//Alphabet2 (lower)
            }

            //Keyboard Type
            public enum EN_KEYBOARD_TYPE
            {
                TYPE1		= 0,
                TYPE2		= 1
            }

            //Handle status
            public enum EN_HANDLE_STATUS
            {
                /// <summary>
                /// Read only through HandleStatus; no setter exists for it.
                /// </summary>
                NONE		= 0,		//None
                LOADED		= 1			//Loaded
            }

            //Change Input Mode 
            public enum EN_CHANGE_IM
            {
                /// <summary>
                /// ENABLE is 0 and DISABLE is 1 here, the reverse of EN_OPERATION below, so values
                /// of the two enums must not be cast into each other.
                /// </summary>
                ENABLE		= 0,		//Enabled
	            DISABLE		= 1			//Disabled
            }

            //FUNC Option 
            public enum EN_FUNC_MODE
            {
                NON_FUNCTION= 0,		//Cannot be used as a Function key
	            FUNCTION	= 1			//Function key
            }

            //Operation enable/disable
            public enum EN_OPERATION
            {
                /// <summary>
                /// Written by SetOpeEnabled and expected back from GetOpeEnabled for the FN and TAB
                /// keys.
                /// </summary>
                DISABLED	= 0,		//disable
	            ENABLED		= 1,		//enable
            }

            //Set operation
            public static void SetOpeEnabled( System.Windows.Forms.Keys key, EN_OPERATION ope)
            {
                // The key is mapped to a setting id first, so an unsupported key throws before
                // anything is written.
                EN_SETTINGS_INT emSettings = ConvertKeysToCtrlCode(key);
                // For example, SetOpeEnabled(Keys.Tab, EN_OPERATION.DISABLED) writes 0 under id
                // 0x0612 with the name "TAB_OPERATION".
                SysSettings.SetSysSettingDW((uint)emSettings, (int)ope, emSettings.ToString());
            }

            //To get operation 
            public static EN_OPERATION GetOpeEnabled( System.Windows.Forms.Keys key)
            {
                // Uses the same key mapping as SetOpeEnabled, so the same two keys are accepted
                // and any other key throws.
                EN_SETTINGS_INT emSettings = ConvertKeysToCtrlCode(key);
                // The int read back is cast to EN_OPERATION without checking that it is 0 or 1.
                return (EN_OPERATION)SysSettings.GetSysSettingDW((uint)emSettings, emSettings.ToString());
            }

            //Convert key style
            private static EN_SETTINGS_INT ConvertKeysToCtrlCode(System.Windows.Forms.Keys key)
            {
                EN_SETTINGS_INT rtnSettings;

                // The switch needs an exact value match: the R|F17 case is the same value as the
                // public Keys.FUNC constant, and the other case is the plain Tab key, so extra
                // modifier bits on the argument miss both cases.
                switch (key)
                {
                    //FN key
                    case System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.F17:
                        rtnSettings = EN_SETTINGS_INT.FN_OPERATION;
                        break;

                    //TAB key
                    case System.Windows.Forms.Keys.Tab:
                        rtnSettings = EN_SETTINGS_INT.TAB_OPERATION;
                        break;

                    //process of an invalid key 
                    default:
                        // Every other key, including all other constants in Keys, ends up here
                        // with the OBSADEX ArgumentException, not System.ArgumentException.
                        throw new OBSADEX.Exception.ArgumentException("Can not enable/disable operation of specified key");
                }

                return rtnSettings;
            }

            //Shift mode
            public static EN_SHIFT_MODE ShiftMode
            {
                // Each getter calls SysSettings on every access; this class caches nothing.
                get
                {
                    return (EN_SHIFT_MODE)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.SHIFT_MODE, EN_SETTINGS_INT.SHIFT_MODE.ToString());
                }
                set
                {
                    // The enum is written as its int value; for example, ONE_TIME writes 1 under
                    // id 0x0600.
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.SHIFT_MODE, (int)value, EN_SETTINGS_INT.SHIFT_MODE.ToString());
                }
            }

            //M1 key mode
            public static EN_MX_MODE M1Mode
            {
                get
                {
                    // Reads id 0x0601; M2–M5 repeat this pattern with ids 0x0602–0x0605, so a new
                    // key setting needs both a new EN_SETTINGS_INT member and a matching property.
                    return (EN_MX_MODE)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.M1_MODE, EN_SETTINGS_INT.M1_MODE.ToString());
                }
                set
                {
                    // No check is made that the value is a defined member; USER_DEF_CODE is
                    // written as int.MinValue.
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.M1_MODE, (int)value, EN_SETTINGS_INT.M1_MODE.ToString());
                }
            }

            //M2 key mode
            public static EN_MX_MODE M2Mode
            {
                get
                {
                    return (EN_MX_MODE)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.M2_MODE, EN_SETTINGS_INT.M2_MODE.ToString());
                }
                set
                {
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.M2_MODE, (int)value, EN_SETTINGS_INT.M2_MODE.ToString());
                }
            }

            //M3 key mode
            public static EN_MX_MODE M3Mode
            {
                get
                {
                    return (EN_MX_MODE)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.M3_MODE, EN_SETTINGS_INT.M3_MODE.ToString());
                }
                set
                {
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.M3_MODE, (int)value, EN_SETTINGS_INT.M3_MODE.ToString());
                }
            }

            //M4 key mode
            public static EN_MX_MODE M4Mode
            {
                get
                {
                    return (EN_MX_MODE)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.M4_MODE, EN_SETTINGS_INT.M4_MODE.ToString());
                }
                set
                {
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.M4_MODE, (int)value, EN_SETTINGS_INT.M4_MODE.ToString());
                }
            }

            //M5 key mode
            public static EN_MX_MODE M5Mode
            {
                get
                {
                    return (EN_MX_MODE)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.M5_MODE, EN_SETTINGS_INT.M5_MODE.ToString());
                }
                set
                {
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.M5_MODE, (int)value, EN_SETTINGS_INT.M5_MODE.ToString());
                }
            }

            //M3H key mode
            public static EN_MX_MODE M3HMode
            {
                get
                {
                    // The H variants use ids 0x0608–0x060A, which come after INPUT_METHOD and
                    // PWRDOWN_TIME, so their ids do not follow on from M3–M5.
                    return (EN_MX_MODE)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.M3H_MODE, EN_SETTINGS_INT.M3H_MODE.ToString());
                }
                set
                {
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.M3H_MODE, (int)value, EN_SETTINGS_INT.M3H_MODE.ToString());
                }
            }

            //M4H key mode
            public static EN_MX_MODE M4HMode
            {
                get
                {
                    return (EN_MX_MODE)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.M4H_MODE, EN_SETTINGS_INT.M4H_MODE.ToString());
                }
                set
                {
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.M4H_MODE, (int)value, EN_SETTINGS_INT.M4H_MODE.ToString());
                }
            }

            //M5H key mode
            public static EN_MX_MODE M5HMode
            {
                get
                {
                    return (EN_MX_MODE)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.M5H_MODE, EN_SETTINGS_INT.M5H_MODE.ToString());
                }
                set
                {
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.M5H_MODE, (int)value, EN_SETTINGS_INT.M5H_MODE.ToString());
                }
            }

            //Scan key mode
            public static EN_MX_MODE ScanMode
            {
                get
                {
                    // Uses id 0x060B with the same EN_MX_MODE cast as the M-key properties.
                    return (EN_MX_MODE)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.SCAN_MODE, EN_SETTINGS_INT.SCAN_MODE.ToString());
                }
                set
                {
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.SCAN_MODE, (int)value, EN_SETTINGS_INT.SCAN_MODE.ToString());
                }
            }

            //Input Method
            public static EN_INPUT_METHOD InputMethod
            {
                get
                {
                    return (EN_INPUT_METHOD)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.INPUT_METHOD, EN_SETTINGS_INT.INPUT_METHOD.ToString());
                }
                set
                {
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.INPUT_METHOD, (int)value, EN_SETTINGS_INT.INPUT_METHOD.ToString());
                }
            }

            //FUNC Option
            public static EN_FUNC_MODE FuncMode
            {
                get
                {
                    return (EN_FUNC_MODE)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.FUNC_MODE, EN_SETTINGS_INT.FUNC_MODE.ToString());
                }
                set
                {
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.FUNC_MODE, (int)value, EN_SETTINGS_INT.FUNC_MODE.ToString());
                }
            }

            //Auto Power OFF time
            public static int PwrDownTime
            {
                get
                {
                    // Returned as the raw int from SysSettings, with no unit conversion or range
                    // check in this class.
                    return SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.PWRDOWN_TIME, EN_SETTINGS_INT.PWRDOWN_TIME.ToString());
                }
                set
                {
                    // Any int, including zero or a negative number, is passed straight to
                    // SysSettings.
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.PWRDOWN_TIME, value, EN_SETTINGS_INT.PWRDOWN_TIME.ToString());
                }
            }

            //Change Input Mode
            public static EN_CHANGE_IM AllowChangeIM
            {
                get
                {
                    // For this setting, 0 means ENABLE and 1 means DISABLE.
                    return (EN_CHANGE_IM)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.ALLOW_CHANGE_IM, EN_SETTINGS_INT.ALLOW_CHANGE_IM.ToString());
                }
                set
                {
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.ALLOW_CHANGE_IM, (int)value, EN_SETTINGS_INT.ALLOW_CHANGE_IM.ToString());
                }
            }

            //Keyboard type
            public static EN_KEYBOARD_TYPE KeyboardType
            {
                get
                {
                    // Read-only: with no setter, an assignment to KeyboardType fails at compile
                    // time.
                    return (EN_KEYBOARD_TYPE)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.KEYBOARD_TYPE, EN_SETTINGS_INT.KEYBOARD_TYPE.ToString());
                }
            }

            //Handle status
            public static EN_HANDLE_STATUS HandleStatus
            {
                get
                {
                    // Read-only like KeyboardType; after the cast, 0 reads as NONE and 1 as
                    // LOADED.
                    return (EN_HANDLE_STATUS)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.HANDLE_STATUS, EN_SETTINGS_INT.HANDLE_STATUS.ToString());
                }
            }
        }
    }

    // Update the system
    public class SysModification
    {
        #region DllImports

        // The invoking module definition of an image file renewal
        [DllImport("bhtlib", SetLastError = true)]
        private extern static Win32.EN_ERROR BHT_SystemModify(string strFileName, EN_MODE uiMode);

        #endregion

        #region Private

        /// <summary>
        /// Starts empty, and Execute passes it to the native call without checking it; a name the
        /// native side rejects comes back as FileNotFoundException or ArgumentException.
        /// </summary>
        private string _FileName = "";                //file name
        /// <summary>
        /// Never assigned here, so it starts at the enum default 0, which is POWEROFF, the only
        /// defined mode.
        /// </summary>
        private EN_MODE _Mode;                        //mode

        #endregion

        //Default constructor
        public SysModification()
        {
        }

        #region properties Mode and FileName

        //FileName : properties to get/set FileName 
        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                _FileName = value;
            }
        }

        //Mode : properties to get/set Mode
        public EN_MODE Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                _Mode = value;
            }
        }
        #endregion


        //Execute the BHT_SystemModify function
        public void Execute()
        {
            Win32.EN_ERROR rtn = Win32.EN_ERROR.SUCCESS;

            // Passes the current FileName and Mode; the object holds no other state, so Execute
            // can be called again after either property changes.
            rtn = BHT_SystemModify(_FileName, _Mode);

            // Success returns without a value; every other code becomes an exception.
            if (rtn != Win32.EN_ERROR.SUCCESS)
            {
                if (rtn == Win32.EN_ERROR.FILE_NOT_FOUND)
                {
                    // FILE_NOT_FOUND becomes System.IO.FileNotFoundException, and the message
                    // includes the file name.
                    throw new System.IO.FileNotFoundException("The file \"" + _FileName + "\" for updating is not found.");
                }
                else if (rtn == Win32.EN_ERROR.INVALID_PARAMETER)
                {
                    // INVALID_PARAMETER becomes the OBSADEX ArgumentException, which names both
                    // the file and the mode because the code does not know which one was rejected.
                    throw new OBSADEX.Exception.ArgumentException("The specified file name \"" + _FileName
                                                                 + "\" or the mode \"" + Mode.ToString() + "\" is invalid.");
                }
                else
                {
                    // Any other code becomes a SystemException that carries neither a message nor
                    // the returned code.
                    throw new System.SystemException();
                }
            }
        }


        //EN_MODE : defined for rewriting
        public enum EN_MODE
        {
            /// <summary>
            /// The only mode defined, and also the default value of _Mode.
            /// </summary>
            POWEROFF = 0,
        }
    };

    /// <summary>
    /// Controls the Bluetooth radio's power state through three native bhtlib calls, and exposes
    /// the stored initial power setting through the nested Settings class; both use EN_POWER.
    /// </summary>
    public class Bluetooth
    {
        #region Bluetooth API DLL Import

        /// <summary>
        /// Each native function returns a Win32.EN_ERROR code; the Power property converts every
        /// non-success code into an exception.
        /// </summary>
        [DllImport("bhtlib", SetLastError = true)]
        private extern static Win32.EN_ERROR BHT_BT_PowerOn();

        [DllImport("bhtlib", SetLastError = true)]
        private extern static Win32.EN_ERROR BHT_BT_PowerOff();

        /// <summary>
        /// Writes the current state into uiStatus, which the Power getter casts to EN_POWER.
        /// </summary>
        [DllImport("bhtlib", SetLastError = true)]
        private extern static Win32.EN_ERROR BHT_BT_GetPowerStatus(out uint uiStatus);

        #endregion

        #region Properties

        //Power
        public EN_POWER Power
        {
            get
            {
                Win32.EN_ERROR rtn = Win32.EN_ERROR.SUCCESS;
                uint status;

                // Queries the native side on every read; no state is cached.
                rtn = BHT_BT_GetPowerStatus(out status);
                if (rtn != Win32.EN_ERROR.SUCCESS)
                {
                    // DEV_NOT_EXIST maps to DeviceNotFoundException; every other failure becomes a
                    // bare SystemException.
                    if (rtn == Win32.EN_ERROR.DEV_NOT_EXIST)
                    {
                        throw new OBSADEX.Exception.DeviceNotFoundException("Bluetooth device is not found.");
                    }
                    else
                    {
                        throw new System.SystemException();
                    }
                }
                // Cast without a range check, so a status other than 0 or 1 comes back as an
                // unnamed EN_POWER value.
                return (EN_POWER)status;
            }
            set
            {
                // The setter reads the current state through the getter first, so a missing device
                // throws there before any change is attempted.
                EN_POWER currentPW = this.Power;

                // Assigning the current state makes no native call; for example, setting ON while
                // the status is 1 returns at once. An undefined value is rejected only after this
                // comparison, and only when it differs from the state just read.
                if (value != currentPW)
                {
                    if (value == EN_POWER.OFF)
                    {
                        //turn off the Power
                        Win32.EN_ERROR rtn = Win32.EN_ERROR.SUCCESS;
                        // A power-off failure is sorted only into a missing device or any other
                        // error.
                        rtn = BHT_BT_PowerOff();
                        if (rtn != Win32.EN_ERROR.SUCCESS)
                        {
                            if (rtn == Win32.EN_ERROR.DEV_NOT_EXIST)
                            {
                                //Exception if Bluetooth device does not exist
                                throw new OBSADEX.Exception.DeviceNotFoundException("Bluetooth device is not found.");
                            }
                            else
                            {
                                //Exception if some other error occured in the API
                                throw new System.SystemException();
                            }
                        }
                    }
                    else if (EN_POWER.ON == value)
                    {
                        //turn on the Power
                        Win32.EN_ERROR rtn = Win32.EN_ERROR.SUCCESS;
                        // Power-on adds a third case, SHARING_VIORATION, which is reported as a
                        // SecurityException.
                        rtn = BHT_BT_PowerOn();
                        if (rtn != Win32.EN_ERROR.SUCCESS)
                        {
                            if (rtn == Win32.EN_ERROR.DEV_NOT_EXIST)
                            {
                                //Exception if Bluetooth device does not exist
                                throw new OBSADEX.Exception.DeviceNotFoundException("Bluetooth device is not found.");
                            }
                            else if (rtn == Win32.EN_ERROR.SHARING_VIORATION)
                            {
                                //Exception if bluetooth and wireless cannot be enabled at the same time
                                throw new OBSADEX.Exception.SecurityException("Wireless and Bluetooth cannot be enabled at the same time.");
                            }
                            else
                            {
                                //Exception if some other error occured in the API
                                throw new System.SystemException();
                            }
                        }
                    }
                    else
                    {
                        //Exception if the parameter is undefined
                        throw new OBSADEX.Exception.ArgumentException(string.Format("The specified parameter to Power property \"{0}\" is invalid.", value));
                    }
                }
            }
        }

        //Settings
        public class Settings
        {
            /// <summary>
            /// Private, so this nested Settings is never instantiated; InitialPower is static.
            /// </summary>
            private Settings()
            {
            }

            #region Settings int
            private enum EN_SETTINGS_INT
            {
                /// <summary>
                /// The only Bluetooth setting id; it sits at 0x0B00, apart from the 0x06xx key
                /// setting ids.
                /// </summary>
                INITPOWERSTASTUS = 0x0B00
            };
            #endregion

            //Initial Power
            public static EN_POWER InitialPower
            {
                // Reads a stored setting through SysSettings and does not call the BHT_BT_
                // functions that Power uses.
                get
                {
                    return (EN_POWER)SysSettings.GetSysSettingDW((uint)EN_SETTINGS_INT.INITPOWERSTASTUS,
                                                                   EN_SETTINGS_INT.INITPOWERSTASTUS.ToString());
                }
                set
                {
                    // Writes 0 for OFF or 1 for ON; unlike the Power setter, it does not reject an
                    // undefined value.
                    SysSettings.SetSysSettingDW((uint)EN_SETTINGS_INT.INITPOWERSTASTUS, (int)value,
                                                  EN_SETTINGS_INT.INITPOWERSTASTUS.ToString());
                }
            }
        }
        #endregion
        /// <summary>
        /// Shared by Power and Settings.InitialPower; OFF is 0 and ON is 1, the numbers Power casts
        /// from BHT_BT_GetPowerStatus.
        /// </summary>
        public enum EN_POWER
        {
            OFF = 0,//power off
            ON = 1,//power on
        }
    }
}
