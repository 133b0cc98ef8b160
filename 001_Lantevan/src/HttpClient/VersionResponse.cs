/*
 * Holds one version-check result. Seven private fields are set by three constructors of growing
 * length, and each field is exposed through its own read-write property. Several read-only aliases
 * then read the same fields under other names, so changing a field through its setter changes
 * every alias that reads it.
 */
namespace HttpClient
{
	public class VersionResponse
	{
        private bool isForceUpdate;
        private string clientVersion;
        private string downloadUrl;
        private int versionCodeInt;
        private string xmlVersionFileMD5;
        private string bucketName;
        private string uploadTime;     

        /// <summary>
        /// Leaves xmlVersionFileMD5, bucketName and uploadTime null.
        /// </summary>
        public VersionResponse(string clientVersion, string downloadUrl, bool isForceUpdate, int versionCodeInt)
        {
            this.clientVersion = clientVersion;
            this.downloadUrl = downloadUrl;
            this.isForceUpdate = isForceUpdate;
            this.versionCodeInt = versionCodeInt;
        }

        /// <summary>
        /// bucketName and uploadTime stay null here, so serverUrl, server, serverInfo and error
        /// return null.
        /// </summary>
        public VersionResponse(string clientVersion, string downloadUrl, bool isForceUpdate, int versionCodeInt, string xmlVersionFileMD5)
        {
            this.clientVersion = clientVersion;
            this.downloadUrl = downloadUrl;
            this.isForceUpdate = isForceUpdate;
            this.versionCodeInt = versionCodeInt;
            this.xmlVersionFileMD5 = xmlVersionFileMD5;
        }

        /// <summary>
        /// The parameter order is bucketName and then uploadTime, and that order must match the
        /// callers.
        /// </summary>
        public VersionResponse(string clientVersion, string downloadUrl, bool isForceUpdate, int versionCodeInt, string xmlVersionFileMD5, string bucketName, string uploadTime)
        {
            this.clientVersion = clientVersion;
            this.downloadUrl = downloadUrl;
            this.isForceUpdate = isForceUpdate;
            this.versionCodeInt = versionCodeInt;
            this.xmlVersionFileMD5 = xmlVersionFileMD5;
            this.uploadTime = uploadTime;
            this.bucketName = bucketName;
        }

        public bool isForceUpdated
        {
            get { return isForceUpdate; }
            set { isForceUpdate = value; }
        }

        public string clientVersionString
        {
            get { return clientVersion; }
            set { clientVersion = value; }
        }

        public string downloadUrlString
        {
            get { return downloadUrl; }
            set { downloadUrl = value; }
        }

        public int versionCodeIntEx
        {
            get { return versionCodeInt; }
            set { versionCodeInt = value; }
        }

        public string xmlVersionFileMD5String
        {
            get { return xmlVersionFileMD5; }
            set { xmlVersionFileMD5 = value; }
        }

        public string bucketNameString
        {
            get { return bucketName; }
            set { bucketName = value; }
        }

        public string uploadTimeString
        {
            get { return uploadTime; }
            set { uploadTime = value; }
        }

        // The names the version check's readers use. VersionCheck.checkVersion fills the slots
        // above with the "notes", "serverUrl" and "serverInfo" headers, and versionCodeInt with
        // the "resource" header, the asset version.
        public string packageName { get; set; }
        /// <summary>
        /// packageName and language are auto-properties with their own storage. No constructor sets
        /// them, so they stay null until they are assigned.
        /// </summary>
        public string language { get; set; }
        /// <summary>
        /// These aliases have no setters, so any change must go through the matching ...String or
        /// Ex property.
        /// </summary>
        public string ver { get { return clientVersion; } }
        public string url { get { return downloadUrl; } }
        public bool require { get { return isForceUpdate; } }
        /// <summary>
        /// resourceVersion and assetVersion both read versionCodeInt, so they always match. Setting
        /// versionCodeIntEx changes both.
        /// </summary>
        public int resourceVersion { get { return versionCodeInt; } }
        public int assetVersion { get { return versionCodeInt; } }
        /// <summary>
        /// message reads xmlVersionFileMD5, so writing xmlVersionFileMD5String also changes
        /// message.
        /// </summary>
        public string message { get { return xmlVersionFileMD5; } }
        /// <summary>
        /// serverUrl and server both return bucketName and cannot differ.
        /// </summary>
        public string serverUrl { get { return bucketName; } }
        public string server { get { return bucketName; } }
        /// <summary>
        /// serverInfo and error both return uploadTime, so setting uploadTimeString changes both.
        /// </summary>
        public string serverInfo { get { return uploadTime; } }
        public string error { get { return uploadTime; } }
    }
}
