/*
 * Declares callback signatures for interstitial close and error events, offer wall coin deltas,
 * errors and results, brand engagement responses and results, and native exceptions.
 */
using UnityEngine;
using SponsorPay;


namespace SponsorPay {
	// Interstitial
	public delegate void InterstitialStatusCloseHandler(string currencyID);
	public delegate void InterstitialStatusErrorHandler(string currencyID);

	// OfferWall
	public delegate void DeltaOfCoinsResponseReceivedHandler (double deltaOfCoins, string currencyID);
	public delegate void ErrorHandler (RequestError error);

	public delegate void OfferWallResultHandler(string collapsingResult);

	// BrandEngage
	public delegate void BrandEngageRequestResponseReceivedHandler(bool offersAvailable);
	public delegate void BrandEngageRequestErrorReceivedHandler(string errorMessage);

	// UnityStandardListenerWrapper
	public delegate void BrandEngageResultHandler(string engagementResult);

	/// <summary>
	/// NativeExceptionHandler passes only a message string, not an exception object.
	/// </summary>
	public delegate void NativeExceptionHandler(string message);

}
