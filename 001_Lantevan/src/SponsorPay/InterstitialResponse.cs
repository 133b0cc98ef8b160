/*
 * Two data holders derived from AbstractResponse for interstitial results. One pairs an ad status
 * with whether engagements are available, and the other pairs an ad status with a type string.
 */
using System;
using UnityEngine;

namespace SponsorPay
{
	public class InterstitialResponse:AbstractResponse
	{
		string adStatus;
		bool engagementsAvailable;
		
		public InterstitialResponse ()
		{
		}
		
		public string AdStatus {
			get {return adStatus;}
			set {adStatus = value;}
		}
		
		public bool EngagementsAvailable {
			get {return engagementsAvailable;}
			set {engagementsAvailable = value;}
		}
	}
	
	public class InterstitialAdStatus:AbstractResponse
	{
		string adStatus = null;
		string type = null;

		public InterstitialAdStatus ()
		{
		}
		
		public string AdStatus {
			get {return adStatus;}
			set {adStatus = value;}
		}

		public string Type {
			get {return type;}
			set {type = value;}
		}
	}
}
