/*
 * Keeps a small library of downloaded weather images for the WXImages screen. A bookmarks text
 * file holds alternating description and URL lines, and each entry's picture is stored as a
 * numbered PNG beside it. The constructor loads the file and PNGs into the in-memory list and
 * pushes them to one large and several small image views. New images are fetched asynchronously
 * with WebClient behind a cancellable progress dialog. On success the new entry goes to the front
 * of the list, the list is trimmed, and SaveAndRefresh rewrites every PNG and the bookmarks file
 * so disk order matches list order. The large view's Tag carries the URL of whatever image it
 * shows, and a reload fetches that URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Net;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace EFBHD
{
    /// <summary>
    /// One library entry: the text and URL written to the bookmarks file plus the decoded bitmap.
    /// Entries without a bitmap are neither saved nor shown.
    /// </summary>
    class ImageBookmark
    {
        public string ImageDescription { get; set; }
        public string ImageUrl { get; set; }
        public Bitmap StoredImage { get; set; }
    }

    public class WXImageManager
    {
        #region Private members

        /// <summary>
        /// Caps the number of entries kept, the small image views addressed and the PNG files
        /// written.
        /// </summary>
        private readonly int libraryMax = 6;
        private string baseFoldername;
        private string bookmarksFilename;

        /// <summary>
        /// Shared by the download handlers and the dialog's cancel handler. Each download replaces
        /// webClient, so a cancel reaches the latest download.
        /// </summary>
        private ProgressDialog progressDialog;
        private WebClient webClient;

        #endregion


        #region Public properties

        public WXImages OwnerWXActivity { get; set; }
        private List<ImageBookmark> imageBookmarks { get; set; }

        #endregion


        #region Class constructors

        /// <summary>
        /// Needs the owner's ImageLarge and at least libraryMax ImagesSmall views to exist already,
        /// because loading ends by writing to them.
        /// </summary>
        public WXImageManager(WXImages wxImages)
        {
            this.OwnerWXActivity = wxImages;
            imageBookmarks = new List<ImageBookmark>();

            baseFoldername = Globals.GetLocalStorageFolder();
            bookmarksFilename = Path.Combine(baseFoldername, "wxbookmarks.txt");

            // Load our bookmarks file
            LoadStoredImages();
            DisplayAllImagesOnScreen();
        }

        #endregion


        #region Private class methods

        private void LoadStoredImages()
        {
            imageBookmarks.Clear();
            if (!File.Exists(bookmarksFilename))
                return;

            // History file is list of descriptions (even number) then URLs (odd number)
            string[] decriptions = File.ReadLines(bookmarksFilename).Where((s, i) => (i % 2) == 0).ToArray();
            string[] urls = File.ReadLines(bookmarksFilename).Where((s, i) => (i % 2) == 1).ToArray();
            if (decriptions.Count() != urls.Count())
            {
                ClearAndDeleteAllImages();
                return;
            }

            for (int index = 0; index < decriptions.Count(); index++)
            {
                // Image files are matched by position, so entry 2 uses wximage2.png. An entry
                // whose file is gone is dropped, and later entries move up in the list.
                string imageFn = GetImageFilename(index);
                if (!File.Exists(imageFn))
                    continue;

                imageBookmarks.Add(new ImageBookmark()
                {
                    ImageDescription = decriptions[index],
                    ImageUrl = urls[index],
                    StoredImage = BitmapFactory.DecodeFile(imageFn),
                });
            }
        }


        /// <summary>
        /// Empties the list, the bookmarks file and the stored PNGs, and blanks every view.
        /// SetMainImageOnScreen then shows the placeholder, because the list is now empty.
        /// </summary>
        public void ClearAndDeleteAllImages()
        {
            imageBookmarks.Clear();

            // Delete bookmarks file
            File.Delete(bookmarksFilename);

            // Delete image files
            DeleteImagesFromDisk();

            // Clear out all images and tags
            OwnerWXActivity.ImageLarge.SetImageBitmap(null);
            OwnerWXActivity.ImageLarge.Tag = string.Empty;

            for (int index = 0; index < libraryMax; index++)
            {
                OwnerWXActivity.ImagesSmall[index].SetImageBitmap(null);
            }

            SetMainImageOnScreen();
        }

        private string GetImageFilename(int index)
        {
            string fn = string.Format("wximage{0}.png", index);
            return Path.Combine(this.baseFoldername, fn);
        }


        /// <summary>
        /// Starts an async download. addNewBookmark decides whether the result becomes a new
        /// library entry or only replaces the large view. The bookmark travels as the user state,
        /// so the completion handler tells the two cases apart by whether UserState is an
        /// ImageBookmark.
        /// </summary>
        private void DownloadAndProcessImage(string description, string url, bool addNewBookmark)
        {
            webClient = new WebClient();
            webClient.DownloadDataCompleted += delegate (object sender, DownloadDataCompletedEventArgs e)
            {
                if (e.Cancelled)
                {
                    OwnerWXActivity.RunOnUiThread(ClearDialog);
                    return;
                }

                // A failed download yields null. Payloads of 1024 bytes or less count as failed
                // too, before any decoding is tried.
                byte[] raw = e.Error == null ? e.Result : null;
                if (raw != null && raw.Length > 1024)
                {
                    Bitmap image = BitmapFactory.DecodeByteArray(raw, 0, raw.Length);
                    if (image != null)
                    {
                        ImageBookmark newBookmark = e.UserState as ImageBookmark;
                        if (newBookmark != null)
                        {
                            // This is a new add
                            newBookmark.StoredImage = image;
                            // Newest first: with 6 entries already, the insert makes 7, and the
                            // oldest, now at index 6, is removed.
                            imageBookmarks.Insert(0, newBookmark);
                            if (imageBookmarks.Count > libraryMax)
                                imageBookmarks.RemoveAt(libraryMax);
                            // Saving updates the views, so it is posted to the UI thread.
                            OwnerWXActivity.RunOnUiThread(SaveAndRefresh);
                        }
                        else
                        {
                            // Just download and show the large image
                            OwnerWXActivity.RunOnUiThread(() => OwnerWXActivity.ImageLarge.SetImageBitmap(image));
                        }
                    }
                    else
                    {
                        OwnerWXActivity.RunOnUiThread(() => ShowToast(OwnerWXActivity.GetString(Resource.String.wxDownloadUnknown)));
                    }
                }
                else
                {
                    OwnerWXActivity.RunOnUiThread(() => ShowToast(OwnerWXActivity.GetString(Resource.String.wxDownloadFailed)));
                }

                // Runs after every outcome that was not cancelled, so the dialog closes on success
                // and failure alike.
                OwnerWXActivity.RunOnUiThread(ClearDialog);
            };

            webClient.DownloadProgressChanged += delegate (object sender, DownloadProgressChangedEventArgs e)
            {
                if (progressDialog != null && progressDialog.IsShowing)
                    OwnerWXActivity.RunOnUiThread(() => progressDialog.Progress = e.ProgressPercentage);
            };

            ImageBookmark bookmark = null;
            if (addNewBookmark)
            {
                bookmark = new ImageBookmark()
                {
                    ImageDescription = description,
                    ImageUrl = url,
                };
            }

            // Only a malformed URL is caught here. The dialog is shown after the download starts,
            // and ShowProgressDialog closes any earlier dialog first.
            try
            {
                webClient.DownloadDataAsync(new Uri(url), bookmark);
                this.ShowProgressDialog();
            }
            catch (UriFormatException e) 
            {
                ClearDialog();
                ShowToast(e.Message);
            }
        }


        public void AddNewImage(string description, string url)
        {
            this.DownloadAndProcessImage(description, url, true);
        }


        /// <summary>
        /// Re-downloads whatever URL the large view's Tag holds, without adding a bookmark. An
        /// empty library or an empty Tag means there is nothing to reload.
        /// </summary>
        public void ReloadMainImage()
        {
            // If the user clicked on suggested WX URLs, we may not have any news WX sites to work with. In which case, ignore the refresh
            if (imageBookmarks.Count == 0 || OwnerWXActivity.ImageLarge.Tag == null || OwnerWXActivity.ImageLarge.Tag.ToString() == string.Empty)
                return;

            DownloadAndProcessImage(null, OwnerWXActivity.ImageLarge.Tag.ToString(), false);
        }


        /// <summary>
        /// Sweeps indexes 0 to 49, which is wider than libraryMax, so files beyond the current
        /// library size are also removed.
        /// </summary>
        private void DeleteImagesFromDisk()
        {
            // Delete and image files on disk from 00 to 49
            for (int index = 0; index < 50; index++)
            {
                string imageFn = GetImageFilename(index);
                if (File.Exists(imageFn))
                    File.Delete(imageFn);
            }
        }


        /// <summary>
        /// Rewrites the disk from the list: all PNGs are deleted first, then entries are written as
        /// wximage0.png upward. The loop stops at the first entry without a bitmap, so file
        /// numbering stays contiguous and matches the positions LoadStoredImages expects.
        /// </summary>
        private void SaveAndRefresh()
        {
            // Update our bookmarks file and refresh the images
            List<string> bookmarksToSave = new List<string>();

            // Delete first. then save
            DeleteImagesFromDisk();

            for (int index = 0; index < libraryMax; index++)
            {
                // Update the bookmarks file (Descriptions first, then URL)
                if (index >= imageBookmarks.Count || imageBookmarks[index].StoredImage == null)
                    break;

                bookmarksToSave.Add(imageBookmarks[index].ImageDescription);
                bookmarksToSave.Add(imageBookmarks[index].ImageUrl);

                FileStream stream = new FileStream(GetImageFilename(index), FileMode.Create);
                imageBookmarks[index].StoredImage.Compress(Bitmap.CompressFormat.Png, 100, stream);
                stream.Flush();
                stream.Close();

                OwnerWXActivity.ImagesSmall[index].SetImageBitmap(imageBookmarks[index].StoredImage);
            }

            // Writes two lines per saved entry, description then URL, which is the layout
            // LoadStoredImages parses.
            File.WriteAllLines(bookmarksFilename, bookmarksToSave);
            SetMainImageOnScreen();
        }


        /// <summary>
        /// Clears every small view first, so slots past the end of the list stay empty.
        /// </summary>
        private void DisplayAllImagesOnScreen()
        {
            // Clear out all images
            OwnerWXActivity.ImageLarge.SetImageBitmap(null);
            OwnerWXActivity.ImageLarge.Tag = string.Empty;
            for (int index = 0; index < libraryMax; index++)
            {
                OwnerWXActivity.ImagesSmall[index].SetImageBitmap(null);
                if (index < imageBookmarks.Count && imageBookmarks[index].StoredImage != null)
                    OwnerWXActivity.ImagesSmall[index].SetImageBitmap(imageBookmarks[index].StoredImage);
            }

            SetMainImageOnScreen();
        }


        /// <summary>
        /// Shows entry 0 at full opacity with its URL as the Tag. With no entry, it shows a dimmed
        /// placeholder with an empty Tag, which ReloadMainImage treats as nothing to reload.
        /// </summary>
        private void SetMainImageOnScreen()
        {
            if (imageBookmarks.Count > 0 && imageBookmarks[0].StoredImage != null)
            {
                // Show most recent image (We always insert new images in index 0)
                OwnerWXActivity.ImageLarge.SetScaleType(ImageView.ScaleType.FitXy);
                OwnerWXActivity.ImageLarge.SetImageBitmap(imageBookmarks[0].StoredImage);
                OwnerWXActivity.ImageLarge.Tag = imageBookmarks[0].ImageUrl;
                OwnerWXActivity.ImageLarge.SetAlpha(255);
            }
            else
            {
                // No data, suggest that they add the URL
                OwnerWXActivity.ImageLarge.SetScaleType(ImageView.ScaleType.Center);
                OwnerWXActivity.ImageLarge.SetImageResource(Resource.Drawable.efbtransparent);
                OwnerWXActivity.ImageLarge.Tag = string.Empty;
                OwnerWXActivity.ImageLarge.SetAlpha(70);
            }
        }


        /// <summary>
        /// Closes any earlier dialog before replacing the reference. Cancelling stops the current
        /// webClient, and the completion handler then sees Cancelled and only closes the dialog.
        /// </summary>
        private void ShowProgressDialog()
        {
            ClearDialog();

            progressDialog = new ProgressDialog(OwnerWXActivity);
            progressDialog.SetProgressStyle(ProgressDialogStyle.Horizontal);
            progressDialog.SetTitle(OwnerWXActivity.GetString(Resource.String.wxDownloadTitle));
            progressDialog.SetMessage(OwnerWXActivity.GetString(Resource.String.wxDownloadContents));
            progressDialog.SetCancelable(true);
            progressDialog.CancelEvent += delegate (object sender, EventArgs e)
            {
                webClient.CancelAsync();
                OwnerWXActivity.RunOnUiThread(() => ShowToast(OwnerWXActivity.GetString(Resource.String.wxDownloadCancelled), false));
            };

            progressDialog.Show();
        }


        private void ClearDialog()
        {
            if (progressDialog != null)
            {
                if (progressDialog.IsShowing)
                    progressDialog.Dismiss();
            }
        }


        /// <summary>
        /// Out-of-range indexes are ignored, e.g. tapping slot 5 when there are 3 entries. Setting
        /// Tag makes a later reload fetch this image.
        /// </summary>
        public void SmallImageTap(int index)
        {
            // Display the image on the bigger panel
            if (index >= 0 && index < imageBookmarks.Count() && imageBookmarks[index].StoredImage != null)
            {
                OwnerWXActivity.ImageLarge.SetImageBitmap(imageBookmarks[index].StoredImage);
                OwnerWXActivity.ImageLarge.Tag = imageBookmarks[index].ImageUrl;
                ShowToast(imageBookmarks[index].ImageDescription, false);
            }
        }


        private void ShowToast(string message, bool showLong = true)
        {
            ToastLength length = showLong ? ToastLength.Long : ToastLength.Short;
            Toast.MakeText(OwnerWXActivity, message, length).Show();
        }

        #endregion
    }
}
