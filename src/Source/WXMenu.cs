/*
 * Shows a dialog list of four WX image actions and returns the index of the tapped row to the
 * caller as an Ok result.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using System.Collections.Generic;
using Android.Views;
using Android.Content;

namespace EFBHD
{
	[Activity(Label = "WX Image Actions", Theme="@style/EFBDialog")]
	public class WXMenu : ListActivity
	{
		List<System.Tuple<string, int>> items;
		
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			
			items = new List<System.Tuple<string, int>>();
			
			// The order of these Add calls fixes the position values sent back, so reordering them
			// changes what each index means.
			items.Add(new System.Tuple<string, int>(GetText(Resource.String.WX_SOURCE_NEW), Resource.Drawable.links48));
			items.Add(new System.Tuple<string, int>(GetText(Resource.String.WX_SOURCE_EXISTING), Resource.Drawable.links48));
			items.Add(new System.Tuple<string, int>(GetText(Resource.String.WX_SOURCE_CACHE), Resource.Drawable.icon48));
			items.Add(new System.Tuple<string, int>(GetText(Resource.String.WX_DELETE_ALL_IMAGES), Resource.Drawable.delete48));
				
			ListAdapter = new WXMenuAdapter(this, items);
		}
		
		protected override void OnListItemClick (ListView l, View v, int position, long id)
		{
			var intent = new Intent();
			// The extra's key comes from a string resource, and the receiver must read it with the
			// same key.
			intent.PutExtra(GetString(Resource.String.WXMENU_SELECTION_EXTRA), position); 
			SetResult( Result.Ok, intent);
			Finish();
		}
	}
}
