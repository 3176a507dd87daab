using System;
using System.IO;
using Newtonsoft.Json;

namespace Garretor.Dispenser.UI
{
    /// <summary>
    /// The settings in DispConfig.json beside the exe.
    /// </summary>
    public class DispConfig
    {
        public string ConnectionString { get; set; }

        public string Language { get; set; }

        public WorkConfig Work { get; set; }

        public static DispConfig Read()
        {
            return JsonConvert.DeserializeObject<DispConfig>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DispConfig.json")));
        }
    }

    public class WorkConfig
    {
        public ShiftConfig DayWork { get; set; }

        public ShiftConfig NightWork { get; set; }

        /// <summary>
        /// The two-digit minute at which each report hour starts.
        /// </summary>
        public string Gradation { get; set; }
    }

    /// <summary>
    /// A shift's start and end as "HH:mm".
    /// </summary>
    public class ShiftConfig
    {
        public string StartTime { get; set; }

        public string EndTime { get; set; }
    }
}
