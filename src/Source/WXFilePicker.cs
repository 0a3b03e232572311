/*
 * Lets the user browse folders under the WX links folder and pick a .wx file. RefreshListing
 * rebuilds fileList for a folder and rebinds the adapter. OnListItemClick reads the same list by
 * position to go up, enter a folder, or record the chosen file and close. currentFolder holds the
 * last listed folder and turns entry names into full paths.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using System.Collections.Generic;
using System.IO;
using Android.Views;
using System.Linq;

namespace EFBHD
{
	[Activity(Label = "WX IMAGES - Select WX Links File", Theme="@style/EFBDialog")]
	public class WXFilePicker : ListActivity
	{
		List<FileOrFolder> fileList;
		string currentFolder;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			
			fileList = new List<FileOrFolder>();

			Title = Globals.FilePickerTitlePrefix + Title;
			
			// The start folder is created if it is absent, so the first listing finds a real
			// directory.
			string STARTING_FILE_DIRECTORY = FolderLocations.WXLinksFolder();			
			if(!Directory.Exists(STARTING_FILE_DIRECTORY))
				Directory.CreateDirectory(STARTING_FILE_DIRECTORY);
			
			RefreshListing(STARTING_FILE_DIRECTORY);
		}

		protected override void OnListItemClick(ListView l, View v, int position, long id)
		{
			base.OnListItemClick(l, v, position, id);
			
			var item = fileList[position];
			var path = Path.Combine(currentFolder, item.FullFilename);
	
			if(item.IsGotoParent)
			{
				// The go-up entry's FullFilename is the listed folder itself, so "/sdcard/wx/"
				// trims to "/sdcard/wx", whose parent is "/sdcard".
				var pathTrimmed = item.FullFilename.TrimEnd(new char[] {Path.DirectorySeparatorChar}); // Gotta remove last '/' first
				RefreshListing(Directory.GetParent(pathTrimmed).FullName);
			}
			else if(item.IsFolder)
				RefreshListing(path);
			else
			{
				Globals.SelectedWxFile = path;
				Finish();			
			}
		}

		void RefreshListing(string folder)
		{			
			// A request for the root leaves the current listing and currentFolder unchanged.
			if(folder == "/")
				return;
	
			fileList.Clear();
		
			fileList.Add(
				new FileOrFolder() 
				{
					FullFilename = folder,
					BaseFilename = GetString(Resource.String.OPENMULTIPLEFILES_GO_UP), 
					FileType = string.Format("{0} -> {1}",GetString(Resource.String.OPENMULTIPLEFILES_LEVEL_UP),folder), 
					IsFolder = false,
					IsGotoParent = true 
				}
			);
			
			// If the folder is missing, only the go-up entry is shown and currentFolder keeps its
			// old value.
			if(Directory.Exists(folder)) 
			{
				currentFolder = folder;
				
				DirectoryInfo directory = new DirectoryInfo(folder);

				IOrderedEnumerable<DirectoryInfo> directoryListing = directory.GetDirectories().OrderBy(f => f.Name);
				IOrderedEnumerable<FileInfo> fileListing = directory.GetFiles("*.wx").OrderBy(f => f.Name);

				string pdfCacheDirectory = FolderLocations.ConvertedPdfsFolder().ToLower().TrimEnd(new char[] {Path.DirectorySeparatorChar});

				foreach(var d in directoryListing)
				{
					var fullFilename = Path.Combine(currentFolder, d.Name);
					
					// This is a case-insensitive substring match, so the converted-PDF cache
					// folder and any folder whose path contains it are hidden.
					if(fullFilename.ToLower().Contains(pdfCacheDirectory))
						continue;

					fileList.Add(
						new FileOrFolder() 
						{ 
							FullFilename = d.Name, 
							BaseFilename = d.Name, 
							FileType = GetString(Resource.String.OPENMULTIPLEFILES_FOLDER), 
							IsFolder = true,
							IsGotoParent = false 
						}
					);
				}
			
				foreach(var f in fileListing)
				{
					fileList.Add(
						new FileOrFolder() 
						{ 
							FullFilename = f.Name, 
							BaseFilename = Path.GetFileNameWithoutExtension(f.FullName), 
							FileType = string.Format(GetString(Resource.String.OPENMULTIPLEFILES_FILE),f.CreationTime.ToShortDateString(),f.CreationTime.ToShortTimeString()),
							IsFolder = false,
							IsGotoParent = false 
						}
					);
				}
			}
		
			ListAdapter = new WXFileOrFolderAdapter(this, fileList);
		}
	}
}
