/*
 * Gathers the help, contact, update-check and statistics addresses and a set of COM HRESULT error
 * codes as shared constants.
 */
namespace SyncTunesLib
{
    /// <summary>
    /// Constants.cs
    /// </summary>
    public static class Constants
    {
        public const string URL_HELP = "http://help.example/";
        public const string URL_CONTACT = "http://help.example/contact/";
        public const string URL_UPDATE_CHECK = "http://updates.example/updates/synctuneswireless.txt";
        public const string URL_STATS = "http://updates.example/updates/updates_stats.php";
        /// <summary>
        /// HRESULT failure codes have the top bit set, so as signed ints they are negative, the
        /// same form as an exception's HResult.
        /// </summary>
        public const int E_FAIL = (-2147467259);
        public const int REGDB_E_CLASSNOTREG = (-2147221164);
        public const int RPC_E_DISCONNECTED = (-2147417848);
        public const int CO_E_SERVER_EXEC_FAILURE = (-2146959355);
        public const int E_ACCESSDENIED = (-2147024891);
    }

}
