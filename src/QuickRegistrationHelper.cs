/*
 * Decides whether the app is registered and, if not, tries to register in the background. A
 * registration is recorded as an empty file in local storage, named with the lowercase hex MD5 of
 * the stored email joined with the stored key. IsRegistered recomputes that hash from preferences
 * and checks for the file. AttemptBackgroundRegistration fills a URL template with the email and
 * key and loads it in a hidden WebView. WebviewRegistrationClient checks each finished page URL
 * and, on a success pattern, writes the hash file and raises its event, which the manager
 * re-raises. The file is written and checked using the same normalised values from
 * FetchStoredEmailAndKey, so both sides compute the same hash.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace EFBHD
{
    public class EmailAndKey
    {
        public string Email { get; set; }
        public string Key { get; set; }
    }

    public static class QuickRegistrationCheck
    {
        /// <summary>
        /// Missing preferences come back as null. The email loses all spaces, and the key is also
        /// uppercased, so " ab12 cd " becomes "AB12CD" and the hash matches however the user typed
        /// it.
        /// </summary>
        public static EmailAndKey FetchStoredEmailAndKey()
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            string storedEmail = prefs.GetString(Application.Context.GetString(Resource.String.keyAutoregEmail), null);
            if (storedEmail != null)
                storedEmail = storedEmail.Trim().Replace(" ", string.Empty);
            
            string storedKey = prefs.GetString(Application.Context.GetString(Resource.String.keyPurchaseCode), null);
            if (storedKey != null)
                storedKey = storedKey.Trim().ToUpper().Replace(" ", string.Empty);

            return new EmailAndKey() { Email = storedEmail, Key = storedKey };
        }

        public static bool IsRegistered()
        {
            // If the file exists, user is registered
            EmailAndKey emailAndKey = FetchStoredEmailAndKey();

            // A null email or key acts as an empty string in the concatenation inside
            // CalculateMD5Hash, so missing preferences still produce a hash here.
            string md5Hash = RegistrationHashFile.CalculateMD5Hash(emailAndKey.Email, emailAndKey.Key);
            string hash1Filename = Path.Combine(Globals.GetLocalStorageFolder(), md5Hash);
            return File.Exists(hash1Filename);
        }
    }



    public static class RegistrationHashFile
    {
        public static string CalculateMD5Hash(string email, string key)
        {
            // MD5 yields 16 bytes, and "x2" writes each as two lowercase hex digits, so the name
            // is always 32 characters; a byte 0x0A becomes "0a".
            MD5 md5 = MD5.Create();
            byte[] inputBytes = Encoding.ASCII.GetBytes(email + key);
            byte[] hash = md5.ComputeHash(inputBytes);

            // Convert the byte array to hexadecimal string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
                sb.Append(hash[i].ToString("x2"));

            return sb.ToString();
        }

        public static void CreateRegistrationHashFile(EmailAndKey emailAndKey)
        {
            //Create an empty file based on the hash of someone who has registered
            //Hash = md5(User's email + user's key)
            string md5Hash = CalculateMD5Hash(emailAndKey.Email, emailAndKey.Key);
            string hash1Filename = Path.Combine(Globals.GetLocalStorageFolder(), md5Hash);

            // Errors while creating the file are swallowed, so the user remains unregistered at
            // the next IsRegistered check.
            try
            {
                if (!File.Exists(hash1Filename))
                    File.Create(hash1Filename);
            }
            catch { }
        }
    }


    public class RegistrationManager
    {
        private WebView webview;
        private WebviewRegistrationClient webviewRegistrationClient;

        /// <summary>
        /// Re-raised with the manager as sender when the web client reports a finished registration
        /// page.
        /// </summary>
        public event EventHandler RegoFinishedTrigger;
        void WebviewRegoFinishedTrigger(object source, EventArgs e)
        {
            RegoFinishedTrigger(this, EventArgs.Empty);
        }

        public RegistrationManager()
        {
        }

        /// <summary>
        /// Returns true when no request is started, because the user is already registered or the
        /// stored data falls short. Returns false once a background request is in flight.
        /// </summary>
        public bool AttemptBackgroundRegistration()
        {
            // If the file is on disk, they are registered
            if (QuickRegistrationCheck.IsRegistered())
                return true;

            // If no email or key - add nothing in background
            EmailAndKey emailAndKey = QuickRegistrationCheck.FetchStoredEmailAndKey();
            // The email must be at least 10 characters after trimming and the key at least 35, so
            // a 34-character key skips the attempt.
            if (emailAndKey.Email == null || emailAndKey.Key == null ||
                emailAndKey.Email.Trim().Length < 10 || emailAndKey.Key.Trim().Length < 35)
                return true;

            // Register in background if they meet criteria
            string registrationUrl = ValleTixJson.FetchValue(Application.Context, Application.Context.GetString(Resource.String.efbFSMobileURL));
            // The template receives the email at {0} and the key at {1}, followed by the fixed
            // values 0, 0, 1 and 15.
            string requestUrl = string.Format(registrationUrl, emailAndKey.Email, emailAndKey.Key, 0, 0, 1, 15);

            // Instantiate WebView, add in a web client to finish off url load
            webview = new WebView(Application.Context);
            webview.Settings.JavaScriptEnabled = false;
            webviewRegistrationClient = new WebviewRegistrationClient(emailAndKey);
            webviewRegistrationClient.RegoFinishedTrigger += new EventHandler(this.WebviewRegoFinishedTrigger);
            webview.SetWebViewClient(webviewRegistrationClient);
            webview.LoadUrl(requestUrl);

            // Don't try again this run of the app, even if it fails
            return false;
        }

    }

    public class WebviewRegistrationClient : WebViewClient
    {
        private EmailAndKey emailAndKey;

        public WebviewRegistrationClient(EmailAndKey emailAndKey)
        {
            this.emailAndKey = emailAndKey;
        }

        public event EventHandler RegoFinishedTrigger;
        /// <summary>
        /// Redirects load in the same view, so the final URL reaches OnPageFinished.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            // Continue in web view
            view.LoadUrl(url);
            return true;
        }


        public override void OnPageFinished(WebView view, string url)
        {
            string successPage = Application.Context.GetString(Resource.String.efbAutoRegSuccessPage);

            string successParam = Application.Context.GetString(Resource.String.efbAutoRegSuccessPageParam);
            string successParam2 = Application.Context.GetString(Resource.String.efbAutoRegSuccessPageParam2);
            string successParam3 = Application.Context.GetString(Resource.String.efbAutoRegSuccessPageParam3);
            string successParam4 = Application.Context.GetString(Resource.String.efbAutoRegSuccessPageParam4);

            // Lowercasing the URL makes the matching below ignore the URL's case; the success
            // strings are compared exactly as stored.
            url = url.ToLower();
            // Both branches need the success page and the first and third parameters. Only the
            // absence of the fourth parameter leads to writing the hash file, while both branches
            // raise the event.
            if (url.Contains(successPage) && url.Contains(successParam) && url.Contains(successParam3) &&
                !url.Contains(successParam4))
            {
                RegistrationHashFile.CreateRegistrationHashFile(emailAndKey);
                if (RegoFinishedTrigger != null)
                    RegoFinishedTrigger(this, EventArgs.Empty);
            }
            else if (url.Contains(successPage) && url.Contains(successParam) &&
                url.Contains(successParam3) && url.Contains(successParam4))
            {
                // Some users can have the engine turned off
                if (RegoFinishedTrigger != null)
                    RegoFinishedTrigger(this, EventArgs.Empty);
            }

            base.OnPageFinished(view, url);
        }

        public override void OnReceivedError(WebView view, Android.Webkit.ClientError errorCode, string description, string failingUrl)
        {
            base.OnReceivedError(view, errorCode, description, failingUrl);
        }
    }
}
