using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using WelmeVio.BA.Images;
using WelmeVio.Globalization;
using WelmeVio.Replicator.TreeReplicator;

namespace ZalreRa.Reporting
{
    /// <summary>
    /// The outcome of a check or of one report line: an image type that gives both the icon and
    /// the text shown to the user. NONE means "no result": no icon, no text, and it never makes a
    /// combined result worse.
    /// </summary>
    public class Result
    {
        [LocalizedSetting]
        private static string lsGood = "Succeeded";
        [LocalizedSetting]
        private static string lsBad = "Failed";
        [LocalizedSetting]
        private static string lsWarning = "Warning";
        [LocalizedSetting]
        private static string lsCancel = "Cancelled";
        [LocalizedSetting]
        private static string lsNotTested = "Not tested";

        /// <summary>
        /// Drawn icons by type and pixel size. They are shared, so callers must not dispose them.
        /// </summary>
        private static readonly Dictionary<KeyValuePair<ResultImagesType, int>, Image> images =
            new Dictionary<KeyValuePair<ResultImagesType, int>, Image>();
        private static readonly object imagesLock = new object();

        private const int DefaultImageSize = 16;

        private ResultImagesType resultType;

        static Result()
        {
            LocalizedSettings.Load(typeof(Result));
        }

        /// <summary>
        /// Starts as Good: callers lower it to Warning or Cancel when something goes wrong.
        /// </summary>
        public Result()
            : this(ResultImagesType.Good)
        {
        }

        public Result(ResultImagesType resultType)
        {
            this.resultType = resultType;
        }

        /// <summary>
        /// Completed is Good, Failed is Bad and Cancelled is Cancel; any other outcome is NotTested.
        /// </summary>
        public Result(TaskOutcome outcome)
            : this(FromTaskOutcome(outcome))
        {
        }

        public ResultImagesType ResultType
        {
            get { return this.resultType; }
            set { this.resultType = value; }
        }

        /// <summary>
        /// True when this result is worse than the other one. A null other counts as NONE.
        /// </summary>
        public bool IsWorseThan(Result other)
        {
            return Severity(this.resultType) > Severity(other == null ? ResultImagesType.NONE : other.resultType);
        }

        /// <summary>
        /// The worst of the given results, as a new Result. With no results, or only NONE ones,
        /// the answer is NONE.
        /// </summary>
        public static Result Worst(IEnumerable<Result> results)
        {
            Result worst = new Result(ResultImagesType.NONE);
            foreach (Result result in results)
            {
                if (result != null && result.IsWorseThan(worst))
                {
                    worst.resultType = result.resultType;
                }
            }
            return worst;
        }

        public Image GetImage()
        {
            return this.GetImage(DefaultImageSize);
        }

        /// <summary>
        /// A square icon of the given size on a transparent background, or null for NONE.
        /// </summary>
        public Image GetImage(int size)
        {
            if (this.resultType == ResultImagesType.NONE || size <= 0)
            {
                return null;
            }

            KeyValuePair<ResultImagesType, int> key = new KeyValuePair<ResultImagesType, int>(this.resultType, size);
            lock (imagesLock)
            {
                Image image;
                if (!images.TryGetValue(key, out image))
                {
                    image = DrawImage(this.resultType, size);
                    images[key] = image;
                }
                return image;
            }
        }

        public override string ToString()
        {
            switch (this.resultType)
            {
                case ResultImagesType.Good:
                    return lsGood;
                case ResultImagesType.Bad:
                    return lsBad;
                case ResultImagesType.Warning:
                    return lsWarning;
                case ResultImagesType.Cancel:
                    return lsCancel;
                case ResultImagesType.NotTested:
                    return lsNotTested;
                default:
                    return string.Empty;
            }
        }

        private static ResultImagesType FromTaskOutcome(TaskOutcome outcome)
        {
            switch (outcome)
            {
                case TaskOutcome.Completed:
                    return ResultImagesType.Good;
                case TaskOutcome.Failed:
                    return ResultImagesType.Bad;
                case TaskOutcome.Cancelled:
                    return ResultImagesType.Cancel;
                default:
                    return ResultImagesType.NotTested;
            }
        }

