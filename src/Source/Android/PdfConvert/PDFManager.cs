/*
 * Uploads a PDF to a conversion service, then downloads the rendered pages as PNG files named
 * after the PDF's MD5 hash. DoConversion checks storage, clears old page files and starts an
 * asynchronous upload. UploadFileCompleted parses the reply into an id and a page count and starts
 * one download per page. DownloadFileCompleted counts finished pages, and on the last one it
 * either reports an error or marks the owning PDFConverter finished and closes it. UI updates go
 * through RunOnUiThread, and the context must be a PDFConverter for the casts to succeed.
 */
using System;
using System.Net;
using System.IO;
using Android.Content;
using Android.Preferences;
using System.Text;
using Android.App;
using Android.Widget;
using System.ComponentModel;
using System.Threading;

namespace EFBHD
{
	public class PDFManager
	{
		private Context context;
		private string pdfFilename;
		private bool uploadCompleteMessageDone;
		/// <summary>
		/// Set from the server reply; DownloadFileCompleted compares the finished count against it.
		/// </summary>
		private int pagesToDownload;
		/// <summary>
		/// Shared by all page downloads and changed only through Interlocked.Increment.
		/// </summary>
		private int pagesDownloaded;
		/// <summary>
		/// Holds the error of a failed page download (the latest one if several fail); it is
		/// checked once, after the last page completes.
		/// </summary>
		private Exception pageDownloadError;

		public PDFManager (Context context, string pdfFilename)
		{
			this.context = context;
			this.pdfFilename = pdfFilename;
		}

		public WebClient UploadWebClient{ get; set; }
		public bool UploadCancelledByUser{ get; set; }

		public string GetMD5Hash()
		{
			return PdfHelper.GetMD5HashFromFile(pdfFilename);
		}

		private string GetConversionQuality()
		{
			ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(context);
			return prefs.GetString(context.GetString(Resource.String.pref_key_map_pdfquality), context.GetString(Resource.String.pref_value_map_pdfquality_0));
		}

		private string GetConversionFolder()
		{
			return FolderLocations.ConvertedPdfsFolder();
		}

		public bool DoesFileNeedConverting()
		{
			string md5 = GetMD5Hash();
			string folder = GetConversionFolder();
			// Page 0 is written first by name, so its presence stands for an earlier conversion of
			// the same file content.
			string fileToCheck = Path.Combine(folder, md5) + "_0.png";

			return !File.Exists(fileToCheck);
		}

		#region Thread-Safe Form Updates

		/// <summary>
		/// Each of these helpers posts its work to the UI thread, because the web client events
		/// that call them may fire elsewhere.
		/// </summary>
		private void UpdateStatusLabel(string text)
		{
			(context as Activity).RunOnUiThread(() =>
			{
				(context as PDFConverter).ProgressStatusText.Text = text;
			});
		}

		private void UpdateButtonText(string text)
		{
			(context as Activity).RunOnUiThread(() =>
			{
				(context as PDFConverter).ConvertNowButton.Text = text;
			});

		}

		/// <summary>
		/// Once the flag is set, the next button click calls CloseMeOk instead of starting another
		/// conversion.
		/// </summary>
		private void UpdateFinishedFlag()
		{
			(context as Activity).RunOnUiThread(() =>
			{
				(context as PDFConverter).ConversionFinishedSuccessfully = true;
			});

			(context as Activity).RunOnUiThread(() =>
			{
				(context as PDFConverter).StartStopAnimation(false);
			});
		}

		private void UpdateButtonEnabled(bool enabled)
		{
			(context as Activity).RunOnUiThread(() =>
			{
				(context as PDFConverter).ConvertNowButton.Enabled = enabled;
			});
		}

		private void CloseOkDialog()
		{
			(context as Activity).RunOnUiThread(() =>
			{
				(context as PDFConverter).CloseMeOk();
			});
		}

		private void ShowToastMessage(string message)
		{
			(context as Activity).RunOnUiThread(() =>
			{
				Toast.MakeText(context, message, ToastLength.Long).Show();
			});
		}

		#endregion

		public void DoConversion()
		{
			string quality = GetConversionQuality();
			string url = ValleTixJson.FetchValue(context, context.GetString(Resource.String.UploadPdfToConverter));
			// The fetched URL is a format string whose {0} receives the quality preference value.
			string fullUrl = string.Format(url, quality);

			if(!Globals.IsSDCardUsable())
			{
				// These early exits show toasts directly, since DoConversion is called from the
				// activity's UI thread.
				Toast.MakeText(context, context.GetString(Resource.String.no_sdcard), ToastLength.Long).Show();
				return;
			}

			string folder = GetConversionFolder();

			try
			{
				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}
			}
			catch
			{
				Toast.MakeText(context, context.GetString(Resource.String.sdcard_not_writable), ToastLength.Long).Show();
				return;
			}

			UpdateButtonEnabled(false);
			UpdateStatusLabel(context.GetString(Resource.String.uploading_pdf));

			// Old page files are cleared before uploading, so pages from an earlier run cannot mix
			// with the new ones.
			this.RemoveConvertedFiles();

