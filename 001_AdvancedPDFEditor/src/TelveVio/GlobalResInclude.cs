/*
 * Holds constants shared across the application: two named-pipe (net.pipe) endpoint URIs on the
 * local machine, and the eErrorCodes enum of numeric result codes.
 */
using System;


namespace TelveVio
{
    using System;
    using System.Runtime.Serialization;

    public class GlobalResInclude
    {
        /// <summary>
        /// These are static and writable rather than const, so a change made anywhere in the
        /// process is seen by every later reader.
        /// </summary>
        public static string APE_UI_SERVERPORT = "net.pipe://localhost/APE/APEMAINUI";
        public static string APE_SCANNER_CLIENT_UI = "net.pipe://localhost/APE/APESCANNERUI";

        

        #region ' Enum Decleration '

        /// <summary>
        /// The values are explicit and not consecutive, so each code keeps its number whatever the
        /// declaration order. EnumMember marks each value for data-contract serialization.
        /// </summary>
        public enum eErrorCodes
        {
            [EnumMember]
            NONE = 0,
            [EnumMember]
            SDK_NOT_INITIALIZED = 2,
            [EnumMember]
            SCAN_ABORTED_BY_USER = 3,
            [EnumMember]
            FAILED = 55,
            [EnumMember]
            REQUEST_ALREADY_IN_PROCESS = 57,
            [EnumMember]
            CLIENT_SERVICE_NOT_RUNNING = 61,
            [EnumMember]
            SUCCESS = 200,
            [EnumMember]
            INVALID_DATA = 226,
            [EnumMember]
            CLIENT_COMMUNICATION_FAILED = 236,
            [EnumMember]
            CLIENT_DIRECTORY_ACCESS_DENIED = 237,
            [EnumMember]
            CLIENT_DIRECTORYNOTFOUNDEXCEPTION = 238,
            [EnumMember]
            CIIENT_FILENOTFOUNDEXCEPTION = 239,
            [EnumMember]
            CLIENT_PATH_TOO_LONG = 240
        }

        #endregion
    }
}
