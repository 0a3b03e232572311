/*
 * Shows one large weather image and six small thumbnails in a RelativeLayout built in code; taps
 * are handed to WXImageManager. Sizes depend on the measured layout, so positioning waits for a
 * one-shot global layout listener, both at creation and after each orientation change the activity
 * handles itself. Landscape puts the large image on the left with a column of thumbnails on the
 * right; portrait puts it on top with two rows of three beneath. Tapping the large image opens
 * WXMenu, and OnActivityResult sends the menu choices and picker results on to WXImageManager or
 * to further activities.
 */
using System.Collections.Generic;
using System.Json;
using System.Linq;
using System;

using Android.Content.PM;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using Android.Content.Res;
using Android.Views;

namespace EFBHD
{
	[Activity(Label = "WX Images", ConfigurationChanges = ConfigChanges.Orientation)] 
	public class WXImages : BaseBaseActivity
	{
		RelativeLayout weatherLayout = null;

		public ImageView ImageLarge = null;		
		/// <summary>
		/// Always six views, indexed 0 to 5; the index is what SmallImageTap receives.
		/// </summary>
		public ImageView[] ImagesSmall = null;

		/// <summary>
		/// Kept in a field so the listener's own lambda can unregister it.
		/// </summary>
		GlobalLayoutListener gll = null;
		WXImageManager wxImageManager;
		
		/// <summary>
		/// Last measured layout size, stored by PositionWeatherView for the two layout methods to
		/// read.
		/// </summary>
		int usableScreenWidth;
		int usableScreenHeight;

		Color ImageBackColor = Color.ParseColor("#232830");
		
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			weatherLayout = new RelativeLayout(Android.App.Application.Context);

			ImageLarge = new ImageView(Android.App.Application.Context);
			ImageLarge.SetScaleType(ImageView.ScaleType.CenterCrop);

			ImagesSmall = new ImageView[6];
 
			for(int i = 0; i < ImagesSmall.Length; i ++)
			{
				ImagesSmall[i] = new ImageView(Android.App.Application.Context); 
				ImagesSmall[i].SetScaleType(ImageView.ScaleType.CenterCrop);
				
				int theIndex = i; // Needed for closure below

				// wxImageManager is assigned only after these handlers are attached, which works
				// because it is read at tap time, not here.
				ImagesSmall[i].Click += (e,f) => 
				{
 					wxImageManager.SmallImageTap(theIndex);
				};
			}
		
			wxImageManager = new WXImageManager(this);
   
			weatherLayout.Id = 100;
			weatherLayout.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);
			
			SetContentView(weatherLayout);
	
			// The first global layout has real measured sizes. The listener removes itself before
			// positioning, so the layouts that repositioning causes do not run it again.
			gll = new GlobalLayoutListener(() => 
			    {
					weatherLayout.ViewTreeObserver.RemoveGlobalOnLayoutListener(gll);
					PositionWeatherView(weatherLayout.MeasuredWidth, weatherLayout.MeasuredHeight);
					SetContentView(weatherLayout);
				});
			
			weatherLayout.ViewTreeObserver.AddOnGlobalLayoutListener(gll);
			
