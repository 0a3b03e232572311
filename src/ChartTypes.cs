/*
 * Builds a dialog list of chart layers that the caller can load, and hands back the chosen layer's
 * value string. OnCreate always adds a tiles entry first, then one row per Globals.Charts_show*
 * flag that is set. Each row is a tuple of short label, full description, icon drawable and value.
 * ChartTypesAdapter draws each tuple as a row, and OnListItemClick uses the tapped row's position
 * to pick the same tuple from the list. The row order in OnCreate therefore decides which value
 * each position returns.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Java.Lang;

namespace EFBHD
{
	// where you can select a cloud chart layer (given back to the calling activity in the intent extras)
	[Activity(Label = "Cloud Based Charts", Theme = "@style/EFBDialog")]
	public class ChartTypes : ListActivity
	{
		/// <summary>
		/// Item1 is the short label, Item2 the long description, Item3 a drawable resource id, and
		/// Item4 the value passed back to the caller; the list index equals the row position.
		/// </summary>
		List<Tuple<string, string, int, string>> items;
		
		// creates ChartTypes
		public ChartTypes()
		{
			
		}


		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			
			// The tiles entry is added unconditionally, so the list is never empty; with only the
			// US WAC and US TAC flags set, positions 0, 1 and 2 hold tiles, WAC and TAC.
			this.items = new List<Tuple<string, string, int, string>>();
			items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_tiles_charts),  GetText(Resource.String.chart_tiles_charts_desc), Resource.Drawable.blank_32x32, GetText(Resource.String.chart_tiles_charts_val)));
			// The flags are read only here, so changing a Globals flag later has no effect on the
			// list until OnCreate runs again.
			if (Globals.Charts_showuswac) 
				items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_charts_USWAC), GetText(Resource.String.chart_charts_USWAC_full), Resource.Drawable.wac32x32, GetText(Resource.String.chart_charts_USWAC_val)));
			if (Globals.Charts_showustac)  
				items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_charts_USTAC), GetText(Resource.String.chart_charts_USTAC_full), Resource.Drawable.tac32x32, GetText(Resource.String.chart_charts_US_TAC_val)));
			if (Globals.Charts_showussec)  
				items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_charts_USSEC),  GetText(Resource.String.chart_charts_USSEC_full), Resource.Drawable.sec32x32, GetText(Resource.String.chart_charts_USSEC_val)));
			if (Globals.Charts_showuserl)  
				items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_charts_USERL),  GetText(Resource.String.chart_charts_USERL_full), Resource.Drawable.erl32x32, GetText(Resource.String.chart_charts_USERL_val)));
			if (Globals.Charts_showuserh)  
				items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_charts_USERH),  GetText(Resource.String.chart_charts_USERH_full), Resource.Drawable.erh32x32, GetText(Resource.String.chart_charts_USERH_val)));
			if (Globals.Charts_showusheli)  
				items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_charts_USHELI), GetText(Resource.String.chart_charts_USHELI_full), Resource.Drawable.heli32x32, GetText(Resource.String.chart_charts_USHELI_val)));
			if (Globals.Charts_showakwac)  
				items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_charts_AKWAC), GetText(Resource.String.chart_charts_AKWAC_full), Resource.Drawable.akwac32x32, GetText(Resource.String.chart_charts_AKWAC_val)));
			// Alaska SEC reuses the sec32x32 icon of the US sectional row.
			if (Globals.Charts_showaksec)  
				items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_charts_AKSEC),  GetText(Resource.String.chart_charts_AKSEC_full), Resource.Drawable.sec32x32, GetText(Resource.String.chart_charts_AKSEC_val)));
			if (Globals.Charts_shownzaero)  
				items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_charts_NZAERO), GetText(Resource.String.chart_charts_NZAERO_full), Resource.Drawable.nzaero32x32, GetText(Resource.String.chart_charts_NZAERO_val)));
			if (Globals.Charts_showauonc)  
				items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_charts_AUONC),  GetText(Resource.String.chart_charts_AUONC_full), Resource.Drawable.auonc32x32, GetText(Resource.String.chart_charts_AUONC_val)));
			// The SAONC, EUONC and CAONC rows all reuse the auonc32x32 icon, so they differ on
			// screen only by their text.
			if (Globals.Charts_showsaonc)  
				items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_charts_SAONC),  GetText(Resource.String.chart_charts_SAONC_full), Resource.Drawable.auonc32x32, GetText(Resource.String.chart_charts_SAONC_val)));
			if (Globals.Charts_showeuonc)  
				items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_charts_EUONC),  GetText(Resource.String.chart_charts_EUONC_full), Resource.Drawable.auonc32x32, GetText(Resource.String.chart_charts_EUONC_val)));
			if (Globals.Charts_showcaonc)  
				items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_charts_CAONC),  GetText(Resource.String.chart_charts_CAONC_full), Resource.Drawable.auonc32x32, GetText(Resource.String.chart_charts_CAONC_val)));
			if (Globals.Charts_showcuwac)  
				items.Add(new Tuple<string, string, int, string> (GetText(Resource.String.chart_charts_CUWAC), GetText(Resource.String.chart_charts_CUWAC_full), Resource.Drawable.cuwac32x32, GetText(Resource.String.chart_charts_CUWAC_val)));
			
			// The click handler indexes items directly, so items must stay in the order given to
			// the adapter here.
			ListAdapter = new ChartTypesAdapter(this, items);			
		}

		
		/// <summary>
		/// The position is used as an index into items, relying on the adapter rows matching that
		/// list one to one.
		/// </summary>
		protected override void OnListItemClick(ListView l, View v, int position, long id)
		{
			// get the data for the clicked item			
			var t = items[position];
				
			// setup the data back to the calling activity
			Intent resultIntent = new Intent();
			// Only Item4 is returned, under the key named by the extrasloadcloudlayer string
			// resource, which the caller must read with the same key.
			resultIntent.PutExtra(GetString(Resource.String.extrasloadcloudlayer), t.Item4);

			// return the stuff
			SetResult(Result.Ok, resultIntent);
			
			// SetResult runs before Finish, so the caller receives Result.Ok together with the
			// extra.
			this.Finish();
		}
	}
	
	//***************************************************************************
	// a custom ArrayAdapter for use with the chart type entries
	//***************************************************************************
	public class ChartTypesAdapter : ArrayAdapter<Tuple<string, string, int, string>>
	{
		/// <summary>
		/// The activity is kept for its LayoutInflater, which GetView uses to build each row.
		/// </summary>
		Activity context;
		
		// get a reference to the context
		public ChartTypesAdapter(Activity context, IList<Tuple<string, string, int, string>> objects) : base(context, Android.Resource.Id.Text1, objects)
		{
			this.context = context;
		}
							
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// A new row view is inflated on each call and convertView is not used, so each row is
			// built from the current tuple alone.
			var item = context.LayoutInflater.Inflate(Resource.Layout.chartTypes_item, null);
			var t = GetItem(position);			
			
			// All four ids must exist in the chartTypes_item layout; if one is missing,
			// FindViewById returns null and setting Text or the image below throws.
			var charttypeDescription = (TextView)item.FindViewById(Resource.Id.chtype_shortDescription);
			var charttypeFullDescription = (TextView)item.FindViewById(Resource.Id.chtype_fullDescription);			
			var charttypeImage = (ImageView)item.FindViewById(Resource.Id.chtype_image);			
			var charttypeValue = (TextView)item.FindViewById(Resource.Id.chtype_val);
			
			
			charttypeDescription.Text = t.Item1;
			charttypeFullDescription.Text = t.Item2;
			charttypeImage.SetImageResource(t.Item3);
			// The value string is shown on the row as well as returned on selection.
			charttypeValue.Text = t.Item4;
			
			return item;			    
		}			
		
	}
}
