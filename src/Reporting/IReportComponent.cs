
/*
 * Declares the settable column widths, result image type and category that a report component
 * exposes.
 */
namespace ZalreRa.Reporting
{
    public interface IReportComponent
    {
        int Column1Width
        {
            set;
            get;
        }

        int Column2Width
        {
            set;
            get;
        }

        WelmeVio.BA.Images.ResultImagesType Result
        {
            get;
            set;
        }

        string Category
        {
            get;
            set;
        }
    }
}
