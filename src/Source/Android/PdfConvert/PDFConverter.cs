/*
 * Runs the dialog that converts the selected PDF. It reads the filename from
 * PdfHelper.SelectedPdfFile, wires up the single button, and hands the work to a new PDFManager.
 * That manager reports back through the public view properties and by calling StartStopAnimation
 * and CloseMeOk. Until ConversionFinishedSuccessfully is set, the button starts a conversion.
 * After that, it closes the activity with an OK result. An autostart preference can launch the
 * conversion as soon as the activity starts.
 */
using System;
using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.OS;

namespace EFBHD
{
	[Activity (Label = "EFB-HD PDF Optimization", Theme="@style/EFBDialog")]			
	public class PDFConverter : Activity
	{
		private string pdfFilename;
		/// <summary>
		/// Null until the first conversion starts. OnStart relies on this to autostart at most
		/// once, and OnBackPressed reaches the running upload through it.
		/// </summary>
		PDFManager pdfManager;

		public PDFConverter()
		{
		}

		public TextView ProgressStatusText{ get; set; }
		public Button ConvertNowButton{ get; set; }
		public ImageView SpinnerImage{ get; set; }
		/// <summary>
		/// PDFManager sets this on the UI thread once every page has downloaded; it switches the
		/// button from converting to closing.
		/// </summary>
		public bool ConversionFinishedSuccessfully{ get; set; }

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			SetContentView (Resource.Layout.Converter);
			this.pdfFilename = PdfHelper.SelectedPdfFile;
			
			this.ProgressStatusText = FindViewById<TextView> (Resource.Id.textProgress);
			this.ConvertNowButton = FindViewById<Button> (Resource.Id.buttonConvertNow);
			this.SpinnerImage = FindViewById<ImageView>(Resource.Id.ImageViewSpinner);

			this.SpinnerImage.SetAlpha(this.Resources.GetInteger(Resource.Integer.spinner_alpha));

			this.ConvertNowButton.Click += (object sender, EventArgs e) => 
			{
				if (this.ConversionFinishedSuccessfully)
				{
					this.CloseMeOk();
				}
				else
				{
					this.DoTheConversion();
				}
			};
		}

		protected override void OnStart ()
		{
			base.OnStart ();

			ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(this.Application);
			bool autoStart = prefs.GetBoolean(this.GetString(Resource.String.pref_key_map_pdfautostartonredownload), false);

			//only once: OnStart comes again each time the activity returns to the foreground
			if (autoStart && this.pdfManager == null)
			{
				this.DoTheConversion();
			}
		}

		public override void OnBackPressed ()
		{
			//we need to abort the convert - as he has changed his mind
			try
			{
				// With this flag set, the upload completion handler shows a cancelled toast
				// instead of the conversion error dialog.
				this.pdfManager.UploadCancelledByUser=true;
				this.pdfManager.UploadWebClient.CancelAsync();
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			base.OnBackPressed ();
		}

		private void DoTheConversion()
		{
			this.StartStopAnimation(true);

			// Each run gets a fresh manager, so its page counters and error state start at zero.
			this.pdfManager = new PDFManager(this, this.pdfFilename);
			this.pdfManager.DoConversion();
		}

		public void StartStopAnimation(bool start)
		{
			if (start)
			{
				Animation animation = AnimationUtils.LoadAnimation(this, Resource.Animation.spin_me);
				this.SpinnerImage.StartAnimation(animation);
			}
			else
			{
				this.SpinnerImage.ClearAnimation();
			}

			this.SpinnerImage.Visibility = start ? ViewStates.Visible : ViewStates.Invisible;
		}

		public void CloseMeOk()
		{
			Intent data = new Intent();
			// The result intent carries the PDF path as an extra keyed by the
			// pref_key_map_pdffilename string.
			data.PutExtra(GetString(Resource.String.pref_key_map_pdffilename), this.pdfFilename);
			SetResult (Result.Ok, data);
			Finish ();
		}
	}
}
