/*
 * Shows a cross-selling banner. On Start it POSTs this app's bundle id as the "skip" field, then
 * reads an image URL and a store link from the JSON reply. It downloads that image into this
 * object's SpriteRenderer and logs a shown event through an Android analytics client. ParseJSON
 * fills image_url and click_url, and the image download and click handling read them. After that,
 * any click whose ray hits a collider destroys the object. Only a hit on "CrossSelling" first logs
 * a click event and opens the store link.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

public class GetDataFromURL : MonoBehaviour {

	private string image_url;
	private string click_url;
	public string DRADEVEX_CROSSVENDING_URL = "https://apps.crossselling.example/cross_selling/index.php";
	private string APP_BUNDLE = "com.dradevex.bouncingfish";
	private AndroidJavaClass unityPlayer;
	private AndroidJavaObject activity;
	private AndroidJavaObject flurryObject;
	private static Dictionary<string, int> hr;
	
	void Start() {
		WWWForm form = new WWWForm();

		form.AddField("skip", APP_BUNDLE);

		WWW www = new WWW (DRADEVEX_CROSSVENDING_URL, form);
		StartCoroutine (WaitForRequest (www));
	}

	void Update(){
		// Clicks whose ray hits no collider are ignored. A hit on anything at all removes the
		// banner, and the three cases differ only in the extra work done before that.
		if (Input.GetMouseButtonDown (0)){
			RaycastHit hit;
			bool isRaycast = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
			if (isRaycast){
				switch (hit.transform.gameObject.name){
				case "CrossSelling":
					unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
					flurryObject = new AndroidJavaObject(
						"com.dradevex.flurryunityclient.DradevexFlurryUnityClient", activity);
					flurryObject.Call("sendEvent", "crosseling_clicado", "Company", PlayerPrefs.GetString("company", "Organico"));
				
					Application.OpenURL(click_url);
					Destroy(gameObject);
					break;
				case "boton_x":
					Destroy(gameObject);
					break;
				default:
					Destroy(gameObject);
					break;
				}
			}
		}
	}

	private IEnumerator WaitForRequest(WWW www){
		// Yielding the WWW suspends until the request finishes. On error ParseJSON is never
		// reached, so no image loads and the sprite stays as it was.
		yield return www;
		if (www.error == null)
			ParseJSON (www.text);
	}

	void ParseJSON(string jsonstring){
		var N = JSON.Parse(jsonstring);
		image_url = N["url_image"].Value;
		click_url = N["google_play"].Value;
		
		LoadImage ();
	}

	public void LoadImage(){
		StartCoroutine (RealLoadImage ());
	}

	private IEnumerator RealLoadImage(){
		string url = image_url;
		WWW imageURLWWW = new WWW(url);
		
		yield return imageURLWWW;
		
		// The throwaway 2×2 Texture2D only checks that the bytes decode as an image. The sprite
		// itself is built from imageURLWWW.texture at full size, with a centred pivot, and the
		// shown event is sent only on this success path.
		if (imageURLWWW.error == null && new Texture2D(2, 2).LoadImage(imageURLWWW.bytes)){
			Sprite NewSprite = Sprite.Create(imageURLWWW.texture, new Rect(0,0, imageURLWWW.texture.width, imageURLWWW.texture.height), new Vector2(0.5f, 0.5f));
			this.transform.GetComponent<SpriteRenderer>().sprite = NewSprite;
			this.transform.position = new Vector3(0, 0, -3);
			unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			flurryObject = new AndroidJavaObject(
				"com.dradevex.flurryunityclient.DradevexFlurryUnityClient", activity);
			
			flurryObject.Call("sendEvent", "crosseling_mostrado", "Company", PlayerPrefs.GetString("company", "Organico"));
		}
		yield return null;
	}
}
