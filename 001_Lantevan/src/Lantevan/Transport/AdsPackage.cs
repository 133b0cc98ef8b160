/*
 * Groups banner entries, a percentage, a message, an upgrade notice and a payment package name
 * into one plain data object.
 */
using System.Collections.Generic;

namespace Lantevan.Transport
{
    public class AdsPackage
    {
        public List<GameAdBanner> ads;
        public int percentage;
        public GameAdMessage adMessage;
        public GameAdUpgrade adUpgrade;
        public string paymentPackage;
        public AdsPackage()
        {
        }
    }
}
