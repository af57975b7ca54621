/*
 * Takes a one-time snapshot of the host: operating system, processor, memory, screens, video
 * adapters and culture settings. The constructor runs four private refresh steps in order, and
 * each step writes only its own properties. Most values come from WMI queries, whose searchers and
 * result collections are disposed right after use. Only the operating system step catches errors,
 * so a failing processor, memory or video query propagates out of the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcSystemInformation
    {
        public TcSystemInformation(string applicationCulture)
        {
            RefreshOperatingSystemInformation();
            RefreshHardwareInformation();
            RefreshGraphicsAdapterInformation();
            RefreshRegionalSettings(applicationCulture);
        }

        /// <summary>
        /// Holds one entry per video controller that reports color depth and both resolutions. Each
        /// entry shows the controller's name and its current mode.
        /// </summary>
        public List<String> GraphicAdapterNames { get; } = new List<string>();

        /// <summary>
        /// Lists screens as width x height in pixels, with the primary screen first, for example
        /// 1920x1080.
        /// </summary>
        public List<string> ScreenResolutions { get; } = new List<string>();

        public double PhysicalMemoryInMegabytes { get; private set; }

        public string ProcessorName { get; private set; }

        public int ProcessorCount { get; private set; }

        public int ScreenCount { get; private set; }

        public bool Is64BitOs { get; private set; }

        public string OsVersionFriendlyName { get; private set; }

        public string SystemCurrentCulture { get; private set; }

        public string SystemInstalledUICulture { get; private set; }

        public string ApplicationCulture { get; private set; }

        private void RefreshRegionalSettings(string applicationCulture)
        {
            ApplicationCulture = applicationCulture;
            SystemCurrentCulture = System.Globalization.CultureInfo.CurrentCulture.Name;
            SystemInstalledUICulture = System.Globalization.CultureInfo.InstalledUICulture.Name;
        }

        private void RefreshHardwareInformation()
        {
            ProcessorCount = Environment.ProcessorCount;

            using (var searcher = new ManagementObjectSearcher("select * from Win32_Processor"))
            using (var results = searcher.Get())
            {
                var processorInfo = from ManagementObject mo in results
                                    select mo;
                // First needs at least one Win32_Processor result and throws
                // InvalidOperationException on an empty set. Only the first entry's Name is kept,
                // and a null Name leaves ProcessorName null.
                ProcessorName = processorInfo.First()?.GetPropertyValue("Name")?.ToString();
            }

            UInt64 computerPhysicalMemory;
            using (var searcher = new ManagementObjectSearcher("select * from Win32_PhysicalMemory"))
            using (var results = searcher.Get())
            {
                // Sums the Capacity in bytes of every memory module. Convert.ToUInt64 turns a null
                // Capacity into 0, and with no modules the total is 0.
                computerPhysicalMemory = (from ManagementObject ramMo in results
                                          select Convert.ToUInt64(ramMo.GetPropertyValue("Capacity"))).Aggregate(0UL, (current, capacity) => current + capacity);
            }

            // Converts bytes to megabytes by dividing twice by 1024 and rounding. For example, two
            // 8 GiB modules total 17179869184 bytes, which gives 16384.
            PhysicalMemoryInMegabytes = Math.Round(computerPhysicalMemory / 1024.0 / 1024.0);
        }

        private void RefreshGraphicsAdapterInformation()
        {
            Screen[] allScreens = Screen.AllScreens;

            ScreenCount = allScreens.Length;
            // Ordering by Primary in descending order puts true before false, so the primary
            // screen comes first. The sort is stable, so the other screens keep their AllScreens
            // order.
            foreach (var screen in allScreens.OrderByDescending(s => s.Primary))
            {
                ScreenResolutions.Add($"{screen.Bounds.Width}x{screen.Bounds.Height}");
            }

            using (var searcher = new ManagementObjectSearcher("select * from Win32_VideoController"))
            using (var results = searcher.Get())
            {
                var systemGraphicCardInfo = from ManagementObject mo in results select mo;

                foreach (var graphicCardInfo in systemGraphicCardInfo)
                {
                    object currentBitsSize = graphicCardInfo?.GetPropertyValue("CurrentBitsPerPixel");
                    object currentHorizontalResolution = graphicCardInfo?.GetPropertyValue("CurrentHorizontalResolution");
                    object currentVerticalResolution = graphicCardInfo?.GetPropertyValue("CurrentVerticalResolution");
                    object currentRefreshRate = graphicCardInfo?.GetPropertyValue("CurrentRefreshRate");
                    object graphicName = graphicCardInfo?.GetPropertyValue("Name");

                    // Adapters missing color depth or either resolution are skipped. Name and
                    // refresh rate are not checked, so a null one prints as empty, for example
                    // "(1920 x 1080 x  Hz)".
                    if (currentBitsSize != null && currentHorizontalResolution != null && currentVerticalResolution != null)
                    {
                        GraphicAdapterNames.Add($"{graphicName} ({currentHorizontalResolution} x {currentVerticalResolution} x {currentRefreshRate} Hz)");
                    }
                }
            }
        }

        private void RefreshOperatingSystemInformation()
        {
            // This .NET version string remains whenever the WMI caption is null or the query
            // throws.
            OsVersionFriendlyName = Environment.OSVersion.VersionString;
            try
            {
                object caption;
                using (var searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem"))
                using (var results = searcher.Get())
                {
                    caption = results.Cast<ManagementObject>().Select(x => x.GetPropertyValue("Caption")).FirstOrDefault();
                }

                if (caption != null)
                {
                    var versionNumber = Environment.OSVersion.Version;
                    // Joins the WMI caption with all four parts of Environment.OSVersion.Version,
                    // for example the caption followed by 10.0.19045.0.
                    OsVersionFriendlyName = $"{caption} {versionNumber.Major}.{versionNumber.Minor}.{versionNumber.Build}.{versionNumber.Revision}";
                }
            }
            catch (Exception)
            {
                // ignored
            }

            Is64BitOs = Environment.Is64BitOperatingSystem;
        }
    }
}
