// Stand-in for the framework's WelmeVio root namespace: date and time helpers.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelmeVio
{
	public static class DateTimeEx
	{
		/// <summary>The local date and time now.</summary>
		public static DateTime Now
		{
			get { return DateTime.Now; }
		}
	}

	/// <summary>Compares the instants two DateTimes stand for, whatever their Kind (Unspecified counts as local).</summary>
	public sealed class AbsoluteDateTimeComparer : IComparer<DateTime>
	{
		private static readonly AbsoluteDateTimeComparer instance = new AbsoluteDateTimeComparer();

		private AbsoluteDateTimeComparer()
		{
		}

		public static AbsoluteDateTimeComparer Instance
		{
			get { return instance; }
		}

		public int Compare(DateTime x, DateTime y)
		{
			return ToUtc(x).CompareTo(ToUtc(y));
		}

		private static DateTime ToUtc(DateTime value)
		{
			if (value.Kind == DateTimeKind.Utc)
				return value;
			if (value == DateTime.MinValue || value == DateTime.MaxValue)
				return DateTime.SpecifyKind(value, DateTimeKind.Utc);
			return DateTime.SpecifyKind(value, DateTimeKind.Local).ToUniversalTime();
		}
	}

	public static class CalendarUtil
	{
		/// <summary>
		/// Limits the calendar to the days from <paramref name="min"/> to <paramref name="max"/>,
		/// clamped to what a calendar supports. Returns false (leaving the range as it was) when min
		/// is after max or the calendar refuses.
		/// </summary>
		public static bool TrySetDatesRange(MonthCalendar calendar, DateTime min, DateTime max)
		{
			if (calendar == null)
				return false;

			DateTime first = Clamp(min.Date);
			// The whole last day, so a run on that day is inside the range.
			DateTime last = Clamp(max.Date < DateTime.MaxValue.Date ? max.Date.AddDays(1).AddTicks(-1) : max);
			if (first > last)
				return false;

			try
			{
				// The order keeps MinDate <= MaxDate after each assignment.
				if (first > calendar.MaxDate)
				{
					calendar.MaxDate = last;
					calendar.MinDate = first;
				}
				else
				{
					calendar.MinDate = first;
					calendar.MaxDate = last;
				}
				return true;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		private static DateTime Clamp(DateTime value)
		{
			DateTime lowest = DateTimePicker.MinimumDateTime;
			DateTime highest = DateTimePicker.MaximumDateTime;
			return value < lowest ? lowest : value > highest ? highest : value;
		}
	}
}
