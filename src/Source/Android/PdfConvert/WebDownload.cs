/*
 * Derives from WebClient so that every request it creates gets a settable timeout in milliseconds,
 * defaulting to 600000, which is ten minutes.
 */
using System;
using System.Net;

namespace EFBHD
{
	public class WebDownload : WebClient
	{
		public WebDownload() : this(600000)
		{
		}

		public WebDownload(int timeout)
		{
			this.Timeout = timeout;
		}

		public int Timeout{ get; set; }

		protected override WebRequest GetWebRequest(Uri address)
		{
			WebRequest request = base.GetWebRequest(address);
			if (request != null)
			{
				request.Timeout = this.Timeout;
			}
			return request;
		}
	}
}
