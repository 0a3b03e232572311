using System;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using Android.Content;
using Android.App;
using Android.Widget;

#pragma warning disable 168
namespace EFBHD
{
	/// <summary>
	/// Process-wide singleton that polls the simulator link over TCP once a second and passes each
	/// reading to the activity. That activity must be a Map, since every update casts to it.
	/// </summary>
	public sealed class ValleTixTCPClient
	{
		private static readonly ValleTixTCPClient _instance = new ValleTixTCPClient ();
		private TcpClient tcpClient=null;
		private NetworkStream stream=null;
		private StreamReader streamReader=null;
		private StreamWriter streamWriter=null;
		private bool active=false;
		private Activity activity = null;

		#region PROPERTIES / INSTANCE

		public static ValleTixTCPClient Instance
		{
			get { return _instance; }
		}

		public bool IsActive
		{
			get { return active; }
		}
		#endregion

		// private constructor
		private ValleTixTCPClient ()
		{
			active = false; 
		}

		private TcpClient TimeoutConnect (string ipAddress, int portNumber, int timeoutMsec) 
		{
			// Create the client but not connected
			TcpClient tClient = new TcpClient();

			// Start an Async connect - will connect or error OR timeout
			IAsyncResult asyncResult = tClient.BeginConnect(ipAddress,portNumber,null,null) ; 
			// BeginConnect with WaitOne bounds the connect to timeoutMsec, because a plain
			// TcpClient connect has no timeout of its own.
			if (asyncResult.AsyncWaitHandle.WaitOne(timeoutMsec , false))
			{
				//The operation completed before the timeout.
				try
				{
					// Shut down the async connection
					tClient.EndConnect(asyncResult);

					// Return results - still not sure if connected or not...
					return tClient;
				}
				catch
				{
					// The socket is closed before rethrowing so a failed connect leaves nothing
					// open.
					tClient.Close();
					throw;
				}
			} 
			else
			{
				tClient.Close();
				throw new TimeoutException(Android.App.Application.Context.GetString(Resource.String.message_connection_timeout));
			}
		}


		public bool Connect (string ipAddress, int portNumber, Activity activity)
		{
			this.activity = activity;

			// A second Connect while active returns true without reconnecting, but it still
			// replaces the activity that receives updates.
			if (active == true)
				return true;
			try
			{
				// create a new client
				active = true;
				tcpClient = TimeoutConnect(ipAddress, portNumber, 5000);
				tcpClient.ReceiveBufferSize = 1024;
				// A read that waits over 5 s fails with an IOException wrapping a SocketException,
				// which the listen loop handles as a lost connection.
				tcpClient.ReceiveTimeout = 5000;
				stream = tcpClient.GetStream();
				streamReader = new StreamReader(stream);
				streamWriter = new StreamWriter(stream);

				// start the new client thread
				Thread t = new Thread (ListenThread);
				t.Start();

				return tcpClient.Connected;
			}
			catch (SocketException soex)
			{
				Disconnect ();
				
				activity.RunOnUiThread(() => 
				{
					Toast.MakeText (activity, Resource.String.message_connection_failure, ToastLength.Long).Show();				
				} );
				return false;
			}
			catch(TimeoutException tex)
			{
				Disconnect();

				activity.RunOnUiThread(() => 
				{
					Toast.MakeText (activity, Resource.String.message_connection_timeout, ToastLength.Long).Show();				
				} );
				return false;
			}
		}

		public void Disconnect ()
		{
			active = false;
			try
			{
				stream.Close();
				tcpClient.Close();
				activity.RunOnUiThread(() => 
				{
					(activity as Map).ResetHud();
				} );
				activity.RunOnUiThread(() => 
				{
					(activity as Map).HideAircraft();
				} );

			}
			catch(Exception ex)
			{
				
			}
		}

		#region listen thread - tcp read stream process

		/// <summary>
		/// Client thread callback - callback when the Connect method is called
		/// </summary>
		private void ListenThread ()
		{
			bool isCommaDecimalPoint=false;

			//this thread serves only the connection it was started for
			StreamReader reader = streamReader;
			StreamWriter writer = streamWriter;

			double testDecimal=123.45;
			string testDecimalStr = testDecimal.ToString();

			if(testDecimalStr.Contains(","))
				isCommaDecimalPoint=true;


			// The loop exits when Disconnect clears the flag or when a newer Connect has replaced
			// the reader. An old thread therefore never drives a new connection.
			while (active && reader == streamReader)
			{
				try
				{
					// Prepare buffer
					SimVars simVars=new SimVars();

					//write command to fsuipc
					writer.WriteLine("req_gmap_dat" + "\n");
					writer.Flush();

					//read response (gpx currently)
					string response = reader.ReadLine().Trim();
					reader.DiscardBufferedData();

					//replace commas that might be in decimals
					string[] strArrData = response.Replace(",", ".").Split("|".ToCharArray());

					//normalise numbers if a comma was found instead of a decimal
					if(isCommaDecimalPoint)
					{
						// Under a comma culture "51.5|-0.1|..." becomes "51,5|-0,1|..." before
						// parsing. The rewrite applies to the whole line.
						strArrData = response.Replace(".", ",").Split("|".ToCharArray());
					}

					simVars.HdgMag = 0;  
					simVars.IAS = 0; 
					simVars.GS = 0; 
					simVars.VS = 0;

					// Fields are latitude, longitude, altitude and true heading. Magnetic heading,
					// IAS, GS and VS are read only when exactly 8 fields arrive; otherwise they
					// stay 0.
					simVars.Lat = Convert.ToDouble(strArrData[0].Trim());
					simVars.Lon = Convert.ToDouble(strArrData[1].Trim());
					// The raw altitude is scaled by 3.2808399, e.g. 1000 becomes 3281.
					simVars.AltMeters = (int)Math.Round(Convert.ToDouble(strArrData[2].Trim()) * 3.2808399d);
					simVars.HdgTrue = int.Parse(strArrData[3].Trim());

					//full variable length
					if(strArrData.Length==8)
					{
						simVars.HdgMag = int.Parse(strArrData[4].Trim());
						simVars.IAS = int.Parse(strArrData[5].Trim());
						simVars.GS = int.Parse(strArrData[6].Trim());
						simVars.VS = int.Parse(strArrData[7].Trim());
					}

					activity.RunOnUiThread(() => 
					{
						(activity as Map).UpdateMapAndHud(simVars);
					} );

					Thread.Sleep(1000);


				}
				catch(Exception ex)
				{
					// Only the thread of the current connection tears it down. Other errors, such
					// as a parse failure, wait a second and poll again.
					if(ex is SocketException && reader == streamReader)
					{
						this.Disconnect();
						activity.RunOnUiThread(() => 
						{
							new AlertDialog.Builder(activity)
								.SetTitle(Resource.String.connection_error)
								.SetMessage(ex.Message)
								.SetPositiveButton ("OK", delegate {})
								.Show();      
						} );
					}
					else if(ex is IOException && ex.InnerException is SocketException && reader == streamReader)
					{
						this.Disconnect();
						activity.RunOnUiThread(() => 
						{
							Toast.MakeText (activity, Resource.String.errmsg_client_disconnected, ToastLength.Long).Show();				
						} );

					}
					else
					{
						//do nothing - no data yet
						Thread.Sleep(1000);
					}
					

				}
			}
		}

		#endregion
	}
}
