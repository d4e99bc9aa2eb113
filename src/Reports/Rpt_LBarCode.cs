using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace GymNote.Reports
{
    /// <summary>
    /// A name with the CODE 128 barcode of a code, one label per row.
    /// </summary>
    public class BarcodeLabel<T1, T2>
    {
        public BarcodeLabel(T1 name, T2 code)
        {
            Name = name;
            Code = code;
        }

        public T1 Name { get; }
        public T2 Code { get; }

        public Image Image
        {
            get
            {
                var writer = new BarcodeWriter()
                {
                    Format = BarcodeFormat.CODE_128,
                    Options = new EncodingOptions() { Width = 600, Height = 220, Margin = 10 }
                };
                return writer.Write(Code.ToString());
            }
        }
    }

    /// <summary>
    /// Label of the barcode printer (3.8 x 2.5 inch): the row's Name above the barcode Image.
    /// </summary>
    public class Rpt_LBarCode : XtraReport
    {
        public Rpt_LBarCode()
        {
            PageWidth = 380;
            PageHeight = 250;
            var detail = new DetailBand() { Name = "Detail", HeightF = 240 };
            var name = new XRLabel()
            {
                Name = "LblName",
                LocationF = new PointF(10, 10),
                SizeF = new SizeF(360, 40),
                Font = new Font("Arial", 12f, FontStyle.Bold),
                TextAlignment = TextAlignment.MiddleCenter,
                RightToLeft = System.Windows.Forms.RightToLeft.Yes
            };
            name.DataBindings.Add("Text", null, "Name");
            var barcode = new XRPictureBox()
            {
                Name = "PicBarcode",
                LocationF = new PointF(10, 60),
                SizeF = new SizeF(360, 170),
                Sizing = ImageSizeMode.ZoomImage
            };
            barcode.DataBindings.Add("Image", null, "Image");
            detail.Controls.Add(name);
            detail.Controls.Add(barcode);
            Bands.Add(detail);
        }
    }
}