			try
			{
				UploadWebClient = new WebDownload();
				// Disabling the button first prevents a second upload from starting while this one
				// runs.
				UploadWebClient.Headers.Add ("Content-Type", "binary/octet-stream");
				UploadWebClient.UploadFileCompleted += UploadFileCompleted;
				UploadWebClient.UploadProgressChanged += UploadProgressChanged;
				UploadWebClient.UploadFileAsync(new Uri(fullUrl), pdfFilename);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// We remove all the converted png files so that when re-coverting/expanding
		/// it doesn't check with the server or something if pages have already
		/// been downloaded
		/// </summary>
		public void RemoveConvertedFiles()
		{
			string folder = GetConversionFolder();

			if(folder==null || folder.Length < 10)
				return;

			string md5 = this.GetMD5Hash();
			// Matches every page file the download loop writes, for example HASH_0.png and
			// HASH_1.png.
			string filespec = string.Format("{0}_*.png", md5);

			string[] filesToDelete = Directory.GetFiles(folder, filespec);

			try
			{
				foreach(string filetoDelete in filesToDelete)
				{
					File.Delete(filetoDelete);
				}
			}
			catch
			{
				//don't care
			}
		}

		/// <summary>
		/// The event can fire several times once all bytes are sent; uploadCompleteMessageDone
		/// makes the completion text appear only once.
		/// </summary>
		private void UploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
		{
			if (e.BytesSent < e.TotalBytesToSend)
			{
				string uploadPercent = string.Format(context.GetString(Resource.String.uploading_pdf_progress), e.BytesSent, e.TotalBytesToSend);
				UpdateStatusLabel(uploadPercent);
			}
			else if (e.BytesSent == e.TotalBytesToSend && !uploadCompleteMessageDone)
			{
				uploadCompleteMessageDone = true;
				UpdateStatusLabel(context.GetString(Resource.String.uploading_pdf_complete));
			}
		}

		private void UploadFileCompleted(object sender, UploadFileCompletedEventArgs e)
		{
			//the result is a byte array of the response from the server
			string message;

			// e.Result is read only when there is no error and no cancellation, because reading it
			// otherwise throws.
			byte[] result = (e.Error == null && !e.Cancelled) ? e.Result : null;

			if (result == null)
			{
				//is this because the user cancelled the upload?
				if(this.UploadCancelledByUser)
				{
					message = context.GetString(Resource.String.errmsg_user_cancelled);
					ShowToastMessage(message);
				}
				else
				{
					message = context.GetString(Resource.String.errmsg_can_not_convert) + " - " + (e.Error != null ? e.Error.Message : string.Empty);
					ShowDownloadErrorSafe(message);
				}
			}
			else
			{
				message = System.Text.Encoding.UTF8.GetString(result, 0, result.Length);
				
				// The reply must contain an underscore after at least one character. Empty text,
				// text shorter than 3 characters, or text without an underscore is shown as a
				// conversion error.
				if(string.IsNullOrEmpty(message) || message.Length < 3 || message.IndexOf("_")<=0)
				{
					ShowDownloadErrorSafe(context.GetString(Resource.String.errmsg_can_not_convert) + " - " + message);
				}
				else
				{
					// For a reply such as abc_3, guidFilename is abc and pagesToDownload is 3, so
					// pages 0, 1 and 2 are requested.
					string[] messageParts = message.Split(new string[] { "_" }, StringSplitOptions.None);
					string guidFilename = messageParts[0];
					this.pagesToDownload = Convert.ToInt32(messageParts[1]);

					UpdateStatusLabel(context.GetString(Resource.String.downloading_pdf_images));

					string convertedFolder = GetConversionFolder() + this.GetMD5Hash();

					//and keep a count - when it reaches the total
					//we're done
					for (int x=0; x<pagesToDownload; x++)
					{
						string url = ValleTixJson.FetchValue(context, context.GetString(Resource.String.DownloadPdfImagePage));
						string downloadUrl = string.Format(url, guidFilename, x);

						string outFilename = string.Format("{0}_{1}.png", convertedFolder, x);

						WebDownload downloader = new WebDownload();
						downloader.DownloadFileCompleted += DownloadFileCompleted;
						// The page index passed as user state comes back as e.UserState for the
						// status text.
						downloader.DownloadFileAsync(new Uri(downloadUrl), outFilename, x);
					}
				}
			}
		}

		private void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				pageDownloadError = e.Error;
			}

			UpdateStatusLabel(string.Format(context.GetString(Resource.String.downloading_pdf_image), e.UserState));

			// Interlocked.Increment returns the new count, so exactly one handler, the one
			// finishing the last page, enters this block.
			if (Interlocked.Increment(ref pagesDownloaded) == this.pagesToDownload)
			{
				if (pageDownloadError != null)
				{
					//a page is missing: keep none, so the pdf is converted again next time
					this.RemoveConvertedFiles();
					ShowDownloadErrorSafe(context.GetString(Resource.String.errmsg_can_not_convert) + " - " + pageDownloadError.Message);
				}
				else
				{
					// Shows the finished state and then closes the activity with an OK result.
					CloseProgressDialog();
				}
			}
		}

		private void CloseProgressDialog()
		{
			this.ResetProgressDialog();
			this.CloseOkDialog();
		}

		private void ResetProgressDialog()
		{
			UpdateFinishedFlag();
			UpdateStatusLabel(context.GetString(Resource.String.pdf_conversion_complete));
			UpdateButtonText(context.GetString(Resource.String.button_ok));
			UpdateButtonEnabled(true);
		}

		private void ShowDownloadErrorSafe(string error)
		{
			(context as Activity).RunOnUiThread(() =>
			{
				ShowDownloadError(context as Activity, error);
			});
		}

		private void ShowDownloadError(Activity activity, string error)
		{
			new AlertDialog.Builder(activity)
				.SetTitle(activity.GetString(Resource.String.errmsg_pdf_download_title))
				.SetMessage(error)
				.SetIcon(Resource.Drawable.button_object_icon)
				.SetPositiveButton(activity.GetString(Resource.String.button_ok), (e, f) => 
				{
					// Finishing without SetResult leaves the activity's result as cancelled.
					activity.Finish();
				})
				.Show();
		}
	}
}
