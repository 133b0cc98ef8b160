/*
 * Supplies the iOS Facebook implementation by fetching an IOSFacebook component, adding one when
 * none exists.
 */
using UnityEngine;

namespace Facebook {
    public class IOSFacebookLoader : FB.CompiledFacebookLoader {
        public IOSFacebookLoader() : base() {
        }

        protected override IFacebook facebookImpl {
            get { return FBComponentFactory.GetComponent<IOSFacebook>(IfNotExist.AddNew); }
        }
    }
}
