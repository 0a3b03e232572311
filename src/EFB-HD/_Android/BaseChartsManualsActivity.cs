/*
 * Routes results from the PDF converter and the chart and manual folder pickers into the
 * activity's WebView. A picked PDF that needs no conversion is shown at once. Otherwise
 * PDFConverter is started, and its result returns through the crop branch, which shows the pages
 * and fires WebviewDocumentLoaded.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.App;
using Android.Widget;

namespace EFBHD
{
	public class BaseChartsManualsActivity : BaseActivity
	{
		public BaseChartsManualsActivity()
		{
		}

		/// <summary>On Activity Result</summary>
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);

			// Request codes come from integer resources, so they must match the codes used when
			// the activities were started.
			int cropPdfRequestCode = this.Resources.GetInteger(Resource.Integer.startCropPdf);
			int convertPdfRequestCode = this.Resources.GetInteger(Resource.Integer.startConvertPdf);
			int chartDirRequestCode = this.Resources.GetInteger(Resource.Integer.startChartDir);
			int manualDirRequestCode = this.Resources.GetInteger(Resource.Integer.startManualDir);

			// good result from crop
			if (requestCode == cropPdfRequestCode) 
			{
				if (resultCode == Result.Ok)
				{
					string filename = data.GetStringExtra(GetString (Resource.String.webview_EFB_croppedPdfFilename_key));
					if (!(filename == null) && filename.Length > 0)
					{
						var pdfManager = new PDFManager(this, filename);
						// Converted pages are found by joining the converted-PDFs folder path with
						// the hash PDFManager gives for the file.
						var pngFile = FolderLocations.ConvertedPdfsFolder() + pdfManager.GetMD5Hash();
						PdfHelper.ShowConvertedPdfInWebview(this.webview, pngFile);
						WebviewDocumentLoaded();
					}
				}
			}

			// nothing to do for a result from convert
			else if (requestCode == convertPdfRequestCode) 
			{
			}

			// result from either dir picker
			else if (requestCode == chartDirRequestCode || requestCode == manualDirRequestCode)
			{
				// Copies the shared last-folder value into the slot for whichever picker returned.
				if (requestCode == chartDirRequestCode)
				{
					Globals.FilePickerLastFolderCharts = Globals.FilePickerLastFolder;
				}
				if (requestCode == manualDirRequestCode)
				{
					Globals.FilePickerLastFolderManuals = Globals.FilePickerLastFolder;
				}

				// if the user didnt selected a pdf file, who cares?
				if (PdfHelper.SelectedPdfFile == string.Empty)
				{
					NonPdfFileWasLoaded();
				}

				else
				{
					// we did get a pdf file, so lets see if it needs converting
					var pdfManager = new PDFManager(this, PdfHelper.SelectedPdfFile);

					// A forced conversion removes earlier converted files before the check below.
					if (PdfHelper.ForceConvertRequired())
					{
						pdfManager.RemoveConvertedFiles();
					}

					if (pdfManager.DoesFileNeedConverting())
					{
						// Started with the crop request code, so the converter's result comes back
						// through the first branch above.
						this.StartActivityForResult(typeof(PDFConverter), cropPdfRequestCode);
					}
					else
					{
						var pngFile = FolderLocations.ConvertedPdfsFolder() + pdfManager.GetMD5Hash();
						PdfHelper.ShowConvertedPdfInWebview(this.webview, pngFile);
						WebviewDocumentLoaded();
					}
				}
			}
		}

		protected void ClearThisWebview()
		{
			webview.Visibility = ViewStates.Invisible;

			webview.ClearView();
			webview.LoadUrl(GetString(Resource.String.webview_urlOnClear));
			// The first clear happens before any document was shown, so the unloaded hook is
			// skipped that time.
			if (!IsFirstTime)
			{
				WebviewDocumentUnloaded();
			}
			IsFirstTime = false;
		}
	}
}
