using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace StorURLMini
{
    static class SystemWebBrowsers
    {
        /// <summary>
        /// Gets the list of available web browsers
        /// </summary>
        /// <returns>Each item's Key is the display name, and its Value is its path on disk.</returns>
        public static Dictionary<string, string> GetList()
        {
            Dictionary<string, string> _return = new Dictionary<string, string>();

            // First, look through machine-wide apps:
            RegistryKey browserKeys;

            // The 32-bit registry view is tried first; the native key is read only when that one
            // is absent, never both.
            browserKeys = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Clients\\StartMenuInternet");

            if (browserKeys == null)
                browserKeys = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Clients\\StartMenuInternet");

            // Without a machine-wide list no names are read here, and the per-user list below still
            // is.
            foreach (string browserName in browserKeys == null ? new string[0] : browserKeys.GetSubKeyNames())
            {
                string _name = browserName;
                RegistryKey browser = browserKeys.OpenSubKey(browserName);

                if (browser != null)
                {
                    _name = Convert.ToString(browser.GetValue(null));
                }

                // A missing default value becomes an empty string through Convert.ToString, so
                // this falls back to the Capabilities application name.
                if (_name == string.Empty)
                {
                    browser = browserKeys.OpenSubKey(browserName + @"\Capabilities");
                    if (browser != null)
                    {
                        _name = Convert.ToString(browser.GetValue("ApplicationName"));   // get the browser's nice name using GetValue()
                    }
                }

                browser = browserKeys.OpenSubKey(browserName + @"\shell\open\command");
                string _path = browser == null ? string.Empty : Convert.ToString(browser.GetValue(null));
                // Stripping quotes only helps when the command is a bare quoted path; any
                // arguments after it make File.Exists fail and the browser is skipped.
                _path = _path.Replace("\"", "");    // remove quotes

                // The first entry for a name wins, so machine-wide browsers take precedence over
                // per-user ones of the same name.
                if (File.Exists(_path) && (!_return.ContainsKey(_name)))
                    _return.Add(_name, _path);
            }

            // Then, look through user-installed apps:
            browserKeys = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Clients\\StartMenuInternet");

            // Per-user browsers are added to the machine-wide results rather than replacing them.
            if (browserKeys == null)
                return _return;

            foreach (string browserName in browserKeys.GetSubKeyNames())
            {
                string _name = browserName;
                RegistryKey browser = browserKeys.OpenSubKey(browserName);

                if (browser != null)
                {
                    _name = Convert.ToString(browser.GetValue(null));
                }

                if (_name == string.Empty)
                {
                    browser = browserKeys.OpenSubKey(browserName + @"\Capabilities");
                    if (browser != null)
                    {
                        _name = Convert.ToString(browser.GetValue("ApplicationName"));   // get the browser's nice name using GetValue()
                    }
                }

                browser = browserKeys.OpenSubKey(browserName + @"\shell\open\command");
                string _path = browser == null ? string.Empty : Convert.ToString(browser.GetValue(null));
                _path = _path.Replace("\"", "");    // remove quotes

                if (File.Exists(_path) && (!_return.ContainsKey(_name)))
                    _return.Add(_name, _path);
            }

            // return the list
            return _return;
        }

        /// <summary>
        /// Attempts to name a browser. For internal use only.
        /// </summary>
        /// <returns>Guess as to browser name.</returns>
        public static string BrowserNameFromPath(string path)
        {
            // Checks run in order and the first match wins, so a path containing both "chrome" and
            // "opera" is named Google Chrome.
            if (path.ToLower().Contains("firefox"))
                return "Mozilla Firefox";
            else if (path.ToLower().Contains("chrome"))
                return "Google Chrome";
            else if (path.ToLower().Contains("opera"))
                return "Opera";
            else if (path.ToLower().Contains("internet explorer"))
                return "Internet Explorer";
            else if (path.ToLower().Contains("safari"))
                return "Safari";
            else if (path.ToLower().Contains("maxthon"))
                return "Maxthon";
            else if (path.ToLower().Contains("netscape"))
                return "Netscape";
            else if ((path.ToLower().Contains("sea")) && (path.ToLower().Contains("monkey")))
                return "SeaMonkey";
            else if (path.ToLower().Contains("avant"))
                return "Avant Browser";
            else
                return "Unknown Browser";
        }
    }
}
