/*
 * Polls a web address on a timer to detect internet access and raises a static event when the
 * result changes. CheckConnection runs the blocking request on a worker thread. A response whose
 * opening text contains a set marker counts as online; anything else counts as offline. The result
 * is compared with the last reported state. The object survives scene loads, so it keeps polling
 * across scenes.
 */
using UnityEngine;
using System.Net;
using System.IO;
using System.Threading.Tasks;

public class NetworkStateCheck : MonoBehaviour {

    public float repeatRate;
    public string url = "http://www.google.com";

    bool _hasConnection = true;

    public delegate void NetworkStatusChanged(bool hasConnection);
    public static event NetworkStatusChanged networkStatusCallback;

	void Awake () {
	    DontDestroyOnLoad(gameObject);
	}
	
    void Start() {
        // First check after 5 seconds, then every repeatRate seconds.
        InvokeRepeating("CheckConnection", 5f, repeatRate);
    }

    public string GetHtmlFromUri() {
        string html = string.Empty;
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
        try {
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)req.GetResponse()) {
                // Accepts codes 200 through 298; any other status leaves html empty.
                bool isSuccessStatus = (int)httpWebResponse.StatusCode >= 200 && (int)httpWebResponse.StatusCode < 299;
                if (isSuccessStatus) {
                    using (StreamReader reader = new StreamReader(httpWebResponse.GetResponseStream())) {
                        // Only the first 80 characters are read, so the marker checked later must
                        // appear within them.
                        char[] buffer = new char[80];
                        int read = reader.ReadBlock(buffer, 0, buffer.Length);
                        for (int i = 0; i < read; i++) {
                            html += buffer[i];
                        }                        
                    }
                }
            }
        } catch {
            // Any exception from the request or the read counts as no connection.
            return string.Empty;
        }
        return html;
    }

    async void CheckConnection() {
        // The request runs off the main thread; the rest of this method runs back on it.
        string html = await Task.Run(() => GetHtmlFromUri());
        bool gotConnection;
        if (html == string.Empty) {
            gotConnection = false;            
        } else {
            if (!html.Contains("schema.org/WebPage")) {
                gotConnection = false;                
            } else {
                gotConnection = true;                                
            }
        }
        // _hasConnection is updated only when a listener exists. With none subscribed, the change
        // is not recorded and is compared again on the next check.
        if (gotConnection != _hasConnection) {
            if (networkStatusCallback != null) {
                _hasConnection = gotConnection;
                networkStatusCallback(_hasConnection);
            }            
        }
    }
}
