/*
 * Holds the result of a brand engagement request: the credits earned, kept as a string, and
 * whether they were capped.
 */
using UnityEngine;

namespace SponsorPay
{
	public class BrandEngageResponse : AbstractResponse
	{
		string creditsEarned;
		bool creditsCapped;

		public BrandEngageResponse () 
		{
		}
		
		public string CreditsEarned {
			get {return creditsEarned;}
			set {creditsEarned = value;}
		}

		public bool CreditsCapped {
			get {return creditsCapped;}
			set {creditsCapped = value;}
		}
	}
}
