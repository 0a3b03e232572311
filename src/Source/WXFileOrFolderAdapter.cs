/*
 * Renders FileOrFolder entries as list rows for the file picker, filling name, description and
 * full path text and choosing an icon by the kind of entry.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Widget;
using Android.Views;
using Android.App;

namespace EFBHD
{
	public class WXFileOrFolderAdapter : ArrayAdapter<FileOrFolder>
	{
		Activity context;

		public WXFileOrFolderAdapter(Activity context, List<FileOrFolder> objects): base(context, Android.Resource.Id.Text1, objects)
		{
			this.context = context;
		}
	
	    public override View GetView (int position, View convertView, ViewGroup parent)
	    {
	        // A new row is inflated on every call, so convertView is not reused.
	        View view = context.LayoutInflater.Inflate(Resource.Layout.WXFileOrFolderAdapter, null);
	        
	        var item = GetItem(position);

			view.FindViewById<TextView>(Resource.Id.name).Text = item.BaseFilename;
	        view.FindViewById<TextView>(Resource.Id.description).Text = item.FileType;

			// The go-up check comes first, so a parent entry gets the up-directory icon whatever
			// IsFolder holds.
			if(item.IsGotoParent)
				view.FindViewById<ImageView>(Resource.Id.icon).SetImageResource(Resource.Drawable.updirectory48);
			else if(item.IsFolder)
				view.FindViewById<ImageView>(Resource.Id.icon).SetImageResource(Resource.Drawable.ic_menu_archive);
			else
				view.FindViewById<ImageView>(Resource.Id.icon).SetImageResource(Resource.Drawable.dataset48);

	        view.FindViewById<TextView>(Resource.Id.path).Text = item.FullFilename;	

	        return view;
	    }
	}
}
