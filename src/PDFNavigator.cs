/*
 * Shows the pages of the current PDF as thumbnails, two per row, and lets the user tap one to jump
 * to that page. OnCreate reads the page count and base file name from PdfHelper and builds one
 * PDFPage per pair of pages. The adapter turns each pair into a row with reduced-size thumbnails.
 * Tapping a thumbnail loads the temp PDF file, with that page's anchor as the URL fragment, into
 * the web view held by PdfHelper, then closes the activity. The PdfHelper page count, base name
 * and web view must be set before this activity starts.
 */
using System.Collections.Generic;
using System.Json;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Views;

using Android.Widget;

namespace EFBHD
{
    /// <summary>
    /// One list row holds a left page and an optional right page. The right fields are empty
    /// strings on the last row when the page count is odd.
    /// </summary>
    public class PDFPage
    {
        public string PageLeftDescription { get; set; }
        public string PageLeftAnchorName { get; set; }
        public string PageLeftThumbnailFilename { get; set; }

        public string PageRightDescription { get; set; }
        public string PageRightAnchorName { get; set; }
        public string PageRightThumbnailFilename { get; set; }
    }

    [Activity(Label = "PDF Page Navigator", Theme = "@style/EFBDialog")]
    public class PDFNavigator : ListActivity
    {
        private List<PDFPage> pdfPages;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            pdfPages = new List<PDFPage>();

            // The index steps by two, so each row covers pages index and index+1. With 5 pages the
            // rows start at 0, 2 and 4, and the row at 4 has empty right fields because 5 is not
            // less than 5.
            for (int index = 0; index < PdfHelper.PageCount; index = index + 2)
            {
                if (index < PdfHelper.PageCount)
                {
                    // Descriptions are 1-based while thumbnail names and anchors use the 0-based
                    // index. For example, index 2 gives "Page 3", "<base>_2.png" and
                    // "anchorpage2".
                    pdfPages.Add(new PDFPage()
                    {
                        PageLeftDescription = string.Format("Page {0}", index + 1),
                        PageLeftThumbnailFilename = string.Format("{0}_{1}.png", PdfHelper.BasePagename, index),
                        PageLeftAnchorName = string.Format("anchorpage{0}", index),
                        PageRightDescription = (index + 1) < PdfHelper.PageCount ? string.Format("Page {0}", index + 2) : string.Empty,
                        PageRightThumbnailFilename = (index + 1) < PdfHelper.PageCount ? string.Format("{0}_{1}.png", PdfHelper.BasePagename, index + 1) : string.Empty,
                        PageRightAnchorName = (index + 1) < PdfHelper.PageCount ? string.Format("anchorpage{0}", index + 1) : string.Empty
                    });
                }
            }

            ListAdapter = new PDFNavigatorAdapter(this, pdfPages);
        }

        protected override void OnListItemClick(ListView l, View v, int position, long id)
        {
            base.OnListItemClick(l, v, position, id);
        }
    }

    public class PDFNavigatorAdapter : ArrayAdapter<PDFPage>
    {
        private Activity context = null;

        /// <summary>
        /// GetView below builds every row itself without calling the base, so this id is not used
        /// to build rows.
        /// </summary>
        public PDFNavigatorAdapter(Activity context, List<PDFPage> objects)
            : base(context, Android.Resource.Id.Text1, objects)
        {
            this.context = context;
        }

        private Bitmap GetThumbnailImage(string filename)
        {
            // InSampleSize 8 decodes at one eighth of the width and height. For example, an
            // 800x1200 image becomes 100x150, one sixty-fourth of the pixels.
            BitmapFactory.Options options = new BitmapFactory.Options() { InSampleSize = 8 };
            return BitmapFactory.DecodeFile(filename, options);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A fresh row is inflated on every call and convertView is not reused, so the click
            // handlers added below belong only to this row's views.
            var view = context.LayoutInflater.Inflate(Resource.Layout.pdfNavigatorDetails, null);
            PDFPage item = GetItem(position);

            ImageView img = view.FindViewById<ImageView>(Resource.Id.pdf_navigator_leftimage);
            img.SetImageBitmap(GetThumbnailImage(item.PageLeftThumbnailFilename));
            img.Click += delegate
            {
                // Navigate directly to the appropriate page and close this activity
                PdfHelper.WebViewForPDFNavigator.LoadUrl(string.Format("file://{0}#{1}", PdfHelper.GetPDFTempFilename(), item.PageLeftAnchorName));
                this.context.Finish();
            };

            view.FindViewById<TextView>(Resource.Id.pdf_navigator_lefttext).Text = item.PageLeftDescription;

            // Only rows with a second page fill the right image and text; otherwise those views
            // keep their layout defaults.
            if (item.PageRightDescription != string.Empty)
            {
                img = view.FindViewById<ImageView>(Resource.Id.pdf_navigator_rightimage);
                img.SetImageBitmap(GetThumbnailImage(item.PageRightThumbnailFilename));
                img.Click += delegate
                {
                    // Navigate directly to the appropriate page and close this activity
                    PdfHelper.WebViewForPDFNavigator.LoadUrl(string.Format("file://{0}#{1}", PdfHelper.GetPDFTempFilename(), item.PageRightAnchorName));
                    this.context.Finish();
                };

                view.FindViewById<TextView>(Resource.Id.pdf_navigator_righttext).Text = item.PageRightDescription;
            }

            return view;
        }
    }
}
