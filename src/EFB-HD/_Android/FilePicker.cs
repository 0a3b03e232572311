using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Webkit;
using Android.Views;

namespace EFBHD
{
	[Activity (Label = "Select File or Folder", Theme="@style/EFBDialog")]			
	public class FilePicker : ListActivity
	{
		private List<FileOrFolder> fileList;
		private string currentFolder;
		private WebView thisWebview;

		public FilePicker()
		{
		}

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Cleared first so that a picker closed without choosing a PDF leaves no stale
			// selection.
			PdfHelper.SelectedPdfFile = string.Empty;

			fileList = new List<FileOrFolder>();

			this.Title = Globals.FilePickerTitlePrefix + this.Title;
			thisWebview = Globals.FilePickerWebview;

			string folder = Globals.FilePickerBaseFolder;

			if (!Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}

			// The remembered folder wins only if it still exists; otherwise the base folder,
			// created above if needed, is used.
			if (Globals.FilePickerLastFolder != string.Empty && Directory.Exists(Globals.FilePickerLastFolder))
			{
				folder = Globals.FilePickerLastFolder;
			}

			RefreshListing(folder);
		}

		protected override void OnListItemClick(ListView l, View v, int position, long id)
		{
			base.OnListItemClick(l, v, position, id);

			// The position indexes fileList directly, which matches the adapter because both hold
			// the same list.
			var selectedFile = fileList[position];
			var fileOrFolderFullname = Path.Combine(currentFolder, selectedFile.FullFilename);
			bool isPdfFile = Path.GetExtension(fileOrFolderFullname).ToUpper() == ".PDF";

			if (selectedFile.IsGotoParent)
			{
				// The parent entry's FullFilename holds the absolute current folder. Trimming the
				// trailing separator makes GetParent go up one level, so "/sdcard/charts/" leads
				// to "/sdcard" rather than "/sdcard/charts".
				string startFolder = selectedFile.FullFilename.TrimEnd(Path.DirectorySeparatorChar);
				RefreshListing(Directory.GetParent(startFolder).FullName);
			}
			else if (selectedFile.IsFolder)
			{
				RefreshListing(fileOrFolderFullname);
			}
			else if (isPdfFile) // pdf file
			{
				PdfHelper.SelectedPdfFile = fileOrFolderFullname;
				this.Finish();
			}
			else // wx txt file
			{
				thisWebview.LoadUrl("file://" + Path.Combine(currentFolder, selectedFile.FullFilename));
				thisWebview.Visibility = ViewStates.Visible;
				this.Finish();
			}
		}

		void RefreshListing(string folder)
		{
			// At the root there is no parent to show, so the listing stays as it is.
			if (folder == "/")
			{
				return;
			}

			fileList.Clear();
			fileList.Add(new FileOrFolder()
				{
					FullFilename = folder,
					BaseFilename = GetString(Resource.String.filearrowparent_name),
					FileType = string.Format("{0} -> {1}", GetString(Resource.String.filearrowparent_type), folder), 
					IsFolder = false,
					IsGotoParent = true
				}
			);

			// If the folder is gone, the list keeps only the parent entry and currentFolder is not
			// changed.
			if (Directory.Exists(folder))
			{
				currentFolder = folder;
				Globals.FilePickerLastFolder = currentFolder;
				var dir = new DirectoryInfo(folder);

				var folders = from f in dir.GetDirectories()
					orderby f.Name
						select f;

				var files = from f in dir.GetFiles()
					orderby f.Name
						select f;

				// Lowercased and trimmed so the Contains test below matches regardless of case or
				// a trailing separator.
				string convertedPdfsFolder = FolderLocations.ConvertedPdfsFolder().ToLower().TrimEnd(Path.DirectorySeparatorChar);

				foreach (var fldr in folders)
				{
					var dirname = Path.Combine(currentFolder, fldr.Name);
					// hide the meaningless pdf image folder
					if (!dirname.ToLower().Contains(convertedPdfsFolder))
					{
						fileList.Add(new FileOrFolder()
							{
								FullFilename = fldr.Name,
								BaseFilename = fldr.Name,
								FileType = GetString(Resource.String.filefolder_type), 
								IsFolder = true,
								IsGotoParent = false
							}
						);
					}
				}
				foreach (var fl in files)
				{
					var converted = string.Empty;
					var type = fl.Extension.ToUpper().TrimStart('.');
					// fl.FullName is already absolute, so Path.Combine returns it unchanged.
					var fullpath = Path.Combine(currentFolder, fl.FullName);
					// Only PDFs are checked, and a "* " marker is put before the type for those
					// that PDFManager reports as needing conversion.
					if (type == "PDF" && new PDFManager(this, fullpath).DoesFileNeedConverting())
					{
						converted = "* ";
					}

					fileList.Add(new FileOrFolder()
						{
							FullFilename = fl.Name,
							BaseFilename = Path.GetFileNameWithoutExtension(fl.FullName),
							FileType = string.Format(GetString(Resource.String.filefile_type), converted, type, fl.CreationTime.ToShortDateString(), fl.CreationTime.ToShortTimeString()),
							IsFolder = false,
							IsGotoParent = false
						}
					);
				}
			}
			ListAdapter = new FileOrFolderAdapter(this, fileList);
		}
	}

	public class FileOrFolderAdapter : ArrayAdapter<FileOrFolder>
	{
		Activity context;

		public FileOrFolderAdapter(Activity context, List<FileOrFolder> objects)
			: base(context, global::Android.Resource.Id.Text1, objects)
		{
			this.context = context;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// A fresh row is inflated on every call, and convertView is not used.
			View row = context.LayoutInflater.Inflate(Resource.Layout.filelist_row, null);
			FileOrFolder file = base.GetItem(position);
			row.FindViewById<TextView>(Resource.Id.title).Text = file.BaseFilename;
			row.FindViewById<TextView>(Resource.Id.detail).Text = file.FileType;

			// Icons are chosen in priority order: parent arrow first, then folder, then plain
			// file.
			if (file.IsGotoParent)
			{
				row.FindViewById<ImageView>(Resource.Id.icon1).SetImageResource(Resource.Drawable.backarrow);
			}
			else if (file.IsFolder)
			{
				row.FindViewById<ImageView>(Resource.Id.icon1).SetImageResource(Resource.Drawable.foldericon);
			}
			else
			{ 
				row.FindViewById<ImageView>(Resource.Id.icon1).SetImageResource(Resource.Drawable.fileicon); 
			}
			row.FindViewById<TextView>(Resource.Id.rawfilename).Text = file.FullFilename;
			return row;
		}
	}
}
