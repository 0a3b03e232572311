/*
 * Binds label and icon pairs to menu rows, inflating a fresh row layout for each position.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Widget;
using Android.Views;
using Android.App;

namespace EFBHD
{
	public class WXMenuAdapter : ArrayAdapter<System.Tuple<string,int>>
	{
		Activity context;
	
		public WXMenuAdapter(Activity context, IList<System.Tuple<string,int>> objects): base(context, Android.Resource.Id.Text1, objects)
		{
			this.context = context;
		}
	
	    public override View GetView (int position, View convertView, ViewGroup parent)
	    {
	        View view = context.LayoutInflater.Inflate(Resource.Layout.WXMenuAdapter, null);
	        
	        var opts = GetItem(position);

			// Item1 is the label text and Item2 a drawable resource id, matching the tuples built
			// in WXMenu.
			view.FindViewById<TextView>(Resource.Id.label).Text = opts.Item1;
			view.FindViewById<ImageView>(Resource.Id.icon).SetImageResource(opts.Item2);

	        return view;
	    }
	}
}
