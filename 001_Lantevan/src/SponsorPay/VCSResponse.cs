/*
 * Carries a VCS response as a settable RequestError and DeltaOfCoins, with no logic of its own.
 */
using UnityEngine;

namespace SponsorPay
{
	public class VCSResponse : AbstractResponse
	{
		private RequestError requestError;
		private DeltaOfCoins deltaOfCoins;

		public VCSResponse ()
		{
		}
		
		public RequestError RequestError {
			get {return requestError;}
			set {requestError = value;}
		}

		public DeltaOfCoins DeltaOfCoins {
			get {return deltaOfCoins;}
			set {deltaOfCoins = value;}
		}
	}
}
