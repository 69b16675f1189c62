/*
 * Holds app-wide state in static members, namely a registration flag, a validity flag, the drivers
 * folder and a list of driver entries, plus two plain data classes that describe a driver update
 * row and a driver's old and new details.
 */
using System.Collections.Generic;
using System.IO;

namespace GarreZo.AppCode
{
    public static class GlobalModels
    {
        public static int IsReg { get; set; }

        /// <summary>
        /// Set once when the class is first used, from the working directory at that moment rather
        /// than the program's folder, joined with a Windows path separator.
        /// </summary>
        public static string DriverFolder { get; set; } = Directory.GetCurrentDirectory() + "\\Drivers";

        public static List<Models.UpdateDriversModel> listfDrivers = new List<Models.UpdateDriversModel>();
        public static bool IsValid { get; set; }
    }
    public class Models
    {
        public class UpdateDriversModel
        {
            public string Device { get; set; }
            public string Manufacturer { get; set; }
            public string CurrentVersion { get; set; }
            public string NewVersion { get; set; }
            public string UpdateDate { get; set; }
            public string HardwareId { get; set; }
            public string DownloadId { get; set; }
            public string FileName { get; set; }

            public string DriverDate { get; set; }
            public string InfName { get; set; }
            public string Location { get; set; }
            public string Description { get; set; }
            /// <summary>
            /// A new entry starts unmarked.
            /// </summary>
            public bool Status { get; set; } = false;
        }

        public class DriverInfoModel
        {
            public string Heading { get; set; }
            public string SubHeading { get; set; }
            public string Description { get; set; }
            public string OldVersion { get; set; }
            public string OldDate { get; set; }
            public string OldPublisher { get; set; }
            public string NewVersion { get; set; }
            public string NewDate { get; set; }
            public string NewPublisher { get; set; }
        }

    }
}