        /// <summary>
        /// Rank used by "worst of": NONE, Good, NotTested, Warning, Cancel, Bad.
        /// </summary>
        private static int Severity(ResultImagesType type)
        {
            switch (type)
            {
                case ResultImagesType.Good:
                    return 1;
                case ResultImagesType.NotTested:
                    return 2;
                case ResultImagesType.Warning:
                    return 3;
                case ResultImagesType.Cancel:
                    return 4;
                case ResultImagesType.Bad:
                    return 5;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Good: green disc with a tick. Bad: red disc with a cross. Warning: orange triangle with
        /// an exclamation mark. Cancel: grey disc with a bar. NotTested: grey ring with a dot.
        /// </summary>
        private static Image DrawImage(ResultImagesType type, int size)
        {
            Bitmap bitmap = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                float s = size;
                RectangleF disc = new RectangleF(s * 0.06f, s * 0.06f, s * 0.88f, s * 0.88f);
                float stroke = Math.Max(1.5f, s * 0.14f);

                using (Pen white = new Pen(Color.White, stroke))
                {
                    white.StartCap = white.EndCap = LineCap.Round;

                    switch (type)
                    {
                        case ResultImagesType.Good:
                            using (Brush fill = new SolidBrush(Color.FromArgb(40, 160, 40)))
                                g.FillEllipse(fill, disc);
                            g.DrawLines(white, new PointF[]
                            {
                                new PointF(s * 0.28f, s * 0.52f),
                                new PointF(s * 0.44f, s * 0.68f),
                                new PointF(s * 0.72f, s * 0.34f)
                            });
                            break;

                        case ResultImagesType.Bad:
                            using (Brush fill = new SolidBrush(Color.FromArgb(205, 30, 30)))
                                g.FillEllipse(fill, disc);
                            g.DrawLine(white, s * 0.33f, s * 0.33f, s * 0.67f, s * 0.67f);
                            g.DrawLine(white, s * 0.67f, s * 0.33f, s * 0.33f, s * 0.67f);
                            break;

                        case ResultImagesType.Warning:
                            using (Brush fill = new SolidBrush(Color.FromArgb(245, 160, 20)))
                                g.FillPolygon(fill, new PointF[]
                                {
                                    new PointF(s * 0.5f, s * 0.04f),
                                    new PointF(s * 0.96f, s * 0.92f),
                                    new PointF(s * 0.04f, s * 0.92f)
                                });
                            using (Pen dark = new Pen(Color.FromArgb(60, 40, 0), stroke))
                            using (Brush dot = new SolidBrush(Color.FromArgb(60, 40, 0)))
                            {
                                g.DrawLine(dark, s * 0.5f, s * 0.34f, s * 0.5f, s * 0.6f);
                                float d = stroke * 1.1f;
                                g.FillEllipse(dot, s * 0.5f - d / 2, s * 0.78f - d / 2, d, d);
                            }
                            break;

                        case ResultImagesType.Cancel:
                            using (Brush fill = new SolidBrush(Color.FromArgb(130, 130, 130)))
                                g.FillEllipse(fill, disc);
                            g.DrawLine(white, s * 0.3f, s * 0.5f, s * 0.7f, s * 0.5f);
                            break;

                        default:
                            using (Pen grey = new Pen(Color.FromArgb(150, 150, 150), stroke))
                            using (Brush dot = new SolidBrush(Color.FromArgb(150, 150, 150)))
                            {
                                RectangleF ring = RectangleF.Inflate(disc, -stroke / 2, -stroke / 2);
                                g.DrawEllipse(grey, ring);
                                float d = s * 0.24f;
                                g.FillEllipse(dot, s * 0.5f - d / 2, s * 0.5f - d / 2, d, d);
                            }
                            break;
                    }
                }
            }
            return bitmap;
        }
    }
}
