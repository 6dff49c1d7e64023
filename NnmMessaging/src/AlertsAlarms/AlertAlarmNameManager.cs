/*
 * Loads two CSV lookup tables from files beside the entry assembly and turns numeric codes into
 * display names. One table holds controller alert names and the other holds repeater alarm names.
 * GetInstance lazily builds one shared instance, and its constructor resolves both paths and calls
 * UpdateNameDictionaries, which runs each reader in turn. Each reader clears its dictionary, then
 * adds one entry per parsed row. Lookups for a code that is absent return a translated format
 * string holding the code in hex. Each dictionary also serves as its own lock, taken while
 * clearing, adding and copying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Globalization;

namespace NnmMessaging.AlertsAlarms
{
    public class AlertAlarmNameManager
    {
        //Singleton
        public static AlertAlarmNameManager instance;
        /// <summary>
        /// Resolved once per instance, so both CSV files are looked for in the directory of the
        /// executable that started the process.
        /// </summary>
        string applicationPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        string controllerAlertNamesCSVPath = "";
        string repeaterAlarmsNamesCSVPath = "";
        Dictionary<int, NamedControllerAlert> controllerAlertNamesDict = new Dictionary<int, NamedControllerAlert>();
        Dictionary<int, NamedRepeaterAlarm> repeaterAlarmsNamesDict = new Dictionary<int, NamedRepeaterAlarm>();

        /// <summary>
        /// Returns a copy taken under the lock, so callers can enumerate it while a reload clears
        /// and refills the live dictionary.
        /// </summary>
        public Dictionary<int, NamedControllerAlert> ControllerAlertNamesDict
        {
            get
            {
                Dictionary<int, NamedControllerAlert> retVal = null;
                lock (controllerAlertNamesDict)
                {
                    retVal = new Dictionary<int, NamedControllerAlert>(controllerAlertNamesDict);
                }
                return retVal;
            }

        }

        public Dictionary<int, NamedRepeaterAlarm> RepeaterAlarmNamesDict
        {
            get
            {
                Dictionary<int, NamedRepeaterAlarm> retVal = null;
                lock (repeaterAlarmsNamesDict)
                {
                    retVal = new Dictionary<int, NamedRepeaterAlarm>(repeaterAlarmsNamesDict);
                }
                return retVal;
            }

        }

        /// <summary>
        /// Private so instances come only from GetInstance; both paths are set before the first
        /// load because the readers depend on them.
        /// </summary>
        private AlertAlarmNameManager()
        {
            controllerAlertNamesCSVPath = Path.Combine(applicationPath, "ControllerAlertNames.csv");
            repeaterAlarmsNamesCSVPath = Path.Combine(applicationPath, "RepeaterAlarmNames.csv");            
            UpdateNameDictionaries();
        }

        /// <summary>
        /// Each reader empties its table first, so until its read ends a lookup can find fewer
        /// names, or none.
        /// </summary>
        public void UpdateNameDictionaries()
        {
            readControllerAlertNames();
            readRepeaterAlarmNames();
        }

        /// <summary>
        /// Example: with no entry for code 10 the fallback gets "0A"; X2 pads to at least two
        /// uppercase hex digits, so 300 gives "12C".
        /// </summary>
        public string GetControllerAlertName(int alertIndex)
        {
            StringBuilder retVal = new StringBuilder();
            
            if (controllerAlertNamesDict.ContainsKey(alertIndex))
            {
                retVal.Append(controllerAlertNamesDict[alertIndex].AlertName);
            }
            else
            {
                retVal.AppendFormat(Translator.Lang.Get("@AlertAlarmNameManager_KEY_1"), alertIndex.ToString("X2"));
            }
            return retVal.ToString();
        }
        
        public string GetRepeaterAlarmName(int alarmIndex)
        {
            StringBuilder retVal = new StringBuilder();
            if (repeaterAlarmsNamesDict.ContainsKey(alarmIndex))
            {
                retVal.Append(repeaterAlarmsNamesDict[alarmIndex].AlarmName);
            }
            else
            {
                retVal.AppendFormat(Translator.Lang.Get("@AlertAlarmNameManager_KEY_2"), alarmIndex.ToString("X2"));
            }
            return retVal.ToString();
        }

        /// <summary>
        /// Locks on the type object so two first callers cannot both construct the instance and
        /// load the files; every later call returns the same instance.
        /// </summary>
        public static AlertAlarmNameManager GetInstance()
        {
            AlertAlarmNameManager retVal = null;
            lock (typeof(AlertAlarmNameManager))
            {
                
                if (instance == null)
                {
                    instance = new AlertAlarmNameManager();
                }
            }
            retVal = instance;
            return retVal;
        }

        private void readControllerAlertNames()
        {
            try
            {
                lock (controllerAlertNamesDict)
                {
                    controllerAlertNamesDict.Clear();
                }
                // A missing file leaves the table empty, so every lookup falls back to the hex
                // text.
                if (File.Exists(controllerAlertNamesCSVPath))
                {

                    using (StreamReader sr = new StreamReader(controllerAlertNamesCSVPath))
                    {
                        String strReadLine = "";
                        // Gates only the first line, which is skipped as a header; the counter
                        // keeps rising, but only its zero value matters.
                        int headerRows = 0;
                        while ((strReadLine = sr.ReadLine()) != null)
                        {
                            if (headerRows > 0)
                            {
                                // A plain comma split with no quoting, so a name containing a
                                // comma keeps only the text before that comma; columns after the
                                // second are ignored.
                                string[] splitString = strReadLine.Split(',');
                                if (splitString.Length >= 2)
                                {
                                    NamedControllerAlert ncRecord = new NamedControllerAlert();
                                    int tempAlert = 0;
                                    // The first two characters are dropped because
                                    // AllowHexSpecifier accepts no prefix: "0x1F" becomes "1F" and
                                    // parses to 31. A row whose code does not parse is skipped.
                                    if (int.TryParse(splitString[0].Substring(2, splitString[0].Length - 2), NumberStyles.AllowHexSpecifier, 
                                                    CultureInfo.CurrentCulture, out tempAlert))
                                    {
                                        ncRecord.AlertCode = tempAlert;
                                        // The second column is passed through Translator.Lang.Get
                                        // rather than stored as written.
                                        ncRecord.AlertName = Translator.Lang.Get(splitString[1]);
                                        lock (controllerAlertNamesDict)
                                        {
                                            // Dictionary.Add throws on a code that is already
                                            // present, and that exception, like any other raised
                                            // in the read, lands in the catch below.
                                            controllerAlertNamesDict.Add(ncRecord.AlertCode, ncRecord);
                                        }
                                    }
                                }
                            }
                            headerRows++;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure discards the whole table, including rows already read, so all
                // lookups use the hex fallback.
                controllerAlertNamesDict.Clear();
            }
        }

        /// <summary>
        /// Same file format and failure handling as readControllerAlertNames, applied to the
        /// repeater table.
        /// </summary>
        private void readRepeaterAlarmNames()
        {
            try
            {
                lock (repeaterAlarmsNamesDict)
                {
                    repeaterAlarmsNamesDict.Clear();
                }
                if (File.Exists(repeaterAlarmsNamesCSVPath))
                {
                    using (StreamReader sr = new StreamReader(repeaterAlarmsNamesCSVPath))
                    {
                        String strReadLine = "";
                        int headerRows = 0;
                        while ((strReadLine = sr.ReadLine()) != null)
                        {
                            if (headerRows > 0)
                            {
                                string[] splitString = strReadLine.Split(',');
                                if (splitString.Length >= 2)
                                {
                                    NamedRepeaterAlarm nrRecord = new NamedRepeaterAlarm();
                                    int tempAlarm = 0;
                                    if (int.TryParse(splitString[0].Substring(2, splitString[0].Length - 2), 
                                                    NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out tempAlarm))
                                    {
                                        nrRecord.AlarmCode = tempAlarm;
                                        nrRecord.AlarmName = Translator.Lang.Get(splitString[1]);
                                        lock (repeaterAlarmsNamesDict)
                                        {
                                            repeaterAlarmsNamesDict.Add(nrRecord.AlarmCode, nrRecord);
                                        }
                                    }
                                }
                            }
                            headerRows++;
                        }
                    }
                }
            }
            catch (Exception)
            {
                repeaterAlarmsNamesDict.Clear();
            }
        }
    } 
}