			ImageLarge.Click += (object sender, System.EventArgs e) => 
			{
				if(!Globals.DoSDCardCheck())
					return;
				
				StartActivityForResult(typeof(WXMenu), Resources.GetInteger(Resource.Integer.WXMENU_REQUEST_CODE));
			};	
		}

		public override void OnConfigurationChanged (Configuration newConfig)
		{
			base.OnConfigurationChanged (newConfig);

			// Same steps as at creation, with a fresh listener replacing the field; here it
			// unregisters after positioning.
			gll = new GlobalLayoutListener(() => 
			    {
					PositionWeatherView(weatherLayout.MeasuredWidth, weatherLayout.MeasuredHeight);
					SetContentView(weatherLayout);
					weatherLayout.ViewTreeObserver.RemoveGlobalOnLayoutListener(gll);
				});
			
			weatherLayout.ViewTreeObserver.AddOnGlobalLayoutListener(gll);
		}

		public void PositionWeatherView(int usableScreenWidth, int usableScreenHeight)
		{
			this.usableScreenWidth = usableScreenWidth;
			this.usableScreenHeight = usableScreenHeight;
			
			// Any orientation other than landscape uses the portrait arrangement.
			if(this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
			{
				PositionWeatherViewLandscape();
				return;
			}

			PositionWeatherViewPortrait();
		}
		
		private void PositionWeatherViewLandscape()
		{
			// The outside border comes from the width and the inside border from the height. For
			// 1280x800: outside 25, inside 16, large width 1049, and each small height (800 - 50 -
			// 80) / 6 = 111.
			int outsideBorder = (int)(usableScreenWidth * 0.02);
			int insideBorder = (int)(usableScreenHeight * 0.02);
			
			int largeImageWidth = (int)(usableScreenWidth * 0.82);
			
			int smallImageHeight = (usableScreenHeight - (outsideBorder * 2) - (insideBorder * 5)) / 6;
			
			ImageLarge.Id = 200;
			RelativeLayout.LayoutParams layoutParamsLargeImage = new RelativeLayout.LayoutParams(largeImageWidth, ViewGroup.LayoutParams.FillParent);
			layoutParamsLargeImage.AddRule(LayoutRules.AlignParentTop);
			layoutParamsLargeImage.AddRule(LayoutRules.AlignParentLeft);
			layoutParamsLargeImage.SetMargins(outsideBorder, outsideBorder, outsideBorder, outsideBorder);
			ImageLarge.LayoutParameters = layoutParamsLargeImage;
			ImageLarge.SetBackgroundColor(ImageBackColor);
						
			// Thumbnail ids are 1000 * (index + 1). Thumbnails 0 to 2 chain downward from the top,
			// 5 is pinned to the bottom, and 4 and 3 chain upward above it.
			ImagesSmall[0].Id = 1000;
			RelativeLayout.LayoutParams layoutParamsSmallImage = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.FillParent, smallImageHeight);
			layoutParamsSmallImage.AddRule(LayoutRules.AlignParentTop);
			layoutParamsSmallImage.AddRule(LayoutRules.RightOf, ImageLarge.Id);
			layoutParamsSmallImage.SetMargins(0, outsideBorder, outsideBorder, 0);
			ImagesSmall[0].LayoutParameters = layoutParamsSmallImage;
			ImagesSmall[0].SetBackgroundColor(ImageBackColor);
	
			for(int i = 1; i < 3; i ++)
			{
				ImagesSmall[i].Id = 1000 + (i * 1000);
				layoutParamsSmallImage = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.FillParent, smallImageHeight);
				layoutParamsSmallImage.AddRule(LayoutRules.Below, ImagesSmall[i-1].Id);
				layoutParamsSmallImage.AddRule(LayoutRules.RightOf, ImageLarge.Id);
				layoutParamsSmallImage.SetMargins(0, insideBorder, outsideBorder, 0);
				ImagesSmall[i].LayoutParameters = layoutParamsSmallImage;
				ImagesSmall[i].SetBackgroundColor(ImageBackColor);
			}

			ImagesSmall[5].Id = 6000;
			layoutParamsSmallImage = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.FillParent, smallImageHeight);
			layoutParamsSmallImage.AddRule(LayoutRules.AlignParentBottom);
			layoutParamsSmallImage.AddRule(LayoutRules.RightOf, ImageLarge.Id);
			layoutParamsSmallImage.SetMargins(0, 0, outsideBorder, outsideBorder);
			ImagesSmall[5].LayoutParameters = layoutParamsSmallImage;
			ImagesSmall[5].SetBackgroundColor(ImageBackColor);
	
			// Runs for i = 4 and then i = 3; each is placed above i + 1, whose id is already set.
			for(int i = ImagesSmall.Length - 2; i > 2; i --)
			{
				ImagesSmall[i].Id = 1000 + (i * 1000);
				layoutParamsSmallImage = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.FillParent, smallImageHeight);
				layoutParamsSmallImage.AddRule(LayoutRules.Above, ImagesSmall[i+1].Id);
				layoutParamsSmallImage.AddRule(LayoutRules.RightOf, ImageLarge.Id);
				layoutParamsSmallImage.SetMargins(0,0, outsideBorder, insideBorder);
				ImagesSmall[i].LayoutParameters = layoutParamsSmallImage;
				ImagesSmall[i].SetBackgroundColor(ImageBackColor);
			}

			// Views are removed before they are re-added, because adding a view that still has a
			// parent would fail on the second positioning.
			weatherLayout.RemoveAllViews();
			weatherLayout.AddView(ImageLarge, ImageLarge.LayoutParameters);
			
			for(int i = 0; i < ImagesSmall.Length; i ++)
				weatherLayout.AddView(ImagesSmall[i], ImagesSmall[i].LayoutParameters);

		}
		
		private void PositionWeatherViewPortrait()
		{
			// For 800x1280: both borders 16, large height 704, small width (800 - 64) / 3 = 245,
			// small height (1280 - 704 - 32 - 32) / 2 = 256.
			int outsideBorder = (int)(usableScreenWidth * 0.02);
			int insideBorder = outsideBorder;
			
			int largeImageHeight = (int)(usableScreenHeight * 0.55); 
			
			int smallImageWidth = (usableScreenWidth - (outsideBorder * 4)) / 3;
									
			int smallImageHeight = (usableScreenHeight - largeImageHeight - (outsideBorder * 2) - (insideBorder * 2)) / 2;
									
			ImageLarge.Id = 200;
			RelativeLayout.LayoutParams layoutParamsLargeImage = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.FillParent, largeImageHeight);
			layoutParamsLargeImage.AddRule(LayoutRules.AlignParentTop);
			layoutParamsLargeImage.AddRule(LayoutRules.AlignParentLeft);
			layoutParamsLargeImage.SetMargins(outsideBorder, insideBorder, outsideBorder, insideBorder);
			ImageLarge.LayoutParameters = layoutParamsLargeImage;
			ImageLarge.SetBackgroundColor(ImageBackColor);
						
			ImagesSmall[0].Id = 1000;
			RelativeLayout.LayoutParams layoutParamsSmallImage = new RelativeLayout.LayoutParams(smallImageWidth, smallImageHeight);
			layoutParamsSmallImage.AddRule(LayoutRules.AlignParentLeft);
			layoutParamsSmallImage.AddRule(LayoutRules.Below, ImageLarge.Id);
			layoutParamsSmallImage.SetMargins(outsideBorder, 0, outsideBorder, insideBorder);
			ImagesSmall[0].LayoutParameters = layoutParamsSmallImage;
			ImagesSmall[0].SetBackgroundColor(ImageBackColor);
	
			for(int i = 1; i < 3; i ++)
			{
				ImagesSmall[i].Id = 1000 + (i * 1000);
				layoutParamsSmallImage = new RelativeLayout.LayoutParams(smallImageWidth, smallImageHeight);
				layoutParamsSmallImage.AddRule(LayoutRules.Below, ImageLarge.Id);
				layoutParamsSmallImage.AddRule(LayoutRules.RightOf, ImagesSmall[i-1].Id);
				layoutParamsSmallImage.SetMargins(0, 0, outsideBorder, insideBorder);
				ImagesSmall[i].LayoutParameters = layoutParamsSmallImage;
				ImagesSmall[i].SetBackgroundColor(ImageBackColor);
				
				// The params object is already attached to the view, so adding the rule after the
				// assignment still applies to it.
				if(i==2)
					layoutParamsSmallImage.AddRule(LayoutRules.AlignParentRight);
			}

			// Second row: thumbnail 3 starts at the left under thumbnail 0, and 4 and 5 each chain
			// to the right of the one before.
			ImagesSmall[3].Id = 4000;
			layoutParamsSmallImage = new RelativeLayout.LayoutParams(smallImageWidth, smallImageHeight);
			layoutParamsSmallImage.AddRule(LayoutRules.AlignParentLeft);
			layoutParamsSmallImage.AddRule(LayoutRules.AlignParentBottom);
			layoutParamsSmallImage.AddRule(LayoutRules.Below, ImagesSmall[0].Id);
			layoutParamsSmallImage.SetMargins(outsideBorder, 0, outsideBorder, insideBorder);
			ImagesSmall[3].LayoutParameters = layoutParamsSmallImage;
			ImagesSmall[3].SetBackgroundColor(ImageBackColor);
	
			for(int i = 4; i < 6; i ++)
			{
				ImagesSmall[i].Id = 1000 + (i * 1000);
				layoutParamsSmallImage = new RelativeLayout.LayoutParams(smallImageWidth, smallImageHeight);
				layoutParamsSmallImage.AddRule(LayoutRules.Below, ImagesSmall[0].Id);
				layoutParamsSmallImage.AddRule(LayoutRules.RightOf, ImagesSmall[i-1].Id);
				layoutParamsSmallImage.AddRule(LayoutRules.AlignParentBottom);
				layoutParamsSmallImage.SetMargins(0, 0, outsideBorder, insideBorder);
				ImagesSmall[i].LayoutParameters = layoutParamsSmallImage;
				ImagesSmall[i].SetBackgroundColor(ImageBackColor);

				if(i==5)
					layoutParamsSmallImage.AddRule(LayoutRules.AlignParentRight);
			}

			weatherLayout.RemoveAllViews();
			weatherLayout.AddView(ImageLarge, ImageLarge.LayoutParameters);
			
			for(int i = 0; i < ImagesSmall.Length; i ++)
				weatherLayout.AddView(ImagesSmall[i], ImagesSmall[i].LayoutParameters);
		}
		
		/// <summary>
		/// Dispatches on the request code; the codes are resource integers, so they are compared at
		/// run time rather than switched on.
		/// </summary>
		protected override void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);
			
			if((requestCode == Resources.GetInteger(Resource.Integer.WXFILEPICKER_REQUEST_CODE)) || (requestCode == Resources.GetInteger(Resource.Integer.OPENMULTIPLEFILES_REQUEST_CODE)))
			{
				if(resultCode == Result.Ok)
				{
					IList<string> filesList = data.GetStringArrayListExtra(GetString(Resource.String.OPENMULTIPLEFILES_FILES_LIST_EXTRA));
					
					// Acts only when exactly two entries come back, and passes them in the order
					// received.
					if((filesList != null) && (filesList.Count == 2))
						wxImageManager.AddNewImage(filesList.ElementAt(0), filesList.ElementAt(1));
				}
			}
			else if(requestCode == Resources.GetInteger(Resource.Integer.WXFILE_PICKER_ACTIVITY))
			{
				// The result code is not checked here; WXLinks opens only if the picker left a
				// selection, since case 1 clears SelectedWxFile before it launches the picker.
				if(Globals.SelectedWxFile != string.Empty)
					StartActivityForResult(typeof(WXLinks), Resources.GetInteger(Resource.Integer.OPENMULTIPLEFILES_REQUEST_CODE));
			}
			else if((requestCode == Resources.GetInteger(Resource.Integer.WXMENU_REQUEST_CODE)) && (resultCode == Result.Ok))
			{
				// A missing extra gives -1, which matches no case, so nothing happens.
				switch (data.GetIntExtra(GetString(Resource.String.WXMENU_SELECTION_EXTRA), -1))
				{
					case 0:
						// Goes straight to WXLinks under the file-picker request code, so its
						// result comes back through the first branch above.
						Globals.SelectedWxFile = GetString(Resource.String.WXIMAGES_DATAREPRESENTSFILEPATH);
						StartActivityForResult(typeof(WXLinks), Resources.GetInteger(Resource.Integer.WXFILEPICKER_REQUEST_CODE));
						break;
						
					case 1:
						Globals.SelectedWxFile = string.Empty;
						StartActivityForResult(typeof(WXFilePicker), Resources.GetInteger(Resource.Integer.WXFILE_PICKER_ACTIVITY));
						break;
					
					case 2:
						wxImageManager.ReloadMainImage();
						break;
					
					case 3:
						// Images are deleted only when the user confirms; the negative button does
						// nothing.
						new AlertDialog.Builder(this).SetTitle(GetString(Resource.String.WXIMAGES_DELETE_TITLE)).SetMessage(GetString(Resource.String.WXIMAGES_DELETE_MESSAGE)).SetIcon(Resource.Drawable.exclamation48).SetPositiveButton(GetString(Resource.String.YES), (e,f)=> 
						{
							wxImageManager.ClearAndDeleteAllImages();
						})
						.SetNegativeButton(GetString(Resource.String.NO), (e,f)=> {}).Show(); 
						break;
				}
			}
		}
	}
} 
