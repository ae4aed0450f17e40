// Stand-in for the framework's WelmeVio.BA.Images: small drawn icons for job schedules.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelmeVio.BA.Images
{
	public static class JobSchedule
	{
		private const int Size = 16;

		private static readonly Dictionary<JobScheduleType, Image> images = new Dictionary<JobScheduleType, Image>();
		private static readonly object imagesLock = new object();

		/// <summary>
		/// A 16x16 calendar page on a transparent background. None is the empty page; the other
		/// types add one, seven, or many marked days, or a single dot for a one-off run. The same
		/// instance is returned on every call for a type, so callers must not dispose it.
		/// </summary>
		public static Image GetImage(JobScheduleType type)
		{
			lock (imagesLock)
			{
				Image image;
				if (!images.TryGetValue(type, out image))
				{
					image = Draw(type);
					images[type] = image;
				}
				return image;
			}
		}

		private static Image Draw(JobScheduleType type)
		{
			Bitmap bitmap = new Bitmap(Size, Size);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.Transparent);
				g.SmoothingMode = SmoothingMode.None;

				// The page and its coloured header strip.
				g.FillRectangle(Brushes.White, 1, 2, 13, 12);
				g.FillRectangle(Brushes.SteelBlue, 1, 2, 13, 3);
				g.DrawRectangle(Pens.DimGray, 1, 2, 13, 12);

				switch (type)
				{
					case JobScheduleType.Once:
						g.FillRectangle(Brushes.DarkOrange, 6, 8, 3, 3);
						break;
					case JobScheduleType.Daily:
						for (int y = 6; y <= 12; y += 3)
							for (int x = 3; x <= 11; x += 2)
								g.FillRectangle(Brushes.DarkGreen, x, y, 1, 2);
						break;
					case JobScheduleType.Weekly:
						for (int x = 3; x <= 11; x += 2)
							g.FillRectangle(Brushes.DarkGreen, x, 9, 1, 2);
						break;
					case JobScheduleType.Monthly:
						g.FillRectangle(Brushes.DarkGreen, 3, 6, 2, 2);
						break;
				}
			}
			return bitmap;
		}
	}
}
