using System;

namespace BrariRio.Transport.TransportAPI
{
	/// <summary>
	/// A request whose wait is longer than CallbackTimer's own: it is parked until its extra
	/// seconds have passed, then joins the normal time-out.
	/// </summary>
	internal class PendingCallback
	{
		private uint requestID;
		private DateTime loadTime;

		public PendingCallback(uint requestID, int waitSeconds)
		{
			this.requestID = requestID;
			this.loadTime = DateTime.UtcNow.AddSeconds(waitSeconds);
		}

		/// <summary>
		/// The request id once the extra wait is over, 0 before.
		/// </summary>
		public uint canLoad()
		{
			return DateTime.UtcNow >= loadTime ? requestID : 0;
		}
	}
}
