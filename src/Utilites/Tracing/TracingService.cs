/*
 * Entry point for usage tracking. SetParameters passes the app version, tracing version and source
 * to GA4Service and TracingUserAction, and Tracing sends each event to both. The class also
 * derives a machine identifier from the C: volume serial number or, failing that, the Windows
 * ProductId in the registry, and caches the first non-empty result. PostJson lets callers send any
 * data-contract object as a JSON body.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Runtime.Serialization.Json;
using Microsoft.Win32;
using Uninstall.Utilites.HttpAPI;
using Uninstall.Utilites.Tracing.Entity;

namespace Uninstall.Utilites.Tracing
{
    class TracingService
    {
        internal const string _appSource = "dk-win";
        internal const string _appKey = "YOUR_API_SECRET";
        internal const string _measurementId = "YOUR_MEASUREMENT_ID";
        internal const string _webClientID = "dk-Windows";

        public static string TrackID { get; set; }
        public static string AppName { get; set; }

        private static TracingService _instance;
        private static object _lockInit = new object();

        /// <summary>
        /// Cache for MachineID. An empty result is not cached, so each read retries the lookup
        /// until one succeeds.
        /// </summary>
        private static string machineID;
        public static string MachineID
        {
            get
            {
                if (string.IsNullOrEmpty(machineID))
                {
                    machineID = GetMachineCode();
                }
                return machineID;
            }
        }

        private TracingService()
        {

        }

        public static TracingService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockInit)
                    {
                        if (_instance == null)
                        {
                            _instance = new TracingService();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Stores the versions, source and computer ID that TracingUserAction holds for later
        /// submissions. The first read of MachineID may query WMI and the registry.
        /// </summary>
        public void SetParameters(string appVersion, string tracingVersion, string tracingSource)
        {
            GA4Service.Instance.SetTraceParameter(tracingVersion, tracingSource);

            var userAction = TracingUserAction.Instance;
            userAction.AppVersion = appVersion;
            userAction.TrackVersion = tracingVersion;
            userAction.TrackSource = tracingSource;
            userAction.ComputerID = MachineID;
        }

        /// <summary>
        /// An empty or null label is sent as "1". The same category, action and label go to
        /// GA4Service first, then to TracingUserAction.
        /// </summary>
        public static void Tracing(Enum.EventCategory category, Enum.EventAction action, string lable = "")
        {
            if (string.IsNullOrEmpty(lable))
            {
                lable = "1";
            }
            GA4Service.Tracing(category, action, lable);
            TracingUserAction.Instance.SubmitAction(category, action, lable);
        }

        /// <summary>
        /// Writes body as JSON and posts it through ServiceAPI.Post, which drops a failed send.
        /// </summary>
        internal static void PostJson(string url, object body)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(body.GetType()).WriteObject(stream, body);
                ServiceAPI.Post(url, "application/json", stream.ToArray());
            }
        }

        /// <summary>
        /// Asks WMI for the VolumeSerialNumber of logical disk C:. Any failure there is traced and
        /// leaves the code empty.
        /// </summary>
        private static string GetMachineCode()
        {
            string code = "";
            try
            {
                ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
                code = disk.Properties["VolumeSerialNumber"].Value.ToString().Trim();
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Get computer id failed, message:" + ex.Message);
            }

            // The registry ProductId is read only when the volume serial is empty. If that also
            // fails or is absent, the result can be empty or null, and MachineID retries on its
            // next read.
            if (string.IsNullOrEmpty(code))
            {
                try
                {
                    code = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductId", "")?.ToString();
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation($"GetComputerCpuID method,Registry.GetValue Message:{ex.Message},Stack:{ex.StackTrace}");
                }
            }

            return code;
        }
    }
}
