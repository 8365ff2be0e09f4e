// Stand-in for the UI.Dates date picker asset (not the asset itself): a date range whose ends stay
// unset until the user picks them, and the date text the scripts send to the server.
using System;
using System.Globalization;
using UnityEngine;

namespace UI.Dates
{
    public class DatePicker_DateRange : MonoBehaviour
    {
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
    }

    public static class DatePickerUtilities
    {
        /// <summary>yyyy-MM-dd, or "" when the date is unset.</summary>
        public static string ToDateString(DateTime? date) => date?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) ?? "";
    }
}
