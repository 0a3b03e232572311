/*
 * Shows a list of weather image links read from a text file of alternating description and URL
 * lines. The file is either a bundled asset or a file on storage, as chosen by
 * Globals.SelectedWxFile. Tapping a row returns its description and URL to the calling activity as
 * a string list under the bundleKeyWXLinks key and closes the list. WXLinksAdapter fills each
 * row's two text views from a tuple.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
    [Activity(Label = "WX Image Links", Theme = "@style/EFBDialog")]
    public class WXLinks : ListActivity
    {
        private List<Tuple<string, string>> items;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create our items that are passed into the adapter
            items = new List<Tuple<string, string>>();

            // We want to add default WX images and custom ones
            string filename = Globals.SelectedWxFile;
            // The default file name is an asset path, so it is read through Assets; any other name
            // is read as a file path.
            bool isDefFile = filename == GetString(Resource.String.wximagesDef);
            this.Title = isDefFile ? "WX Default Links" : "WX Custom Links";

            // Build our list
            string text;
            if (isDefFile)
            {
                using (var streamReader = new StreamReader(this.Assets.Open(filename)))
                    text = streamReader.ReadToEnd();
            }
            else
                text = File.ReadAllText(filename);

            // Pairs are read two lines at a time, and a trailing odd line is not read. Pairs with
            // a description of 2 characters or less or a URL of 10 characters or less are skipped,
            // which also drops blank lines.
            List<string> lines = text.Split('\n').ToList();
            for (int i = 0; i < lines.Count - 1; i = i + 2)
            {
                if (i + 1 > lines.Count)
                    return;

                string descr = lines[i].Trim();
                string url = lines[i + 1].Trim();

                // Ensure values are correct, some are not
                if (descr.Length > 2 && url.Length > 10)
                    items.Add(new Tuple<string, string>(descr, url));
            }

            ListAdapter = new WXLinksAdapter(this, items);
        }

        protected override void OnListItemClick(ListView l, View v, int position, long id)
        {
            // Send the string back to the previous caller
            var results = new List<string>();
            // Values are read back from the tapped row's views, so the caller receives the trimmed
            // text as shown.
            string descr = v.FindViewById<TextView>(Resource.Id.wxitem_description).Text.Trim();
            results.Add(descr);

            string url = v.FindViewById<TextView>(Resource.Id.wxitem_url).Text.Trim();
            results.Add(url);

            Intent intent = new Intent();
            intent.PutStringArrayListExtra(GetString(Resource.String.bundleKeyWXLinks), results);
            this.SetResult(Android.App.Result.Ok, intent);

            // Close this activity and return control to previous (the WXImages)
            this.Finish();
        }
    }

    public class WXLinksAdapter : ArrayAdapter<Tuple<string, string>>
    {
        private Activity context = null;

        public WXLinksAdapter(Activity context, IList<Tuple<string, string>> objects)
            : base(context, Android.Resource.Id.Text1, objects)
        {
            this.context = context;
        }

        /// <summary>
        /// Inflates a fresh row on each call instead of reusing convertView.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = context.LayoutInflater.Inflate(Resource.Layout.wxLinksDetails, null);
            Tuple<string, string> item = GetItem(position);

            view.FindViewById<TextView>(Resource.Id.wxitem_description).Text = item.Item1;
            view.FindViewById<TextView>(Resource.Id.wxitem_url).Text = item.Item2;

            return view;
        }
    }
}
